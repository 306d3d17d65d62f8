/*
 * Options sheet where a user picks colours for three freshness levels of data and coordinates,
 * with minute thresholds for two of them. InitializeComponent wires two base-class settings
 * events: GetControlSettings copies stored ARGB integers into six colour editors, and
 * SetControlSettings writes the chosen colours back. The minute editors and check boxes get their
 * values through data bindings instead. Each check box enables or disables its own panel of
 * editors, and both panels start disabled.
 */
namespace ZennoDor.UI.Modules.ElementSelector {
    public class ElementSelectorModIndActualOptSheet : GarraTix.ModuleControl {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit useDataActualityCheck;
        private DevExpress.XtraEditors.CheckEdit useCoordsActualityCheck;
        private DevExpress.XtraEditors.SpinEdit dataAncientMinutesEdit;
        private DevExpress.XtraEditors.SpinEdit dataOutdatedMinutesEdit;
        private DevExpress.XtraEditors.SpinEdit coordsOutdatedMinutesEdit;
        private DevExpress.XtraEditors.SpinEdit coordsAncientMinutesEdit;
        private DevExpress.XtraEditors.ColorEdit dataAncientColorEdit;
        private DevExpress.XtraEditors.ColorEdit dataOutdatedColorEdit;
        private DevExpress.XtraEditors.ColorEdit dataNormalColorEdit;
        private DevExpress.XtraEditors.ColorEdit coordsNormalColorEdit;
        private DevExpress.XtraEditors.ColorEdit coordsOutdatedColorEdit;
        private DevExpress.XtraEditors.ColorEdit coordsAncientColorEdit;
        private DevExpress.XtraEditors.LabelControl dataNormalLabel;
        private DevExpress.XtraEditors.LabelControl coordsNormalLabel;
        private DevExpress.XtraEditors.PanelControl dataActualityPanel;
        private DevExpress.XtraEditors.PanelControl coordsActualityPanel;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ElementSelectorModIndActualOptSheet() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, so the minutes suffix from GlobalSettings is read at runtime and appended
        /// to a fixed prefix to give one display format for all four minute editors.
        /// </summary>
        private void SheetLoad(object sender, System.EventArgs e) {

            string format = "\u0021\u005f";
            format += ZennoDor.Classes.GlobalSettings.CommonFields.str_MinutesShort;

            dataAncientMinutesEdit.Properties.DisplayFormat.FormatString = format;
            dataOutdatedMinutesEdit.Properties.DisplayFormat.FormatString = format;
            coordsAncientMinutesEdit.Properties.DisplayFormat.FormatString = format;
            coordsOutdatedMinutesEdit.Properties.DisplayFormat.FormatString = format;
        }

