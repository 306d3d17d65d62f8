namespace JallaDex.UI
{
    partial class ucDeviceSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkIsTaskGroup = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTaskGroup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIsTaskGroup
            // 
            this.chkIsTaskGroup.Location = new System.Drawing.Point(3, 3);
            this.chkIsTaskGroup.Name = "chkIsTaskGroup";
            this.chkIsTaskGroup.Properties.Caption = "";
            this.chkIsTaskGroup.Size = new System.Drawing.Size(181, 20);
            this.chkIsTaskGroup.TabIndex = 0;
            // 
            // ucDeviceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.chkIsTaskGroup);
            this.Name = "ucDeviceSettings";
            this.Size = new System.Drawing.Size(546, 380);
            this.Text = "Maps Device";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ucDeviceSettings_GetControlSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ucDeviceSettings_SetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsTaskGroup.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkIsTaskGroup;
    }
}
