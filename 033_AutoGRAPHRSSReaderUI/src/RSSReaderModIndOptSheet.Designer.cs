namespace AutoGRAPHRSSReader.UI
{
    partial class RSSReaderModIndOptSheet
    {
        private System.ComponentModel.IContainer components = null;

            private DevExpress.XtraEditors.LabelControl CheckIntervalInfo;
            private DevExpress.XtraEditors.LookUpEdit checkIntervalLookUp;
            private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
            private DevExpress.XtraEditors.TextEdit URLText;
            private DevExpress.XtraEditors.LabelControl URLInfo;
            private DevExpress.XtraEditors.CheckEdit ExactTimeCheckBox;
            private System.Windows.Forms.BindingSource settingsBindingSource;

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
            this.CheckIntervalInfo = new DevExpress.XtraEditors.LabelControl();
            this.checkIntervalLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.URLText = new DevExpress.XtraEditors.TextEdit();
            this.URLInfo = new DevExpress.XtraEditors.LabelControl();
            this.ExactTimeCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.settingsBindingSource = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.URLText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExactTimeCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsBindingSource
            // 
            this.settingsBindingSource.DataSource = typeof(AutoGRAPHRSSReader.ModIndSettings);
            // 
            // CheckIntervalInfo
            // 
            this.CheckIntervalInfo.Location = new System.Drawing.Point(3, 48);
            this.CheckIntervalInfo.Name = "CheckIntervalInfo";
            this.CheckIntervalInfo.Size = new System.Drawing.Size(127, 13);
            this.CheckIntervalInfo.TabIndex = 1;
            this.CheckIntervalInfo.Text = "Check for new pages every:";
            // 
            // checkIntervalLookUp
            // 
            this.checkIntervalLookUp.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.settingsBindingSource, "CheckInterval", true));
            this.checkIntervalLookUp.Location = new System.Drawing.Point(3, 67);
            this.checkIntervalLookUp.Name = "checkIntervalLookUp";
            this.checkIntervalLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkIntervalLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Visible Name")});
            this.checkIntervalLookUp.Properties.DisplayMember = "Display";
            this.checkIntervalLookUp.Properties.ValueMember = "Value";
            this.checkIntervalLookUp.Size = new System.Drawing.Size(127, 20);
            this.checkIntervalLookUp.TabIndex = 2;
            // 
            // URLText
            // 
            this.URLText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.URLText.Location = new System.Drawing.Point(4, 22);
            this.URLText.Name = "URLText";
            this.URLText.Size = new System.Drawing.Size(340, 20);
            this.URLText.TabIndex = 3;
            // 
            // URLInfo
            // 
            this.URLInfo.Location = new System.Drawing.Point(4, 3);
            this.URLInfo.Name = "URLInfo";
            this.URLInfo.Size = new System.Drawing.Size(71, 13);
            this.URLInfo.TabIndex = 4;
            this.URLInfo.Text = "RSS Url (Atom):";
            // 
            // ExactTimeCheckBox
            // 
            this.ExactTimeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExactTimeCheckBox.EditValue = true;
            this.ExactTimeCheckBox.Location = new System.Drawing.Point(1, 93);
            this.ExactTimeCheckBox.Name = "ExactTimeCheckBox";
            this.ExactTimeCheckBox.Properties.Caption = "Use exact time for old items in list";
            this.ExactTimeCheckBox.Size = new System.Drawing.Size(343, 20);
            this.ExactTimeCheckBox.TabIndex = 6;
            // 
            // RSSReaderModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ExactTimeCheckBox);
            this.Controls.Add(this.URLInfo);
            this.Controls.Add(this.URLText);
            this.Controls.Add(this.checkIntervalLookUp);
            this.Controls.Add(this.CheckIntervalInfo);
            this.Name = "RSSReaderModIndOptSheet";
            this.Size = new System.Drawing.Size(347, 123);
            this.Text = "Individual Module Settings";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.RSSReader_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.RSSReader_GetControlSettings);
            this.Load += new System.EventHandler(this.RSSReaderModIndOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.settingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.URLText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExactTimeCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
