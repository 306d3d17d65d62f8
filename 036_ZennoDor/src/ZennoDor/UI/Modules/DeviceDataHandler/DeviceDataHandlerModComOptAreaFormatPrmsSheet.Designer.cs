namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComOptAreaFormatPrmsSheet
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
            this.areaImageFileFormatLabel = new DevExpress.XtraEditors.LabelControl();
            this.areaImageFileFormatLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.createImageCheckBox = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaImageFileFormatLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createImageCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // areaImageFileFormatLabel
            // 
            this.areaImageFileFormatLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.areaImageFileFormatLabel.Enabled = false;
            this.areaImageFileFormatLabel.Location = new System.Drawing.Point(0, 22);
            this.areaImageFileFormatLabel.Margin = new System.Windows.Forms.Padding(0);
            this.areaImageFileFormatLabel.Name = "areaImageFileFormatLabel";
            this.areaImageFileFormatLabel.Size = new System.Drawing.Size(130, 20);
            this.areaImageFileFormatLabel.TabIndex = 3;
            this.areaImageFileFormatLabel.Text = "Export image format";
            // 
            // areaImageFileFormatLookUpEdit
            // 
            this.areaImageFileFormatLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.areaImageFileFormatLookUpEdit.DataBindings.AddRange(new System.Windows.Forms.Binding[] {
            new System.Windows.Forms.Binding("EditValue", this.bs, "areaImageFileFormat", true)});
            this.areaImageFileFormatLookUpEdit.Enabled = false;
            this.areaImageFileFormatLookUpEdit.Location = new System.Drawing.Point(136, 23);
            this.areaImageFileFormatLookUpEdit.Margin = new System.Windows.Forms.Padding(0);
            this.areaImageFileFormatLookUpEdit.Name = "areaImageFileFormatLookUpEdit";
            this.areaImageFileFormatLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.areaImageFileFormatLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
            this.areaImageFileFormatLookUpEdit.Properties.DisplayMember = "Value";
            this.areaImageFileFormatLookUpEdit.Properties.NullText = "";
            this.areaImageFileFormatLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.areaImageFileFormatLookUpEdit.Properties.ShowFooter = false;
            this.areaImageFileFormatLookUpEdit.Properties.ShowHeader = false;
            this.areaImageFileFormatLookUpEdit.Properties.ValueMember = "Key";
            this.areaImageFileFormatLookUpEdit.Size = new System.Drawing.Size(221, 20);
            this.areaImageFileFormatLookUpEdit.TabIndex = 4;
            // 
            // createImageCheckBox
            // 
            this.createImageCheckBox.DataBindings.AddRange(new System.Windows.Forms.Binding[] {
            new System.Windows.Forms.Binding("EditValue", this.bs, "createAreaMaps", true)});
            this.createImageCheckBox.Location = new System.Drawing.Point(0, 0);
            this.createImageCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.createImageCheckBox.Name = "createImageCheckBox";
            this.createImageCheckBox.Properties.Caption = "Create maps of imported areas";
            this.createImageCheckBox.Size = new System.Drawing.Size(360, 20);
            this.createImageCheckBox.TabIndex = 2;
            this.createImageCheckBox.CheckedChanged += new System.EventHandler(this.createImageCheckBox_CheckedChanged);
            // 
            // DeviceDataHandlerModComOptAreaFormatPrmsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.areaImageFileFormatLookUpEdit);
            this.Controls.Add(this.areaImageFileFormatLabel);
            this.Controls.Add(this.createImageCheckBox);
            this.Name = "DeviceDataHandlerModComOptAreaFormatPrmsSheet";
            this.SettingsGroupIndex = 5;
            this.Size = new System.Drawing.Size(360, 55);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings);
            this.Text = "DeviceDataHandlerModComOptAreaFormatPrmsSheet";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaImageFileFormatLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createImageCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl areaImageFileFormatLabel;
        private DevExpress.XtraEditors.LookUpEdit areaImageFileFormatLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit createImageCheckBox;
    }
}
