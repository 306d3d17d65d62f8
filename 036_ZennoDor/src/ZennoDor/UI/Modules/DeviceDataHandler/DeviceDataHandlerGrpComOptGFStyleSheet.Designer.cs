namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptGFStyleSheet
    {
        /// <summary> 
        /// Kötelező tervezői változó.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Minden használt erőforrás felszabadítása.
        /// </summary>
        /// <param name="disposing">igaz, ha az felügyelt erőforrásokat fel kell szabadítani; különben hamis.</param>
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
        /// A tervezőhöz szükséges metódus - ne módosítsa 
        /// a tartalmát a kódszerkesztő segítségével.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions spinEditBlurRadius = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.GrpComOptGFStyle1 = new DevExpress.XtraEditors.GroupControl();
            this.lbLineStyle = new System.Windows.Forms.Label();
            this.colorpickEditLineColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.spinEditMargin = new DevExpress.XtraEditors.SpinEdit();
            this.lbMargin = new System.Windows.Forms.Label();
            this.trackbarOpacity = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.labelOpacityPercent = new System.Windows.Forms.Label();
            this.GrpComOptGFStyle2 = new DevExpress.XtraEditors.GroupControl();
            this.lbFillColor = new System.Windows.Forms.Label();
            this.colorpickEditFillColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.lbWidth = new System.Windows.Forms.Label();
            this.spinEditWidth = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrpComOptGFStyle1)).BeginInit();
            this.GrpComOptGFStyle1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorpickEditLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarOpacity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrpComOptGFStyle2)).BeginInit();
            this.GrpComOptGFStyle2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorpickEditFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWidth.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // GrpComOptGFStyle1
            // 
            this.GrpComOptGFStyle1.Controls.Add(this.lbLineStyle);
            this.GrpComOptGFStyle1.Controls.Add(this.colorpickEditLineColor);
            this.GrpComOptGFStyle1.Controls.Add(this.lbMargin);
            this.GrpComOptGFStyle1.Controls.Add(this.spinEditMargin);
            this.GrpComOptGFStyle1.Location = new System.Drawing.Point(3, 3);
            this.GrpComOptGFStyle1.Name = "GrpComOptGFStyle1";
            this.GrpComOptGFStyle1.Size = new System.Drawing.Size(324, 82);
            this.GrpComOptGFStyle1.TabIndex = 13;
            this.GrpComOptGFStyle1.Text = "Vonal:";
            // 
            // lbLineStyle
            // 
            this.lbLineStyle.AutoSize = true;
            this.lbLineStyle.Location = new System.Drawing.Point(8, 27);
            this.lbLineStyle.Margin = new System.Windows.Forms.Padding(3);
            this.lbLineStyle.Name = "lbLineStyle";
            this.lbLineStyle.Size = new System.Drawing.Size(32, 13);
            this.lbLineStyle.TabIndex = 1;
            this.lbLineStyle.Text = "Szín:";
            // 
            // colorpickEditLineColor
            // 
            this.colorpickEditLineColor.EditValue = System.Drawing.Color.Empty;
            this.colorpickEditLineColor.Location = new System.Drawing.Point(100, 24);
            this.colorpickEditLineColor.Name = "colorpickEditLineColor";
            this.colorpickEditLineColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorpickEditLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorpickEditLineColor.Properties.ShowSystemColors = false;
            this.colorpickEditLineColor.Size = new System.Drawing.Size(140, 20);
            this.colorpickEditLineColor.TabIndex = 0;
            // 
            // spinEditMargin
            // 
            this.spinEditMargin.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditMargin.Location = new System.Drawing.Point(100, 51);
            this.spinEditMargin.Name = "spinEditMargin";
            this.spinEditMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMargin.Properties.IsFloatValue = false;
            this.spinEditMargin.Properties.Mask.EditMask = "d";
            this.spinEditMargin.Properties.MaxLength = 2;
            this.spinEditMargin.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditMargin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditMargin.Size = new System.Drawing.Size(42, 20);
            this.spinEditMargin.TabIndex = 3;
            // 
            // lbMargin
            // 
            this.lbMargin.AutoSize = true;
            this.lbMargin.Location = new System.Drawing.Point(8, 54);
            this.lbMargin.Name = "lbMargin";
            this.lbMargin.Size = new System.Drawing.Size(35, 13);
            this.lbMargin.TabIndex = 4;
            this.lbMargin.Text = "Méret:";
            // 
            // trackbarOpacity
            // 
            this.trackbarOpacity.EditValue = 128;
            this.trackbarOpacity.Location = new System.Drawing.Point(100, 51);
            this.trackbarOpacity.Name = "trackbarOpacity";
            this.trackbarOpacity.Properties.Maximum = 255;
            this.trackbarOpacity.Size = new System.Drawing.Size(140, 16);
            this.trackbarOpacity.TabIndex = 2;
            this.trackbarOpacity.Value = 128;
            this.trackbarOpacity.EditValueChanged += new System.EventHandler(this.trackbarOpacity_EditValueChanged);
            // 
            // labelOpacityPercent
            // 
            this.labelOpacityPercent.AutoSize = true;
            this.labelOpacityPercent.Location = new System.Drawing.Point(296, 54);
            this.labelOpacityPercent.Name = "labelOpacityPercent";
            this.labelOpacityPercent.Size = new System.Drawing.Size(18, 13);
            this.labelOpacityPercent.TabIndex = 1;
            this.labelOpacityPercent.Text = "50%";
            // 
            // GrpComOptGFStyle2
            // 
            this.GrpComOptGFStyle2.Controls.Add(this.lbWidth);
            this.GrpComOptGFStyle2.Controls.Add(this.colorpickEditFillColor);
            this.GrpComOptGFStyle2.Controls.Add(this.spinEditWidth);
            this.GrpComOptGFStyle2.Controls.Add(this.lbFillColor);
            this.GrpComOptGFStyle2.Controls.Add(this.trackbarOpacity);
            this.GrpComOptGFStyle2.Controls.Add(this.labelOpacityPercent);
            this.GrpComOptGFStyle2.Location = new System.Drawing.Point(3, 91);
            this.GrpComOptGFStyle2.Name = "GrpComOptGFStyle2";
            this.GrpComOptGFStyle2.Size = new System.Drawing.Size(324, 82);
            this.GrpComOptGFStyle2.TabIndex = 12;
            this.GrpComOptGFStyle2.Text = "Kitöltés:";
            // 
            // lbFillColor
            // 
            this.lbFillColor.AutoSize = true;
            this.lbFillColor.Location = new System.Drawing.Point(8, 27);
            this.lbFillColor.Name = "lbFillColor";
            this.lbFillColor.Size = new System.Drawing.Size(32, 13);
            this.lbFillColor.TabIndex = 1;
            this.lbFillColor.Text = "Szín:";
            // 
            // colorpickEditFillColor
            // 
            this.colorpickEditFillColor.EditValue = System.Drawing.Color.Empty;
            this.colorpickEditFillColor.Location = new System.Drawing.Point(100, 24);
            this.colorpickEditFillColor.Name = "colorpickEditFillColor";
            this.colorpickEditFillColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorpickEditFillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorpickEditFillColor.Properties.ShowSystemColors = false;
            this.colorpickEditFillColor.Size = new System.Drawing.Size(140, 20);
            this.colorpickEditFillColor.TabIndex = 0;
            // 
            // lbWidth
            // 
            this.lbWidth.AutoSize = true;
            this.lbWidth.Location = new System.Drawing.Point(8, 54);
            this.lbWidth.Name = "lbWidth";
            this.lbWidth.Size = new System.Drawing.Size(73, 13);
            this.lbWidth.TabIndex = 1;
            this.lbWidth.Text = "Szélesség:";
            // 
            // spinEditWidth
            // 
            this.spinEditWidth.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEditWidth.Location = new System.Drawing.Point(250, 51);
            this.spinEditWidth.Name = "spinEditWidth";
            this.spinEditWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, spinEditBlurRadius, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.spinEditWidth.Properties.IsFloatValue = false;
            this.spinEditWidth.Properties.Mask.EditMask = "d";
            this.spinEditWidth.Properties.MaxLength = 3;
            this.spinEditWidth.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditWidth.Size = new System.Drawing.Size(42, 20);
            this.spinEditWidth.TabIndex = 3;
            this.spinEditWidth.EditValueChanged += new System.EventHandler(this.spinEditLineWidth_EditValueChanged);
            // 
            // DeviceDataHandlerGrpComOptGFStyleSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.GrpComOptGFStyle2);
            this.Controls.Add(this.GrpComOptGFStyle1);
            this.Name = "DeviceDataHandlerGrpComOptGFStyleSheet";
            this.SettingsGroupIndex = 3;
            this.Size = new System.Drawing.Size(331, 177);
            this.Text = "Geometriai objektum stílusa";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFStyleSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFStyleSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpComOptGFStyleSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrpComOptGFStyle1)).EndInit();
            this.GrpComOptGFStyle1.ResumeLayout(false);
            this.GrpComOptGFStyle1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorpickEditLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarOpacity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GrpComOptGFStyle2)).EndInit();
            this.GrpComOptGFStyle2.ResumeLayout(false);
            this.GrpComOptGFStyle2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorpickEditFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditWidth.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl GrpComOptGFStyle1;
        private System.Windows.Forms.Label lbLineStyle;
        private DevExpress.XtraEditors.ColorPickEdit colorpickEditLineColor;
        private DevExpress.XtraEditors.SpinEdit spinEditMargin;
        private System.Windows.Forms.Label lbMargin;
        private DevExpress.XtraEditors.ZoomTrackBarControl trackbarOpacity;
        private System.Windows.Forms.Label labelOpacityPercent;
        private DevExpress.XtraEditors.GroupControl GrpComOptGFStyle2;
        private System.Windows.Forms.Label lbFillColor;
        private DevExpress.XtraEditors.ColorPickEdit colorpickEditFillColor;
        private System.Windows.Forms.Label lbWidth;
        private DevExpress.XtraEditors.SpinEdit spinEditWidth;
    }
}
