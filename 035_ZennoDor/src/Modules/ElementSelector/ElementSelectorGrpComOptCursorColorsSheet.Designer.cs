namespace ZennoDor.Modules.ElementSelector {
    partial class ElementSelectorGrpComOptCursorColorsSheet {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl singleColorLabel;
        private DevExpress.XtraGrid.GridControl conditionGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView conditionGridView;
        private DevExpress.XtraGrid.Columns.GridColumn conditionColorGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conditionExpressionGridColumn;
        private System.Windows.Forms.BindingSource conditionBindingSource;
        private DevExpress.XtraEditors.ColorEdit singleColorColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit conditionColorRepositoryItemColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox conditionExpressionRepositoryItemComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn conditionOperatorGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit conditionOperatorRepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn conditionThresholdGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit conditionThresholdRepositoryItemSpinEdit;
        private DevExpress.XtraEditors.PanelControl singleColorPanelControl;
        private DevExpress.XtraEditors.LabelControl colorDefinedByLabel;
        private DevExpress.XtraEditors.LookUpEdit colorDefinedByComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit colorPropertyNameComboBox;
        private DevExpress.XtraGrid.GridControl singleColorGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView singleColorGridView;
        private DevExpress.XtraGrid.Columns.GridColumn singleColorColorGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit singleColorColorRepositoryItemColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn singleColorThresholdGridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit singleColorThresholdRepositoryItemSpinEdit;
        private System.Windows.Forms.PictureBox imagePictureBox;
        private System.Windows.Forms.BindingSource singleColorBindingSource;
        private DevExpress.XtraEditors.GroupControl imageGroup;
        private DevExpress.XtraEditors.PanelControl colorDefinedByPanelControl;
        private DevExpress.XtraEditors.LabelControl conditionLabel;
        private DevExpress.XtraEditors.ComboBoxEdit conditionExpressionComboBox;
        private DevExpress.XtraEditors.LookUpEdit conditionOperatorLookUpEdit;
        private DevExpress.XtraEditors.SpinEdit conditionValueSpinEdit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.singleColorColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.singleColorLabel = new DevExpress.XtraEditors.LabelControl();
            this.colorPropertyNameComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colorDefinedByComboBox = new DevExpress.XtraEditors.LookUpEdit();
            this.colorDefinedByLabel = new DevExpress.XtraEditors.LabelControl();
            this.conditionGridControl = new DevExpress.XtraGrid.GridControl();
            this.conditionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.conditionGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.conditionColorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionColorRepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.conditionExpressionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionExpressionRepositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.conditionOperatorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionOperatorRepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.conditionThresholdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionThresholdRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.singleColorPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.singleColorGridControl = new DevExpress.XtraGrid.GridControl();
            this.singleColorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.singleColorGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.singleColorColorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.singleColorColorRepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.singleColorThresholdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.singleColorThresholdRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.imageGroup = new DevExpress.XtraEditors.GroupControl();
            this.colorDefinedByPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.conditionLabel = new DevExpress.XtraEditors.LabelControl();
            this.conditionExpressionComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.conditionOperatorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.conditionValueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPropertyNameComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorDefinedByComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorRepositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionExpressionRepositoryItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorRepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionThresholdRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorPanelControl)).BeginInit();
            this.singleColorPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorColorRepositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorThresholdRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageGroup)).BeginInit();
            this.imageGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorDefinedByPanelControl)).BeginInit();
            this.colorDefinedByPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.conditionExpressionComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionValueSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.Controls.Add(this.conditionValueSpinEdit, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.conditionOperatorLookUpEdit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.conditionExpressionComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.conditionLabel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 29);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // singleColorColorEdit
            // 
            this.singleColorColorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.singleColorColorEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.singleColorColorEdit.Location = new System.Drawing.Point(96, 24);
            this.singleColorColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.singleColorColorEdit.Name = "singleColorColorEdit";
            this.singleColorColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.singleColorColorEdit.Properties.StoreColorAsInteger = true;
            this.singleColorColorEdit.Size = new System.Drawing.Size(140, 20);
            this.singleColorColorEdit.TabIndex = 4;
            this.singleColorColorEdit.EditValueChanged += new System.EventHandler(this.singleColorColorEdit_EditValueChanged);
            // 
            // singleColorLabel
            // 
            this.singleColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.singleColorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.singleColorLabel.Location = new System.Drawing.Point(0, 24);
            this.singleColorLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.singleColorLabel.Name = "singleColorLabel";
            this.singleColorLabel.Size = new System.Drawing.Size(96, 20);
            this.singleColorLabel.TabIndex = 3;
            this.singleColorLabel.Text = "Цвет";
            // 
            // colorPropertyNameComboBox
            // 
            this.colorPropertyNameComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorPropertyNameComboBox.Location = new System.Drawing.Point(240, 0);
            this.colorPropertyNameComboBox.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.colorPropertyNameComboBox.Name = "colorPropertyNameComboBox";
            this.colorPropertyNameComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPropertyNameComboBox.Properties.DropDownRows = 16;
            this.colorPropertyNameComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.colorPropertyNameComboBox.Size = new System.Drawing.Size(100, 20);
            this.colorPropertyNameComboBox.TabIndex = 2;
            this.colorPropertyNameComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.colorPropertyNameComboBox_QueryPopUp);
            // 
            // colorDefinedByComboBox
            // 
            this.colorDefinedByComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorDefinedByComboBox.Location = new System.Drawing.Point(96, 0);
            this.colorDefinedByComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colorDefinedByComboBox.Name = "colorDefinedByComboBox";
            this.colorDefinedByComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorDefinedByComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("value", "Цвет")});
            this.colorDefinedByComboBox.Properties.DisplayMember = "value";
            this.colorDefinedByComboBox.Properties.NullText = "";
            this.colorDefinedByComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.colorDefinedByComboBox.Properties.ShowFooter = false;
            this.colorDefinedByComboBox.Properties.ShowHeader = false;
            this.colorDefinedByComboBox.Properties.ValueMember = "key";
            this.colorDefinedByComboBox.Size = new System.Drawing.Size(140, 20);
            this.colorDefinedByComboBox.TabIndex = 1;
            this.colorDefinedByComboBox.EditValueChanged += new System.EventHandler(this.colorDefinedByComboBox_EditValueChanged);
            // 
            // colorDefinedByLabel
            // 
            this.colorDefinedByLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorDefinedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.colorDefinedByLabel.Location = new System.Drawing.Point(0, 0);
            this.colorDefinedByLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colorDefinedByLabel.Name = "colorDefinedByLabel";
            this.colorDefinedByLabel.Size = new System.Drawing.Size(96, 20);
            this.colorDefinedByLabel.TabIndex = 0;
            this.colorDefinedByLabel.Text = "Цвет определяется";
            // 
            // conditionGridControl
            // 
            this.conditionGridControl.DataSource = this.conditionBindingSource;
            this.conditionGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conditionGridControl.Location = new System.Drawing.Point(10, 81);
            this.conditionGridControl.MainView = this.conditionGridView;
            this.conditionGridControl.Name = "conditionGridControl";
            this.conditionGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.conditionColorRepositoryItemColorEdit,
            this.conditionExpressionRepositoryItemComboBox,
            this.conditionOperatorRepositoryItemLookUpEdit,
            this.conditionThresholdRepositoryItemSpinEdit});
            this.conditionGridControl.Size = new System.Drawing.Size(340, 174);
            this.conditionGridControl.TabIndex = 2;
            this.conditionGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.conditionGridView});
            // 
            // conditionGridView
            // 
            this.conditionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.conditionColorGridColumn,
            this.conditionExpressionGridColumn,
            this.conditionOperatorGridColumn,
            this.conditionThresholdGridColumn});
            this.conditionGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.conditionGridView.GridControl = this.conditionGridControl;
            this.conditionGridView.Name = "conditionGridView";
            this.conditionGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.conditionGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.conditionGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.conditionGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.conditionGridView.OptionsCustomization.AllowColumnMoving = false;
            this.conditionGridView.OptionsCustomization.AllowFilter = false;
            this.conditionGridView.OptionsCustomization.AllowGroup = false;
            this.conditionGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.conditionGridView.OptionsCustomization.AllowSort = false;
            this.conditionGridView.OptionsMenu.EnableColumnMenu = false;
            this.conditionGridView.OptionsMenu.EnableFooterMenu = false;
            this.conditionGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.conditionGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.conditionGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.conditionGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.conditionGridView.OptionsNavigation.UseTabKey = false;
            this.conditionGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.conditionGridView.OptionsSelection.MultiSelect = true;
            this.conditionGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.conditionGridView.OptionsView.ShowGroupPanel = false;
            this.conditionGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.conditionGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.conditionGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.conditionGridView_InitNewRow);
            this.conditionGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.conditionGridView_KeyDown);
            // 
            // conditionColorGridColumn
            // 
            this.conditionColorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionColorGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionColorGridColumn.Caption = "Цвет";
            this.conditionColorGridColumn.ColumnEdit = this.conditionColorRepositoryItemColorEdit;
            this.conditionColorGridColumn.FieldName = "color";
            this.conditionColorGridColumn.Name = "conditionColorGridColumn";
            this.conditionColorGridColumn.OptionsColumn.AllowSize = false;
            this.conditionColorGridColumn.OptionsColumn.FixedWidth = true;
            this.conditionColorGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.conditionColorGridColumn.Visible = true;
            this.conditionColorGridColumn.VisibleIndex = 0;
            this.conditionColorGridColumn.Width = 120;
            // 
            // conditionColorRepositoryItemColorEdit
            // 
            this.conditionColorRepositoryItemColorEdit.AutoHeight = false;
            this.conditionColorRepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.conditionColorRepositoryItemColorEdit.Name = "conditionColorRepositoryItemColorEdit";
            this.conditionColorRepositoryItemColorEdit.StoreColorAsInteger = true;
            this.conditionColorRepositoryItemColorEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Color_ButtonClick);
            // 
            // conditionExpressionGridColumn
            // 
            this.conditionExpressionGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionExpressionGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionExpressionGridColumn.Caption = "Выражение";
            this.conditionExpressionGridColumn.ColumnEdit = this.conditionExpressionRepositoryItemComboBox;
            this.conditionExpressionGridColumn.FieldName = "expression";
            this.conditionExpressionGridColumn.Name = "conditionExpressionGridColumn";
            this.conditionExpressionGridColumn.Visible = true;
            this.conditionExpressionGridColumn.VisibleIndex = 1;
            this.conditionExpressionGridColumn.Width = 107;
            // 
            // conditionExpressionRepositoryItemComboBox
            // 
            this.conditionExpressionRepositoryItemComboBox.AutoHeight = false;
            this.conditionExpressionRepositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionExpressionRepositoryItemComboBox.DropDownRows = 16;
            this.conditionExpressionRepositoryItemComboBox.Name = "conditionExpressionRepositoryItemComboBox";
            // 
            // conditionOperatorGridColumn
            // 
            this.conditionOperatorGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.conditionOperatorGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionOperatorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionOperatorGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionOperatorGridColumn.Caption = "Оператор";
            this.conditionOperatorGridColumn.ColumnEdit = this.conditionOperatorRepositoryItemLookUpEdit;
            this.conditionOperatorGridColumn.FieldName = "op";
            this.conditionOperatorGridColumn.Name = "conditionOperatorGridColumn";
            this.conditionOperatorGridColumn.OptionsColumn.AllowSize = false;
            this.conditionOperatorGridColumn.OptionsColumn.FixedWidth = true;
            this.conditionOperatorGridColumn.ToolTip = "Operator";
            this.conditionOperatorGridColumn.Visible = true;
            this.conditionOperatorGridColumn.VisibleIndex = 2;
            this.conditionOperatorGridColumn.Width = 44;
            // 
            // conditionOperatorRepositoryItemLookUpEdit
            // 
            this.conditionOperatorRepositoryItemLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.conditionOperatorRepositoryItemLookUpEdit.AutoHeight = false;
            this.conditionOperatorRepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionOperatorRepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("value", "Operator")});
            this.conditionOperatorRepositoryItemLookUpEdit.DisplayMember = "value";
            this.conditionOperatorRepositoryItemLookUpEdit.Name = "conditionOperatorRepositoryItemLookUpEdit";
            this.conditionOperatorRepositoryItemLookUpEdit.NullText = "";
            this.conditionOperatorRepositoryItemLookUpEdit.ValueMember = "key";
            // 
            // conditionThresholdGridColumn
            // 
            this.conditionThresholdGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionThresholdGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionThresholdGridColumn.Caption = "Значение";
            this.conditionThresholdGridColumn.ColumnEdit = this.conditionThresholdRepositoryItemSpinEdit;
            this.conditionThresholdGridColumn.FieldName = "threshold";
            this.conditionThresholdGridColumn.Name = "conditionThresholdGridColumn";
            this.conditionThresholdGridColumn.OptionsColumn.AllowSize = false;
            this.conditionThresholdGridColumn.OptionsColumn.FixedWidth = true;
            this.conditionThresholdGridColumn.ToolTip = "Пороговое значение";
            this.conditionThresholdGridColumn.Visible = true;
            this.conditionThresholdGridColumn.VisibleIndex = 3;
            // 
            // conditionThresholdRepositoryItemSpinEdit
            // 
            this.conditionThresholdRepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.conditionThresholdRepositoryItemSpinEdit.AutoHeight = false;
            this.conditionThresholdRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.conditionThresholdRepositoryItemSpinEdit.Mask.BeepOnError = true;
            this.conditionThresholdRepositoryItemSpinEdit.Name = "conditionThresholdRepositoryItemSpinEdit";
            // 
            // singleColorPanelControl
            // 
            this.singleColorPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.singleColorPanelControl.Controls.Add(this.singleColorGridControl);
            this.singleColorPanelControl.Controls.Add(this.imagePictureBox);
            this.singleColorPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleColorPanelControl.Location = new System.Drawing.Point(10, 81);
            this.singleColorPanelControl.Name = "singleColorPanelControl";
            this.singleColorPanelControl.Size = new System.Drawing.Size(340, 174);
            this.singleColorPanelControl.TabIndex = 1;
            // 
            // singleColorGridControl
            // 
            this.singleColorGridControl.DataSource = this.singleColorBindingSource;
            this.singleColorGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.singleColorGridControl.Location = new System.Drawing.Point(0, 0);
            this.singleColorGridControl.MainView = this.singleColorGridView;
            this.singleColorGridControl.Margin = new System.Windows.Forms.Padding(0);
            this.singleColorGridControl.Name = "singleColorGridControl";
            this.singleColorGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.singleColorColorRepositoryItemColorEdit,
            this.singleColorThresholdRepositoryItemSpinEdit});
            this.singleColorGridControl.Size = new System.Drawing.Size(340, 162);
            this.singleColorGridControl.TabIndex = 0;
            this.singleColorGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.singleColorGridView});
            // 
            // singleColorGridView
            // 
            this.singleColorGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.singleColorColorGridColumn,
            this.singleColorThresholdGridColumn});
            this.singleColorGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.singleColorGridView.GridControl = this.singleColorGridControl;
            this.singleColorGridView.Name = "singleColorGridView";
            this.singleColorGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.singleColorGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.singleColorGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.singleColorGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.singleColorGridView.OptionsCustomization.AllowColumnMoving = false;
            this.singleColorGridView.OptionsCustomization.AllowFilter = false;
            this.singleColorGridView.OptionsCustomization.AllowGroup = false;
            this.singleColorGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.singleColorGridView.OptionsCustomization.AllowSort = false;
            this.singleColorGridView.OptionsMenu.EnableColumnMenu = false;
            this.singleColorGridView.OptionsMenu.EnableFooterMenu = false;
            this.singleColorGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.singleColorGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.singleColorGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.singleColorGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.singleColorGridView.OptionsNavigation.UseTabKey = false;
            this.singleColorGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.singleColorGridView.OptionsSelection.MultiSelect = true;
            this.singleColorGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.singleColorGridView.OptionsView.ShowGroupPanel = false;
            this.singleColorGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.singleColorGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.singleColorGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.singleColorGridView_InitNewRow);
            this.singleColorGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.singleColorGridView_CellValueChanged);
            this.singleColorGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.singleColorGridView_KeyDown);
            // 
            // singleColorColorGridColumn
            // 
            this.singleColorColorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.singleColorColorGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.singleColorColorGridColumn.Caption = "Цвет";
            this.singleColorColorGridColumn.ColumnEdit = this.singleColorColorRepositoryItemColorEdit;
            this.singleColorColorGridColumn.FieldName = "color";
            this.singleColorColorGridColumn.Name = "singleColorColorGridColumn";
            this.singleColorColorGridColumn.OptionsColumn.AllowSize = false;
            this.singleColorColorGridColumn.OptionsColumn.FixedWidth = true;
            this.singleColorColorGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.singleColorColorGridColumn.Visible = true;
            this.singleColorColorGridColumn.VisibleIndex = 0;
            this.singleColorColorGridColumn.Width = 120;
            // 
            // singleColorColorRepositoryItemColorEdit
            // 
            this.singleColorColorRepositoryItemColorEdit.AutoHeight = false;
            this.singleColorColorRepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.singleColorColorRepositoryItemColorEdit.Name = "singleColorColorRepositoryItemColorEdit";
            this.singleColorColorRepositoryItemColorEdit.StoreColorAsInteger = true;
            this.singleColorColorRepositoryItemColorEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Color_ButtonClick);
            // 
            // singleColorThresholdGridColumn
            // 
            this.singleColorThresholdGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.singleColorThresholdGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.singleColorThresholdGridColumn.Caption = "Значение";
            this.singleColorThresholdGridColumn.ColumnEdit = this.singleColorThresholdRepositoryItemSpinEdit;
            this.singleColorThresholdGridColumn.FieldName = "threshold";
            this.singleColorThresholdGridColumn.Name = "singleColorThresholdGridColumn";
            this.singleColorThresholdGridColumn.ToolTip = "Пороговое значение";
            this.singleColorThresholdGridColumn.Visible = true;
            this.singleColorThresholdGridColumn.VisibleIndex = 1;
            // 
            // singleColorThresholdRepositoryItemSpinEdit
            // 
            this.singleColorThresholdRepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.singleColorThresholdRepositoryItemSpinEdit.AutoHeight = false;
            this.singleColorThresholdRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.singleColorThresholdRepositoryItemSpinEdit.Mask.BeepOnError = true;
            this.singleColorThresholdRepositoryItemSpinEdit.Name = "singleColorThresholdRepositoryItemSpinEdit";
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.imagePictureBox.Location = new System.Drawing.Point(0, 162);
            this.imagePictureBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.Size = new System.Drawing.Size(340, 12);
            this.imagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imagePictureBox.TabStop = false;
            this.imagePictureBox.Resize += new System.EventHandler(this.imagePictureBox_Resize);
            // 
            // imageGroup
            // 
            this.imageGroup.Controls.Add(this.conditionGridControl);
            this.imageGroup.Controls.Add(this.singleColorPanelControl);
            this.imageGroup.Controls.Add(this.colorDefinedByPanelControl);
            this.imageGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageGroup.Location = new System.Drawing.Point(0, 29);
            this.imageGroup.Name = "imageGroup";
            this.imageGroup.Padding = new System.Windows.Forms.Padding(8);
            this.imageGroup.Size = new System.Drawing.Size(360, 265);
            this.imageGroup.TabIndex = 1;
            this.imageGroup.Text = "Список точек, выделяемых указателями";
            // 
            // colorDefinedByPanelControl
            // 
            this.colorDefinedByPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colorDefinedByPanelControl.Controls.Add(this.colorDefinedByLabel);
            this.colorDefinedByPanelControl.Controls.Add(this.colorDefinedByComboBox);
            this.colorDefinedByPanelControl.Controls.Add(this.colorPropertyNameComboBox);
            this.colorDefinedByPanelControl.Controls.Add(this.singleColorLabel);
            this.colorDefinedByPanelControl.Controls.Add(this.singleColorColorEdit);
            this.colorDefinedByPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorDefinedByPanelControl.Location = new System.Drawing.Point(10, 28);
            this.colorDefinedByPanelControl.Name = "colorDefinedByPanelControl";
            this.colorDefinedByPanelControl.Size = new System.Drawing.Size(340, 53);
            this.colorDefinedByPanelControl.TabIndex = 0;
            // 
            // conditionLabel
            // 
            this.conditionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.conditionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.conditionLabel.Location = new System.Drawing.Point(0, 0);
            this.conditionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(120, 20);
            this.conditionLabel.TabIndex = 0;
            this.conditionLabel.Text = "Условие";
            // 
            // conditionExpressionComboBox
            // 
            this.conditionExpressionComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.conditionExpressionComboBox.Location = new System.Drawing.Point(120, 0);
            this.conditionExpressionComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.conditionExpressionComboBox.Name = "conditionExpressionComboBox";
            this.conditionExpressionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionExpressionComboBox.Properties.DropDownRows = 16;
            this.conditionExpressionComboBox.Size = new System.Drawing.Size(113, 20);
            this.conditionExpressionComboBox.TabIndex = 1;
            // 
            // conditionOperatorLookUpEdit
            // 
            this.conditionOperatorLookUpEdit.Location = new System.Drawing.Point(237, 0);
            this.conditionOperatorLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.conditionOperatorLookUpEdit.Name = "conditionOperatorLookUpEdit";
            this.conditionOperatorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionOperatorLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("value", "Operator")});
            this.conditionOperatorLookUpEdit.Properties.DisplayMember = "value";
            this.conditionOperatorLookUpEdit.Properties.NullText = "";
            this.conditionOperatorLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.conditionOperatorLookUpEdit.Properties.ShowFooter = false;
            this.conditionOperatorLookUpEdit.Properties.ShowHeader = false;
            this.conditionOperatorLookUpEdit.Properties.ValueMember = "key";
            this.conditionOperatorLookUpEdit.Size = new System.Drawing.Size(44, 20);
            this.conditionOperatorLookUpEdit.TabIndex = 2;
            // 
            // conditionValueSpinEdit
            // 
            this.conditionValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.conditionValueSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.conditionValueSpinEdit.Location = new System.Drawing.Point(285, 0);
            this.conditionValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.conditionValueSpinEdit.Name = "conditionValueSpinEdit";
            this.conditionValueSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.conditionValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.conditionValueSpinEdit.Properties.Mask.BeepOnError = true;
            this.conditionValueSpinEdit.Size = new System.Drawing.Size(75, 20);
            this.conditionValueSpinEdit.TabIndex = 3;
            // 
            // ElementSelectorGrpComOptCursorColorsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.imageGroup);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ElementSelectorGrpComOptCursorColorsSheet";
            this.Size = new System.Drawing.Size(360, 294);
            this.Text = "Цвета указателей";
            this.ShouldSaveControlSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_ShouldSaveControlSettings);
            this.ControlSettingsLoaded += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_ControlSettingsLoaded);
            this.Load += new System.EventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleColorColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPropertyNameComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorDefinedByComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorRepositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionExpressionRepositoryItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorRepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionThresholdRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorPanelControl)).EndInit();
            this.singleColorPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.singleColorGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorColorRepositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.singleColorThresholdRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageGroup)).EndInit();
            this.imageGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorDefinedByPanelControl)).EndInit();
            this.colorDefinedByPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.conditionExpressionComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionValueSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
