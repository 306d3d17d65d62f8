namespace ZennoDor.UI.Modules.MainImageSelector
{
    partial class MainImageSelectorModComOptSizesSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LookUpEdit iconSmallSizeComboBox;
        private DevExpress.XtraEditors.LookUpEdit iconMediumSizeComboBox;
        private DevExpress.XtraEditors.GroupControl iconSizeGroupControl;
        private DevExpress.XtraEditors.LabelControl iconMediumSizeLabel;
        private DevExpress.XtraEditors.LookUpEdit iconLargeSizeComboBox;
        private DevExpress.XtraEditors.LabelControl iconLargeSizeLabel;
        private DevExpress.XtraEditors.LabelControl iconSmallSizeLabel;

        public GarraTix.LookUpEditItem[] smallImagesSizeComboBoxItems = new GarraTix.LookUpEditItem[]
        {
            new GarraTix.LookUpEditItem(new System.Drawing.Size(16, 16), "Native"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(24, 16), "DPI > 120%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(24, 24), "DPI > 150%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(32, 16), "DPI > 180%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(32, 24), "DPI > 210%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(32, 32), "DPI > 240%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(40, 20), "DPI > 270%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(40, 32), "DPI > 300%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(40, 40), "DPI > 420%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 24), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 36), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 48), "DPI > 480%")
        };
        public GarraTix.LookUpEditItem[] mediumImagesSizeComboBoxItems = new GarraTix.LookUpEditItem[]
        {
            new GarraTix.LookUpEditItem(new System.Drawing.Size(16, 16), "Native"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(24, 16), "DPI > 120%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(24, 24), "DPI > 150%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(36, 18), "DPI > 180%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(36, 28), "DPI > 210%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(36, 36), "DPI > 240%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(56, 28), "DPI > 270%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(56, 40), "DPI > 300%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(56, 56), "DPI > 420%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(76, 38), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(76, 56), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(76, 76), "DPI > 480%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 48), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 72), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 96), "DPI > 480%")
        };

        public GarraTix.LookUpEditItem[] largeImagesSizeComboBoxItems = new GarraTix.LookUpEditItem[]
        {
            new GarraTix.LookUpEditItem(new System.Drawing.Size(32, 16), "DPI > 180%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(32, 32), "DPI > 240%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 24), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 36), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(48, 48), "DPI > 480%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(64, 32), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(64, 48), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(64, 64), "DPI > 480%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(80, 40), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(80, 60), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(80, 80), "DPI > 480%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 48), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 72), "DPI > 360%"),
            new GarraTix.LookUpEditItem(new System.Drawing.Size(96, 96), "DPI > 480%")
        };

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
            this.iconSmallSizeComboBox = new DevExpress.XtraEditors.LookUpEdit();
            this.iconMediumSizeComboBox = new DevExpress.XtraEditors.LookUpEdit();
            this.iconSizeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.iconLargeSizeComboBox = new DevExpress.XtraEditors.LookUpEdit();
            this.iconMediumSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.iconLargeSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.iconSmallSizeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconSmallSizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconMediumSizeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconSizeGroupControl)).BeginInit();
            this.iconSizeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconLargeSizeComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // iconSmallSizeComboBox
            // 
            this.iconSmallSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iconSmallSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SettingSmallImagesSize", true));
            this.iconSmallSizeComboBox.Location = new System.Drawing.Point(230, 29);
            this.iconSmallSizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.iconSmallSizeComboBox.Name = "iconSmallSizeComboBox";
            this.iconSmallSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.iconSmallSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Description")});
            this.iconSmallSizeComboBox.Properties.DisplayMember = "Display";
            this.iconSmallSizeComboBox.Properties.NullText = "";
            this.iconSmallSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.iconSmallSizeComboBox.Properties.ShowFooter = false;
            this.iconSmallSizeComboBox.Properties.ShowHeader = false;
            this.iconSmallSizeComboBox.Properties.ValueMember = "Value";
            this.iconSmallSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this.iconSmallSizeComboBox.TabIndex = 1;
            // 
            // iconMediumSizeComboBox
            // 
            this.iconMediumSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iconMediumSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SettingMediumImagesSize", true));
            this.iconMediumSizeComboBox.Location = new System.Drawing.Point(230, 53);
            this.iconMediumSizeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.iconMediumSizeComboBox.Name = "iconMediumSizeComboBox";
            this.iconMediumSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.iconMediumSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Description")});
            this.iconMediumSizeComboBox.Properties.DisplayMember = "Display";
            this.iconMediumSizeComboBox.Properties.NullText = "";
            this.iconMediumSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.iconMediumSizeComboBox.Properties.ShowFooter = false;
            this.iconMediumSizeComboBox.Properties.ShowHeader = false;
            this.iconMediumSizeComboBox.Properties.ValueMember = "Value";
            this.iconMediumSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this.iconMediumSizeComboBox.TabIndex = 3;
            // 
            // iconSizeGroupControl
            // 
            this.iconSizeGroupControl.Controls.Add(this.iconLargeSizeComboBox);
            this.iconSizeGroupControl.Controls.Add(this.iconLargeSizeLabel);
            this.iconSizeGroupControl.Controls.Add(this.iconMediumSizeComboBox);
            this.iconSizeGroupControl.Controls.Add(this.iconMediumSizeLabel);
            this.iconSizeGroupControl.Controls.Add(this.iconSmallSizeComboBox);
            this.iconSizeGroupControl.Controls.Add(this.iconSmallSizeLabel);
            this.iconSizeGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.iconSizeGroupControl.Location = new System.Drawing.Point(0, 0);
            this.iconSizeGroupControl.Name = "iconSizeGroupControl";
            this.iconSizeGroupControl.Size = new System.Drawing.Size(360, 107);
            this.iconSizeGroupControl.TabIndex = 0;
            this.iconSizeGroupControl.Text = "Iconos";
            // 
            // iconLargeSizeComboBox
            // 
            this.iconLargeSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.iconLargeSizeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SettingLargeImagesSize", true));
            this.iconLargeSizeComboBox.Location = new System.Drawing.Point(230, 77);
            this.iconLargeSizeComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.iconLargeSizeComboBox.Name = "iconLargeSizeComboBox";
            this.iconLargeSizeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.iconLargeSizeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Description")});
            this.iconLargeSizeComboBox.Properties.DisplayMember = "Display";
            this.iconLargeSizeComboBox.Properties.NullText = "";
            this.iconLargeSizeComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.iconLargeSizeComboBox.Properties.ShowFooter = false;
            this.iconLargeSizeComboBox.Properties.ShowHeader = false;
            this.iconLargeSizeComboBox.Properties.ValueMember = "Value";
            this.iconLargeSizeComboBox.Size = new System.Drawing.Size(120, 20);
            this.iconLargeSizeComboBox.TabIndex = 5;
            // 
            // iconMediumSizeLabel
            // 
            this.iconMediumSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.iconMediumSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.iconMediumSizeLabel.Location = new System.Drawing.Point(10, 53);
            this.iconMediumSizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.iconMediumSizeLabel.Name = "iconMediumSizeLabel";
            this.iconMediumSizeLabel.Size = new System.Drawing.Size(220, 20);
            this.iconMediumSizeLabel.TabIndex = 2;
            this.iconMediumSizeLabel.Text = "Medio:";
            // 
            // iconLargeSizeLabel
            // 
            this.iconLargeSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.iconLargeSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.iconLargeSizeLabel.Location = new System.Drawing.Point(10, 77);
            this.iconLargeSizeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.iconLargeSizeLabel.Name = "iconLargeSizeLabel";
            this.iconLargeSizeLabel.Size = new System.Drawing.Size(220, 20);
            this.iconLargeSizeLabel.TabIndex = 4;
            this.iconLargeSizeLabel.Text = "Grande:";
            // 
            // iconSmallSizeLabel
            // 
            this.iconSmallSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.iconSmallSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.iconSmallSizeLabel.Location = new System.Drawing.Point(10, 29);
            this.iconSmallSizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.iconSmallSizeLabel.Name = "iconSmallSizeLabel";
            this.iconSmallSizeLabel.Size = new System.Drawing.Size(220, 20);
            this.iconSmallSizeLabel.TabIndex = 0;
            this.iconSmallSizeLabel.Text = "Pequeño：";
            // 
            // MainImageSelectorModComOptSizesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.iconSizeGroupControl);
            this.Name = "MainImageSelectorModComOptSizesSheet";
            this.Size = new System.Drawing.Size(360, 124);
            this.Text = "SchemeBuilderModComOptSizesSheet";
            this.Load += new System.EventHandler(this.MainImageSelectorModComOptSizesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconSmallSizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconMediumSizeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconSizeGroupControl)).EndInit();
            this.iconSizeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iconLargeSizeComboBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void MainImageSelectorModComOptSizesSheet_Load(object? sender, System.EventArgs e)
        {
            iconSmallSizeComboBox.Properties.DataSource = smallImagesSizeComboBoxItems;
            iconMediumSizeComboBox.Properties.DropDownRows = mediumImagesSizeComboBoxItems.Length;
            iconMediumSizeComboBox.Properties.DataSource = mediumImagesSizeComboBoxItems;
            iconLargeSizeComboBox.Properties.DataSource = largeImagesSizeComboBoxItems;
            iconLargeSizeComboBox.Properties.DropDownRows = largeImagesSizeComboBoxItems.Length;
            iconSmallSizeComboBox.Properties.DropDownRows = smallImagesSizeComboBoxItems.Length;
        }
        #endregion
    }
}
