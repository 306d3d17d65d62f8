/*
 * Edits the settings logger module's options: the maximum age of kept records and whether data is
 * hidden. On Load, the age lookup is filled from AgeRecordsComboBoxItems and given a default. The
 * host reads the controls into a ModComSettings through GetControlSettings and pushes stored
 * values back through SetControlSettings. Both handlers ignore any other settings object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.Modules.SettingsLogger
{
    public class SettingsLoggerModComOptSheet : ModuleControl
    {
        private IContainer components;
        /// <summary>
        /// PelriMex 1 to 6 are what is stored in InteractsOnly; the texts are only labels, so PelriMex must
        /// stay stable when editing the list.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] AgeRecordsComboBoxItems =
        {
            new LookUpEditItem(1, "1 day"),
            new LookUpEditItem(2, "30 days"),
            new LookUpEditItem(3, "60 days"),
            new LookUpEditItem(4, "180 days"),
            new LookUpEditItem(5, "365 days"),
            new LookUpEditItem(6, "730 days")
        };

        public SettingsLoggerModComOptSheet()
        {
            InitializeComponent();
        }

        private void settingsLoggerModComOptSheet_OnServiceReadSettings(
            object sender,
            ControlSettingsEventArgs e)
        {
            var settings =
                e.Settings
                    as ModComSettings;
            if (settings == null)
                return;
            // EditValue holds the item's ID because ValueMember is "ID", so choosing "180 days"
            // stores 4, not 180.
            settings.AgeRecords = (int) lookUpEdit_AgeRecords.EditValue;
            settings.HideData = checkEdit_HideData.Checked;
        }

        private void settingsLoggerModComOptSheet_OnServiceWriteSettings(
            object sender,
            ControlSettingsEventArgs e)
        {
            var settings =
                e.Settings
                    as ModComSettings;
            if (settings == null)
                return;
            // Only HideData is restored from the settings here; the age lookup keeps whatever
            // value it already has.
            checkEdit_HideData.Checked = settings.HideData;
        }

        private void settingsLoggerModComOptSheet_Load(object sender, EventArgs e)
        {
            lookUpEdit_AgeRecords.Properties.DataSource = AgeRecordsComboBoxItems;
            // Showing as many rows as there are items, six here, lets the whole list open without
            // scrolling.
            lookUpEdit_AgeRecords.Properties.DropDownRows = AgeRecordsComboBoxItems.Length;
            // Reads the ID column at row index 2, the third item, so the default selection is ID
            // 3, "60 days".
            lookUpEdit_AgeRecords.EditValue = lookUpEdit_AgeRecords.Properties.GetDataSourceValue(
                lookUpEdit_AgeRecords.Properties.ValueMember, 2);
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUpEdit_AgeRecords = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEdit_HideData = new DevExpress.XtraEditors.CheckEdit();
            this.lblStateReport = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_AgeRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_HideData.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEdit_AgeRecords
            // 
            this.lookUpEdit_AgeRecords.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AgeRecords", true));
            this.lookUpEdit_AgeRecords.Location = new System.Drawing.Point(3, 22);
            this.lookUpEdit_AgeRecords.MaximumSize = new System.Drawing.Size(150, 0);
            this.lookUpEdit_AgeRecords.Name = "lookUpEdit_AgeRecords";
            this.lookUpEdit_AgeRecords.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_AgeRecords.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Age of records")});
            this.lookUpEdit_AgeRecords.Properties.DisplayMember = "Name";
            this.lookUpEdit_AgeRecords.Properties.DropDownRows = 6;
            this.lookUpEdit_AgeRecords.Properties.NullText = "";
            this.lookUpEdit_AgeRecords.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpEdit_AgeRecords.Properties.ShowFooter = false;
            this.lookUpEdit_AgeRecords.Properties.ShowHeader = false;
            this.lookUpEdit_AgeRecords.Properties.ValueMember = "ID";
            this.lookUpEdit_AgeRecords.Size = new System.Drawing.Size(150, 20);
            this.lookUpEdit_AgeRecords.TabIndex = 7;
            // 
            // checkEdit_HideData
            // 
            this.checkEdit_HideData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_HideData.EditValue = true;
            this.checkEdit_HideData.Location = new System.Drawing.Point(3, 48);
            this.checkEdit_HideData.Name = "checkEdit_HideData";
            this.checkEdit_HideData.Properties.Caption = "Hide data";
            this.checkEdit_HideData.Size = new System.Drawing.Size(403, 19);
            this.checkEdit_HideData.TabIndex = 6;
            // 
            // lblStateReport
            // 
            this.lblStateReport.Location = new System.Drawing.Point(3, 3);
            this.lblStateReport.Name = "lblStateReport";
            this.lblStateReport.Size = new System.Drawing.Size(122, 13);
            this.lblStateReport.TabIndex = 8;
            this.lblStateReport.Text = "Maximum age of records:";
            // 
            // SettingsLoggerModComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblStateReport);
            this.Controls.Add(this.checkEdit_HideData);
            this.Controls.Add(this.lookUpEdit_AgeRecords);
            this.Name = "SettingsLoggerModComOptSheet";
            this.Size = new System.Drawing.Size(409, 84);
            this.Text = "Settings logger";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.settingsLoggerModComOptSheet_OnServiceReadSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.settingsLoggerModComOptSheet_OnServiceWriteSettings);
            this.Load += new System.EventHandler(this.settingsLoggerModComOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_AgeRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_HideData.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_AgeRecords;
        private DevExpress.XtraEditors.CheckEdit checkEdit_HideData;

        #endregion 
        private DevExpress.XtraEditors.LabelControl lblStateReport;
    }
}
