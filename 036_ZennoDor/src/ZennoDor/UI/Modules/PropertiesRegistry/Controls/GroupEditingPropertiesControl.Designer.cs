using System;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{	public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
	{		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditingPropertiesControl));
			this.categoryImageEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.browseEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.statusImageEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.typeImageEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.treeList = new ZennoDor.UI.Controls.DisableRowTreeList();
			this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.enabledColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.groupColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.spinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.nameColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.buttonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.hiddenColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.endDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.topDock = new DevExpress.XtraBars.BarDockControl();
			this.bottomDock = new DevExpress.XtraBars.BarDockControl();
			this.leftDock = new DevExpress.XtraBars.BarDockControl();
			this.rightDock = new DevExpress.XtraBars.BarDockControl();
			this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
			this.addItem = new DevExpress.XtraBars.BarButtonItem();
			this.removeItem = new DevExpress.XtraBars.BarButtonItem();
			this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.fileDialog = new System.Windows.Forms.OpenFileDialog();
			this.propertiesGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView = new ZennoDor.UI.Controls.DisableRowGridView();
			this.gridNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridUnitColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridEnabledColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridOrderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.startDateEditor = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
			this.gridDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.propertyTabs = new DevExpress.XtraTab.XtraTabControl();
			this.firstTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.advancedTabPage = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.categoryImageEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.browseEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusImageEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeImageEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).BeginInit();
			this.propertyTabs.SuspendLayout();
			this.firstTabPage.SuspendLayout();
			this.advancedTabPage.SuspendLayout();
			this.SuspendLayout();
			
			// 
			// categoryImageEditor
			// 
			this.categoryImageEditor.AutoHeight = false;
			this.categoryImageEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.categoryImageEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.categoryImageEditor.Name = "repositoryItemImageComboBoxContactId";
			
			// 
			// browseEditor
			// 
			this.browseEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.browseEditor.AutoHeight = false;
			this.browseEditor.Name = "repositoryItemButtonType";
			this.browseEditor.ReadOnly = true;

			// 
			// statusImageEditor
			// 
			this.statusImageEditor.AutoHeight = false;
			this.statusImageEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.statusImageEditor.Name = "repositoryItemImageComboBoxExtDevice";
			
			// 
			// typeImageEditor
			// 
			this.typeImageEditor.AutoHeight = false;
			this.typeImageEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.typeImageEditor.Name = "riiSimId";
			
			// 
			// treeList
			// 
			this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.typeColumn,
            this.enabledColumn,
            this.groupColumn,
            this.nameColumn2,
            this.valueColumn,
            this.hiddenColumn,
            this.descriptionColumn});
			this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList.Location = new System.Drawing.Point(0, 0);
			this.treeList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.treeList.Name = "treeList";
			this.treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
			this.treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.ParentBranch;
			this.treeList.OptionsFind.AlwaysVisible = true;
			this.treeList.OptionsFind.FindDelay = 100;
			this.treeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
			this.treeList.OptionsFind.ShowClearButton = false;
			this.treeList.OptionsFind.ShowCloseButton = false;
			this.treeList.OptionsFind.ShowFindButton = false;
			this.treeList.OptionsMenu.EnableColumnMenu = false;
			this.treeList.OptionsMenu.EnableFooterMenu = false;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsSelection.MultiSelect = true;
			this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
			this.treeList.OptionsView.ShowHorzLines = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.OptionsView.ShowVertLines = false;
			this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditor,
            this.spinEditor,
            this.endDateEditor});
			this.treeList.SelectImageList = this.imageCollection;
			this.treeList.Size = new System.Drawing.Size(834, 383);
			this.treeList.TabIndex = 0;
			this.treeList.ToolTipController = this.toolTipController;
			this.treeList.CheckNodeEnabled += new EventHandler<ZennoDor.UI.Controls.NodeEnabledEventArgs>(this.TreeNavNodeEnabled);
			this.treeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnFilterNode);
			this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.TreeCustomNodeCellEdit);
			this.treeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnCustomNodeCellStyle);
			this.treeList.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.OnTreeColumnDisplayText);
			this.treeList.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.OnCustomDrawColumnHeader);
			this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.TrackValueChange);
			this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
			this.treeList.ColumnFilterChanged += new EventHandler(this.OnTreeListFilterChanged);
			this.treeList.DoubleClick += new EventHandler(this.OnFocusedNodeChanged);
			this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
			this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseUp);
			this.treeList.MouseLeave += new EventHandler(this.ClearHighlightedNode);
			this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseMove);
			this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
			
			// 
			// nameColumn
			// 
			this.nameColumn.AppearanceHeader.Options.UseTextOptions=true;
			this.nameColumn.AppearanceHeader.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn.Caption = "Группы";
			this.nameColumn.FieldName = "Group";
			this.nameColumn.MinWidth = 100;
			this.nameColumn.Name = "treeListColumnGroup";
			this.nameColumn.OptionsColumn.AllowEdit=false;
			this.nameColumn.OptionsColumn.AllowMove=false;
			this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder=System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.SummaryFooter=DevExpress.XtraTreeList.SummaryItemType.Count;
			this.nameColumn.Visible = true;
			this.nameColumn.VisibleIndex = 0;
			this.nameColumn.Width = 204;
			
			// 
			// typeColumn
			// 
			this.typeColumn.AppearanceCell.Options.UseTextOptions=true;
            this.typeColumn.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Near;
            this.typeColumn.AppearanceHeader.Options.UseTextOptions=true;
			this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.typeColumn.Caption = "Статус";
			this.typeColumn.FieldName = "Статус";
			this.typeColumn.MinWidth = 100;
			this.typeColumn.Name = "treeListColumnDeviceType";
			this.typeColumn.OptionsColumn.AllowEdit=false;
            this.typeColumn.OptionsColumn.AllowMove=false;
            this.typeColumn.OptionsColumn.AllowSize=false;
            this.typeColumn.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.typeColumn.Visible = true;
			this.typeColumn.VisibleIndex = 1;
			this.typeColumn.Width = 100;
			
			// 
			// enabledColumn
			// 
			this.enabledColumn.AppearanceCell.Options.UseTextOptions = true;
			this.enabledColumn.AppearanceCell.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Near;
			this.enabledColumn.AppearanceHeader.Options.UseTextOptions=true;
            this.enabledColumn.AppearanceHeader.TextOptions.HAlignment=DevExpress.Utils.HorzAlignment.Center;
			this.enabledColumn.Caption = "Устройство";
			this.enabledColumn.FieldName = "Device";
			this.enabledColumn.MinWidth = 100;
			this.enabledColumn.Name = "treeListColumnDevice";
			this.enabledColumn.OptionsColumn.AllowEdit=false;
			this.enabledColumn.OptionsColumn.AllowMove=false;
            this.enabledColumn.OptionsColumn.AllowSize=false;
            this.enabledColumn.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.enabledColumn.Visible = true;
			this.enabledColumn.VisibleIndex = 2;
			this.enabledColumn.Width = 100;
			
			// 
			// groupColumn
			// 
			this.groupColumn.AppearanceCell.Options.UseTextOptions = true;
			this.groupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.groupColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.groupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.groupColumn.Caption = "Порт";
			this.groupColumn.ColumnEdit = this.spinEditor;
			this.groupColumn.FieldName = "Port";
			this.groupColumn.MaxWidth = 72;
			this.groupColumn.MinWidth = 72;
			this.groupColumn.Name = "treeListColumnPort";
			this.groupColumn.OptionsColumn.AllowEdit=false;
            this.groupColumn.OptionsColumn.AllowMove=false;
            this.groupColumn.OptionsColumn.AllowSize=false;
            this.groupColumn.OptionsColumn.FixedWidth = true;
			this.groupColumn.SortMode=DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.groupColumn.ToolTip = "Устройство";
			this.groupColumn.Visible = true;
			this.groupColumn.VisibleIndex = 3;
			this.groupColumn.Width = 72;
			
			// 
			// spinEditor
			// 
			this.spinEditor.AutoHeight = false;
			this.spinEditor.Mask.EditMask = ResourceStrings.DecryptString("", 60076);
			this.spinEditor.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditor.Name = "repositoryItemSpinEditPorts";
			
			// 
			// nameColumn2
			// 
			this.nameColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.nameColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn2.Caption = "Ноб.";
			this.nameColumn2.ColumnEdit = this.categoryImageEditor;
			this.nameColumn2.FieldName = "Ноб.";
			this.nameColumn2.MaxWidth = 52;
			this.nameColumn2.MinWidth = 52;
			this.nameColumn2.Name = "treeListColumComment";
			this.nameColumn2.OptionsColumn.AllowMove = false;
			this.nameColumn2.OptionsColumn.AllowSize = false;
			this.nameColumn2.OptionsColumn.FixedWidth = true;
			this.nameColumn2.Visible = true;
			this.nameColumn2.VisibleIndex = 4;
			this.nameColumn2.Width = 52;
			
			// 
			// valueColumn
			// 
			this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.valueColumn.Caption = "IP";
			this.valueColumn.ColumnEdit = this.buttonEditor;
			this.valueColumn.FieldName = "IP";
			this.valueColumn.MinWidth = 100;
			this.valueColumn.Name = "treeListColumnIP";
			this.valueColumn.OptionsColumn.AllowMove = false;
			this.valueColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
			this.valueColumn.Visible = true;
			this.valueColumn.VisibleIndex = 5;
			this.valueColumn.Width = 100;
			
			// 
			// buttonEditor
			// 
			this.buttonEditor.AutoHeight = false;
			this.buttonEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.buttonEditor.Name = "repositoryItemButtonIp";
			this.buttonEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnEditorButtonPressed);
			this.buttonEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.buttonEditor.KeyPress += new KeyPressEventHandler(this.OnKeyPress);

			// 
			// hiddenColumn
			// 
			this.hiddenColumn.AppearanceCell.Options.UseTextOptions = true;
			this.hiddenColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.hiddenColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.hiddenColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.hiddenColumn.Caption = "Посл.Синхр.";
			this.hiddenColumn.ColumnEdit = this.endDateEditor;
			this.hiddenColumn.FieldName = "DateSynchronization";
			this.hiddenColumn.MinWidth = 100;
			this.hiddenColumn.Name = "treeListColumnDateSynchronization";
			this.hiddenColumn.OptionsColumn.AllowEdit = false;
			this.hiddenColumn.OptionsColumn.AllowMove = false;
			this.hiddenColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
			this.hiddenColumn.Visible = true;
			this.hiddenColumn.VisibleIndex = 6;
			this.hiddenColumn.Width = 100;
			
			// 
			// endDateEditor
			// 
			this.endDateEditor.AutoHeight = false;
			this.endDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.endDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.endDateEditor.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
			this.endDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.endDateEditor.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
			this.endDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.endDateEditor.Mask.EditMask = "dd.MM.yyyy HH:mm";
			this.endDateEditor.Name = "repositoryItemDateSynchronization";
			
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.AppearanceCell.Options.UseTextOptions = true;
			this.descriptionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.descriptionColumn.Caption = "Последняя синхронизация";
			this.descriptionColumn.ColumnEdit = this.endDateEditor;
			this.descriptionColumn.FieldName = "LastTransfer";
			this.descriptionColumn.MinWidth = 100;
			this.descriptionColumn.Name = "treeListColumnType";
			this.descriptionColumn.OptionsColumn.AllowMove = false;
			this.descriptionColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
			this.descriptionColumn.Visible = true;
			this.descriptionColumn.VisibleIndex = 7;
			this.descriptionColumn.Width = 100;
			
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageListDev.ImageStream")));
			this.imageCollection.Images.SetKeyName(0, "Square1.png");
			this.imageCollection.Images.SetKeyName(1, "Square2.png");
			this.imageCollection.Images.SetKeyName(2, "Square3.png");
			this.imageCollection.Images.SetKeyName(3, "Square0.png");
			this.imageCollection.InsertGalleryImage("addcontact_32x32.png", "images/people/addcontact_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/addcontact_32x32.png"), 4);
			this.imageCollection.Images.SetKeyName(4, "addcontact_32x32.png");
			this.imageCollection.InsertGalleryImage("addcontact2_32x32.png", "images/people/addcontact2_32x32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/addcontact2_32x32.png"), 5);
			this.imageCollection.Images.SetKeyName(5, "addcontact2_32x32.png");
			this.imageCollection.InsertGalleryImage("user_16x16.png", "images/support/user_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/support/user_16x16.png"), 6);
			this.imageCollection.Images.SetKeyName(6, "user_16x16.png");
			this.imageCollection.InsertGalleryImage("people_16x16.png", "images/people/people_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/people/people_16x16.png"), 7);
			this.imageCollection.Images.SetKeyName(7, "people_16x16.png");
			// 
			// toolTipController
			// 
			this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipGetActiveObjectInfo);
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.topDock);
			this.barManager.DockControls.Add(this.bottomDock);
			this.barManager.DockControls.Add(this.leftDock);
			this.barManager.DockControls.Add(this.rightDock);
			this.barManager.Form=this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.deleteItem,
            this.addItem,
            this.removeItem});
			this.barManager.MaxItemId=3;
			this.topDock.CausesValidation = false;
			this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.topDock.Location = new System.Drawing.Point(0, 0);
			this.topDock.Manager = this.barManager;
			this.topDock.Size = new System.Drawing.Size(836, 0);
			this.bottomDock.CausesValidation = false;
			this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomDock.Location = new System.Drawing.Point(0, 408);
			this.bottomDock.Manager = this.barManager;
			this.bottomDock.Size = new System.Drawing.Size(836, 0);
			this.leftDock.CausesValidation = false;
			this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftDock.Location = new System.Drawing.Point(0, 0);
			this.leftDock.Manager = this.barManager;
			this.leftDock.Size = new System.Drawing.Size(0, 408);
			this.rightDock.CausesValidation = false;
			this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightDock.Location = new System.Drawing.Point(836, 0);
			this.rightDock.Manager = this.barManager;
			this.rightDock.Size = new System.Drawing.Size(0, 408);
			this.deleteItem.Caption = "Добавить";
			this.deleteItem.Id = 0;
			this.deleteItem.Name = "barButtonItemAdd";
			this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMenuItemClick);
			this.addItem.Caption = "Переименовать";
			this.addItem.Id = 1;
			this.addItem.Name = "barButtonItemUp";
			this.addItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.addItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyClick);
			this.removeItem.Caption = "Удалить";
			this.removeItem.Id = 2;
			this.removeItem.Name = "barButtonItemDown";
			this.removeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.removeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnEditItemClick);
			this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.removeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem)});
            this.contextMenu.Manager=this.barManager;
            this.contextMenu.Name = "barPopupMenu";
			// 
			// propertiesGrid
			// 
			this.propertiesGrid.Dock=System.Windows.Forms.DockStyle.Fill;
			this.propertiesGrid.Location=new System.Drawing.Point(0, 0);
			this.propertiesGrid.MainView=this.gridView;
			this.propertiesGrid.MenuManager=this.barManager;
			this.propertiesGrid.Name="gridControl";
            this.propertiesGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.startDateEditor});
			this.propertiesGrid.Size=new System.Drawing.Size(834, 383);
			this.propertiesGrid.TabIndex=0;
			this.propertiesGrid.ToolTipController=this.toolTipController;
			this.propertiesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridNameColumn,
            this.gridValueColumn,
            this.gridUnitColumn,
            this.gridEnabledColumn,
            this.gridOrderColumn,
            this.dateColumn,
            this.gridDescriptionColumn});
			this.gridView.GridControl=this.propertiesGrid;
			this.gridView.Name="gridView";
			this.gridView.OptionsBehavior.AllowAddRows=DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.AllowDeleteRows=DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsFind.AlwaysVisible=true;
            this.gridView.OptionsFind.FindDelay=100;
			this.gridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
			this.gridView.OptionsFind.ShowClearButton=false;
			this.gridView.OptionsFind.ShowCloseButton=false;
			this.gridView.OptionsFind.ShowFindButton=false;
			this.gridView.OptionsMenu.EnableColumnMenu=false;
			this.gridView.OptionsMenu.EnableFooterMenu=false;
			this.gridView.OptionsSelection.MultiSelect=true;
			this.gridView.OptionsView.NewItemRowPosition=DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView.OptionsView.ShowGroupPanel=false;
			this.gridView.OptionsView.ShowIndicator=false;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
						new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridNameColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.dateColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView.CheckRowEnabled += new EventHandler<ZennoDor.UI.Controls.RowEnabledEventArgs>(this.OnRowEnabled);
			this.gridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridCustomRowCellEdit);
			this.gridView.ShownEditor += new EventHandler(this.OnGridFocusedViewChanged);
			this.gridView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged2);
			this.gridView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.TableViewInvalidRowException);
			this.gridView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.TableViewRowValidating);
			this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnGridColumnDisplayText);
			this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TableViewKeyDown);
			this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.TableViewValidatingEditor);
			this.gridNameColumn.Caption = "SNO";
			this.gridNameColumn.FieldName="SNO";
			this.gridNameColumn.MinWidth=100;
			this.gridNameColumn.Name="colSno";
			this.gridNameColumn.OptionsColumn.AllowMove=false;
			this.gridNameColumn.SortMode=DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			this.gridNameColumn.Visible=true;
            this.gridNameColumn.VisibleIndex=0;
            this.gridNameColumn.Width=217;
			this.gridValueColumn.Caption = "Статус";
			this.gridValueColumn.FieldName = "Статус";
			this.gridValueColumn.MinWidth = 100;
			this.gridValueColumn.Name = "colStatus";
			this.gridValueColumn.OptionsColumn.AllowEdit = false;
			this.gridValueColumn.OptionsColumn.AllowMove=false;
			this.gridValueColumn.Visible=true;
            this.gridValueColumn.VisibleIndex=1;
            this.gridValueColumn.Width=100;
			this.gridUnitColumn.Caption = "Порт";
			this.gridUnitColumn.FieldName = "Port";
			this.gridUnitColumn.MaxWidth = 72;
			this.gridUnitColumn.MinWidth = 72;
			this.gridUnitColumn.Name = "colSIM";
            this.gridUnitColumn.OptionsColumn.AllowEdit = false;
            this.gridUnitColumn.OptionsColumn.AllowMove=false;
            this.gridUnitColumn.OptionsColumn.AllowSize=false;
			this.gridUnitColumn.OptionsColumn.FixedWidth = true;
			this.gridUnitColumn.Visible=true;
            this.gridUnitColumn.VisibleIndex=2;
            this.gridUnitColumn.Width=72;
            this.gridEnabledColumn.Caption = "Ноб.";
			this.gridEnabledColumn.FieldName = "Ноб.";
			this.gridEnabledColumn.MaxWidth=52;
			this.gridEnabledColumn.MinWidth = 52;
			this.gridEnabledColumn.Name = "colPhoneNumber";
			this.gridEnabledColumn.OptionsColumn.AllowMove=false;
			this.gridEnabledColumn.OptionsColumn.AllowSize=false;
			this.gridEnabledColumn.OptionsColumn.FixedWidth = true;
			this.gridEnabledColumn.Visible=true;
            this.gridEnabledColumn.VisibleIndex=3;
            this.gridEnabledColumn.Width = 33;
			this.gridOrderColumn.Caption = "IP";
			this.gridOrderColumn.FieldName = "IP";
			this.gridOrderColumn.MinWidth = 100;
			this.gridOrderColumn.Name = "colBalance";
			this.gridOrderColumn.OptionsColumn.AllowMove = false;
			this.gridOrderColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridOrderColumn.Visible = true;
            this.gridOrderColumn.VisibleIndex=4;
            this.gridOrderColumn.Width = 175;
			this.dateColumn.Caption="Посл.Синхр.";
			this.dateColumn.ColumnEdit=this.startDateEditor;
            this.dateColumn.FieldName="DateSynchronization";
			this.dateColumn.MinWidth = 100;
			this.dateColumn.Name="colLastSynchr";
			this.dateColumn.OptionsColumn.AllowMove = false;
			this.dateColumn.Visible=true;
            this.dateColumn.VisibleIndex=5;
            this.dateColumn.Width = 130;
			// 
			// startDateEditor
			// 
			this.startDateEditor.AutoHeight = false;
			this.startDateEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.startDateEditor.CalendarTimeEditing=DevExpress.Utils.DefaultBoolean.True;
			this.startDateEditor.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.startDateEditor.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
			this.startDateEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.startDateEditor.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
			this.startDateEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.startDateEditor.Mask.EditMask="dd.MM.yyyy HH:mm";
			this.startDateEditor.Mask.MaskType=DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.startDateEditor.MaxValue = new DateTime(2099, 12, 31, 23, 59, 0, 0);
			this.startDateEditor.MinValue = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.startDateEditor.Name = "repositoryItemDateEdit";
			this.startDateEditor.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.OnQueryProcessKey);
			this.gridDescriptionColumn.Caption = "Последняя синхронизация";
			this.gridDescriptionColumn.ColumnEdit=this.startDateEditor;
			this.gridDescriptionColumn.FieldName = "LastTransfer";
			this.gridDescriptionColumn.MinWidth = 100;
			this.gridDescriptionColumn.Name = "colDevice";
			this.gridDescriptionColumn.OptionsColumn.AllowMove = false;
			this.gridDescriptionColumn.Visible=true;
            this.gridDescriptionColumn.VisibleIndex=6;
            this.gridDescriptionColumn.Width = 130;
			// 
			// propertyTabs
			// 
			this.propertyTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyTabs.Location = new System.Drawing.Point(0, 0);
			this.propertyTabs.Name = "xtraTabControl";
			this.propertyTabs.SelectedTabPage = this.firstTabPage;
			this.propertyTabs.Size = new System.Drawing.Size(836, 408);
			this.propertyTabs.TabIndex = 0;
            this.propertyTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.firstTabPage,
            this.advancedTabPage});
			this.propertyTabs.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabPageChanged);
			this.propertyTabs.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnTabPageChanging);
			this.firstTabPage.Controls.Add(this.treeList);
			this.firstTabPage.Name = "tpIdentificator";
			this.firstTabPage.Size = new System.Drawing.Size(834, 383);
			this.firstTabPage.Text = "Объекты";
			this.advancedTabPage.Controls.Add(this.propertiesGrid);
			this.advancedTabPage.Name = "tpJournal";
			this.advancedTabPage.Size = new System.Drawing.Size(834, 383);
			this.advancedTabPage.Text = "Журнал";
			// 
			// GroupEditingPropertiesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.propertyTabs);
			this.Controls.Add(this.leftDock);
			this.Controls.Add(this.rightDock);
			this.Controls.Add(this.bottomDock);
			this.Controls.Add(this.topDock);
			this.Name = "GroupEditingPropertiesControl";
			this.Size = new System.Drawing.Size(836, 408);
			this.Load += new System.EventHandler(this.InitializeEditors);
			((System.ComponentModel.ISupportInitialize)(this.categoryImageEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.browseEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusImageEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeImageEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateEditor.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateEditor.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).EndInit();
			this.propertyTabs.ResumeLayout(false);
			this.firstTabPage.ResumeLayout(false);
			this.advancedTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