        private void GetSettings(object sender, GarraTix.ControlSettingsEventArgs e) {
            // Any settings object of another type, or null, leaves the editors untouched.
            ZennoDor.Modules.ElementSelector.ModDevIndSettings settings = e.SettingsObject as ZennoDor.Modules.ElementSelector.ModDevIndSettings;
            if (settings == null) return;

            // Stored colours are signed ARGB integers: for example, -65536 (0xFFFF0000) becomes
            // opaque red here, and ToArgb in SetSettings turns it back into -65536.
            dataAncientColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.dataActualityAncientColor);
            dataOutdatedColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.dataActualityOutdatedColor);
            dataNormalColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.dataActualityNormalColor);

            coordsOutdatedColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.coordsActualityOutdatedColor);
            coordsAncientColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.coordsActualityAncientColor);
            coordsNormalColorEdit.EditValue = System.Drawing.Color.FromArgb(settings.coordsActualityNormalColor);
        }

        /// <summary>
        /// Does the reverse of GetSettings and writes only the six colours; the minute and
        /// check-box values are not touched here.
        /// </summary>
        private void SetSettings(object sender, GarraTix.ControlSettingsEventArgs e) {
            ZennoDor.Modules.ElementSelector.ModDevIndSettings settings = e.SettingsObject as ZennoDor.Modules.ElementSelector.ModDevIndSettings;
            if (settings == null) return;
            settings.dataActualityAncientColor = dataAncientColorEdit.Color.ToArgb();
            settings.dataActualityOutdatedColor = dataOutdatedColorEdit.Color.ToArgb();
            settings.dataActualityNormalColor = dataNormalColorEdit.Color.ToArgb();

            settings.coordsActualityOutdatedColor = coordsOutdatedColorEdit.Color.ToArgb();
            settings.coordsActualityAncientColor = coordsAncientColorEdit.Color.ToArgb();
            settings.coordsActualityNormalColor = coordsNormalColorEdit.Color.ToArgb();
        }

        private void UseDataActualityCheckChanged(object sender, System.EventArgs e) {
            // The panel starts disabled, so its editors stay locked until this check box raises
            // CheckedChanged.
            dataActualityPanel.Enabled = useDataActualityCheck.Checked;
        }

        private void UseCoordsActualityCheckChanged(object sender, System.EventArgs e) {
            coordsActualityPanel.Enabled = useCoordsActualityCheck.Checked;
        }

        protected override void Dispose(bool disposing) {
            // The components container is disposed only on an explicit dispose, and only if it was
            // created.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; each minute editor accepts whole numbers from 1 to 10000 and no null,
        /// and editor events are attached after their properties are set.
        /// </summary>
        private void InitializeComponent() {
            useDataActualityCheck = new DevExpress.XtraEditors.CheckEdit();
            useCoordsActualityCheck = new DevExpress.XtraEditors.CheckEdit();
            dataAncientMinutesEdit = new DevExpress.XtraEditors.SpinEdit();
            dataOutdatedMinutesEdit = new DevExpress.XtraEditors.SpinEdit();
            coordsOutdatedMinutesEdit = new DevExpress.XtraEditors.SpinEdit();
            coordsAncientMinutesEdit = new DevExpress.XtraEditors.SpinEdit();
            dataAncientColorEdit = new DevExpress.XtraEditors.ColorEdit();
            dataOutdatedColorEdit = new DevExpress.XtraEditors.ColorEdit();
            dataNormalColorEdit = new DevExpress.XtraEditors.ColorEdit();
            coordsNormalColorEdit = new DevExpress.XtraEditors.ColorEdit();
            coordsOutdatedColorEdit = new DevExpress.XtraEditors.ColorEdit();
            coordsAncientColorEdit = new DevExpress.XtraEditors.ColorEdit();
            dataNormalLabel = new DevExpress.XtraEditors.LabelControl();
            coordsNormalLabel = new DevExpress.XtraEditors.LabelControl();
            dataActualityPanel = new DevExpress.XtraEditors.PanelControl();
            coordsActualityPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDataActualityCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCoordsActualityCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAncientMinutesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOutdatedMinutesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsOutdatedMinutesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsAncientMinutesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAncientColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOutdatedColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNormalColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsNormalColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsOutdatedColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsAncientColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataActualityPanel)).BeginInit();
            dataActualityPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coordsActualityPanel)).BeginInit();
            coordsActualityPanel.SuspendLayout();
            this.SuspendLayout();
            useDataActualityCheck.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            useDataActualityCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Value", true));
            useDataActualityCheck.Location = new System.Drawing.Point(0, 0);
            useDataActualityCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            useDataActualityCheck.Name = "\u005fmodDevOptionsUseActualityAlgorithmCntrl";
            useDataActualityCheck.Properties.Caption = "\u005f" + "modDevIndUseActOptSheetTextPortableElements";
            useDataActualityCheck.Size = new System.Drawing.Size(305, 20);
            useDataActualityCheck.TabIndex = 0;
            useDataActualityCheck.CheckedChanged += new System.EventHandler(this.UseDataActualityCheckChanged);
            useCoordsActualityCheck.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            useCoordsActualityCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Value", true));
            useCoordsActualityCheck.Location = new System.Drawing.Point(0, 110);
            useCoordsActualityCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            useCoordsActualityCheck.Name = "\u005fElementSelectorModIndActualOptSheetDataActualityNormalCntrl";
            useCoordsActualityCheck.Properties.Caption = "\u005f" + "modIndActOptSheetTextPortableElements";
            useCoordsActualityCheck.Size = new System.Drawing.Size(305, 20);
            useCoordsActualityCheck.TabIndex = 2;
            useCoordsActualityCheck.CheckedChanged += new System.EventHandler(this.UseCoordsActualityCheckChanged);
            dataAncientMinutesEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Value", true));
            dataAncientMinutesEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dataAncientMinutesEdit.Location = new System.Drawing.Point(0, 0);
            dataAncientMinutesEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            dataAncientMinutesEdit.Name = '_' + "DataActualityOutdatedMinutesControl";
            dataAncientMinutesEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dataAncientMinutesEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dataAncientMinutesEdit.Properties.IsFloatValue = false;
            dataAncientMinutesEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            dataAncientMinutesEdit.Properties.MaskSettings.Set("", '_' + "ElementSelectorModIndActualOptSheetMask");
            dataAncientMinutesEdit.Properties.MaxLength = 5;
            dataAncientMinutesEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            dataAncientMinutesEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dataAncientMinutesEdit.Properties.UseMaskAsDisplayFormat = false;
            dataAncientMinutesEdit.Size = new System.Drawing.Size(86, 20);
            dataAncientMinutesEdit.TabIndex = 0;
            dataOutdatedMinutesEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 63402), true));
            dataOutdatedMinutesEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dataOutdatedMinutesEdit.Location = new System.Drawing.Point(0, 26);
            dataOutdatedMinutesEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            dataOutdatedMinutesEdit.Name = "ElementSelectorModIndActualOptSheetCoordsActualityAncientMinutesCntrl";
            dataOutdatedMinutesEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dataOutdatedMinutesEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            dataOutdatedMinutesEdit.Properties.IsFloatValue = false;
            dataOutdatedMinutesEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            dataOutdatedMinutesEdit.Properties.MaskSettings.Set("", '_' + "ElementSelectorModIndActualOptSheetMask");
            dataOutdatedMinutesEdit.Properties.MaxLength = 5;
            dataOutdatedMinutesEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            dataOutdatedMinutesEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dataOutdatedMinutesEdit.Properties.UseMaskAsDisplayFormat = false;
            dataOutdatedMinutesEdit.Size = new System.Drawing.Size(86, 20);
            dataOutdatedMinutesEdit.TabIndex = 2;
            coordsOutdatedMinutesEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 63052), true));
            coordsOutdatedMinutesEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            coordsOutdatedMinutesEdit.Location = new System.Drawing.Point(0, 26);
            coordsOutdatedMinutesEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            coordsOutdatedMinutesEdit.Name = global::ResourceStrings.DecryptString("", 58083);
            coordsOutdatedMinutesEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            coordsOutdatedMinutesEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            coordsOutdatedMinutesEdit.Properties.IsFloatValue = false;
            coordsOutdatedMinutesEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            coordsOutdatedMinutesEdit.Properties.MaskSettings.Set("", '_' + "ElementSelectorModIndActualOptSheetMask");
            coordsOutdatedMinutesEdit.Properties.MaxLength = 5;
            coordsOutdatedMinutesEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            coordsOutdatedMinutesEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            coordsOutdatedMinutesEdit.Properties.UseMaskAsDisplayFormat = false;
            coordsOutdatedMinutesEdit.Size = new System.Drawing.Size(86, 20);
            coordsOutdatedMinutesEdit.TabIndex = 2;
            coordsAncientMinutesEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 59192), true));
            coordsAncientMinutesEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            coordsAncientMinutesEdit.Location = new System.Drawing.Point(0, 0);
            coordsAncientMinutesEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            coordsAncientMinutesEdit.Name = '_' + "dataActualityAncientMinutesCntrl";
            coordsAncientMinutesEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            coordsAncientMinutesEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            coordsAncientMinutesEdit.Properties.IsFloatValue = false;
            coordsAncientMinutesEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            coordsAncientMinutesEdit.Properties.MaskSettings.Set("", '_' + "ElementSelectorModIndActualOptSheetMask");
            coordsAncientMinutesEdit.Properties.MaxLength = 5;
            coordsAncientMinutesEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            coordsAncientMinutesEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            coordsAncientMinutesEdit.Properties.UseMaskAsDisplayFormat = false;
            coordsAncientMinutesEdit.Size = new System.Drawing.Size(86, 20);
            coordsAncientMinutesEdit.TabIndex = 0;
            dataAncientColorEdit.EditValue = System.Drawing.Color.Empty;
            dataAncientColorEdit.Location = new System.Drawing.Point(89, 0);
            dataAncientColorEdit.Name = "\u005fElementSelectorModIndActualOptSheetDataActualityAncientColorControl";
            dataAncientColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            dataAncientColorEdit.Properties.ShowSystemColors = false;
            dataAncientColorEdit.Properties.ShowWebColors = false;
            dataAncientColorEdit.Size = new System.Drawing.Size(140, 20);
            dataAncientColorEdit.TabIndex = 1;
            dataOutdatedColorEdit.EditValue = System.Drawing.Color.Empty;
            dataOutdatedColorEdit.Location = new System.Drawing.Point(89, 26);
            dataOutdatedColorEdit.Name = "DataActualityOutdatedColorControl";
            dataOutdatedColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            dataOutdatedColorEdit.Properties.ShowSystemColors = false;
            dataOutdatedColorEdit.Properties.ShowWebColors = false;
            dataOutdatedColorEdit.Size = new System.Drawing.Size(140, 20);
            dataOutdatedColorEdit.TabIndex = 3;
            dataNormalColorEdit.EditValue = System.Drawing.Color.Empty;
            dataNormalColorEdit.Location = new System.Drawing.Point(89, 52);
            dataNormalColorEdit.Name = "\u005fElementSelectorModIndActualOptSheetDataActualityNormalColorHandleOutgoing";
            dataNormalColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            dataNormalColorEdit.Properties.ShowSystemColors = false;
            dataNormalColorEdit.Properties.ShowWebColors = false;
            dataNormalColorEdit.Size = new System.Drawing.Size(140, 20);
            dataNormalColorEdit.TabIndex = 5;
            coordsNormalColorEdit.EditValue = System.Drawing.Color.Empty;
            coordsNormalColorEdit.Location = new System.Drawing.Point(89, 52);
            coordsNormalColorEdit.Name = "\u005f" + "coordsActualityNormalColorHandleOutgoingSet";
            coordsNormalColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            coordsNormalColorEdit.Properties.ShowSystemColors = false;
            coordsNormalColorEdit.Properties.ShowWebColors = false;
            coordsNormalColorEdit.Size = new System.Drawing.Size(140, 20);
            coordsNormalColorEdit.TabIndex = 5;
            coordsOutdatedColorEdit.EditValue = System.Drawing.Color.Empty;
            coordsOutdatedColorEdit.Location = new System.Drawing.Point(89, 26);
            coordsOutdatedColorEdit.Name = "\u005fElementSelectorModIndActualOptSheetCoordsActualityOutdatedColorQuantiseHandlers";
            coordsOutdatedColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            coordsOutdatedColorEdit.Properties.ShowSystemColors = false;
            coordsOutdatedColorEdit.Properties.ShowWebColors = false;
            coordsOutdatedColorEdit.Size = new System.Drawing.Size(140, 20);
            coordsOutdatedColorEdit.TabIndex = 3;
            coordsAncientColorEdit.EditValue = System.Drawing.Color.Empty;
            coordsAncientColorEdit.Location = new System.Drawing.Point(89, 0);
            coordsAncientColorEdit.Name = '_' + "coordsActualityAncientColorCntrl";
            coordsAncientColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            coordsAncientColorEdit.Properties.ShowSystemColors = false;
            coordsAncientColorEdit.Properties.ShowWebColors = false;
            coordsAncientColorEdit.Size = new System.Drawing.Size(140, 20);
            coordsAncientColorEdit.TabIndex = 1;
            dataNormalLabel.Appearance.Options.UseTextOptions = true;
            dataNormalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            dataNormalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            dataNormalLabel.Location = new System.Drawing.Point(0, 52);
            dataNormalLabel.Name = "labelControl3";
            dataNormalLabel.Size = new System.Drawing.Size(86, 20);
            dataNormalLabel.TabIndex = 4;
            dataNormalLabel.Text = '_' + "ElementSelectorModIndActualOptSheetDataActualityNormalLabel";
            coordsNormalLabel.Appearance.Options.UseTextOptions = true;
            coordsNormalLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            coordsNormalLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            coordsNormalLabel.Location = new System.Drawing.Point(0, 52);
            coordsNormalLabel.Name = global::ResourceStrings.DecryptString("", 61574);
            coordsNormalLabel.Size = new System.Drawing.Size(86, 20);
            coordsNormalLabel.TabIndex = 4;
            coordsNormalLabel.Text = '_' + "ElementSelectorModIndActualOptSheetDataActualityNormalLabel";
            dataActualityPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            dataActualityPanel.Controls.Add(dataAncientMinutesEdit);
            dataActualityPanel.Controls.Add(dataAncientColorEdit);
            dataActualityPanel.Controls.Add(dataOutdatedMinutesEdit);
            dataActualityPanel.Controls.Add(dataOutdatedColorEdit);
            dataActualityPanel.Controls.Add(dataNormalLabel);
            dataActualityPanel.Controls.Add(dataNormalColorEdit);
            dataActualityPanel.Enabled = false;
            dataActualityPanel.Location = new System.Drawing.Point(12, 27);
            dataActualityPanel.Name = "\u005fElementSelectorModIndActualOptSheetDataActualityAncientCntrl";
            dataActualityPanel.Size = new System.Drawing.Size(232, 76);
            dataActualityPanel.TabIndex = 1;
            coordsActualityPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            coordsActualityPanel.Controls.Add(coordsAncientMinutesEdit);
            coordsActualityPanel.Controls.Add(coordsAncientColorEdit);
            coordsActualityPanel.Controls.Add(coordsOutdatedMinutesEdit);
            coordsActualityPanel.Controls.Add(coordsOutdatedColorEdit);
            coordsActualityPanel.Controls.Add(coordsNormalLabel);
            coordsActualityPanel.Controls.Add(coordsNormalColorEdit);
            coordsActualityPanel.Enabled = false;
            coordsActualityPanel.Location = new System.Drawing.Point(11, 137);
            coordsActualityPanel.Name = "\u005fElementSelectorModIndActualOptSheetSuspectedCntrl";
            coordsActualityPanel.Size = new System.Drawing.Size(232, 76);
            coordsActualityPanel.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(coordsActualityPanel);
            this.Controls.Add(useCoordsActualityCheck);
            this.Controls.Add(dataActualityPanel);
            this.Controls.Add(useDataActualityCheck);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            base.Name = "\u005fElementSelectorModIndActualOptSheet";
            base.Size = new System.Drawing.Size(305, 256);
            this.Text = '_' + "netGroupOkay";
            base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.SetSettings);
            base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.GetSettings);
            base.Load += new System.EventHandler(this.SheetLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useDataActualityCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCoordsActualityCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAncientMinutesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOutdatedMinutesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsOutdatedMinutesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsAncientMinutesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataAncientColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataOutdatedColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataNormalColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsNormalColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsOutdatedColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coordsAncientColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataActualityPanel)).EndInit();
            dataActualityPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coordsActualityPanel)).EndInit();
            coordsActualityPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
