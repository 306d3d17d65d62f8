namespace AutoGRAPHDashboard.UI {
    using DevExpress.XtraLayout;
    
    public partial class CustomizationForm : DevExpress.XtraLayout.Customization.UserCustomizationForm {
        
        public CustomizationForm() {
            this.InitializeComponent();
            this.leParameter.Properties.DataSource = this.parameters;
            this.leDisplayMode.Properties.DataSource = this.DisplayMode;
        }

        public void HideLayout() {
            this.layoutControl.Visible = false;
            this.lbHint.Text = this.Hint;
            this.lbHint.Show();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Designer generated code
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions9 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizationForm));
            this.moveTimer = new System.Windows.Forms.Timer(this.components);
            this.spMinValue = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.ceSetMinMaxFromParameter = new DevExpress.XtraEditors.CheckEdit();
            this.btNext = new DevExpress.XtraEditors.SimpleButton();
            this.btPrev = new DevExpress.XtraEditors.SimpleButton();
            this.btDown = new DevExpress.XtraEditors.SimpleButton();
            this.btUp = new DevExpress.XtraEditors.SimpleButton();
            this.leParameter = new DevExpress.XtraEditors.LookUpEdit();
            this.btSelect = new DevExpress.XtraEditors.SimpleButton();
            this.spMinorTickCount = new DevExpress.XtraEditors.SpinEdit();
            this.spMajorTickCount = new DevExpress.XtraEditors.SpinEdit();
            this.spMaxValue = new DevExpress.XtraEditors.SpinEdit();
            this.root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liMin = new DevExpress.XtraLayout.LayoutControlItem();
            this.liMajorTickCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.liSelect = new DevExpress.XtraLayout.LayoutControlItem();
            this.liText = new DevExpress.XtraLayout.LayoutControlItem();
            this.liMinorTickCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.liMax = new DevExpress.XtraLayout.LayoutControlItem();
            this.liParameter = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBtUp = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBtDown = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBtPrev = new DevExpress.XtraLayout.LayoutControlItem();
            this.liBtNext = new DevExpress.XtraLayout.LayoutControlItem();
            this.liSetMinMaxFromParameter = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.siHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHint = new DevExpress.XtraEditors.LabelControl();
            this.liHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.meText = new DevExpress.XtraEditors.MemoExEdit();
            this.liDivider = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbDivider = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spDigitCount = new DevExpress.XtraEditors.SpinEdit();
            this.liDigitCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.liDisplayMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.leDisplayMode = new DevExpress.XtraEditors.LookUpEdit();
            this.ceColor = new DevExpress.XtraEditors.ColorEdit();
            this.liColor = new DevExpress.XtraLayout.LayoutControlItem();
            this.beImageIndicatorComponent = new DevExpress.XtraEditors.ButtonEdit();
            this.liImage = new DevExpress.XtraLayout.LayoutControlItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lbHint = new DevExpress.XtraEditors.LabelControl();
            this.spItemHeight = new DevExpress.XtraEditors.SpinEdit();
            this.spItemWidth = new DevExpress.XtraEditors.SpinEdit();
            this.liWidth = new DevExpress.XtraLayout.LayoutControlItem();
            this.liHeight = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.spMinValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spItemHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spItemWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beImageIndicatorComponent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSetMinMaxFromParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMinorTickCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMajorTickCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDivider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDigitCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDisplayMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMajorTickCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMinorTickCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSetMinMaxFromParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.siHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDivider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDigitCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDisplayMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHint)).BeginInit();
            this.SuspendLayout();
            // 
            // moveTimer
            // 
            this.moveTimer.Tick += new System.EventHandler(this.MoveTimerTick);
            // 
            // spMinValue
            // 
            this.spMinValue.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spMinValue.Location = new System.Drawing.Point(94, 76);
            this.spMinValue.Name = "spMinValue";
            this.spMinValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spMinValue.Size = new System.Drawing.Size(122, 20);
            this.spMinValue.StyleController = this.layoutControl;
            this.spMinValue.TabIndex = 4;
            this.spMinValue.ValueChanged += new System.EventHandler(this.MinPanelIndexChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.spMinorTickCount);
            this.layoutControl.Controls.Add(this.spMajorTickCount);
            this.layoutControl.Controls.Add(this.spMaxValue);
            this.layoutControl.Controls.Add(this.spMinValue);
            this.layoutControl.Controls.Add(this.meText);
            this.layoutControl.Controls.Add(this.cbDivider);
            this.layoutControl.Controls.Add(this.spDigitCount);
            this.layoutControl.Controls.Add(this.leDisplayMode);
            this.layoutControl.Controls.Add(this.spItemHeight);
            this.layoutControl.Controls.Add(this.spItemWidth);
            this.layoutControl.Controls.Add(this.beImageIndicatorComponent);
            this.layoutControl.Controls.Add(this.ceColor);
            this.layoutControl.Controls.Add(this.lcHint);
            this.layoutControl.Controls.Add(this.ceSetMinMaxFromParameter);
            this.layoutControl.Controls.Add(this.btNext);
            this.layoutControl.Controls.Add(this.btPrev);
            this.layoutControl.Controls.Add(this.btDown);
            this.layoutControl.Controls.Add(this.btUp);
            this.layoutControl.Controls.Add(this.leParameter);
            this.layoutControl.Controls.Add(this.btSelect);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(612, 297, 262, 339);
            this.layoutControl.Root = this.root;
            this.layoutControl.Size = new System.Drawing.Size(223, 399);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // ceSetMinMaxFromParameter
            // 
            this.ceSetMinMaxFromParameter.Location = new System.Drawing.Point(2, 52);
            this.ceSetMinMaxFromParameter.Name = "ceSetMinMaxFromParameter";
            this.ceSetMinMaxFromParameter.Properties.Caption = "Set Min and Max values from parameter info";
            this.ceSetMinMaxFromParameter.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ceSetMinMaxFromParameter.Size = new System.Drawing.Size(214, 20);
            this.ceSetMinMaxFromParameter.StyleController = this.layoutControl;
            this.ceSetMinMaxFromParameter.TabIndex = 1;
            this.ceSetMinMaxFromParameter.CheckedChanged += new System.EventHandler(this.LePanelIndexChanged);
            // 
            // btNext
            // 
            this.btNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btNext.AutoWidthInLayoutControl = true;
            this.btNext.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btNext.ImageOptions.Image = global::AutoGRAPHDashboard.UI.Properties.Resources.right;
            this.btNext.Location = new System.Drawing.Point(194, 318);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(22, 22);
            this.btNext.StyleController = this.layoutControl;
            this.btNext.TabIndex = 18;
            this.btNext.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtNextKeyDown);
            this.btNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtNextMouseDown);
            this.btNext.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtNextMouseUp);
            // 
            // btPrev
            // 
            this.btPrev.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btPrev.AutoWidthInLayoutControl = true;
            this.btPrev.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btPrev.ImageOptions.Image = global::AutoGRAPHDashboard.UI.Properties.Resources.left;
            this.btPrev.Location = new System.Drawing.Point(168, 318);
            this.btPrev.Name = "btPrev";
            this.btPrev.Size = new System.Drawing.Size(22, 22);
            this.btPrev.StyleController = this.layoutControl;
            this.btPrev.TabIndex = 17;
            this.btPrev.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtPrevKeyDown);
            this.btPrev.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtPrevMouseDown);
            this.btPrev.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtPrevMouseUp);
            // 
            // btDown
            // 
            this.btDown.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btDown.AutoWidthInLayoutControl = true;
            this.btDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btDown.ImageOptions.Image = global::AutoGRAPHDashboard.UI.Properties.Resources.down;
            this.btDown.Location = new System.Drawing.Point(142, 318);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(22, 22);
            this.btDown.StyleController = this.layoutControl;
            this.btDown.TabIndex = 16;
            this.btDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtDownKeyDown);
            this.btDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtDownMouseDown);
            this.btDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtDownMouseUp);
            // 
            // btUp
            // 
            this.btUp.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btUp.AutoWidthInLayoutControl = true;
            this.btUp.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.btUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("au.ImageOptions.Image")));
            this.btUp.Location = new System.Drawing.Point(116, 318);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(22, 22);
            this.btUp.StyleController = this.layoutControl;
            this.btUp.TabIndex = 15;
            this.btUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BtUpKeyDown);
            this.btUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BtUpMouseDown);
            this.btUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BtUpMouseUp);
            // 
            // leParameter
            // 
            this.leParameter.Location = new System.Drawing.Point(94, 28);
            this.leParameter.Name = "leParameter";
            this.leParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leParameter.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "name")});
            this.leParameter.Properties.DisplayMember = "name";
            this.leParameter.Properties.NullText = "";
            this.leParameter.Properties.ShowFooter = false;
            this.leParameter.Properties.ShowHeader = false;
            this.leParameter.Properties.ShowLines = false;
            this.leParameter.Size = new System.Drawing.Size(122, 20);
            this.leParameter.StyleController = this.layoutControl;
            this.leParameter.TabIndex = 14;
            this.leParameter.EditValueChanged += new System.EventHandler(this.ChDashboardItemDataTypePanelIndexChanged);
            // 
            // btSelect
            // 
            this.btSelect.Location = new System.Drawing.Point(2, 2);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(214, 22);
            this.btSelect.StyleController = this.layoutControl;
            this.btSelect.TabIndex = 12;
            this.btSelect.Text = "Copy to &Dashboard Item View";
            this.btSelect.Click += new System.EventHandler(this.ChStateIndicatorImageIndexChanged);
            // 
            // spMinorTickCount
            // 
            this.spMinorTickCount.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spMinorTickCount.Location = new System.Drawing.Point(94, 172);
            this.spMinorTickCount.Name = "spMinorTickCount";
            this.spMinorTickCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spMinorTickCount.Properties.IsFloatValue = false;
            this.spMinorTickCount.Properties.Mask.EditMask = "N00";
            this.spMinorTickCount.Properties.MaxValue = new decimal(new int[] {
                        9,
                        0,
                        0,
                        0});
            this.spMinorTickCount.Size = new System.Drawing.Size(122, 20);
            this.spMinorTickCount.StyleController = this.layoutControl;
            this.spMinorTickCount.TabIndex = 7;
            this.spMinorTickCount.ValueChanged += new System.EventHandler(this.ChMinorTickCountValueChanged);
            // 
            // spMajorTickCount
            // 
            this.spMajorTickCount.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spMajorTickCount.Location = new System.Drawing.Point(94, 148);
            this.spMajorTickCount.Name = "spMajorTickCount";
            this.spMajorTickCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spMajorTickCount.Properties.IsFloatValue = false;
            this.spMajorTickCount.Properties.Mask.EditMask = "N00";
            this.spMajorTickCount.Properties.MaxValue = new decimal(new int[] {
                        30,
                        0,
                        0,
                        0});
            this.spMajorTickCount.Size = new System.Drawing.Size(122, 20);
            this.spMajorTickCount.StyleController = this.layoutControl;
            this.spMajorTickCount.TabIndex = 6;
            this.spMajorTickCount.ValueChanged += new System.EventHandler(this.ChMajorTickCountValueChanged);
            // 
            // spMaxValue
            // 
            this.spMaxValue.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spMaxValue.Location = new System.Drawing.Point(94, 100);
            this.spMaxValue.Name = "spMaxValue";
            this.spMaxValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spMaxValue.Size = new System.Drawing.Size(122, 20);
            this.spMaxValue.StyleController = this.layoutControl;
            this.spMaxValue.TabIndex = 5;
            this.spMaxValue.ValueChanged += new System.EventHandler(this.MaxPanelIndexChanged);
            // 
            // root
            // 
            this.root.CustomizationFormText = "Root";
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.liMin,
                        this.liMajorTickCount,
                        this.liSelect,
                        this.liText,
                        this.liMinorTickCount,
                        this.liMax,
                        this.liParameter,
                        this.liBtUp,
                        this.liBtDown,
                        this.liBtPrev,
                        this.liBtNext,
                        this.liSetMinMaxFromParameter,
                        this.emptySpaceItem1,
                        this.siHint,
                        this.liDivider,
                        this.liDigitCount,
                        this.liDisplayMode,
                        this.liImage,
                        this.liColor,
                        this.liWidth,
                        this.liHeight});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(218, 400);
            this.root.TextVisible = false;
            // 
            // liMin
            // 
            this.liMin.Control = this.spMinValue;
            this.liMin.CustomizationFormText = "Min";
            this.liMin.Location = new System.Drawing.Point(0, 74);
            this.liMin.Name = "liMin";
            this.liMin.Size = new System.Drawing.Size(218, 24);
            this.liMin.Text = "Min";
            this.liMin.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liMajorTickCount
            // 
            this.liMajorTickCount.Control = this.spMajorTickCount;
            this.liMajorTickCount.CustomizationFormText = "Major Tick Count";
            this.liMajorTickCount.Location = new System.Drawing.Point(0, 146);
            this.liMajorTickCount.Name = "liMajorTickCount";
            this.liMajorTickCount.Size = new System.Drawing.Size(218, 24);
            this.liMajorTickCount.Text = "Major Tick Count";
            this.liMajorTickCount.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liSelect
            // 
            this.liSelect.Control = this.btSelect;
            this.liSelect.CustomizationFormText = "layoutControlItem3";
            this.liSelect.Location = new System.Drawing.Point(0, 0);
            this.liSelect.Name = "liSelect";
            this.liSelect.Size = new System.Drawing.Size(218, 26);
            this.liSelect.TextSize = new System.Drawing.Size(0, 0);
            this.liSelect.TextVisible = false;
            this.liSelect.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // liText
            // 
            this.liText.Control = this.meText;
            this.liText.CustomizationFormText = "Text";
            this.liText.Location = new System.Drawing.Point(0, 292);
            this.liText.Name = "liText";
            this.liText.Size = new System.Drawing.Size(218, 24);
            this.liText.Text = "Text";
            this.liText.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liMinorTickCount
            // 
            this.liMinorTickCount.Control = this.spMinorTickCount;
            this.liMinorTickCount.CustomizationFormText = "Minor Tick Count";
            this.liMinorTickCount.Location = new System.Drawing.Point(0, 170);
            this.liMinorTickCount.Name = "liMinorTickCount";
            this.liMinorTickCount.Size = new System.Drawing.Size(218, 24);
            this.liMinorTickCount.Text = "Minor Tick Count";
            this.liMinorTickCount.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liMax
            // 
            this.liMax.Control = this.spMaxValue;
            this.liMax.CustomizationFormText = "Minor Tick Count";
            this.liMax.Location = new System.Drawing.Point(0, 98);
            this.liMax.Name = "liDecimals";
            this.liMax.Size = new System.Drawing.Size(218, 24);
            this.liMax.Text = "Decimals";
            this.liMax.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liParameter
            // 
            this.liParameter.Control = this.leParameter;
            this.liParameter.CustomizationFormText = "Parameter";
            this.liParameter.Location = new System.Drawing.Point(0, 26);
            this.liParameter.Name = "liParameter";
            this.liParameter.Size = new System.Drawing.Size(218, 24);
            this.liParameter.Text = "Parameter";
            this.liParameter.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liBtUp
            // 
            this.liBtUp.Control = this.btUp;
            this.liBtUp.CustomizationFormText = "layoutControlItem6";
            this.liBtUp.Location = new System.Drawing.Point(114, 316);
            this.liBtUp.Name = "liBtUp";
            this.liBtUp.Size = new System.Drawing.Size(26, 26);
            this.liBtUp.TextSize = new System.Drawing.Size(0, 0);
            this.liBtUp.TextVisible = false;
            // 
            // liBtDown
            // 
            this.liBtDown.Control = this.btDown;
            this.liBtDown.CustomizationFormText = "layoutControlItem7";
            this.liBtDown.Location = new System.Drawing.Point(140, 316);
            this.liBtDown.Name = "liBtDown";
            this.liBtDown.Size = new System.Drawing.Size(26, 26);
            this.liBtDown.TextSize = new System.Drawing.Size(0, 0);
            this.liBtDown.TextVisible = false;
            // 
            // liBtPrev
            // 
            this.liBtPrev.Control = this.btPrev;
            this.liBtPrev.CustomizationFormText = "layoutControlItem8";
            this.liBtPrev.Location = new System.Drawing.Point(166, 316);
            this.liBtPrev.Name = "liBtPrev";
            this.liBtPrev.Size = new System.Drawing.Size(26, 26);
            this.liBtPrev.TextSize = new System.Drawing.Size(0, 0);
            this.liBtPrev.TextVisible = false;
            // 
            // liBtNext
            // 
            this.liBtNext.Control = this.btNext;
            this.liBtNext.CustomizationFormText = "layoutControlItem9";
            this.liBtNext.Location = new System.Drawing.Point(192, 316);
            this.liBtNext.Name = "liBtNext";
            this.liBtNext.Size = new System.Drawing.Size(26, 26);
            this.liBtNext.TextSize = new System.Drawing.Size(0, 0);
            this.liBtNext.TextVisible = false;
            // 
            // liSetMinMaxFromParameter
            // 
            this.liSetMinMaxFromParameter.Control = this.ceSetMinMaxFromParameter;
            this.liSetMinMaxFromParameter.CustomizationFormText = "liSetMinMaxFromParameter";
            this.liSetMinMaxFromParameter.Location = new System.Drawing.Point(0, 50);
            this.liSetMinMaxFromParameter.Name = "liSetMinMaxFromParameter";
            this.liSetMinMaxFromParameter.Size = new System.Drawing.Size(218, 24);
            this.liSetMinMaxFromParameter.TextSize = new System.Drawing.Size(0, 0);
            this.liSetMinMaxFromParameter.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 390);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(218, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // siHint
            // 
            this.siHint.Control = this.lcHint;
            this.siHint.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.siHint.CustomizationFormText = "Hint";
            this.siHint.Location = new System.Drawing.Point(0, 316);
            this.siHint.MinSize = new System.Drawing.Size(83, 13);
            this.siHint.Name = "siHint";
            this.siHint.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.siHint.Size = new System.Drawing.Size(114, 26);
            this.siHint.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.siHint.Text = "Hint";
            this.siHint.TextSize = new System.Drawing.Size(80, 13);
            // 
            // lcHint
            // 
            this.lcHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lcHint.Location = new System.Drawing.Point(92, 316);
            this.lcHint.Margin = new System.Windows.Forms.Padding(0);
            this.lcHint.Name = "lcHint";
            this.lcHint.Size = new System.Drawing.Size(22, 26);
            this.lcHint.StyleController = this.layoutControl;
            this.lcHint.TabIndex = 1;
            this.lcHint.Visible = false;
            // 
            // liHint
            // 
            this.liHint.Control = this.lcHint;
            this.liHint.CustomizationFormText = "layoutControlItem2";
            this.liHint.Location = new System.Drawing.Point(0, 193);
            this.liHint.Name = "layoutControlItem2";
            this.liHint.Size = new System.Drawing.Size(73, 26);
            this.liHint.TextSize = new System.Drawing.Size(0, 0);
            this.liHint.TextVisible = false;
            // 
            // meText
            // 
            this.meText.Location = new System.Drawing.Point(94, 294);
            this.meText.Name = "meText";
            this.meText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.meText.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.meText.Properties.ShowIcon = false;
            this.meText.Size = new System.Drawing.Size(122, 20);
            this.meText.StyleController = this.layoutControl;
            this.meText.TabIndex = 13;
            this.meText.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.MeTextQueryPopUp);
            this.meText.EditValueChanged += new System.EventHandler(this.MemoExTextEditedValueChanged);
            // 
            // liDivider
            // 
            this.liDivider.Control = this.cbDivider;
            this.liDivider.CustomizationFormText = "Display Mode";
            this.liDivider.Location = new System.Drawing.Point(0, 122);
            this.liDivider.Name = "liDisplayMode";
            this.liDivider.Size = new System.Drawing.Size(218, 24);
            this.liDivider.Text = "Display Mode";
            this.liDivider.TextSize = new System.Drawing.Size(80, 13);
            // 
            // cbDivider
            // 
            this.cbDivider.EditValue = "";
            this.cbDivider.Location = new System.Drawing.Point(94, 124);
            this.cbDivider.Name = "cbDivider";
            this.cbDivider.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDivider.Properties.DropDownRows = 4;
            this.cbDivider.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.cbDivider.Properties.Items.AddRange(new object[] {
                        "/1",
                        "/10",
                        "/100",
                        "/1000"});
            this.cbDivider.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbDivider.Size = new System.Drawing.Size(122, 20);
            this.cbDivider.StyleController = this.layoutControl;
            this.cbDivider.TabIndex = 6;
            this.cbDivider.EditValueChanged += new System.EventHandler(this.CbDividerEditValueChanged);
            // 
            // spDigitCount
            // 
            this.spDigitCount.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spDigitCount.Location = new System.Drawing.Point(94, 196);
            this.spDigitCount.Name = "spDigitCount";
            this.spDigitCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spDigitCount.Properties.IsFloatValue = false;
            this.spDigitCount.Properties.Mask.EditMask = "N00";
            this.spDigitCount.Properties.MaxValue = new decimal(new int[] {
                        64,
                        0,
                        0,
                        0});
            this.spDigitCount.Size = new System.Drawing.Size(122, 20);
            this.spDigitCount.StyleController = this.layoutControl;
            this.spDigitCount.TabIndex = 4;
            this.spDigitCount.EditValueChanged += new System.EventHandler(this.SpDigitCountEditValueChanged);
            // 
            // liDigitCount
            // 
            this.liDigitCount.Control = this.spDigitCount;
            this.liDigitCount.CustomizationFormText = "Digit Count";
            this.liDigitCount.Location = new System.Drawing.Point(0, 194);
            this.liDigitCount.Name = "liDecimalCount";
            this.liDigitCount.Size = new System.Drawing.Size(218, 24);
            this.liDigitCount.Text = "Digit Count";
            this.liDigitCount.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liDisplayMode
            // 
            this.liDisplayMode.Control = this.leDisplayMode;
            this.liDisplayMode.CustomizationFormText = "Display Mode";
            this.liDisplayMode.Location = new System.Drawing.Point(0, 218);
            this.liDisplayMode.Name = "liDisplayMode";
            this.liDisplayMode.Size = new System.Drawing.Size(218, 24);
            this.liDisplayMode.Text = "Display Mode";
            this.liDisplayMode.TextSize = new System.Drawing.Size(80, 13);
            // 
            // leDisplayMode
            // 
            this.leDisplayMode.EditValue = "";
            this.leDisplayMode.Location = new System.Drawing.Point(94, 220);
            this.leDisplayMode.Name = "leDisplayMode";
            this.leDisplayMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leDisplayMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
                        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "name")});
            this.leDisplayMode.Properties.DisplayMember = "name";
            this.leDisplayMode.Properties.DropDownRows = 4;
            this.leDisplayMode.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.leDisplayMode.Properties.NullText = "";
            this.leDisplayMode.Properties.PopupSizeable = false;
            this.leDisplayMode.Properties.ShowFooter = false;
            this.leDisplayMode.Properties.ShowHeader = false;
            this.leDisplayMode.Properties.ShowLines = false;
            this.leDisplayMode.Properties.ValueMember = ResourceStrings.GetString(29724);
            this.leDisplayMode.Size = new System.Drawing.Size(122, 20);
            this.leDisplayMode.StyleController = this.layoutControl;
            this.leDisplayMode.TabIndex = 6;
            this.leDisplayMode.EditValueChanged += new System.EventHandler(this.CbDisplayModeSelectedItemChanged);
            // 
            // ceColor
            // 
            this.ceColor.EditValue = System.Drawing.Color.Empty;
            this.ceColor.Location = new System.Drawing.Point(94, 270);
            this.ceColor.Name = "ceColor";
            this.ceColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceColor.Properties.ShowSystemColors = false;
            this.ceColor.Size = new System.Drawing.Size(122, 20);
            this.ceColor.StyleController = this.layoutControl;
            this.ceColor.TabIndex = 1;
            this.ceColor.ColorChanged += new System.EventHandler(this.CeColorColorChanged);
            // 
            // liColor
            // 
            this.liColor.Control = this.ceColor;
            this.liColor.Location = new System.Drawing.Point(0, 268);
            this.liColor.Name = "liColor";
            this.liColor.Size = new System.Drawing.Size(218, 24);
            this.liColor.Text = "Color";
            this.liColor.TextSize = new System.Drawing.Size(80, 13);
            // 
            // beImageIndicatorComponent
            // 
            this.beImageIndicatorComponent.EditValue = "";
            this.beImageIndicatorComponent.Location = new System.Drawing.Point(94, 244);
            this.beImageIndicatorComponent.Name = "beImageIndicatorComponent";
            this.beImageIndicatorComponent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Edit...", -1, true, true, false, editorButtonImageOptions9, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.beImageIndicatorComponent.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beImageIndicatorComponent.Size = new System.Drawing.Size(122, 22);
            this.beImageIndicatorComponent.StyleController = this.layoutControl;
            this.beImageIndicatorComponent.TabIndex = 1;
            this.beImageIndicatorComponent.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BeImageIndicatorComponentButtonClick);
            // 
            // liImage
            // 
            this.liImage.Control = this.beImageIndicatorComponent;
            this.liImage.Location = new System.Drawing.Point(0, 242);
            this.liImage.Name = "liBtIndicatorComponent";
            this.liImage.Size = new System.Drawing.Size(218, 26);
            this.liImage.Text = "Image";
            this.liImage.TextSize = new System.Drawing.Size(80, 13);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "image.jpg";
            // 
            // lbHint
            // 
            this.lbHint.Location = new System.Drawing.Point(0, 0);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(223, 399);
            this.lbHint.TabIndex = 1;
            this.lbHint.Appearance.Options.UseTextOptions = true;
            this.lbHint.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lbHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lbHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lbHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbHint.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // spItemHeight
            // 
            this.spItemHeight.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spItemHeight.Location = new System.Drawing.Point(94, 368);
            this.spItemHeight.Name = "spItemHeight";
            this.spItemHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spItemHeight.Properties.IsFloatValue = false;
            this.spItemHeight.Properties.Mask.EditMask = "N00";
            this.spItemHeight.Size = new System.Drawing.Size(122, 20);
            this.spItemHeight.StyleController = this.layoutControl;
            this.spItemHeight.TabIndex = 19;
            this.spItemHeight.ValueChanged += new System.EventHandler(this.SpItemHeightValueChanged);
            // 
            // spItemWidth
            // 
            this.spItemWidth.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spItemWidth.Location = new System.Drawing.Point(94, 344);
            this.spItemWidth.Name = "spItemWidth";
            this.spItemWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spItemWidth.Properties.IsFloatValue = false;
            this.spItemWidth.Properties.Mask.EditMask = "N00";
            this.spItemWidth.Size = new System.Drawing.Size(122, 20);
            this.spItemWidth.StyleController = this.layoutControl;
            this.spItemWidth.TabIndex = 2;
            this.spItemWidth.ValueChanged += new System.EventHandler(this.SpItemWidthValueChanged);
            // 
            // liWidth
            // 
            this.liWidth.Control = this.spItemWidth;
            this.liWidth.Location = new System.Drawing.Point(0, 342);
            this.liWidth.Name = "liWidth";
            this.liWidth.Size = new System.Drawing.Size(218, 24);
            this.liWidth.Text = "Size";
            this.liWidth.TextSize = new System.Drawing.Size(80, 13);
            // 
            // liHeight
            // 
            this.liHeight.Control = this.spItemHeight;
            this.liHeight.Location = new System.Drawing.Point(0, 366);
            this.liHeight.Name = "liHeight";
            this.liHeight.Size = new System.Drawing.Size(218, 24);
            this.liHeight.Text = "liHeight";
            this.liHeight.TextSize = new System.Drawing.Size(80, 13);
            // 
            // CustomizationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(223, 399);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.lbHint);
            this.MinimumSize = new System.Drawing.Size(200, 96);
            this.Name = "CustomizationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Label";
            this.Load += new System.EventHandler(this.CustomizationFormLoad);
            this.Shown += new System.EventHandler(this.CustomizationFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.spMinValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spItemHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spItemWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beImageIndicatorComponent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceSetMinMaxFromParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMinorTickCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMajorTickCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDivider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDigitCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leDisplayMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMajorTickCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMinorTickCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liBtNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSetMinMaxFromParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.siHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDivider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDigitCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liDisplayMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHint)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer moveTimer;
        private DevExpress.XtraEditors.SpinEdit spMinValue;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.CheckEdit ceSetMinMaxFromParameter;
        private DevExpress.XtraEditors.SimpleButton btNext;
        private DevExpress.XtraEditors.SimpleButton btPrev;
        private DevExpress.XtraEditors.SimpleButton btDown;
        private DevExpress.XtraEditors.SimpleButton btUp;
        private DevExpress.XtraEditors.LookUpEdit leParameter;
        private DevExpress.XtraEditors.SimpleButton btSelect;
        private DevExpress.XtraEditors.SpinEdit spMinorTickCount;
        private DevExpress.XtraEditors.SpinEdit spMajorTickCount;
        private DevExpress.XtraEditors.SpinEdit spMaxValue;
        private DevExpress.XtraLayout.LayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem liMin;
        private DevExpress.XtraLayout.LayoutControlItem liMajorTickCount;
        private DevExpress.XtraLayout.LayoutControlItem liSelect;
        private DevExpress.XtraLayout.LayoutControlItem liText;
        private DevExpress.XtraLayout.LayoutControlItem liMinorTickCount;
        private DevExpress.XtraLayout.LayoutControlItem liMax;
        private DevExpress.XtraLayout.LayoutControlItem liParameter;
        private DevExpress.XtraLayout.LayoutControlItem liBtUp;
        private DevExpress.XtraLayout.LayoutControlItem liBtDown;
        private DevExpress.XtraLayout.LayoutControlItem liBtPrev;
        private DevExpress.XtraLayout.LayoutControlItem liBtNext;
        private DevExpress.XtraLayout.LayoutControlItem liSetMinMaxFromParameter;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl lcHint;
        private DevExpress.XtraLayout.LayoutControlItem siHint;
        private DevExpress.XtraLayout.LayoutControlItem liHint;
        private DevExpress.XtraEditors.MemoExEdit meText;
        private DevExpress.XtraLayout.LayoutControlItem liDivider;
        private DevExpress.XtraEditors.ComboBoxEdit cbDivider;
        private DevExpress.XtraEditors.SpinEdit spDigitCount;
        private DevExpress.XtraLayout.LayoutControlItem liDigitCount;
        private DevExpress.XtraLayout.LayoutControlItem liDisplayMode;
        private DevExpress.XtraEditors.LookUpEdit leDisplayMode;
        private DevExpress.XtraEditors.ColorEdit ceColor;
        private DevExpress.XtraLayout.LayoutControlItem liColor;
        private DevExpress.XtraEditors.ButtonEdit beImageIndicatorComponent;
        private DevExpress.XtraLayout.LayoutControlItem liImage;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.LabelControl lbHint;
        private DevExpress.XtraEditors.SpinEdit spItemHeight;
        private DevExpress.XtraEditors.SpinEdit spItemWidth;
        private DevExpress.XtraLayout.LayoutControlItem liWidth;
        private DevExpress.XtraLayout.LayoutControlItem liHeight;
    }
}
