using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    partial class OnlineDeviceProviderDevInd
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.password = new DevExpress.XtraEditors.TextEdit();
            this.devIndLbl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OnlineDeviceProviderDevInd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = global::ResourceStrings.DecryptString("", 60230);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(323, 82);
            this.Text = global::ResourceStrings.DecryptString("", 57894);
            // 
            // password
            // 
            this.password.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.password.EditValue = "";
            this.password.Location = new System.Drawing.Point(234, 0);
            this.password.Name = global::ResourceStrings.DecryptString("", 57503);
            this.password.Properties.MaxLength = 8;
            this.password.Size = new System.Drawing.Size(89, 20);
            this.password.TabIndex = 1;
            // 
            // devIndLbl
            // 
            this.devIndLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.devIndLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.devIndLbl.Location = new System.Drawing.Point(3, 3);
            this.devIndLbl.Name = global::ResourceStrings.DecryptString("", 57843);
            this.devIndLbl.Size = new System.Drawing.Size(225, 13);
            this.devIndLbl.TabIndex = 0;
            this.devIndLbl.Text = global::ResourceStrings.DecryptString("", 61440);
            // 
            // OnlineDeviceProviderDevInd
            // 
            this.Controls.Add(this.password);
            this.Controls.Add(this.devIndLbl);
            this.Load += new System.EventHandler(this.OnlineDeviceProviderDevInd_Load);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnlineDeviceProviderDevInd_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnlineDeviceProviderDevInd_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.password.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TextEdit password;
        private LabelControl devIndLbl;
    }
}
