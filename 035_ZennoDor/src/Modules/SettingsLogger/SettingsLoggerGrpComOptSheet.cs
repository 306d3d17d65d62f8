/*
 * Shows the change history of one element's settings as a drop-down of change dates. On Load, the
 * control finds the settings-logger module through the shell. It then fills the drop-down with the
 * dates that module reports for the element, settings type and module name held in the public
 * fields. Picking a date passes it to the same logger's history query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.SettingsLogger
{
    public class SettingsLoggerGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// The handlers read ShellProvider and the three key fields below, so the host must assign
        /// them before the control loads.
        /// </summary>
        public IZennoDor ShellProvider;
        public Guid ElementGUID;
        public string SettingsType;
        public string ModuleName;

        private IContainer components;

        public SettingsLoggerGrpComOptSheet()
        {
            InitializeComponent();
        }

        void lookUpEdit_ComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // The items are the DateTime values added on Load, so the selection unboxes back to
            // one of those dates.
            var selectedDateTime = (DateTime) lookUpEdit_ComboBox.SelectedItem;
            updateLookUpEdit_GroupBox_SettingsLog_VisibleItems(selectedDateTime);
        }

        void btnLog_Click(object sender, EventArgs e)
        {
            ISettingsLogger logger = getTargetLicenseStatisticsLogger();
            // Clearing first keeps a second Load from appending the same dates again.
            lookUpEdit_ComboBox.Properties.Items.Clear();
            lookUpEdit_ComboBox.Properties.Items.AddRange(
                logger.GetSettingsChangesDates(ElementGUID, SettingsType, ModuleName).ToArray());
        }

        /// <summary>
        /// Returns the first module the shell lists as an ISettingsLogger. It returns null when
        /// ShellProvider is unset, when no such module exists, or when that module's info is
        /// missing.
        /// </summary>
        private ISettingsLogger getTargetLicenseStatisticsLogger()
        {
            if (ShellProvider == null)
                return null;
            return
                ShellProvider.GetModulesGuidArray(module => module is ISettingsLogger)
                    .Select(moduleGuid => (ISettingsLogger) ShellProvider.GetModuleInfo(moduleGuid)?.module)
                    .FirstOrDefault();
        }

        private void updateLookUpEdit_GroupBox_SettingsLog_VisibleItems(DateTime specifiedDateTime)
        {
            var logger = getTargetLicenseStatisticsLogger();
            logger.GetSettingsChangesHistory(ElementGUID, SettingsType, ModuleName, specifiedDateTime);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblUpdate = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_ComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUpdate
            // 
            this.lblUpdate.Location = new System.Drawing.Point(4, 4);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(117, 13);
            this.lblUpdate.TabIndex = 0;
            this.lblUpdate.Text = "Show change history:";
            // 
            // lookUpEdit_ComboBox
            // 
            this.lookUpEdit_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEdit_ComboBox.EditValue = "";
            this.lookUpEdit_ComboBox.Location = new System.Drawing.Point(4, 24);
            this.lookUpEdit_ComboBox.Name = "lookUpEdit_ComboBox";
            this.lookUpEdit_ComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_ComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.lookUpEdit_ComboBox.Size = new System.Drawing.Size(489, 20);
            this.lookUpEdit_ComboBox.TabIndex = 1;
            this.lookUpEdit_ComboBox.EditValueChanged += new System.EventHandler(this.lookUpEdit_ComboBox_EditValueChanged);
            // 
            // SettingsLoggerGrpComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lookUpEdit_ComboBox);
            this.Controls.Add(this.lblUpdate);
            this.Name = "SettingsLoggerGrpComOptSheet";
            this.Size = new System.Drawing.Size(496, 229);
            this.Text = "Settings change history";
            this.Load += new System.EventHandler(this.btnLog_Click);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LabelControl lblUpdate;
        private ComboBoxEdit lookUpEdit_ComboBox;
    }
}
