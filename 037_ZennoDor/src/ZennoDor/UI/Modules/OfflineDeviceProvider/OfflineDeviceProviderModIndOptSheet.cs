/*
 * Lets the user choose how previously saved devices are deleted, and moves that choice between the
 * form and a ModIndSettings object. The SetControlSettings handler copies the checked option into
 * deletingMode, and the GetControlSettings handler checks the option that matches deletingMode.
 * Both handlers do nothing unless the settings object is a ModIndSettings. The three options share
 * radio group 0, so checking one clears the others, while three further check boxes are tied to
 * settings through data bindings instead of these handlers.
 */
using ZennoDor.Modules.OfflineDeviceProvider;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.OfflineDeviceProvider
{
    /// <summary>
    /// Control for working with delete settings of OfflineDeviceProvider module
    /// </summary>
    public class OfflineDeviceProviderModIndOptSheet : ModuleControl
    {
        public OfflineDeviceProviderModIndOptSheet()
        {
            InitializeComponent();
        }

        private void OfflineDeviceProviderModIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The as-cast yields null for any other settings type, and the handler then leaves
            // that object untouched.
            var customDBSettings = e.SettingsObject as ModIndSettings;
            if (customDBSettings == null)
            {
                return;
            }

            // The checks run in a fixed order, so ByName wins over the other two. If no option is
            // checked, deletingMode keeps its previous value.
            if (chkDeleteByName.Checked)
            {
                customDBSettings.deletingMode = DeletingMode.ByName;
            }
            else if (chkDeleteByDeviceID.Checked)
            {
                customDBSettings.deletingMode = DeletingMode.ByDeviceID;
            }
            else if (chkDeleteByProductID.Checked)
            {
                // This option is named after a product ID, but its caption and the mode it stores
                // both refer to Scheme2ID.
                customDBSettings.deletingMode = DeletingMode.ByScheme2ID;
            }
        }

        private void OfflineDeviceProviderModIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var customDBSettings = e.SettingsObject as ModIndSettings;
            if (customDBSettings == null)
            {
                return;
            }

            switch (customDBSettings.deletingMode)
            {
                case DeletingMode.ByName:
                    chkDeleteByName.Checked = true;
                    break;
                case DeletingMode.ByDeviceID:
                    chkDeleteByDeviceID.Checked = true;
                    break;
                case DeletingMode.ByScheme2ID:
                    chkDeleteByProductID.Checked = true;
                    break;
                // Any other mode leaves the options as they were, for example all unchecked on a
                // freshly built control.
                default:
                    break;
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the managed disposing path, and the
            // base class does its own cleanup afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.chkDeleteByProductID = new DevExpress.XtraEditors.CheckEdit();
            this.chkDeleteByDeviceID = new DevExpress.XtraEditors.CheckEdit();
            this.chkDeleteByName = new DevExpress.XtraEditors.CheckEdit();
            this.lblDeleteSettingsInfo = new DevExpress.XtraEditors.LabelControl();
            this.chkRealOneDeleteByName = new DevExpress.XtraEditors.CheckEdit();
            this.chkDeleteByCaption = new DevExpress.XtraEditors.CheckEdit();
            this.chkDeleteById = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByProductID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByDeviceID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRealOneDeleteByName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteById.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.chkDeleteByProductID, 0, 6);
            this.tlpMain.Controls.Add(this.chkDeleteByDeviceID, 0, 5);
            this.tlpMain.Controls.Add(this.chkDeleteByName, 0, 4);
            this.tlpMain.Controls.Add(this.lblDeleteSettingsInfo, 0, 3);
            this.tlpMain.Controls.Add(this.chkRealOneDeleteByName, 0, 2);
            this.tlpMain.Controls.Add(this.chkDeleteByCaption, 0, 1);
            this.tlpMain.Controls.Add(this.chkDeleteById, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 7;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(300, 175);
            this.tlpMain.TabIndex = 0;
            // 
            // chkDeleteByDeviceID
            // 
            this.chkDeleteByDeviceID.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteByDeviceID.Location = new System.Drawing.Point(12, 124);
            this.chkDeleteByDeviceID.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.chkDeleteByDeviceID.Name = "chkDeleteByDeviceID";
            this.chkDeleteByDeviceID.Properties.Caption = "DeviceID";
            this.chkDeleteByDeviceID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDeleteByDeviceID.Properties.RadioGroupIndex = 0;
            this.chkDeleteByDeviceID.Size = new System.Drawing.Size(288, 20);
            this.chkDeleteByDeviceID.TabIndex = 5;
            this.chkDeleteByDeviceID.TabStop = false;
            // 
            // chkDeleteByName
            // 
            this.chkDeleteByName.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteByName.Location = new System.Drawing.Point(12, 100);
            this.chkDeleteByName.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.chkDeleteByName.Name = "chkDeleteByName";
            this.chkDeleteByName.Properties.Caption = "One device by name";
            this.chkDeleteByName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDeleteByName.Properties.RadioGroupIndex = 0;
            this.chkDeleteByName.Size = new System.Drawing.Size(288, 20);
            this.chkDeleteByName.TabIndex = 4;
            this.chkDeleteByName.TabStop = false;
            // 
            // chkDeleteByProductID
            // 
            this.chkDeleteByProductID.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteByProductID.Location = new System.Drawing.Point(12, 148);
            this.chkDeleteByProductID.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.chkDeleteByProductID.Name = "chkDeleteByProductID";
            this.chkDeleteByProductID.Properties.Caption = "Devices by Scheme2ID tag";
            this.chkDeleteByProductID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDeleteByProductID.Properties.RadioGroupIndex = 0;
            this.chkDeleteByProductID.Size = new System.Drawing.Size(288, 20);
            this.chkDeleteByProductID.TabIndex = 6;
            this.chkDeleteByProductID.TabStop = false;
            // 
            // lblDeleteSettingsInfo
            // 
            this.lblDeleteSettingsInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDeleteSettingsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDeleteSettingsInfo.Location = new System.Drawing.Point(0, 76);
            this.lblDeleteSettingsInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblDeleteSettingsInfo.Name = "lblDeleteSettingsInfo";
            this.lblDeleteSettingsInfo.Size = new System.Drawing.Size(300, 20);
            this.lblDeleteSettingsInfo.TabIndex = 3;
            this.lblDeleteSettingsInfo.Text = "Otherwise, select a tag by which to delete previously saved devices from the base" +
    ":";
            // 
            // chkRealOneDeleteByName
            // 
            this.chkRealOneDeleteByName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "verboseLogging", true));
            this.chkRealOneDeleteByName.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkRealOneDeleteByName.Location = new System.Drawing.Point(0, 48);
            this.chkRealOneDeleteByName.Margin = new System.Windows.Forms.Padding(0);
            this.chkRealOneDeleteByName.Name = "chkRealOneDeleteByName";
            this.chkRealOneDeleteByName.Properties.Caption = "One device by name";
            this.chkRealOneDeleteByName.Size = new System.Drawing.Size(300, 20);
            this.chkRealOneDeleteByName.TabIndex = 2;
            // 
            // chkDeleteByCaption
            // 
            this.chkDeleteByCaption.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "autoDiscovery", true));
            this.chkDeleteByCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteByCaption.Location = new System.Drawing.Point(0, 24);
            this.chkDeleteByCaption.Margin = new System.Windows.Forms.Padding(0);
            this.chkDeleteByCaption.Name = "chkDeleteByCaption";
            this.chkDeleteByCaption.Properties.Caption = "Devices by their caption";
            this.chkDeleteByCaption.Size = new System.Drawing.Size(300, 20);
            this.chkDeleteByCaption.TabIndex = 1;
            // 
            // chkDeleteById
            // 
            this.chkDeleteById.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "deletingMode", true));
            this.chkDeleteById.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeleteById.Location = new System.Drawing.Point(0, 0);
            this.chkDeleteById.Margin = new System.Windows.Forms.Padding(0);
            this.chkDeleteById.Name = "chkDeleteById";
            this.chkDeleteById.Properties.Caption = "Devices by their identifier";
            this.chkDeleteById.Size = new System.Drawing.Size(300, 20);
            this.chkDeleteById.TabIndex = 0;
            // 
            // OfflineDeviceProviderModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "OfflineDeviceProviderModIndOptSheet";
            this.Size = new System.Drawing.Size(300, 175);
            this.Text = "Delete settings";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OfflineDeviceProviderModIndOptSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OfflineDeviceProviderModIndOptSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByProductID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByDeviceID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRealOneDeleteByName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteByCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeleteById.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private CheckEdit chkDeleteByDeviceID;
        private CheckEdit chkDeleteByName;
        private CheckEdit chkDeleteByProductID;
        private LabelControl lblDeleteSettingsInfo;
        /// <summary>
        /// This box and the two below it are bound to settings members through data bindings rather
        /// than the event handlers.
        /// </summary>
        private CheckEdit chkRealOneDeleteByName;
        private CheckEdit chkDeleteByCaption;
        private CheckEdit chkDeleteById;
    }
}
