namespace ZennoDor.UI
{
    partial class KMLImportOptionsForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.cbUseDefaultProps = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.lblFillColor = new System.Windows.Forms.Label();
            this.lblLineColor = new System.Windows.Forms.Label();
            this.clrLineColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.clrFillColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.tbAlfa = new DevExpress.XtraEditors.ZoomTrackBarControl();
            this.lblAlfa = new System.Windows.Forms.Label();
            this.txbAlfa = new DevExpress.XtraEditors.SpinEdit();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.spinLineWidth = new DevExpress.XtraEditors.SpinEdit();
            this.lblPixel = new System.Windows.Forms.Label();
            this.grcProps = new DevExpress.XtraEditors.GroupControl();
            this.grcColors = new DevExpress.XtraEditors.GroupControl();
            this.gcProps = new DevExpress.XtraGrid.GridControl();
            this.gvKMLImportOptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPropKML = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPropAG = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcuPropAGValues = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.gcProps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKMLImportOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcuPropAGValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrLineColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrFillColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlfa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlfa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbAlfa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLineWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcColors)).BeginInit();
            this.grcColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grcProps)).BeginInit();
            this.grcProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbUseDefaultProps
            // 
            this.cbUseDefaultProps.AutoSize = true;
            this.cbUseDefaultProps.Checked = true;
            this.cbUseDefaultProps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseDefaultProps.Location = new System.Drawing.Point(12, 12);
            this.cbUseDefaultProps.Name = "cbUseDefaultProps";
            this.cbUseDefaultProps.Size = new System.Drawing.Size(169, 17);
            this.cbUseDefaultProps.TabIndex = 0;
            this.cbUseDefaultProps.Text = "Použít výchozí nastavení grafu";
            this.cbUseDefaultProps.UseVisualStyleBackColor = true;
            this.cbUseDefaultProps.CheckedChanged += new System.EventHandler(this.cbUseDefaultProps_CheckedChanged);
            // 
            // gcProps
            // 
            this.gcProps.Location = new System.Drawing.Point(12, 35);
            this.gcProps.MainView = this.gvKMLImportOptions;
            this.gcProps.Name = "gcProps";
            this.gcProps.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcuPropAGValues});
            this.gcProps.Size = new System.Drawing.Size(327, 106);
            this.gcProps.TabIndex = 1;
            this.gcProps.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvKMLImportOptions});
            // 
            // gvKMLImportOptions
            // 
            this.gvKMLImportOptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPropKML,
            this.colPropAG});
            this.gvKMLImportOptions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gvKMLImportOptions.GridControl = this.gcProps;
            this.gvKMLImportOptions.Name = "gvKMLImportOptions";
            this.gvKMLImportOptions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvKMLImportOptions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvKMLImportOptions.OptionsCustomization.AllowColumnMoving = false;
            this.gvKMLImportOptions.OptionsCustomization.AllowGroup = false;
            this.gvKMLImportOptions.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvKMLImportOptions.OptionsMenu.EnableColumnMenu = false;
            this.gvKMLImportOptions.OptionsMenu.EnableFooterMenu = false;
            this.gvKMLImportOptions.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvKMLImportOptions.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            this.gvKMLImportOptions.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.False;
            this.gvKMLImportOptions.OptionsView.ShowDetailButtons = false;
            this.gvKMLImportOptions.OptionsView.ShowGroupPanel = false;
            this.gvKMLImportOptions.OptionsView.ShowIndicator = false;
            // 
            // colPropKML
            // 
            this.colPropKML.Caption = "KML Vlastnost";
            this.colPropKML.FieldName = "PropKML";
            this.colPropKML.Name = "colPropKML";
            this.colPropKML.OptionsColumn.AllowEdit = false;
            this.colPropKML.Visible = true;
            this.colPropKML.VisibleIndex = 0;
            // 
            // colPropAG
            // 
            this.colPropAG.Caption = "AutoGRAPH vlastnost";
            this.colPropAG.ColumnEdit = this.rcuPropAGValues;
            this.colPropAG.FieldName = "PropAG";
            this.colPropAG.Name = "colPropAG";
            this.colPropAG.Visible = true;
            this.colPropAG.VisibleIndex = 1;
            // 
            // rcuPropAGValues
            // 
            this.rcuPropAGValues.AutoHeight = false;
            this.rcuPropAGValues.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcuPropAGValues.Items.AddRange(new object[] {
            "Datum",
            "Adresa"});
            this.rcuPropAGValues.Name = "rcuPropAGValues";
            this.rcuPropAGValues.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(261, 350);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(12, 151);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(116, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Použít výchozí barvy";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // lblLineColor
            // 
            this.lblLineColor.AutoSize = true;
            this.lblLineColor.Location = new System.Drawing.Point(8, 27);
            this.lblLineColor.Margin = new System.Windows.Forms.Padding(3);
            this.lblLineColor.Name = "lblLineColor";
            this.lblLineColor.Size = new System.Drawing.Size(32, 13);
            this.lblLineColor.TabIndex = 1;
            this.lblLineColor.Text = "Výplň";
            // 
            // lblFillColor
            // 
            this.lblFillColor.AutoSize = true;
            this.lblFillColor.Location = new System.Drawing.Point(8, 27);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new System.Drawing.Size(32, 13);
            this.lblFillColor.TabIndex = 1;
            this.lblFillColor.Text = "Výplň";
            // 
            // clrLineColor
            // 
            this.clrLineColor.EditValue = System.Drawing.Color.Empty;
            this.clrLineColor.Location = new System.Drawing.Point(100, 24);
            this.clrLineColor.Name = "clrLineColor";
            this.clrLineColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.clrLineColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrLineColor.Properties.ShowSystemColors = false;
            this.clrLineColor.Size = new System.Drawing.Size(140, 20);
            this.clrLineColor.TabIndex = 0;
            // 
            // clrFillColor
            // 
            this.clrFillColor.EditValue = System.Drawing.Color.Empty;
            this.clrFillColor.Location = new System.Drawing.Point(100, 24);
            this.clrFillColor.Name = "clrFillColor";
            this.clrFillColor.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.clrFillColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clrFillColor.Properties.ShowSystemColors = false;
            this.clrFillColor.Size = new System.Drawing.Size(140, 20);
            this.clrFillColor.TabIndex = 0;
            // 
            // tbAlfa
            // 
            this.tbAlfa.EditValue = 128;
            this.tbAlfa.Location = new System.Drawing.Point(100, 51);
            this.tbAlfa.Name = "tbAlfa";
            this.tbAlfa.Properties.Maximum = 255;
            this.tbAlfa.Size = new System.Drawing.Size(140, 16);
            this.tbAlfa.TabIndex = 2;
            this.tbAlfa.Value = 128;
            this.tbAlfa.EditValueChanged += new System.EventHandler(this.tbAlfa_EditValueChanged);
            // 
            // lblAlfa
            // 
            this.lblAlfa.AutoSize = true;
            this.lblAlfa.Location = new System.Drawing.Point(8, 54);
            this.lblAlfa.Name = "lblAlfa";
            this.lblAlfa.Size = new System.Drawing.Size(73, 13);
            this.lblAlfa.TabIndex = 1;
            this.lblAlfa.Text = "Průhlednost (%)";
            // 
            // txbAlfa
            // 
            this.txbAlfa.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.txbAlfa.Location = new System.Drawing.Point(250, 51);
            this.txbAlfa.Name = "txbAlfa";
            this.txbAlfa.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.txbAlfa.Properties.IsFloatValue = false;
            this.txbAlfa.Properties.Mask.EditMask = "N00";
            this.txbAlfa.Properties.MaxLength = 3;
            this.txbAlfa.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txbAlfa.Size = new System.Drawing.Size(42, 20);
            this.txbAlfa.TabIndex = 3;
            this.txbAlfa.EditValueChanged += new System.EventHandler(this.txbAlfa_EditValueChanged);
            // 
            // lblLineWidth
            // 
            this.lblLineWidth.AutoSize = true;
            this.lblLineWidth.Location = new System.Drawing.Point(8, 54);
            this.lblLineWidth.Name = "lblLineWidth";
            this.lblLineWidth.Size = new System.Drawing.Size(35, 13);
            this.lblLineWidth.TabIndex = 4;
            this.lblLineWidth.Text = "Šířka";
            // 
            // spinLineWidth
            // 
            this.spinLineWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLineWidth.Location = new System.Drawing.Point(100, 51);
            this.spinLineWidth.Name = "spinLineWidth";
            this.spinLineWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinLineWidth.Properties.IsFloatValue = false;
            this.spinLineWidth.Properties.Mask.EditMask = "N00";
            this.spinLineWidth.Properties.MaxLength = 2;
            this.spinLineWidth.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinLineWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLineWidth.Size = new System.Drawing.Size(42, 20);
            this.spinLineWidth.TabIndex = 3;
            // 
            // lblPixel
            // 
            this.lblPixel.AutoSize = true;
            this.lblPixel.Location = new System.Drawing.Point(296, 54);
            this.lblPixel.Name = "lblPixel";
            this.lblPixel.Size = new System.Drawing.Size(18, 13);
            this.lblPixel.TabIndex = 1;
            this.lblPixel.Text = "px";
            // 
            // grcColors
            // 
            this.grcColors.Controls.Add(this.lblLineColor);
            this.grcColors.Controls.Add(this.clrLineColor);
            this.grcColors.Controls.Add(this.lblLineWidth);
            this.grcColors.Controls.Add(this.spinLineWidth);
            this.grcColors.Location = new System.Drawing.Point(12, 174);
            this.grcColors.Name = "grcColors";
            this.grcColors.Size = new System.Drawing.Size(324, 82);
            this.grcColors.TabIndex = 5;
            this.grcColors.Text = "grcColors";
            // 
            // grcProps
            // 
            this.grcProps.Controls.Add(this.lblAlfa);
            this.grcProps.Controls.Add(this.clrFillColor);
            this.grcProps.Controls.Add(this.txbAlfa);
            this.grcProps.Controls.Add(this.lblFillColor);
            this.grcProps.Controls.Add(this.tbAlfa);
            this.grcProps.Controls.Add(this.lblPixel);
            this.grcProps.Location = new System.Drawing.Point(12, 262);
            this.grcProps.Name = "grcProps";
            this.grcProps.Size = new System.Drawing.Size(324, 82);
            this.grcProps.TabIndex = 5;
            this.grcProps.Text = "grcProps";
            // 
            // KMLImportOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(350, 386);
            this.ControlBox = false;
            this.Controls.Add(this.grcProps);
            this.Controls.Add(this.grcColors);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gcProps);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.cbUseDefaultProps);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KMLImportOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Možnosti importu KML";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KMLImportOptionsForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gcProps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvKMLImportOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcuPropAGValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrLineColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clrFillColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlfa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAlfa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbAlfa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLineWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcColors)).EndInit();
            this.grcColors.ResumeLayout(false);
            this.grcColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grcProps)).EndInit();
            this.grcProps.ResumeLayout(false);
            this.grcProps.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.CheckBox cbUseDefaultProps;
        private DevExpress.XtraGrid.GridControl gcProps;
        private DevExpress.XtraGrid.Views.Grid.GridView gvKMLImportOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colPropKML;
        private DevExpress.XtraGrid.Columns.GridColumn colPropAG;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox rcuPropAGValues;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label lblLineColor;
        private System.Windows.Forms.Label lblFillColor;
        private DevExpress.XtraEditors.ColorPickEdit clrLineColor;
        private DevExpress.XtraEditors.ColorPickEdit clrFillColor;
        private DevExpress.XtraEditors.ZoomTrackBarControl tbAlfa;
        private System.Windows.Forms.Label lblAlfa;
        private DevExpress.XtraEditors.SpinEdit txbAlfa;
        private System.Windows.Forms.Label lblLineWidth;
        private DevExpress.XtraEditors.SpinEdit spinLineWidth;
        private System.Windows.Forms.Label lblPixel;
        private DevExpress.XtraEditors.GroupControl grcProps;
        private DevExpress.XtraEditors.GroupControl grcColors;
    }
}
