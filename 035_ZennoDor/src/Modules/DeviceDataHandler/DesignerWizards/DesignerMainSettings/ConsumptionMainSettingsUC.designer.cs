namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    partial class ConsumptionMainSettingsUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ByFlowmeterRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.GCValueLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.ByTankRadioButton = new DevExpress.XtraEditors.CheckEdit();
            this.MaxValueValueOrReestrPopupContainer = new ZennoDor.Modules.DeviceDataHandler.DesignerWizards.ValueOrReestrPopupContainer();
            this.MaxValueLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.FuelLevelLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.ByCanRadioButton = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ByFlowmeterRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCValueLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ByTankRadioButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxValueValueOrReestrPopupContainer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FuelLevelLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ByCanRadioButton.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ByFlowmeterRadioButton);
            this.panelControl1.Controls.Add(this.GCValueLookUpEdit);
            this.panelControl1.Controls.Add(this.ByTankRadioButton);
            this.panelControl1.Controls.Add(this.MaxValueValueOrReestrPopupContainer);
            this.panelControl1.Controls.Add(this.MaxValueLabelControl);
            this.panelControl1.Controls.Add(this.FuelLevelLookUpEdit);
            this.panelControl1.Controls.Add(this.ByCanRadioButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(381, 78);
            this.panelControl1.TabIndex = 0;
            // 
            // ByFlowmeterRadioButton
            // 
            this.ByFlowmeterRadioButton.Location = new System.Drawing.Point(5, 53);
            this.ByFlowmeterRadioButton.Name = "ByFlowmeterRadioButton";
            this.ByFlowmeterRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ByFlowmeterRadioButton.Properties.RadioGroupIndex = 0;
            this.ByFlowmeterRadioButton.Size = new System.Drawing.Size(172, 19);
            this.ByFlowmeterRadioButton.TabIndex = 6;
            this.ByFlowmeterRadioButton.TabStop = false;
            this.ByFlowmeterRadioButton.CheckedChanged += new System.EventHandler(this.GraphAddingControlsEnabled);
            // 
            // GCValueLookUpEdit
            // 
            this.GCValueLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GCValueLookUpEdit.Location = new System.Drawing.Point(183, 31);
            this.GCValueLookUpEdit.Name = "GCValueLookUpEdit";
            this.GCValueLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GCValueLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.GCValueLookUpEdit.Properties.DisplayMember = "Text";
            this.GCValueLookUpEdit.Properties.NullText = "";
            this.GCValueLookUpEdit.Properties.ShowFooter = false;
            this.GCValueLookUpEdit.Properties.ShowHeader = false;
            this.GCValueLookUpEdit.Properties.ShowLines = false;
            this.GCValueLookUpEdit.Properties.ValueMember = "Text";
            this.GCValueLookUpEdit.Size = new System.Drawing.Size(193, 20);
            this.GCValueLookUpEdit.TabIndex = 5;
            // 
            // ByTankRadioButton
            // 
            this.ByTankRadioButton.Location = new System.Drawing.Point(5, 29);
            this.ByTankRadioButton.Name = "ByTankRadioButton";
            this.ByTankRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ByTankRadioButton.Properties.RadioGroupIndex = 0;
            this.ByTankRadioButton.Size = new System.Drawing.Size(172, 19);
            this.ByTankRadioButton.TabIndex = 4;
            this.ByTankRadioButton.TabStop = false;
            this.ByTankRadioButton.CheckedChanged += new System.EventHandler(this.GraphAddingControlsEnabled);
            // 
            // MaxValueValueOrReestrPopupContainer
            // 
            this.MaxValueValueOrReestrPopupContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MaxValueValueOrReestrPopupContainer.Location = new System.Drawing.Point(303, 5);
            this.MaxValueValueOrReestrPopupContainer.Name = "MaxValueValueOrReestrPopupContainer";
            this.MaxValueValueOrReestrPopupContainer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaxValueValueOrReestrPopupContainer.Properties.ShowPopupShadow = true;
            this.MaxValueValueOrReestrPopupContainer.Properties.ValueMax = 9999999D;
            this.MaxValueValueOrReestrPopupContainer.Properties.ValueMin = 0.0001D;
            this.MaxValueValueOrReestrPopupContainer.Properties.ValuePopup = new System.Drawing.Size(170, 180);
            this.MaxValueValueOrReestrPopupContainer.Size = new System.Drawing.Size(73, 20);
            this.MaxValueValueOrReestrPopupContainer.TabIndex = 3;
            // 
            // MaxValueLabelControl
            // 
            this.MaxValueLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.MaxValueLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.MaxValueLabelControl.Appearance.Options.UseFont = true;
            this.MaxValueLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.MaxValueLabelControl.Location = new System.Drawing.Point(290, 4);
            this.MaxValueLabelControl.Name = "MaxValueLabelControl";
            this.MaxValueLabelControl.Size = new System.Drawing.Size(7, 19);
            this.MaxValueLabelControl.TabIndex = 2;
            this.MaxValueLabelControl.Text = ":";
            // 
            // FuelLevelLookUpEdit
            // 
            this.FuelLevelLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FuelLevelLookUpEdit.Location = new System.Drawing.Point(183, 5);
            this.FuelLevelLookUpEdit.Name = "FuelLevelLookUpEdit";
            this.FuelLevelLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FuelLevelLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.FuelLevelLookUpEdit.Properties.DisplayMember = "Text";
            this.FuelLevelLookUpEdit.Properties.NullText = "";
            this.FuelLevelLookUpEdit.Properties.ShowFooter = false;
            this.FuelLevelLookUpEdit.Properties.ShowHeader = false;
            this.FuelLevelLookUpEdit.Properties.ShowLines = false;
            this.FuelLevelLookUpEdit.Properties.ValueMember = "Text";
            this.FuelLevelLookUpEdit.Size = new System.Drawing.Size(101, 20);
            this.FuelLevelLookUpEdit.TabIndex = 1;
            // 
            // ByCanRadioButton
            // 
            this.ByCanRadioButton.EditValue = true;
            this.ByCanRadioButton.Location = new System.Drawing.Point(5, 5);
            this.ByCanRadioButton.Name = "ByCanRadioButton";
            this.ByCanRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ByCanRadioButton.Properties.RadioGroupIndex = 0;
            this.ByCanRadioButton.Size = new System.Drawing.Size(172, 19);
            this.ByCanRadioButton.TabIndex = 0;
            this.ByCanRadioButton.CheckedChanged += new System.EventHandler(this.GraphAddingControlsEnabled);
            // 
            // ConsumptionMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Name = "ConsumptionMainSettingsUC";
            this.Size = new System.Drawing.Size(381, 78);
            this.Load += new System.EventHandler(this.ConsumptionMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ByFlowmeterRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCValueLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ByTankRadioButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxValueValueOrReestrPopupContainer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FuelLevelLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ByCanRadioButton.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit ByCanRadioButton;
        private DevExpress.XtraEditors.CheckEdit ByFlowmeterRadioButton;
        private DevExpress.XtraEditors.LookUpEdit GCValueLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit ByTankRadioButton;
        private DevExpress.XtraEditors.LookUpEdit FuelLevelLookUpEdit;
        private DevExpress.XtraEditors.LabelControl MaxValueLabelControl;
        private ValueOrReestrPopupContainer MaxValueValueOrReestrPopupContainer;
    }
}
