using System.ComponentModel;

namespace ZennoDor.UI {
	public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm {
		void InitializeComponent() {
			components = new Container();
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructorForm));
			this.linkOrderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkBrowseEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
			this.expressionLabel = new DevExpress.XtraEditors.LabelControl();
			this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.nameEdit = new DevExpress.XtraEditors.TextEdit();
			this.versionLabel = new DevExpress.XtraEditors.LabelControl();
			this.assemblyLocationEdit = new DevExpress.XtraEditors.TextEdit();
			this.pathLabel = new DevExpress.XtraEditors.LabelControl();
			this.interfacesEdit = new DevExpress.XtraEditors.TextEdit();
			this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.installedModulesGrid = new DevExpress.XtraGrid.GridControl();
			this.modulesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.treeOrderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkPathColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.buttonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.linkActionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.externalGroup = new DevExpress.XtraEditors.GroupControl();
			this.propertiesTabs = new DevExpress.XtraTab.XtraTabControl();
			this.propertiesTab = new DevExpress.XtraTab.XtraTabPage();
			this.moduleLinksGrid = new DevExpress.XtraGrid.GridControl();
			this.propertiesView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.propertyNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.treeTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.optionsTab = new DevExpress.XtraTab.XtraTabPage();
			this.modulePanelPropsGrid = new DevExpress.XtraGrid.GridControl();
			this.modulesGridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelBrowseEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.linkedByColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.linkToColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.propertyCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.actionButton = new DevExpress.XtraEditors.SimpleButton();
			this.captionEdit = new DevExpress.XtraEditors.ButtonEdit();
			this.nameLabel = new DevExpress.XtraEditors.LabelControl();
			this.titleLabel = new DevExpress.XtraEditors.LabelControl();
			this.basicGroup = new DevExpress.XtraEditors.GroupControl();
			this.classTree = new DevExpress.XtraTreeList.TreeList();
			this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.nameColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageList = new DevExpress.Utils.ImageCollection(this.components);
			this.additionalGroup = new DevExpress.XtraEditors.GroupControl();
			this.forceUpdateCheck = new DevExpress.XtraEditors.CheckEdit();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.topDock = new DevExpress.XtraBars.BarDockControl();
			this.bottomDock = new DevExpress.XtraBars.BarDockControl();
			this.leftDock = new DevExpress.XtraBars.BarDockControl();
			this.rightDock = new DevExpress.XtraBars.BarDockControl();
			this.addModuleItem = new DevExpress.XtraBars.BarButtonItem();
			this.integrationGroup = new DevExpress.XtraEditors.GroupControl();
			this.moduleLookUp = new DevExpress.XtraEditors.LookUpEdit();
			this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.linkBrowseEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.assemblyLocationEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.interfacesEdit.Properties)).BeginInit();
			this.layoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.installedModulesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.externalGroup)).BeginInit();
			this.externalGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.propertiesTabs)).BeginInit();
			this.propertiesTabs.SuspendLayout();
			this.propertiesTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.moduleLinksGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesView)).BeginInit();
			this.optionsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.modulePanelPropsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesGridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBrowseEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.basicGroup)).BeginInit();
			this.basicGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.classTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.additionalGroup)).BeginInit();
			this.additionalGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.forceUpdateCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.integrationGroup)).BeginInit();
			this.integrationGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
			this.SuspendLayout();
			// 
			// linkOrderColumn
			// 
			this.linkOrderColumn.AppearanceCell.Options.UseTextOptions = true;
			this.linkOrderColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkOrderColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkOrderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkOrderColumn.Caption = "Загрузка";
			this.linkOrderColumn.ColumnEdit = this.linkBrowseEdit;
			this.linkOrderColumn.FieldName = "HandelrActionType";
			this.linkOrderColumn.Name = "grndHandelrActionType";
			this.linkOrderColumn.OptionsColumn.AllowSize = false;
			this.linkOrderColumn.OptionsColumn.FixedWidth = true;
			this.linkOrderColumn.OptionsColumn.ReadOnly = true;
			this.linkOrderColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.linkOrderColumn.ToolTip = "Тип подключения библиотеки подключения: динамическая или статическая";
			this.linkOrderColumn.Visible = true;
			this.linkOrderColumn.VisibleIndex = 5;
			this.linkOrderColumn.Width = 48;
			// 
			// linkBrowseEdit
			// 
			this.linkBrowseEdit.AutoHeight = false;
			this.linkBrowseEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.linkBrowseEdit.Name = "repisHandlerLoadMethod";
			this.linkBrowseEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnLinkBrowseButtonPressed);
			// 
			// descriptionMemo
			// 
			this.descriptionMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionMemo.Location = new System.Drawing.Point(90, 340);
			this.descriptionMemo.Margin = new System.Windows.Forms.Padding(0);
			this.descriptionMemo.Name = "memoExpressionIdent";
			this.descriptionMemo.Properties.ReadOnly = true;
			this.descriptionMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.descriptionMemo.Size = new System.Drawing.Size(259, 56);
			this.descriptionMemo.TabIndex = 2;
			this.descriptionMemo.TabStop = false;
			// 
			// expressionLabel
			// 
			this.expressionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.expressionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.expressionLabel.Location = new System.Drawing.Point(10, 340);
			this.expressionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.expressionLabel.Name = "lblIdentificators03";
			this.expressionLabel.Size = new System.Drawing.Size(80, 20);
			this.expressionLabel.TabIndex = 1;
			this.expressionLabel.Text = "Выражение";
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.descriptionLabel.Location = new System.Drawing.Point(10, 448);
			this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.descriptionLabel.Name = "lblIdentificators01";
			this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
			this.descriptionLabel.TabIndex = 7;
			this.descriptionLabel.Text = "Алгоритм";
			// 
			// nameEdit
			// 
			this.nameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.nameEdit.Location = new System.Drawing.Point(90, 424);
			this.nameEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.nameEdit.Name = "txtIdentificatorsAlgoritm";
			this.nameEdit.Properties.ReadOnly = true;
			this.nameEdit.Size = new System.Drawing.Size(259, 20);
			this.nameEdit.TabIndex = 6;
			this.nameEdit.TabStop = false;
			// 
			// versionLabel
			// 
			this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.versionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.versionLabel.Location = new System.Drawing.Point(10, 424);
			this.versionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.versionLabel.Name = "lblIdentificators02";
			this.versionLabel.Size = new System.Drawing.Size(80, 20);
			this.versionLabel.TabIndex = 5;
			this.versionLabel.Text = "Параметры";
			// 
			// assemblyLocationEdit
			// 
			this.assemblyLocationEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.assemblyLocationEdit.Location = new System.Drawing.Point(90, 400);
			this.assemblyLocationEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.assemblyLocationEdit.Name = "txtIdentificators";
			this.assemblyLocationEdit.Properties.ReadOnly = true;
			this.assemblyLocationEdit.Size = new System.Drawing.Size(259, 20);
			this.assemblyLocationEdit.TabIndex = 4;
			this.assemblyLocationEdit.TabStop = false;
			// 
			// pathLabel
			// 
			this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pathLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.pathLabel.Location = new System.Drawing.Point(10, 400);
			this.pathLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.pathLabel.Name = "lblIdentificators00";
			this.pathLabel.Size = new System.Drawing.Size(80, 20);
			this.pathLabel.TabIndex = 3;
			this.pathLabel.Text = "Процедура";
			// 
			// interfacesEdit
			// 
			this.interfacesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.interfacesEdit.Location = new System.Drawing.Point(90, 448);
			this.interfacesEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.interfacesEdit.Name = "txtIdentificatorsType";
			this.interfacesEdit.Properties.ReadOnly = true;
			this.interfacesEdit.Size = new System.Drawing.Size(259, 20);
			this.interfacesEdit.TabIndex = 8;
			this.interfacesEdit.TabStop = false;
			// 
			// layoutPanel
			// 
			this.layoutPanel.ColumnCount = 1;
			this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 419F));
			this.layoutPanel.Controls.Add(this.installedModulesGrid, 0, 1);
			this.layoutPanel.Controls.Add(this.externalGroup, 0, 2);
			this.layoutPanel.Controls.Add(this.actionButton, 0, 0);
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutPanel.Location = new System.Drawing.Point(10, 31);
			this.layoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.layoutPanel.Name = "tlpIdentificathionHandlers";
			this.layoutPanel.RowCount = 3;
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 193F));
			this.layoutPanel.Size = new System.Drawing.Size(419, 352);
			this.layoutPanel.TabIndex = 0;
			// 
			// installedModulesGrid
			// 
			this.installedModulesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.installedModulesGrid.Location = new System.Drawing.Point(0, 32);
			this.installedModulesGrid.MainView = this.modulesGridView;
			this.installedModulesGrid.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.installedModulesGrid.Name = "grdHandlers";
			this.installedModulesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.linkBrowseEdit,
			this.buttonEditor});
			this.installedModulesGrid.Size = new System.Drawing.Size(419, 127);
			this.installedModulesGrid.TabIndex = 1;
			this.installedModulesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.modulesGridView});
			this.installedModulesGrid.DoubleClick += new System.EventHandler(this.RefreshOnShown);
			this.installedModulesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInstalledModulesKeyDown);
			// 
			// modulesGridView
			// 
			this.modulesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.treeOrderColumn,
			this.linkPathColumn,
			this.linkNameColumn,
			this.linkActionColumn,
			this.linkTypeColumn,
			this.linkOrderColumn});
			this.modulesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			styleFormatCondition1.Appearance.Font = new System.Drawing.Font(ResourceStrings.DecryptString("", 63301), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			styleFormatCondition1.Appearance.Options.UseFont = true;
			styleFormatCondition1.Column = this.linkOrderColumn;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
			styleFormatCondition1.Expression = ResourceStrings.DecryptString("", 63273);
			this.modulesGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
			styleFormatCondition1});
			this.modulesGridView.GridControl = this.installedModulesGrid;
			this.modulesGridView.Name = "grdvHandlers";
			this.modulesGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.modulesGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.modulesGridView.OptionsCustomization.AllowColumnMoving = false;
			this.modulesGridView.OptionsCustomization.AllowFilter = false;
			this.modulesGridView.OptionsCustomization.AllowGroup = false;
			this.modulesGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.modulesGridView.OptionsCustomization.AllowSort = false;
			this.modulesGridView.OptionsMenu.EnableColumnMenu = false;
			this.modulesGridView.OptionsMenu.EnableFooterMenu = false;
			this.modulesGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.modulesGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.modulesGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.modulesGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.modulesGridView.OptionsNavigation.UseTabKey = false;
			this.modulesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.modulesGridView.OptionsSelection.MultiSelect = true;
			this.modulesGridView.OptionsView.ShowGroupPanel = false;
			this.modulesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView.OptionsView.ShowIndicator = false;
			this.modulesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnModulesCustomDrawCell);
			this.modulesGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.UpdateReadOnlyState);
			this.modulesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
			this.modulesGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChangedAsync);
			this.modulesGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnModulesCustomRowFilter);
			this.modulesGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.ValidateModuleName);
			// 
			// treeOrderColumn
			// 
			this.treeOrderColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.treeOrderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeOrderColumn.Caption = ResourceStrings.DecryptString("", 61950);
			this.treeOrderColumn.FieldName = ResourceStrings.DecryptString("", 61330);
			this.treeOrderColumn.Name = ResourceStrings.DecryptString("", 61330);
			this.treeOrderColumn.OptionsColumn.AllowEdit = false;
			this.treeOrderColumn.OptionsColumn.AllowFocus = false;
			this.treeOrderColumn.OptionsColumn.AllowSize = false;
			this.treeOrderColumn.OptionsColumn.FixedWidth = true;
			this.treeOrderColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
			this.treeOrderColumn.Visible = true;
			this.treeOrderColumn.VisibleIndex = 0;
			this.treeOrderColumn.Width = 28;
			// 
			// linkPathColumn
			// 
			this.linkPathColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkPathColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkPathColumn.Name = ResourceStrings.DecryptString("", 62774);
			this.linkPathColumn.OptionsColumn.AllowEdit = false;
			this.linkPathColumn.OptionsColumn.AllowFocus = false;
			this.linkPathColumn.OptionsColumn.AllowSize = false;
			this.linkPathColumn.OptionsColumn.FixedWidth = true;
			this.linkPathColumn.Visible = true;
			this.linkPathColumn.VisibleIndex = 1;
			this.linkPathColumn.Width = 20;
			// 
			// linkNameColumn
			// 
			this.linkNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkNameColumn.Caption = "Метка";
			this.linkNameColumn.ColumnEdit = this.buttonEditor;
			this.linkNameColumn.FieldName = "ClassName";
			this.linkNameColumn.Name = "gridColumn1";
			this.linkNameColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
			this.linkNameColumn.Visible = true;
			this.linkNameColumn.VisibleIndex = 2;
			this.linkNameColumn.Width = 40;
			// 
			// buttonEditor
			// 
			this.buttonEditor.AutoHeight = false;
			this.buttonEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left)});
			this.buttonEditor.Name = "repisIgnore";
			this.buttonEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonEditorClick);
			// 
			// linkActionColumn
			// 
			this.linkActionColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkActionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkActionColumn.Name = ResourceStrings.DecryptString("", 63592);
			this.linkActionColumn.OptionsColumn.AllowEdit = false;
			this.linkActionColumn.OptionsColumn.AllowFocus = false;
			this.linkActionColumn.OptionsColumn.AllowSize = false;
			this.linkActionColumn.OptionsColumn.FixedWidth = true;
			this.linkActionColumn.Visible = true;
			this.linkActionColumn.VisibleIndex = 3;
			this.linkActionColumn.Width = 20;
			// 
			// linkTypeColumn
			// 
			this.linkTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkTypeColumn.Caption = ResourceStrings.DecryptString("", 63578);
			this.linkTypeColumn.FieldName = ResourceStrings.DecryptString("", 61435);
			this.linkTypeColumn.Name = ResourceStrings.DecryptString("", 63516);
			this.linkTypeColumn.OptionsColumn.AllowEdit = false;
			this.linkTypeColumn.OptionsColumn.AllowFocus = false;
			this.linkTypeColumn.Visible = true;
			this.linkTypeColumn.VisibleIndex = 4;
			this.linkTypeColumn.Width = 60;
			// 
			// externalGroup
			// 
			this.externalGroup.Controls.Add(this.propertiesTabs);
			this.externalGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.externalGroup.Location = new System.Drawing.Point(0, 168);
			this.externalGroup.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
			this.externalGroup.Name = "groupIdentification";
			this.externalGroup.Padding = new System.Windows.Forms.Padding(8);
			this.externalGroup.Size = new System.Drawing.Size(419, 184);
			this.externalGroup.TabIndex = 2;
			this.externalGroup.Visible = false;
			// 
			// propertiesTabs
			// 
			this.propertiesTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertiesTabs.Location = new System.Drawing.Point(10, 31);
			this.propertiesTabs.Margin = new System.Windows.Forms.Padding(0);
			this.propertiesTabs.Name = ResourceStrings.DecryptString("", 59011);
			this.propertiesTabs.SelectedTabPage = this.propertiesTab;
			this.propertiesTabs.Size = new System.Drawing.Size(399, 143);
			this.propertiesTabs.TabIndex = 0;
			this.propertiesTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.propertiesTab,
			this.optionsTab});
			// 
			// propertiesTab
			// 
			this.propertiesTab.Controls.Add(this.moduleLinksGrid);
			this.propertiesTab.Name = ResourceStrings.DecryptString("", 59659);
			this.propertiesTab.Padding = new System.Windows.Forms.Padding(8);
			this.propertiesTab.Size = new System.Drawing.Size(397, 118);
			this.propertiesTab.Text = ResourceStrings.DecryptString("", 59894);
			// 
			// moduleLinksGrid
			// 
			this.moduleLinksGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.moduleLinksGrid.Location = new System.Drawing.Point(8, 8);
			this.moduleLinksGrid.MainView = this.propertiesView;
			this.moduleLinksGrid.Name = "grdControl";
			this.moduleLinksGrid.Size = new System.Drawing.Size(381, 102);
			this.moduleLinksGrid.TabIndex = 0;
			this.moduleLinksGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.propertiesView});
			// 
			// propertiesView
			// 
			this.propertiesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.propertyNameColumn,
			this.linkColumn,
			this.treeTypeColumn});
			this.propertiesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.propertiesView.GridControl = this.moduleLinksGrid;
			this.propertiesView.Name = "grdView";
			this.propertiesView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.propertiesView.OptionsBehavior.FocusLeaveOnTab = true;
			this.propertiesView.OptionsCustomization.AllowColumnMoving = false;
			this.propertiesView.OptionsCustomization.AllowFilter = false;
			this.propertiesView.OptionsCustomization.AllowGroup = false;
			this.propertiesView.OptionsCustomization.AllowQuickHideColumns = false;
			this.propertiesView.OptionsCustomization.AllowSort = false;
			this.propertiesView.OptionsMenu.EnableColumnMenu = false;
			this.propertiesView.OptionsMenu.EnableFooterMenu = false;
			this.propertiesView.OptionsMenu.EnableGroupPanelMenu = false;
			this.propertiesView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.propertiesView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.propertiesView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.propertiesView.OptionsNavigation.UseTabKey = false;
			this.propertiesView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.propertiesView.OptionsSelection.MultiSelect = true;
			this.propertiesView.OptionsView.ShowGroupPanel = false;
			this.propertiesView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.propertiesView.OptionsView.ShowIndicator = false;
			this.propertiesView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.propertiesView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
			this.propertiesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnLinkCellValueChangedAsync);
			// 
			// propertyNameColumn
			// 
			this.propertyNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.propertyNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.propertyNameColumn.Caption = "Группа";
			this.propertyNameColumn.FieldName = "IdMethodGroup";
			this.propertyNameColumn.Name = "grdcHandlerType";
			this.propertyNameColumn.OptionsColumn.AllowEdit = false;
			this.propertyNameColumn.OptionsColumn.AllowFocus = false;
			this.propertyNameColumn.OptionsColumn.AllowSize = false;
			this.propertyNameColumn.OptionsColumn.FixedWidth = true;
			this.propertyNameColumn.Visible = true;
			this.propertyNameColumn.VisibleIndex = 0;
			this.propertyNameColumn.Width = 140;
			// 
			// linkColumn
			// 
			this.linkColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkColumn.Caption = "Метка";
			this.linkColumn.FieldName = "ClassName";
			this.linkColumn.Name = "grndHandlerMark";
			this.linkColumn.Visible = true;
			this.linkColumn.VisibleIndex = 1;
			this.linkColumn.Width = 40;
			// 
			// treeTypeColumn
			// 
			this.treeTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.treeTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.treeTypeColumn.Caption = "Игнор";
			this.treeTypeColumn.FieldName = "Ignore";
			this.treeTypeColumn.Name = "idnolIdent2";
			this.treeTypeColumn.OptionsColumn.AllowEdit = false;
			this.treeTypeColumn.OptionsColumn.AllowFocus = false;
			this.treeTypeColumn.Visible = true;
			this.treeTypeColumn.VisibleIndex = 2;
			this.treeTypeColumn.Width = 60;
			// 
			// optionsTab
			// 
			this.optionsTab.Controls.Add(this.modulePanelPropsGrid);
			this.optionsTab.Name = ResourceStrings.DecryptString("", 58422);
			this.optionsTab.Padding = new System.Windows.Forms.Padding(8);
			this.optionsTab.Size = new System.Drawing.Size(397, 118);
			this.optionsTab.Text = ResourceStrings.DecryptString("", 60110);
			// 
			// modulePanelPropsGrid
			// 
			this.modulePanelPropsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.modulePanelPropsGrid.Location = new System.Drawing.Point(8, 8);
			this.modulePanelPropsGrid.MainView = this.modulesGridView2;
			this.modulePanelPropsGrid.Name = ResourceStrings.DecryptString("", 58788);
			this.modulePanelPropsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.panelBrowseEdit,
			this.propertyCheckEdit});
			this.modulePanelPropsGrid.Size = new System.Drawing.Size(381, 102);
			this.modulePanelPropsGrid.TabIndex = 0;
			this.modulePanelPropsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.modulesGridView2});
			// 
			// modulesGridView2
			// 
			this.modulesGridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.panelNameColumn,
			this.panelTypeColumn,
			this.linkedByColumn,
			this.linkToColumn});
			this.modulesGridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.modulesGridView2.GridControl = this.modulePanelPropsGrid;
			this.modulesGridView2.Name = ResourceStrings.DecryptString("", 60723);
			this.modulesGridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.modulesGridView2.OptionsBehavior.FocusLeaveOnTab = true;
			this.modulesGridView2.OptionsCustomization.AllowColumnMoving = false;
			this.modulesGridView2.OptionsCustomization.AllowFilter = false;
			this.modulesGridView2.OptionsCustomization.AllowGroup = false;
			this.modulesGridView2.OptionsCustomization.AllowQuickHideColumns = false;
			this.modulesGridView2.OptionsCustomization.AllowSort = false;
			this.modulesGridView2.OptionsMenu.EnableColumnMenu = false;
			this.modulesGridView2.OptionsMenu.EnableFooterMenu = false;
			this.modulesGridView2.OptionsMenu.EnableGroupPanelMenu = false;
			this.modulesGridView2.OptionsMenu.ShowAutoFilterRowItem = false;
			this.modulesGridView2.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.modulesGridView2.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.modulesGridView2.OptionsNavigation.UseTabKey = false;
			this.modulesGridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.modulesGridView2.OptionsSelection.MultiSelect = true;
			this.modulesGridView2.OptionsView.ShowGroupPanel = false;
			this.modulesGridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView2.OptionsView.ShowIndicator = false;
			this.modulesGridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.modulesGridView2.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.HandleRowCellEdit);
			this.modulesGridView2.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnPanelCellValueChanged);
			this.modulesGridView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnModulesKeyDown);
			// 
			// panelNameColumn
			// 
			this.panelNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.panelNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.panelNameColumn.Caption = "Имя файла";
			this.panelNameColumn.FieldName = "Name";
			this.panelNameColumn.Name = "grndHandlerDLLName";
			this.panelNameColumn.OptionsColumn.AllowEdit = false;
			this.panelNameColumn.OptionsColumn.AllowFocus = false;
			this.panelNameColumn.OptionsColumn.AllowSize = false;
			this.panelNameColumn.OptionsColumn.FixedWidth = true;
			this.panelNameColumn.Visible = true;
			this.panelNameColumn.VisibleIndex = 0;
			this.panelNameColumn.Width = 64;
			// 
			// panelTypeColumn
			// 
			this.panelTypeColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.panelTypeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.panelTypeColumn.Caption = ResourceStrings.DecryptString("", 63723);
			this.panelTypeColumn.ColumnEdit = this.panelBrowseEdit;
			this.panelTypeColumn.FieldName = ResourceStrings.DecryptString("", 58905);
			this.panelTypeColumn.Name = ResourceStrings.DecryptString("", 62487);
			this.panelTypeColumn.Visible = true;
			this.panelTypeColumn.VisibleIndex = 1;
			this.panelTypeColumn.Width = 144;
			// 
			// panelBrowseEdit
			// 
			this.panelBrowseEdit.AutoHeight = false;
			this.panelBrowseEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.panelBrowseEdit.Name = "repIsIgnore";
			this.panelBrowseEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnModuleButtonPressed);
			// 
			// linkedByColumn
			// 
			this.linkedByColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkedByColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkedByColumn.Caption = ResourceStrings.DecryptString("", 60964);
			this.linkedByColumn.FieldName = ResourceStrings.DecryptString("", 63470);
			this.linkedByColumn.Name = ResourceStrings.DecryptString("", 60281);
			this.linkedByColumn.OptionsColumn.AllowEdit = false;
			this.linkedByColumn.ToolTip = ResourceStrings.DecryptString("", 62325);
			this.linkedByColumn.Visible = true;
			this.linkedByColumn.VisibleIndex = 2;
			// 
			// linkToColumn
			// 
			this.linkToColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.linkToColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.linkToColumn.Caption = "Ч. ключ";
			this.linkToColumn.ColumnEdit = this.propertyCheckEdit;
			this.linkToColumn.FieldName = "HardKey";
			this.linkToColumn.Name = "gclIdentificatorHardKey";
			this.linkToColumn.ToolTip = "Очищать настройки ключей";
			this.linkToColumn.Visible = true;
			this.linkToColumn.VisibleIndex = 3;
			// 
			// propertyCheckEdit
			// 
			this.propertyCheckEdit.AutoHeight = false;
			this.propertyCheckEdit.Name = "repCompIdentCleanSettings";
			// 
			// actionButton
			// 
			this.actionButton.Enabled = false;
			this.actionButton.Location = new System.Drawing.Point(0, 0);
			this.actionButton.Margin = new System.Windows.Forms.Padding(0);
			this.actionButton.Name = "btnLookUp";
			this.actionButton.Size = new System.Drawing.Size(80, 23);
			this.actionButton.TabIndex = 0;
			this.actionButton.Text = "Назад";
			this.actionButton.Click += new System.EventHandler(this.OnRefreshRequested);
			// 
			// captionEdit
			// 
			this.captionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.captionEdit.Location = new System.Drawing.Point(82, 30);
			this.captionEdit.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.captionEdit.Name = "buttonEdit1";
			this.captionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.captionEdit.Size = new System.Drawing.Size(347, 20);
			this.captionEdit.TabIndex = 1;
			this.captionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditCaption);
			this.captionEdit.TextChanged += new System.EventHandler(this.OnCaptionTextChanged);
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.nameLabel.Location = new System.Drawing.Point(10, 30);
			this.nameLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.nameLabel.Name = "labelControl0";
			this.nameLabel.Size = new System.Drawing.Size(72, 20);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "Алгоритм";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.titleLabel.Location = new System.Drawing.Point(9, 10);
			this.titleLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
			this.titleLabel.Name = "labelControl1";
			this.titleLabel.Size = new System.Drawing.Size(52, 20);
			this.titleLabel.TabIndex = 0;
			this.titleLabel.Text = "Название";
			// 
			// basicGroup
			// 
			this.basicGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.basicGroup.Controls.Add(this.interfacesEdit);
			this.basicGroup.Controls.Add(this.descriptionLabel);
			this.basicGroup.Controls.Add(this.nameEdit);
			this.basicGroup.Controls.Add(this.versionLabel);
			this.basicGroup.Controls.Add(this.assemblyLocationEdit);
			this.basicGroup.Controls.Add(this.pathLabel);
			this.basicGroup.Controls.Add(this.descriptionMemo);
			this.basicGroup.Controls.Add(this.expressionLabel);
			this.basicGroup.Controls.Add(this.classTree);
			this.basicGroup.Location = new System.Drawing.Point(9, 40);
			this.basicGroup.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.basicGroup.Name = "groupIdentificationType";
			this.basicGroup.Padding = new System.Windows.Forms.Padding(8);
			this.basicGroup.Size = new System.Drawing.Size(359, 478);
			this.basicGroup.TabIndex = 2;
			this.basicGroup.Text = "Тип идентификации";
			// 
			// classTree
			// 
			this.classTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.classTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.nameColumn,
			this.nameColumn2});
			this.classTree.Location = new System.Drawing.Point(10, 29);
			this.classTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.classTree.Name = "treeListExpressions";
			this.classTree.OptionsBehavior.Editable = false;
			this.classTree.OptionsMenu.EnableColumnMenu = false;
			this.classTree.OptionsMenu.EnableFooterMenu = false;
			this.classTree.OptionsMenu.ShowExpandCollapseItems = false;
			this.classTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.classTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.classTree.OptionsView.ShowColumns = false;
			this.classTree.OptionsView.ShowHorzLines = false;
			this.classTree.OptionsView.ShowIndicator = false;
			this.classTree.OptionsView.ShowVertLines = false;
			this.classTree.SelectImageList = this.imageList;
			this.classTree.Size = new System.Drawing.Size(339, 307);
			this.classTree.TabIndex = 0;
			this.classTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.HandleFocusedNodeChanged);
			this.classTree.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
			this.classTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.HandleCustomDrawNodeCell);
			this.classTree.DoubleClick += new System.EventHandler(this.HandleSelectionButtonClick);
			this.classTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleKeyPress);
			this.classTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseUp);
			// 
			// nameColumn
			// 
			this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn.MinWidth = 34;
			this.nameColumn.Name = "treeListColumn1";
			this.nameColumn.OptionsColumn.AllowSort = false;
			this.nameColumn.Visible = true;
			this.nameColumn.VisibleIndex = 0;
			this.nameColumn.Width = 262;
			// 
			// nameColumn2
			// 
			this.nameColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.nameColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.nameColumn2.Name = "treelcVariableName";
			this.nameColumn2.OptionsColumn.AllowEdit = false;
			this.nameColumn2.OptionsColumn.AllowFocus = false;
			this.nameColumn2.OptionsColumn.AllowMove = false;
			this.nameColumn2.OptionsColumn.AllowSize = false;
			this.nameColumn2.OptionsColumn.AllowSort = false;
			this.nameColumn2.OptionsColumn.FixedWidth = true;
			this.nameColumn2.OptionsColumn.ReadOnly = true;
			this.nameColumn2.OptionsFilter.AllowAutoFilter = false;
			this.nameColumn2.OptionsFilter.AllowFilter = false;
			this.nameColumn2.Visible = true;
			this.nameColumn2.VisibleIndex = 1;
			this.nameColumn2.Width = 30;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList.Images.SetKeyName(0, "Setting.png");
			this.imageList.Images.SetKeyName(1, "ok.png");
			this.imageList.Images.SetKeyName(2, "error.png");
			// 
			// additionalGroup
			// 
			this.additionalGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.additionalGroup.Controls.Add(this.forceUpdateCheck);
			this.additionalGroup.Controls.Add(this.captionEdit);
			this.additionalGroup.Controls.Add(this.nameLabel);
			this.additionalGroup.Location = new System.Drawing.Point(377, 40);
			this.additionalGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.additionalGroup.Name = "groupControl2";
			this.additionalGroup.Padding = new System.Windows.Forms.Padding(8);
			this.additionalGroup.Size = new System.Drawing.Size(439, 76);
			this.additionalGroup.TabIndex = 3;
			this.additionalGroup.Text = "Тип идентификации";
			// 
			// forceUpdateCheck
			// 
			this.forceUpdateCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.forceUpdateCheck.Location = new System.Drawing.Point(10, 54);
			this.forceUpdateCheck.MenuManager = this.barManager;
			this.forceUpdateCheck.Name = "cmbTypeIdent";
			this.forceUpdateCheck.Properties.Caption = "Use custom rounding";
			this.forceUpdateCheck.Size = new System.Drawing.Size(419, 20);
			this.forceUpdateCheck.TabIndex = 3;
			this.forceUpdateCheck.CheckedChanged += new System.EventHandler(this.OnForceUpdateChanged);
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.topDock);
			this.barManager.DockControls.Add(this.bottomDock);
			this.barManager.DockControls.Add(this.leftDock);
			this.barManager.DockControls.Add(this.rightDock);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.addModuleItem});
			this.barManager.MaxItemId = 1;
			// 
			// topDock
			// 
			this.topDock.CausesValidation = false;
			this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topDock.Location = new System.Drawing.Point(0, 0);
			this.topDock.Manager = this.barManager;
			this.topDock.Size = new System.Drawing.Size(825, 0);
			// 
			// bottomDock
			// 
			this.bottomDock.CausesValidation = false;
			this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomDock.Location = new System.Drawing.Point(0, 527);
			this.bottomDock.Manager = this.barManager;
			this.bottomDock.Size = new System.Drawing.Size(825, 0);
			// 
			// leftDock
			// 
			this.leftDock.CausesValidation = false;
			this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftDock.Location = new System.Drawing.Point(0, 0);
			this.leftDock.Manager = this.barManager;
			this.leftDock.Size = new System.Drawing.Size(0, 527);
			// 
			// rightDock
			// 
			this.rightDock.CausesValidation = false;
			this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightDock.Location = new System.Drawing.Point(825, 0);
			this.rightDock.Manager = this.barManager;
			this.rightDock.Size = new System.Drawing.Size(0, 527);
			// 
			// addModuleItem
			// 
			this.addModuleItem.Caption = "Добавить выражение";
			this.addModuleItem.Id = 0;
			this.addModuleItem.Name = "barAdd";
			this.addModuleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportModulesToHtml);
			// 
			// integrationGroup
			// 
			this.integrationGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.integrationGroup.Controls.Add(this.layoutPanel);
			this.integrationGroup.Location = new System.Drawing.Point(377, 125);
			this.integrationGroup.Margin = new System.Windows.Forms.Padding(0);
			this.integrationGroup.Name = "groupControl1";
			this.integrationGroup.Padding = new System.Windows.Forms.Padding(8);
			this.integrationGroup.Size = new System.Drawing.Size(439, 393);
			this.integrationGroup.TabIndex = 4;
			this.integrationGroup.Text = "Добавление операции";
			// 
			// moduleLookUp
			// 
			this.moduleLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.moduleLookUp.Location = new System.Drawing.Point(61, 10);
			this.moduleLookUp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
			this.moduleLookUp.Name = "glnTest";
			this.moduleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.moduleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("IdMethodGroup", "Имя группы", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Наименование", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.moduleLookUp.Properties.DisplayMember = "IdMethodGroup";
			this.moduleLookUp.Properties.NullText = "";
			this.moduleLookUp.Properties.ShowFooter = false;
			this.moduleLookUp.Properties.ShowHeader = false;
			this.moduleLookUp.Size = new System.Drawing.Size(755, 20);
			this.moduleLookUp.TabIndex = 1;
			this.moduleLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnSchemeLookUpPopup);
			this.moduleLookUp.EditValueChanged += new System.EventHandler(this.OnModuleLookUpValueChanged);
			// 
			// contextMenu
			// 
			this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.addModuleItem)});
			this.contextMenu.Manager = this.barManager;
			this.contextMenu.Name = ResourceStrings.DecryptString("", 61025);
			// 
			// ConstructorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(825, 527);
			this.Controls.Add(this.integrationGroup);
			this.Controls.Add(this.additionalGroup);
			this.Controls.Add(this.basicGroup);
			this.Controls.Add(this.moduleLookUp);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.leftDock);
			this.Controls.Add(this.rightDock);
			this.Controls.Add(this.bottomDock);
			this.Controls.Add(this.topDock);
			this.IconOptions.ShowIcon = false;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(827, 441);
			this.Name = "ConstructorForm";
			this.ShowInTaskbar = false;
			this.Text = "Конструктор";
			this.Deactivate += new System.EventHandler(this.HandleFormDeactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.Shown += new System.EventHandler(this.ScrollToFocusedRow);
			this.RightToLeftChanged += new System.EventHandler(this.HandleSkinRefresh);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleFormKeyDown);
			((System.ComponentModel.ISupportInitialize)(this.linkBrowseEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.assemblyLocationEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.interfacesEdit.Properties)).EndInit();
			this.layoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.installedModulesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.externalGroup)).EndInit();
			this.externalGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.propertiesTabs)).EndInit();
			this.propertiesTabs.ResumeLayout(false);
			this.propertiesTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.moduleLinksGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesView)).EndInit();
			this.optionsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.modulePanelPropsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modulesGridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBrowseEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.basicGroup)).EndInit();
			this.basicGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.classTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.additionalGroup)).EndInit();
			this.additionalGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.forceUpdateCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.integrationGroup)).EndInit();
			this.integrationGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
