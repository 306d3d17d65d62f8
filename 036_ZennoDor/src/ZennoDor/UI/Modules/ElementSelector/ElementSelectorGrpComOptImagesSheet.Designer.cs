namespace ZennoDor.UI.Modules.ElementSelector
{
    partial class ElementSelectorGrpComOptImagesSheet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlBackgroundImages = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceBackgroundImages = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewBackgroundImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBackgroundImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxBackgroundImage = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnBackgroundActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBackgroundOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditBackgroundOpaque = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnBackgroundParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditImageGTBackgroundColor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBackgroundOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBackgroundOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnBackgroundValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditBackgroundValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridControlForegroundImages = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceForegroundImages = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewForegroundImages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnForegroundImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxForegroundImage = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnForegroundActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnForegroundOpaque = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditForegroundOpaque = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnForegroundParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditImageGTForegroundColor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnForegroundOperator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditForegroundOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnForegroundValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditForegroundValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBackgroundImages = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemForegroundImages = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBackgroundImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackgroundOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditImageGTBackgroundColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBackgroundOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackgroundValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxForegroundImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForegroundOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditImageGTForegroundColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditForegroundOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForegroundValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBackgroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForegroundImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.gridControlBackgroundImages);
            this.layoutControl.Controls.Add(this.gridControlForegroundImages);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(933, 439, 250, 350);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(420, 467);
            this.layoutControl.TabIndex = 0;
            // 
            // gridControlBackgroundImages
            // 
            this.gridControlBackgroundImages.DataSource = this.bindingSourceBackgroundImages;
            this.gridControlBackgroundImages.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControlBackgroundImages.Location = new System.Drawing.Point(0, 0);
            this.gridControlBackgroundImages.MainView = this.gridViewBackgroundImages;
            this.gridControlBackgroundImages.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControlBackgroundImages.Name = "gridControlBackgroundImages";
            this.gridControlBackgroundImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBoxBackgroundImage,
            this.repositoryItemSpinEditBackgroundOpaque,
            this.repositoryItemLookUpEditImageGTBackgroundColor,
            this.repositoryItemLookUpEditBackgroundOperator,
            this.repositoryItemSpinEditBackgroundValue});
            this.gridControlBackgroundImages.Size = new System.Drawing.Size(420, 229);
            this.gridControlBackgroundImages.TabIndex = 0;
            this.gridControlBackgroundImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBackgroundImages});
            // 
            // gridViewBackgroundImages
            // 
            this.gridViewBackgroundImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBackgroundImage,
            this.gridColumnBackgroundActive,
            this.gridColumnBackgroundOpaque,
            this.gridColumnBackgroundParameter,
            this.gridColumnBackgroundOperator,
            this.gridColumnBackgroundValue});
            this.gridViewBackgroundImages.DetailHeight = 404;
            this.gridViewBackgroundImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewBackgroundImages.GridControl = this.gridControlBackgroundImages;
            this.gridViewBackgroundImages.Name = "gridViewBackgroundImages";
            this.gridViewBackgroundImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBackgroundImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewBackgroundImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewBackgroundImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewBackgroundImages.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewBackgroundImages.OptionsCustomization.AllowFilter = false;
            this.gridViewBackgroundImages.OptionsCustomization.AllowGroup = false;
            this.gridViewBackgroundImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewBackgroundImages.OptionsCustomization.AllowSort = false;
            this.gridViewBackgroundImages.OptionsMenu.EnableColumnMenu = false;
            this.gridViewBackgroundImages.OptionsMenu.EnableFooterMenu = false;
            this.gridViewBackgroundImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewBackgroundImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewBackgroundImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewBackgroundImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewBackgroundImages.OptionsNavigation.UseTabKey = false;
            this.gridViewBackgroundImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBackgroundImages.OptionsSelection.MultiSelect = true;
            this.gridViewBackgroundImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewBackgroundImages.OptionsView.ShowGroupPanel = false;
            this.gridViewBackgroundImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackgroundImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackgroundImages.OptionsView.ShowViewCaption = true;
            this.gridViewBackgroundImages.ViewCaption = "Фоновые изображения";
            this.gridViewBackgroundImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewBackgroundImages_InitNewRow);
            this.gridViewBackgroundImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewImages_KeyDown);
            // 
            // gridColumnBackgroundImage
            // 
            this.gridColumnBackgroundImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundImage.Caption = "Изображение";
            this.gridColumnBackgroundImage.ColumnEdit = this.repositoryItemImageComboBoxBackgroundImage;
            this.gridColumnBackgroundImage.FieldName = "image";
            this.gridColumnBackgroundImage.MinWidth = 23;
            this.gridColumnBackgroundImage.Name = "gridColumnBackgroundImage";
            this.gridColumnBackgroundImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridColumnBackgroundImage.Visible = true;
            this.gridColumnBackgroundImage.VisibleIndex = 0;
            this.gridColumnBackgroundImage.Width = 73;
            // 
            // repositoryItemImageComboBoxBackgroundImage
            // 
            this.repositoryItemImageComboBoxBackgroundImage.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxBackgroundImage.AutoHeight = false;
            this.repositoryItemImageComboBoxBackgroundImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.repositoryItemImageComboBoxBackgroundImage.Name = "repositoryItemImageComboBoxBackgroundImage";
            this.repositoryItemImageComboBoxBackgroundImage.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btn_ButtonClick);
            // 
            // gridColumnBackgroundActive
            // 
            this.gridColumnBackgroundActive.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundActive.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundActive.Caption = "Акт.";
            this.gridColumnBackgroundActive.FieldName = "active";
            this.gridColumnBackgroundActive.MinWidth = 23;
            this.gridColumnBackgroundActive.Name = "gridColumnBackgroundActive";
            this.gridColumnBackgroundActive.OptionsColumn.AllowSize = false;
            this.gridColumnBackgroundActive.OptionsColumn.FixedWidth = true;
            this.gridColumnBackgroundActive.ToolTip = "Активное изображение";
            this.gridColumnBackgroundActive.Visible = true;
            this.gridColumnBackgroundActive.VisibleIndex = 1;
            this.gridColumnBackgroundActive.Width = 47;
            // 
            // gridColumnBackgroundOpaque
            // 
            this.gridColumnBackgroundOpaque.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnBackgroundOpaque.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundOpaque.Caption = "Непрозрачность";
            this.gridColumnBackgroundOpaque.ColumnEdit = this.repositoryItemSpinEditBackgroundOpaque;
            this.gridColumnBackgroundOpaque.FieldName = "opaque";
            this.gridColumnBackgroundOpaque.MinWidth = 23;
            this.gridColumnBackgroundOpaque.Name = "gridColumnBackgroundOpaque";
            this.gridColumnBackgroundOpaque.OptionsColumn.AllowSize = false;
            this.gridColumnBackgroundOpaque.OptionsColumn.FixedWidth = true;
            this.gridColumnBackgroundOpaque.ToolTip = "Непрозрачность";
            this.gridColumnBackgroundOpaque.Visible = true;
            this.gridColumnBackgroundOpaque.VisibleIndex = 2;
            this.gridColumnBackgroundOpaque.Width = 70;
            // 
            // repositoryItemSpinEditBackgroundOpaque
            // 
            this.repositoryItemSpinEditBackgroundOpaque.AutoHeight = false;
            this.repositoryItemSpinEditBackgroundOpaque.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditBackgroundOpaque.Mask.EditMask = "d";
            this.repositoryItemSpinEditBackgroundOpaque.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditBackgroundOpaque.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditBackgroundOpaque.Name = "repositoryItemSpinEditBackgroundOpaque";
            // 
            // gridColumnBackgroundParameter
            // 
            this.gridColumnBackgroundParameter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundParameter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundParameter.Caption = "Параметр";
            this.gridColumnBackgroundParameter.ColumnEdit = this.repositoryItemLookUpEditImageGTBackgroundColor;
            this.gridColumnBackgroundParameter.FieldName = "parameter";
            this.gridColumnBackgroundParameter.MinWidth = 23;
            this.gridColumnBackgroundParameter.Name = "gridColumnBackgroundParameter";
            this.gridColumnBackgroundParameter.Visible = true;
            this.gridColumnBackgroundParameter.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEditImageGTBackgroundColor
            // 
            this.repositoryItemLookUpEditImageGTBackgroundColor.ActionButtonIndex = 1;
            this.repositoryItemLookUpEditImageGTBackgroundColor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEditImageGTBackgroundColor.AutoHeight = false;
            this.repositoryItemLookUpEditImageGTBackgroundColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditImageGTBackgroundColor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Параметр устройства", 27, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEditImageGTBackgroundColor.DisplayMember = "caption";
            this.repositoryItemLookUpEditImageGTBackgroundColor.Name = "repositoryItemLookUpEditImageGTBackgroundColor";
            this.repositoryItemLookUpEditImageGTBackgroundColor.NullText = "";
            this.repositoryItemLookUpEditImageGTBackgroundColor.ShowFooter = false;
            this.repositoryItemLookUpEditImageGTBackgroundColor.ShowHeader = false;
            this.repositoryItemLookUpEditImageGTBackgroundColor.ValueMember = "value";
            this.repositoryItemLookUpEditImageGTBackgroundColor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ElementSelectorGrpComOptImagesSheet_ButtonPressed);
            this.repositoryItemLookUpEditImageGTBackgroundColor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemLookUpEdit_CustomDisplayText);
            // 
            // gridColumnBackgroundOperator
            // 
            this.gridColumnBackgroundOperator.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnBackgroundOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundOperator.Caption = "Усл.";
            this.gridColumnBackgroundOperator.ColumnEdit = this.repositoryItemLookUpEditBackgroundOperator;
            this.gridColumnBackgroundOperator.FieldName = "condition";
            this.gridColumnBackgroundOperator.MinWidth = 23;
            this.gridColumnBackgroundOperator.Name = "gridColumnBackgroundOperator";
            this.gridColumnBackgroundOperator.OptionsColumn.AllowSize = false;
            this.gridColumnBackgroundOperator.OptionsColumn.FixedWidth = true;
            this.gridColumnBackgroundOperator.ToolTip = "Условие";
            this.gridColumnBackgroundOperator.Visible = true;
            this.gridColumnBackgroundOperator.VisibleIndex = 4;
            this.gridColumnBackgroundOperator.Width = 51;
            // 
            // repositoryItemLookUpEditBackgroundOperator
            // 
            this.repositoryItemLookUpEditBackgroundOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditBackgroundOperator.AutoHeight = false;
            this.repositoryItemLookUpEditBackgroundOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditBackgroundOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Условие", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEditBackgroundOperator.DisplayMember = "caption";
            this.repositoryItemLookUpEditBackgroundOperator.Name = "repositoryItemLookUpEditBackgroundOperator";
            this.repositoryItemLookUpEditBackgroundOperator.NullText = "";
            this.repositoryItemLookUpEditBackgroundOperator.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.repositoryItemLookUpEditBackgroundOperator.ShowFooter = false;
            this.repositoryItemLookUpEditBackgroundOperator.ShowHeader = false;
            this.repositoryItemLookUpEditBackgroundOperator.ValueMember = "value";
            // 
            // gridColumnBackgroundValue
            // 
            this.gridColumnBackgroundValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnBackgroundValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnBackgroundValue.Caption = "value";
            this.gridColumnBackgroundValue.ColumnEdit = this.repositoryItemSpinEditBackgroundValue;
            this.gridColumnBackgroundValue.FieldName = "conditionValue";
            this.gridColumnBackgroundValue.MinWidth = 23;
            this.gridColumnBackgroundValue.Name = "gridColumnBackgroundValue";
            this.gridColumnBackgroundValue.OptionsColumn.AllowSize = false;
            this.gridColumnBackgroundValue.OptionsColumn.FixedWidth = true;
            this.gridColumnBackgroundValue.ToolTip = "Значение";
            this.gridColumnBackgroundValue.Visible = true;
            this.gridColumnBackgroundValue.VisibleIndex = 5;
            this.gridColumnBackgroundValue.Width = 87;
            // 
            // repositoryItemSpinEditBackgroundValue
            // 
            this.repositoryItemSpinEditBackgroundValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditBackgroundValue.AutoHeight = false;
            this.repositoryItemSpinEditBackgroundValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditBackgroundValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditBackgroundValue.Name = "repositoryItemSpinEditBackgroundValue";
            // 
            // gridControlForegroundImages
            // 
            this.gridControlForegroundImages.DataSource = this.bindingSourceForegroundImages;
            this.gridControlForegroundImages.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControlForegroundImages.Location = new System.Drawing.Point(0, 239);
            this.gridControlForegroundImages.MainView = this.gridViewForegroundImages;
            this.gridControlForegroundImages.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControlForegroundImages.Name = "gridControlForegroundImages";
            this.gridControlForegroundImages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBoxForegroundImage,
            this.repositoryItemSpinEditForegroundOpaque,
            this.repositoryItemLookUpEditImageGTForegroundColor,
            this.repositoryItemLookUpEditForegroundOperator,
            this.repositoryItemSpinEditForegroundValue});
            this.gridControlForegroundImages.Size = new System.Drawing.Size(420, 228);
            this.gridControlForegroundImages.TabIndex = 1;
            this.gridControlForegroundImages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewForegroundImages});
            // 
            // gridViewForegroundImages
            // 
            this.gridViewForegroundImages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnForegroundImage,
            this.gridColumnForegroundActive,
            this.gridColumnForegroundOpaque,
            this.gridColumnForegroundParameter,
            this.gridColumnForegroundOperator,
            this.gridColumnForegroundValue});
            this.gridViewForegroundImages.DetailHeight = 404;
            this.gridViewForegroundImages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewForegroundImages.GridControl = this.gridControlForegroundImages;
            this.gridViewForegroundImages.Name = "gridViewForegroundImages";
            this.gridViewForegroundImages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewForegroundImages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewForegroundImages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewForegroundImages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewForegroundImages.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewForegroundImages.OptionsCustomization.AllowFilter = false;
            this.gridViewForegroundImages.OptionsCustomization.AllowGroup = false;
            this.gridViewForegroundImages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewForegroundImages.OptionsCustomization.AllowSort = false;
            this.gridViewForegroundImages.OptionsMenu.EnableColumnMenu = false;
            this.gridViewForegroundImages.OptionsMenu.EnableFooterMenu = false;
            this.gridViewForegroundImages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewForegroundImages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewForegroundImages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewForegroundImages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewForegroundImages.OptionsNavigation.UseTabKey = false;
            this.gridViewForegroundImages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewForegroundImages.OptionsSelection.MultiSelect = true;
            this.gridViewForegroundImages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewForegroundImages.OptionsView.ShowGroupPanel = false;
            this.gridViewForegroundImages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewForegroundImages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewForegroundImages.OptionsView.ShowViewCaption = true;
            this.gridViewForegroundImages.ViewCaption = "Основные и активные изображения";
            this.gridViewForegroundImages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewForegroundImages_InitNewRow);
            this.gridViewForegroundImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewImages_KeyDown);
            // 
            // gridColumnForegroundImage
            // 
            this.gridColumnForegroundImage.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundImage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundImage.Caption = "Изображение";
            this.gridColumnForegroundImage.ColumnEdit = this.repositoryItemImageComboBoxForegroundImage;
            this.gridColumnForegroundImage.FieldName = "image";
            this.gridColumnForegroundImage.MinWidth = 23;
            this.gridColumnForegroundImage.Name = "gridColumnForegroundImage";
            this.gridColumnForegroundImage.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridColumnForegroundImage.Visible = true;
            this.gridColumnForegroundImage.VisibleIndex = 0;
            this.gridColumnForegroundImage.Width = 73;
            // 
            // repositoryItemImageComboBoxForegroundImage
            // 
            this.repositoryItemImageComboBoxForegroundImage.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemImageComboBoxForegroundImage.AutoHeight = false;
            this.repositoryItemImageComboBoxForegroundImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
            this.repositoryItemImageComboBoxForegroundImage.Name = "repositoryItemImageComboBoxForegroundImage";
            this.repositoryItemImageComboBoxForegroundImage.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btn_ButtonClick);
            // 
            // gridColumnForegroundActive
            // 
            this.gridColumnForegroundActive.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundActive.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundActive.Caption = "Акт.";
            this.gridColumnForegroundActive.FieldName = "active";
            this.gridColumnForegroundActive.MinWidth = 23;
            this.gridColumnForegroundActive.Name = "gridColumnForegroundActive";
            this.gridColumnForegroundActive.OptionsColumn.AllowSize = false;
            this.gridColumnForegroundActive.OptionsColumn.FixedWidth = true;
            this.gridColumnForegroundActive.ToolTip = "Активное изображение";
            this.gridColumnForegroundActive.Visible = true;
            this.gridColumnForegroundActive.VisibleIndex = 1;
            this.gridColumnForegroundActive.Width = 47;
            // 
            // gridColumnForegroundOpaque
            // 
            this.gridColumnForegroundOpaque.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnForegroundOpaque.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundOpaque.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundOpaque.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundOpaque.Caption = "Непрозрачность";
            this.gridColumnForegroundOpaque.ColumnEdit = this.repositoryItemSpinEditForegroundOpaque;
            this.gridColumnForegroundOpaque.FieldName = "opaque";
            this.gridColumnForegroundOpaque.MinWidth = 23;
            this.gridColumnForegroundOpaque.Name = "gridColumnForegroundOpaque";
            this.gridColumnForegroundOpaque.OptionsColumn.AllowSize = false;
            this.gridColumnForegroundOpaque.OptionsColumn.FixedWidth = true;
            this.gridColumnForegroundOpaque.ToolTip = "Непрозрачность";
            this.gridColumnForegroundOpaque.Visible = true;
            this.gridColumnForegroundOpaque.VisibleIndex = 2;
            this.gridColumnForegroundOpaque.Width = 70;
            // 
            // repositoryItemSpinEditForegroundOpaque
            // 
            this.repositoryItemSpinEditForegroundOpaque.AutoHeight = false;
            this.repositoryItemSpinEditForegroundOpaque.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditForegroundOpaque.Mask.EditMask = "d";
            this.repositoryItemSpinEditForegroundOpaque.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditForegroundOpaque.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditForegroundOpaque.Name = "repositoryItemSpinEditForegroundOpaque";
            // 
            // gridColumnForegroundParameter
            // 
            this.gridColumnForegroundParameter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundParameter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundParameter.Caption = "Параметр";
            this.gridColumnForegroundParameter.ColumnEdit = this.repositoryItemLookUpEditImageGTForegroundColor;
            this.gridColumnForegroundParameter.FieldName = "parameter";
            this.gridColumnForegroundParameter.MinWidth = 23;
            this.gridColumnForegroundParameter.Name = "gridColumnForegroundParameter";
            this.gridColumnForegroundParameter.Visible = true;
            this.gridColumnForegroundParameter.VisibleIndex = 3;
            // 
            // repositoryItemLookUpEditImageGTForegroundColor
            // 
            this.repositoryItemLookUpEditImageGTForegroundColor.ActionButtonIndex = 1;
            this.repositoryItemLookUpEditImageGTForegroundColor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEditImageGTForegroundColor.AutoHeight = false;
            this.repositoryItemLookUpEditImageGTForegroundColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditImageGTForegroundColor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Параметр устройства", 27, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEditImageGTForegroundColor.DisplayMember = "caption";
            this.repositoryItemLookUpEditImageGTForegroundColor.Name = "repositoryItemLookUpEditImageGTForegroundColor";
            this.repositoryItemLookUpEditImageGTForegroundColor.NullText = "";
            this.repositoryItemLookUpEditImageGTForegroundColor.ShowFooter = false;
            this.repositoryItemLookUpEditImageGTForegroundColor.ShowHeader = false;
            this.repositoryItemLookUpEditImageGTForegroundColor.ValueMember = "value";
            this.repositoryItemLookUpEditImageGTForegroundColor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ElementSelectorGrpComOptImagesSheet_ButtonPressed);
            this.repositoryItemLookUpEditImageGTForegroundColor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemLookUpEdit_CustomDisplayText);
            // 
            // gridColumnForegroundOperator
            // 
            this.gridColumnForegroundOperator.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundOperator.Caption = "Усл.";
            this.gridColumnForegroundOperator.ColumnEdit = this.repositoryItemLookUpEditForegroundOperator;
            this.gridColumnForegroundOperator.FieldName = "condition";
            this.gridColumnForegroundOperator.MinWidth = 23;
            this.gridColumnForegroundOperator.Name = "gridColumnForegroundOperator";
            this.gridColumnForegroundOperator.OptionsColumn.AllowSize = false;
            this.gridColumnForegroundOperator.OptionsColumn.FixedWidth = true;
            this.gridColumnForegroundOperator.ToolTip = "Условие";
            this.gridColumnForegroundOperator.Visible = true;
            this.gridColumnForegroundOperator.VisibleIndex = 4;
            this.gridColumnForegroundOperator.Width = 51;
            // 
            // repositoryItemLookUpEditForegroundOperator
            // 
            this.repositoryItemLookUpEditForegroundOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditForegroundOperator.AutoHeight = false;
            this.repositoryItemLookUpEditForegroundOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditForegroundOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Условие", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.repositoryItemLookUpEditForegroundOperator.DisplayMember = "caption";
            this.repositoryItemLookUpEditForegroundOperator.Name = "repositoryItemLookUpEditForegroundOperator";
            this.repositoryItemLookUpEditForegroundOperator.NullText = "";
            this.repositoryItemLookUpEditForegroundOperator.PopupFormMinSize = new System.Drawing.Size(23, 0);
            this.repositoryItemLookUpEditForegroundOperator.ShowFooter = false;
            this.repositoryItemLookUpEditForegroundOperator.ShowHeader = false;
            this.repositoryItemLookUpEditForegroundOperator.ValueMember = "value";
            // 
            // gridColumnForegroundValue
            // 
            this.gridColumnForegroundValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnForegroundValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnForegroundValue.Caption = "value";
            this.gridColumnForegroundValue.ColumnEdit = this.repositoryItemSpinEditForegroundValue;
            this.gridColumnForegroundValue.FieldName = "conditionValue";
            this.gridColumnForegroundValue.MinWidth = 23;
            this.gridColumnForegroundValue.Name = "gridColumnForegroundValue";
            this.gridColumnForegroundValue.OptionsColumn.AllowSize = false;
            this.gridColumnForegroundValue.OptionsColumn.FixedWidth = true;
            this.gridColumnForegroundValue.ToolTip = "Значение";
            this.gridColumnForegroundValue.Visible = true;
            this.gridColumnForegroundValue.VisibleIndex = 5;
            this.gridColumnForegroundValue.Width = 87;
            // 
            // repositoryItemSpinEditForegroundValue
            // 
            this.repositoryItemSpinEditForegroundValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditForegroundValue.AutoHeight = false;
            this.repositoryItemSpinEditForegroundValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditForegroundValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditForegroundValue.Name = "repositoryItemSpinEditForegroundValue";
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "Root";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemBackgroundImages,
            this.layoutControlItemForegroundImages,
            this.splitterItem});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(420, 467);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutControlItemBackgroundImages
            // 
            this.layoutControlItemBackgroundImages.Control = this.gridControlBackgroundImages;
            this.layoutControlItemBackgroundImages.CustomizationFormText = "layoutControlItemBackgroundImages";
            this.layoutControlItemBackgroundImages.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemBackgroundImages.Name = "layoutControlItemBackgroundImages";
            this.layoutControlItemBackgroundImages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemBackgroundImages.Size = new System.Drawing.Size(420, 229);
            this.layoutControlItemBackgroundImages.Text = "Фон";
            this.layoutControlItemBackgroundImages.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBackgroundImages.TextVisible = false;
            // 
            // layoutControlItemForegroundImages
            // 
            this.layoutControlItemForegroundImages.Control = this.gridControlForegroundImages;
            this.layoutControlItemForegroundImages.CustomizationFormText = "layoutControlItemForegroundImages";
            this.layoutControlItemForegroundImages.Location = new System.Drawing.Point(0, 239);
            this.layoutControlItemForegroundImages.Name = "layoutControlItemForegroundImages";
            this.layoutControlItemForegroundImages.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItemForegroundImages.Size = new System.Drawing.Size(420, 228);
            this.layoutControlItemForegroundImages.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemForegroundImages.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = "splitterItem";
            this.splitterItem.Location = new System.Drawing.Point(0, 229);
            this.splitterItem.Name = "splitterItem";
            this.splitterItem.Size = new System.Drawing.Size(420, 10);
            // 
            // ElementSelectorGrpComOptImagesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "ElementSelectorGrpComOptImagesSheet";
            this.Size = new System.Drawing.Size(420, 467);
            this.Text = "Изображения";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptImagesSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptImagesSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.ElementSelectorGrpComOptImagesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxBackgroundImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackgroundOpaque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditImageGTBackgroundColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBackgroundOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditBackgroundValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxForegroundImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForegroundOpaque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditImageGTForegroundColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditForegroundOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditForegroundValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBackgroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemForegroundImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraGrid.GridControl gridControlBackgroundImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBackgroundImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundActive;
        private DevExpress.XtraGrid.GridControl gridControlForegroundImages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewForegroundImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundActive;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBackgroundImages;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemForegroundImages;
        private DevExpress.XtraLayout.SplitterItem splitterItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxBackgroundImage;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxForegroundImage;
        private System.Windows.Forms.BindingSource bindingSourceBackgroundImages;
        private System.Windows.Forms.BindingSource bindingSourceForegroundImages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundOpaque;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditBackgroundOpaque;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundOpaque;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditForegroundOpaque;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditImageGTBackgroundColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditImageGTForegroundColor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundParameter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundParameter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundOperator;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBackgroundOperator;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundOperator;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditForegroundOperator;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBackgroundValue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnForegroundValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditBackgroundValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditForegroundValue;
    }
}
