namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptGFStyleSheet
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControlLine;
        private System.Windows.Forms.Label labelControl2;
        private DevExpress.XtraEditors.ColorPickEdit colorPickerStyleLine_FillColor;
        private DevExpress.XtraEditors.SpinEdit spinEditTransparency;
        private System.Windows.Forms.Label labelControl3;
        private DevExpress.XtraEditors.ZoomTrackBarControl barTransparency;
        private System.Windows.Forms.Label labelControl4;
        private DevExpress.XtraEditors.GroupControl groupControlFill;
        private System.Windows.Forms.Label labelControl5;
        private DevExpress.XtraEditors.ColorPickEdit colorPickerStyleLine_LineColor;
        private System.Windows.Forms.Label labelControl6;
        private DevExpress.XtraEditors.SpinEdit spinEditLineWidth;
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.groupControlLine = new DevExpress.XtraEditors.GroupControl();
            labelControl2 = new System.Windows.Forms.Label();
            colorPickerStyleLine_FillColor = new DevExpress.XtraEditors.ColorPickEdit();
            spinEditTransparency = new DevExpress.XtraEditors.SpinEdit();
            labelControl3 = new System.Windows.Forms.Label();
            barTransparency = new DevExpress.XtraEditors.ZoomTrackBarControl();
            labelControl4 = new System.Windows.Forms.Label();
            groupControlFill = new DevExpress.XtraEditors.GroupControl();
            labelControl5 = new System.Windows.Forms.Label();
            colorPickerStyleLine_LineColor = new DevExpress.XtraEditors.ColorPickEdit();
            labelControl6 = new System.Windows.Forms.Label();
            spinEditLineWidth = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlLine)).BeginInit();
            groupControlLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(colorPickerStyleLine_FillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTransparency.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barTransparency).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barTransparency.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlFill).BeginInit();
            groupControlFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(colorPickerStyleLine_LineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEditLineWidth.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // groupControlLine
            // 
            groupControlLine.Controls.Add(labelControl2);
            groupControlLine.Controls.Add(colorPickerStyleLine_FillColor);
            groupControlLine.Controls.Add(spinEditTransparency);
            groupControlLine.Controls.Add(labelControl3);
            groupControlLine.Controls.Add(barTransparency);
            groupControlLine.Controls.Add(labelControl4);
            groupControlLine.Location = new System.Drawing.Point(3, 91);
            groupControlLine.Name = ResourceStrings.Decrypt("w#tnyir!", 57721);
            groupControlLine.Size = new System.Drawing.Size(324, 82);
            groupControlLine.TabIndex = 12;
            groupControlLine.Text = ResourceStrings.Decrypt("$-", 62980);
            // 
            // labelControl2
            // 
            labelControl2.AutoSize = true;
            labelControl2.Location = new System.Drawing.Point(8, 54);
            labelControl2.Name = ResourceStrings.Decrypt("Abcd", 61386);
            labelControl2.Size = new System.Drawing.Size(73, 13);
            labelControl2.TabIndex = 1;
            labelControl2.Text = ResourceStrings.Decrypt("Licorse", 59641);
            // 
            // colorPickerStyleLine_FillColor
            // 
            colorPickerStyleLine_FillColor.EditValue = System.Drawing.Color.Empty;
            colorPickerStyleLine_FillColor.Location = new System.Drawing.Point(100, 24);
            colorPickerStyleLine_FillColor.Name = ResourceStrings.Decrypt("ui#keor(jyt", 62817);
            colorPickerStyleLine_FillColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickerStyleLine_FillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            colorPickerStyleLine_FillColor.Properties.ShowSystemColors = false;
            colorPickerStyleLine_FillColor.Size = new System.Drawing.Size(140, 20);
            colorPickerStyleLine_FillColor.TabIndex = 0;
            // 
            // spinEditTransparency
            // 
            spinEditTransparency.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            spinEditTransparency.Location = new System.Drawing.Point(250, 51);
            spinEditTransparency.Name = ResourceStrings.Decrypt("uj#kemIrg!ifnw", 63050);
            spinEditTransparency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            spinEditTransparency.Properties.IsFloatValue = false;
            spinEditTransparency.Properties.Mask.EditMask = ResourceStrings.Decrypt("bXmTm*sPb3i3", 60276);
            spinEditTransparency.Properties.MaxLength = 3;
            spinEditTransparency.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            spinEditTransparency.Size = new System.Drawing.Size(42, 20);
            spinEditTransparency.TabIndex = 3;
            spinEditTransparency.EditValueChanged += new System.EventHandler(spinEditTransparency_EditValueChanged);
            // 
            // labelControl3
            // 
            labelControl3.AutoSize = true;
            labelControl3.Location = new System.Drawing.Point(8, 27);
            labelControl3.Name = ResourceStrings.Decrypt("-w-defsc!qyt", 60924);
            labelControl3.Size = new System.Drawing.Size(32, 13);
            labelControl3.TabIndex = 1;
            labelControl3.Text = ResourceStrings.Decrypt("Blioa", 58270);
            // 
            // barTransparency
            // 
            barTransparency.EditValue = 128;
            barTransparency.Location = new System.Drawing.Point(100, 51);
            barTransparency.Name = ResourceStrings.Decrypt("-(doo{TrbqymDynthr!", 62132);
            barTransparency.Properties.Maximum = 255;
            barTransparency.Size = new System.Drawing.Size(140, 16);
            barTransparency.TabIndex = 2;
            barTransparency.Value = 128;
            barTransparency.EditValueChanged += new System.EventHandler(barTransparency_EditValueChanged);
            // 
            // labelControl4
            // 
            labelControl4.AutoSize = true;
            labelControl4.Location = new System.Drawing.Point(296, 54);
            labelControl4.Name = ResourceStrings.Decrypt("Bleq%qv!lcal", 60848);
            labelControl4.Size = new System.Drawing.Size(18, 13);
            labelControl4.TabIndex = 1;
            labelControl4.Text = ResourceStrings.Decrypt("%%", 58215);
            // 
            // groupControlFill
            // 
            groupControlFill.Controls.Add(labelControl5);
            groupControlFill.Controls.Add(colorPickerStyleLine_LineColor);
            groupControlFill.Controls.Add(labelControl6);
            groupControlFill.Controls.Add(spinEditLineWidth);
            groupControlFill.Location = new System.Drawing.Point(3, 3);
            groupControlFill.Name = ResourceStrings.Decrypt("cd#hmgb(ipI", 61996);
            groupControlFill.Size = new System.Drawing.Size(324, 82);
            groupControlFill.TabIndex = 13;
            groupControlFill.Text = ResourceStrings.Decrypt("lhQwc", 60196);
            // 
            // labelControl5
            // 
            labelControl5.AutoSize = true;
            labelControl5.Location = new System.Drawing.Point(8, 27);
            labelControl5.Margin = new System.Windows.Forms.Padding(3);
            labelControl5.Name = ResourceStrings.Decrypt("Xh&beg(pbf", 61862);
            labelControl5.Size = new System.Drawing.Size(32, 13);
            labelControl5.TabIndex = 1;
            labelControl5.Text = ResourceStrings.Decrypt("Blioa", 58270);
            // 
            // colorPickerStyleLine_LineColor
            // 
            colorPickerStyleLine_LineColor.EditValue = System.Drawing.Color.Empty;
            colorPickerStyleLine_LineColor.Location = new System.Drawing.Point(100, 24);
            colorPickerStyleLine_LineColor.Name = ResourceStrings.Decrypt(")_#wahm(lbcBkt", 62829);
            colorPickerStyleLine_LineColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            colorPickerStyleLine_LineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            colorPickerStyleLine_LineColor.Properties.ShowSystemColors = false;
            colorPickerStyleLine_LineColor.Size = new System.Drawing.Size(140, 20);
            colorPickerStyleLine_LineColor.TabIndex = 0;
            // 
            // labelControl6
            // 
            labelControl6.AutoSize = true;
            labelControl6.Location = new System.Drawing.Point(8, 54);
            labelControl6.Name = ResourceStrings.Decrypt("Xfer!oqmgh", 62972);
            labelControl6.Size = new System.Drawing.Size(35, 13);
            labelControl6.TabIndex = 4;
            labelControl6.Text = ResourceStrings.Decrypt("Widbh", 63544);
            // 
            // spinEditLineWidth
            // 
            spinEditLineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spinEditLineWidth.Location = new System.Drawing.Point(100, 51);
            spinEditLineWidth.Name = ResourceStrings.Decrypt("CreeleOsyPahhpqyic!bxhl", 63407);
            spinEditLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spinEditLineWidth.Properties.IsFloatValue = false;
            spinEditLineWidth.Properties.Mask.EditMask = ResourceStrings.Decrypt("xTyPo*coB3i3", 60276);
            spinEditLineWidth.Properties.MaxLength = 2;
            spinEditLineWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            spinEditLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            spinEditLineWidth.Size = new System.Drawing.Size(42, 20);
            spinEditLineWidth.TabIndex = 3;
            // 
            // DeviceDataHandlerGrpComOptGFStyleSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(groupControlLine);
            this.Controls.Add(groupControlFill);
            this.Name = ResourceStrings.Decrypt("QregdjInl]znEsrx", 62362);
            this.SettingsGroupIndex = 3;
            this.Size = new System.Drawing.Size(331, 177);
            this.Text = ResourceStrings.Decrypt("IhufgrdGqyy|e]ohu\x007fsxpll", 57602);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(ModuleControl_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(ModuleControl_GetControlSettings);
            this.Load += new System.EventHandler(DeviceDataHandlerGrpComOptGFStyleSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControlLine)).EndInit();
            groupControlLine.ResumeLayout(false);
            groupControlLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickerStyleLine_FillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditTransparency.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barTransparency.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barTransparency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlFill).EndInit();
            groupControlFill.ResumeLayout(false);
            groupControlFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickerStyleLine_LineColor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEditLineWidth.Properties).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
