namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.TreeSelector = new DevExpress.XtraBars.BarEditItem();
            this.switchPopupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.switchPopupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.nodeTree = new DevExpress.XtraTreeList.TreeList();
            this.showOffStateItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsItem = new DevExpress.XtraBars.BarCheckItem();
            this.CustomizeItem = new DevExpress.XtraBars.BarCheckItem();
            this.deleteColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.columnsSubMenu = new DevExpress.XtraBars.BarSubItem();
            this.groupStagesItem = new DevExpress.XtraBars.BarCheckItem();
            this.leftBandToggle = new DevExpress.XtraBars.BarCheckItem();
            this.rightBandToggle = new DevExpress.XtraBars.BarCheckItem();
            this.ExpandToggle = new DevExpress.XtraBars.BarCheckItem();
            this.displayMenu = new DevExpress.XtraBars.BarSubItem();
            this.groupFooterToggle = new DevExpress.XtraBars.BarCheckItem();
            this.footersSummaryItem = new DevExpress.XtraBars.BarCheckItem();
            this.footersDetailItem = new DevExpress.XtraBars.BarCheckItem();
            this.showFooterItem = new DevExpress.XtraBars.BarCheckItem();
            this.syncWithPlayerItem = new DevExpress.XtraBars.BarCheckItem();
            this.editColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteRowItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveUpItem = new DevExpress.XtraBars.BarButtonItem();
            this.applyItem = new DevExpress.XtraBars.BarButtonItem();
            this.filtersMenu = new DevExpress.XtraBars.BarSubItem();
            this.PointButton = new DevExpress.XtraBars.BarButtonItem();
            this.RadiusItem = new DevExpress.XtraBars.BarEditItem();
            this.circleRadiusSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.PolylineButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExteriorItem = new DevExpress.XtraBars.BarEditItem();
            this.polylineDeviationSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.addMenu = new DevExpress.XtraBars.BarSubItem();
            this.exportDbfButton = new DevExpress.XtraBars.BarButtonItem();
            this.duplicateItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearButton = new DevExpress.XtraBars.BarButtonItem();
            this.resetItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeButton = new DevExpress.XtraBars.BarButtonItem();
            this.helpItem = new DevExpress.XtraBars.BarButtonItem();
            this.loadButton = new DevExpress.XtraBars.BarButtonItem();
            this.helpButton = new DevExpress.XtraBars.BarButtonItem();
            this.moveDownItem = new DevExpress.XtraBars.BarButtonItem();
            this.closeItem = new DevExpress.XtraBars.BarButtonItem();
            this.checkBar = new DevExpress.XtraBars.Bar();
            this.filterLookUpItem = new DevExpress.XtraBars.BarEditItem();
            this.lookUpEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.deviceItem = new DevExpress.XtraBars.BarEditItem();
            this.filterMinSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.filterMaxEdit = new DevExpress.XtraBars.BarEditItem();
            this.filterMaxSpin = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.boolFilterEditItem = new DevExpress.XtraBars.BarEditItem();
            this.boolFilterRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupsEditItem = new DevExpress.XtraBars.BarEditItem();
            this.elementComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.columnsEditItem = new DevExpress.XtraBars.BarEditItem();
            this.columnsCheckedCombo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.editCaptionItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteCaptionItem = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.RootBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.GroupColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageComboEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.menuImages = new DevExpress.Utils.ImageCollection(this.components);
            this.ValueColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.descriptionBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.StatusColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridImages = new DevExpress.Utils.ImageCollection(this.components);
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bandContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.filterEditItem = new DevExpress.XtraBars.BarEditItem();
            this.zoomOutItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchPopupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchPopupContainer)).BeginInit();
            this.switchPopupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nodeTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFilterRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsCheckedCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar,
            this.checkBar});
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TreeSelector,
            this.filterCheckItem,
            this.ColumnsItem,
            this.CustomizeItem,
            this.deleteColumnItem,
            this.columnsSubMenu,
            this.groupStagesItem,
            this.leftBandToggle,
            this.rightBandToggle,
            this.ExpandToggle,
            this.displayMenu,
            this.groupFooterToggle,
            this.footersSummaryItem,
            this.footersDetailItem,
            this.showFooterItem,
            this.syncWithPlayerItem,
            this.editColumnItem,
            this.deleteRowItem,
            this.moveUpItem,
            this.filtersMenu,
            this.PointButton,
            this.RadiusItem,
            this.PolylineButton,
            this.ExteriorItem,
            this.moveDownItem,
            this.editCaptionItem,
            this.deleteCaptionItem,
            this.addMenu,
            this.exportDbfButton,
            this.duplicateItem,
            this.exportItem,
            this.clearButton,
            this.resetItem,
            this.closeButton,
            this.helpItem,
            this.loadButton,
            this.helpButton,
            this.deviceItem,
            this.filterMaxEdit,
            this.showOffStateItem,
            this.filterLookUpItem,
            this.boolFilterEditItem,
            this.applyItem,
            this.groupsEditItem,
            this.columnsEditItem,
            this.closeItem});
            this.barManager.MaxItemId = 73;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.switchPopupEdit,
            this.filterMinSpin,
            this.filterMaxSpin,
            this.lookUpEditRepository,
            this.boolFilterRepository,
            this.circleRadiusSpin,
            this.polylineDeviationSpin,
            this.columnsCheckedCombo,
            this.elementComboBox});
            // 
            // toolBar
            // 
            this.toolBar.BarName = global::ResourceStrings.Decrypt("", 63034);
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.TreeSelector),
            new DevExpress.XtraBars.LinkPersistInfo(this.showOffStateItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CustomizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.columnsSubMenu)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = global::ResourceStrings.Decrypt("", 63034);
            // 
            // TreeSelector
            // 
            this.TreeSelector.Caption = global::ResourceStrings.Decrypt("", 62491);
            this.TreeSelector.Edit = this.switchPopupEdit;
            this.TreeSelector.EditWidth = 250;
            this.TreeSelector.Id = 21;
            this.TreeSelector.Name = global::ResourceStrings.Decrypt("", 62631);
            this.TreeSelector.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.TreeSelector.EditValueChanged += new System.EventHandler(this.OnRestartTimerRequested);
            // 
            // switchPopupEdit
            // 
            this.switchPopupEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.switchPopupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.switchPopupEdit.Name = global::ResourceStrings.Decrypt("", 59448);
            this.switchPopupEdit.PopupControl = this.switchPopupContainer;
            this.switchPopupEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnNodeDisplayText);
            // 
            // switchPopupContainer
            // 
            this.switchPopupContainer.Controls.Add(this.nodeTree);
            this.switchPopupContainer.Location = new System.Drawing.Point(0, 74);
            this.switchPopupContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.switchPopupContainer.Name = global::ResourceStrings.Decrypt("", 59184);
            this.switchPopupContainer.Size = new System.Drawing.Size(292, 208);
            this.switchPopupContainer.TabIndex = 5;
            // 
            // nodeTree
            // 
            this.nodeTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.nodeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeTree.Location = new System.Drawing.Point(0, 0);
            this.nodeTree.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nodeTree.MinWidth = 23;
            this.nodeTree.Name = global::ResourceStrings.Decrypt("", 59072);
            this.nodeTree.OptionsBehavior.Editable = false;
            this.nodeTree.OptionsMenu.EnableColumnMenu = false;
            this.nodeTree.OptionsMenu.EnableFooterMenu = false;
            this.nodeTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.nodeTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.nodeTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.nodeTree.OptionsView.ShowColumns = false;
            this.nodeTree.OptionsView.ShowHorzLines = false;
            this.nodeTree.OptionsView.ShowIndicator = false;
            this.nodeTree.OptionsView.ShowVertLines = false;
            this.nodeTree.Size = new System.Drawing.Size(292, 208);
            this.nodeTree.TabIndex = 0;
            this.nodeTree.TreeLevelWidth = 21;
            this.nodeTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnTreeFocusedNodeChanged);
            this.nodeTree.NodesReloaded += new System.EventHandler(this.SelectCurrentNode);
            this.nodeTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            this.nodeTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseUp);
            // 
            // showOffStateItem
            // 
            this.showOffStateItem.BindableChecked = true;
            this.showOffStateItem.Caption = global::ResourceStrings.Decrypt("", 60614);
            this.showOffStateItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.showOffStateItem.Checked = true;
            this.showOffStateItem.Id = 54;
            this.showOffStateItem.Name = global::ResourceStrings.Decrypt("", 63015);
            this.showOffStateItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHideOffStateCheckedChanged);
            // 
            // filterCheckItem
            // 
            this.filterCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.filterCheckItem.Hint = global::ResourceStrings.Decrypt("", 60783);
            this.filterCheckItem.Id = 57;
            this.filterCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzy;
            this.filterCheckItem.Name = global::ResourceStrings.Decrypt("", 60535);
            this.filterCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarCheckItemClick);
            // 
            // ColumnsItem
            // 
            this.ColumnsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsItem.BindableChecked = true;
            this.ColumnsItem.Checked = true;
            this.ColumnsItem.Hint = global::ResourceStrings.Decrypt("", 62434);
            this.ColumnsItem.Id = 30;
            this.ColumnsItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xaa;
            this.ColumnsItem.Name = global::ResourceStrings.Decrypt("", 60469);
            this.ColumnsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupItemClick);
            // 
            // CustomizeItem
            // 
            this.CustomizeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CustomizeItem.Hint = global::ResourceStrings.Decrypt("", 61593);
            this.CustomizeItem.Id = 31;
            this.CustomizeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzj;
            this.CustomizeItem.Name = global::ResourceStrings.Decrypt("", 61372);
            this.CustomizeItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleCustomization);
            // 
            // deleteColumnItem
            // 
            this.deleteColumnItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.deleteColumnItem.Hint = global::ResourceStrings.Decrypt("", 63125);
            this.deleteColumnItem.Id = 14;
            this.deleteColumnItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wym;
            this.deleteColumnItem.Name = global::ResourceStrings.Decrypt("", 61117);
            this.deleteColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshGridView);
            // 
            // columnsSubMenu
            // 
            this.columnsSubMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.columnsSubMenu.Id = 13;
            this.columnsSubMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupStagesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.leftBandToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.rightBandToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.displayMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFooterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncWithPlayerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteRowItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.moveUpItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.applyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filtersMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.addMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveDownItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeItem, true)});
            this.columnsSubMenu.Name = global::ResourceStrings.Decrypt("", 60183);
            this.columnsSubMenu.GetItemData += new System.EventHandler(this.UpdateMenuState);
            // 
            // groupStagesItem
            // 
            this.groupStagesItem.Caption = global::ResourceStrings.Decrypt("", 61851);
            this.groupStagesItem.Id = 9;
            this.groupStagesItem.Name = global::ResourceStrings.Decrypt("", 61259);
            this.groupStagesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefocusClick);
            // 
            // leftBandToggle
            // 
            this.leftBandToggle.BindableChecked = true;
            this.leftBandToggle.Caption = global::ResourceStrings.Decrypt("", 58357);
            this.leftBandToggle.Checked = true;
            this.leftBandToggle.Id = 67;
            this.leftBandToggle.Name = global::ResourceStrings.Decrypt("", 59378);
            this.leftBandToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLeftBandToggled);
            // 
            // rightBandToggle
            // 
            this.rightBandToggle.BindableChecked = true;
            this.rightBandToggle.Caption = global::ResourceStrings.Decrypt("", 61684);
            this.rightBandToggle.Checked = true;
            this.rightBandToggle.Id = 68;
            this.rightBandToggle.Name = global::ResourceStrings.Decrypt("", 61059);
            this.rightBandToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRightBandToggled);
            // 
            // ExpandToggle
            // 
            this.ExpandToggle.BindableChecked = true;
            this.ExpandToggle.Caption = global::ResourceStrings.Decrypt("", 58267);
            this.ExpandToggle.Checked = true;
            this.ExpandToggle.Id = 168;
            this.ExpandToggle.Name = global::ResourceStrings.Decrypt("", 59763);
            // 
            // displayMenu
            // 
            this.displayMenu.Caption = global::ResourceStrings.Decrypt("", 58044);
            this.displayMenu.Id = 22;
            this.displayMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupFooterToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.footersSummaryItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.footersDetailItem)});
            this.displayMenu.Name = global::ResourceStrings.Decrypt("", 63675);
            // 
            // groupFooterToggle
            // 
            this.groupFooterToggle.Caption = global::ResourceStrings.Decrypt("", 62165);
            this.groupFooterToggle.GroupIndex = 1;
            this.groupFooterToggle.Id = 23;
            this.groupFooterToggle.Name = global::ResourceStrings.Decrypt("", 61767);
            this.groupFooterToggle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateGroupFooter);
            // 
            // footersSummaryItem
            // 
            this.footersSummaryItem.Caption = global::ResourceStrings.Decrypt("", 60870);
            this.footersSummaryItem.GroupIndex = 1;
            this.footersSummaryItem.Id = 24;
            this.footersSummaryItem.Name = global::ResourceStrings.Decrypt("", 63686);
            this.footersSummaryItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateGroupFooter);
            // 
            // footersDetailItem
            // 
            this.footersDetailItem.Caption = global::ResourceStrings.Decrypt("", 62301);
            this.footersDetailItem.GroupIndex = 1;
            this.footersDetailItem.Id = 25;
            this.footersDetailItem.Name = global::ResourceStrings.Decrypt("", 62332);
            this.footersDetailItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateGroupFooter);
            // 
            // showFooterItem
            // 
            this.showFooterItem.Caption = global::ResourceStrings.Decrypt("", 63166);
            this.showFooterItem.Id = 19;
            this.showFooterItem.Name = global::ResourceStrings.Decrypt("", 58856);
            this.showFooterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFooterToggled);
            // 
            // syncWithPlayerItem
            // 
            this.syncWithPlayerItem.Caption = global::ResourceStrings.Decrypt("", 61679);
            this.syncWithPlayerItem.Id = 26;
            this.syncWithPlayerItem.Name = global::ResourceStrings.Decrypt("", 62094);
            // 
            // editColumnItem
            // 
            this.editColumnItem.Caption = global::ResourceStrings.Decrypt("", 60054);
            this.editColumnItem.Id = 11;
            this.editColumnItem.Name = global::ResourceStrings.Decrypt("", 63721);
            this.editColumnItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 57549);
            this.editColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCurrentPositionClick);
            // 
            // deleteRowItem
            // 
            this.deleteRowItem.Caption = global::ResourceStrings.Decrypt("", 58610);
            this.deleteRowItem.Id = 12;
            this.deleteRowItem.Name = global::ResourceStrings.Decrypt("", 62566);
            this.deleteRowItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61006);
            this.deleteRowItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCurrentPositionClick);
            // 
            // moveUpItem
            // 
            this.moveUpItem.Caption = global::ResourceStrings.Decrypt("", 62518);
            this.moveUpItem.Id = 27;
            this.moveUpItem.Name = global::ResourceStrings.Decrypt("", 62812);
            this.moveUpItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61772);
            this.moveUpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRows);
            // 
            // applyItem
            // 
            this.applyItem.Caption = global::ResourceStrings.Decrypt("", 62423);
            this.applyItem.Id = 66;
            this.applyItem.Name = global::ResourceStrings.Decrypt("", 58912);
            this.applyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnApplyItemClick);
            // 
            // filtersMenu
            // 
            this.filtersMenu.Caption = global::ResourceStrings.Decrypt("", 63006);
            this.filtersMenu.Id = 59;
            this.filtersMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.PointButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.RadiusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PolylineButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExteriorItem)});
            this.filtersMenu.Name = global::ResourceStrings.Decrypt("", 61109);
            // 
            // PointButton
            // 
            this.PointButton.Caption = global::ResourceStrings.Decrypt("", 61201);
            this.PointButton.Id = 62;
            this.PointButton.Name = global::ResourceStrings.Decrypt("", 61157);
            this.PointButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedToKml);
            // 
            // RadiusItem
            // 
            this.RadiusItem.Caption = global::ResourceStrings.Decrypt("", 59315);
            this.RadiusItem.Edit = this.circleRadiusSpin;
            this.RadiusItem.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RadiusItem.EditWidth = 60;
            this.RadiusItem.Id = 61;
            this.RadiusItem.Name = global::ResourceStrings.Decrypt("", 60851);
            // 
            // circleRadiusSpin
            // 
            this.circleRadiusSpin.AutoHeight = false;
            this.circleRadiusSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.circleRadiusSpin.IsFloatValue = false;
            this.circleRadiusSpin.Mask.EditMask = global::ResourceStrings.Decrypt("", 59675);
            this.circleRadiusSpin.Mask.UseMaskAsDisplayFormat = true;
            this.circleRadiusSpin.MaxLength = 4;
            this.circleRadiusSpin.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.circleRadiusSpin.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circleRadiusSpin.Name = global::ResourceStrings.Decrypt("", 57710);
            // 
            // PolylineButton
            // 
            this.PolylineButton.Caption = global::ResourceStrings.Decrypt("", 58248);
            this.PolylineButton.Id = 60;
            this.PolylineButton.Name = global::ResourceStrings.Decrypt("", 60420);
            this.PolylineButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedToKml);
            // 
            // ExteriorItem
            // 
            this.ExteriorItem.Caption = global::ResourceStrings.Decrypt("", 58938);
            this.ExteriorItem.Edit = this.polylineDeviationSpin;
            this.ExteriorItem.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ExteriorItem.EditWidth = 60;
            this.ExteriorItem.Id = 65;
            this.ExteriorItem.Name = global::ResourceStrings.Decrypt("", 57683);
            // 
            // polylineDeviationSpin
            // 
            this.polylineDeviationSpin.AutoHeight = false;
            this.polylineDeviationSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.polylineDeviationSpin.IsFloatValue = false;
            this.polylineDeviationSpin.Mask.EditMask = global::ResourceStrings.Decrypt("", 59675);
            this.polylineDeviationSpin.Mask.UseMaskAsDisplayFormat = true;
            this.polylineDeviationSpin.MaxLength = 3;
            this.polylineDeviationSpin.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.polylineDeviationSpin.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.polylineDeviationSpin.Name = global::ResourceStrings.Decrypt("", 58753);
            // 
            // addMenu
            // 
            this.addMenu.Caption = global::ResourceStrings.Decrypt("", 62072);
            this.addMenu.Id = 34;
            this.addMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.exportDbfButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.duplicateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.loadButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpButton)});
            this.addMenu.Name = global::ResourceStrings.Decrypt("", 58429);
            // 
            // exportDbfButton
            // 
            this.exportDbfButton.Caption = global::ResourceStrings.Decrypt("", 61446);
            this.exportDbfButton.Id = 35;
            this.exportDbfButton.Name = global::ResourceStrings.Decrypt("", 63335);
            // 
            // duplicateItem
            // 
            this.duplicateItem.Caption = global::ResourceStrings.Decrypt("", 57741);
            this.duplicateItem.Id = 36;
            this.duplicateItem.Name = global::ResourceStrings.Decrypt("", 61321);
            // 
            // exportItem
            // 
            this.exportItem.Caption = global::ResourceStrings.Decrypt("", 61877);
            this.exportItem.Id = 37;
            this.exportItem.Name = global::ResourceStrings.Decrypt("", 60571);
            // 
            // clearButton
            // 
            this.clearButton.Caption = global::ResourceStrings.Decrypt("", 59762);
            this.clearButton.Id = 38;
            this.clearButton.Name = global::ResourceStrings.Decrypt("", 62818);
            // 
            // resetItem
            // 
            this.resetItem.Caption = global::ResourceStrings.Decrypt("", 58421);
            this.resetItem.Id = 39;
            this.resetItem.Name = global::ResourceStrings.Decrypt("", 59545);
            // 
            // closeButton
            // 
            this.closeButton.Caption = global::ResourceStrings.Decrypt("", 59850);
            this.closeButton.Id = 40;
            this.closeButton.Name = global::ResourceStrings.Decrypt("", 62797);
            // 
            // helpItem
            // 
            this.helpItem.Caption = global::ResourceStrings.Decrypt("", 60509);
            this.helpItem.Id = 41;
            this.helpItem.Name = global::ResourceStrings.Decrypt("", 63122);
            // 
            // loadButton
            // 
            this.loadButton.Caption = global::ResourceStrings.Decrypt("", 60062);
            this.loadButton.Id = 42;
            this.loadButton.Name = global::ResourceStrings.Decrypt("", 60050);
            // 
            // helpButton
            // 
            this.helpButton.Caption = global::ResourceStrings.Decrypt("", 63561);
            this.helpButton.Id = 43;
            this.helpButton.Name = global::ResourceStrings.Decrypt("", 57406);
            // 
            // moveDownItem
            // 
            this.moveDownItem.Caption = global::ResourceStrings.Decrypt("", 58570);
            this.moveDownItem.Id = 28;
            this.moveDownItem.Name = global::ResourceStrings.Decrypt("", 60048);
            // 
            // closeItem
            // 
            this.closeItem.Caption = global::ResourceStrings.Decrypt("", 62605);
            this.closeItem.Id = 72;
            this.closeItem.Name = global::ResourceStrings.Decrypt("", 60274);
            this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCloseItemClick);
            // 
            // checkBar
            // 
            this.checkBar.BarName = global::ResourceStrings.Decrypt("", 60783);
            this.checkBar.DockCol = 0;
            this.checkBar.DockRow = 1;
            this.checkBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.checkBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.filterLookUpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deviceItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterMaxEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.boolFilterEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.columnsEditItem)});
            this.checkBar.OptionsBar.AllowQuickCustomization = false;
            this.checkBar.OptionsBar.DisableCustomization = true;
            this.checkBar.OptionsBar.DrawDragBorder = false;
            this.checkBar.OptionsBar.UseWholeRow = true;
            this.checkBar.Text = global::ResourceStrings.Decrypt("", 60783);
            this.checkBar.Visible = false;
            // 
            // filterLookUpItem
            // 
            this.filterLookUpItem.Caption = global::ResourceStrings.Decrypt("", 57535);
            this.filterLookUpItem.Edit = this.lookUpEditRepository;
            this.filterLookUpItem.EditWidth = 229;
            this.filterLookUpItem.Id = 56;
            this.filterLookUpItem.Name = global::ResourceStrings.Decrypt("", 60497);
            this.filterLookUpItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // lookUpEditRepository
            // 
            this.lookUpEditRepository.AutoHeight = false;
            this.lookUpEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 62452), global::ResourceStrings.Decrypt("", 62452))});
            this.lookUpEditRepository.DisplayMember = global::ResourceStrings.Decrypt("", 62452);
            this.lookUpEditRepository.Name = global::ResourceStrings.Decrypt("", 62362);
            this.lookUpEditRepository.NullText = "";
            this.lookUpEditRepository.ShowFooter = false;
            this.lookUpEditRepository.ShowHeader = false;
            this.lookUpEditRepository.ShowLines = false;
            this.lookUpEditRepository.EditValueChanged += new System.EventHandler(this.OnFilterLookUpChanged);
            // 
            // deviceItem
            // 
            this.deviceItem.Caption = global::ResourceStrings.Decrypt("", 62075);
            this.deviceItem.Edit = this.filterMinSpin;
            this.deviceItem.EditWidth = 70;
            this.deviceItem.Id = 45;
            this.deviceItem.Name = global::ResourceStrings.Decrypt("", 63480);
            this.deviceItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.deviceItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMinSpin
            // 
            this.filterMinSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMinSpin.AutoHeight = false;
            this.filterMinSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMinSpin.Mask.UseMaskAsDisplayFormat = true;
            this.filterMinSpin.Name = global::ResourceStrings.Decrypt("", 59093);
            this.filterMinSpin.EditValueChanged += new System.EventHandler(this.OnMaxValueChanged);
            // 
            // filterMaxEdit
            // 
            this.filterMaxEdit.Caption = global::ResourceStrings.Decrypt("", 62227);
            this.filterMaxEdit.Edit = this.filterMaxSpin;
            this.filterMaxEdit.EditWidth = 70;
            this.filterMaxEdit.Id = 47;
            this.filterMaxEdit.Name = global::ResourceStrings.Decrypt("", 60499);
            this.filterMaxEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.filterMaxEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMaxSpin
            // 
            this.filterMaxSpin.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMaxSpin.AutoHeight = false;
            this.filterMaxSpin.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMaxSpin.Mask.UseMaskAsDisplayFormat = true;
            this.filterMaxSpin.Name = global::ResourceStrings.Decrypt("", 60640);
            this.filterMaxSpin.EditValueChanged += new System.EventHandler(this.OnMinValueChanged);
            // 
            // boolFilterEditItem
            // 
            this.boolFilterEditItem.Edit = this.boolFilterRepository;
            this.boolFilterEditItem.EditWidth = 100;
            this.boolFilterEditItem.Id = 58;
            this.boolFilterEditItem.Name = global::ResourceStrings.Decrypt("", 63238);
            this.boolFilterEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // boolFilterRepository
            // 
            this.boolFilterRepository.AutoHeight = false;
            this.boolFilterRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.boolFilterRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 62452), global::ResourceStrings.Decrypt("", 62452))});
            this.boolFilterRepository.DisplayMember = global::ResourceStrings.Decrypt("", 62452);
            this.boolFilterRepository.DropDownRows = 3;
            this.boolFilterRepository.Name = global::ResourceStrings.Decrypt("", 62621);
            this.boolFilterRepository.NullText = "";
            this.boolFilterRepository.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.boolFilterRepository.PopupSizeable = false;
            this.boolFilterRepository.ShowFooter = false;
            this.boolFilterRepository.ShowHeader = false;
            this.boolFilterRepository.ShowLines = false;
            this.boolFilterRepository.EditValueChanged += new System.EventHandler(this.OnLookUpValueChanged);
            // 
            // groupsEditItem
            // 
            this.groupsEditItem.AutoFillWidth = true;
            this.groupsEditItem.Edit = this.elementComboBox;
            this.groupsEditItem.Id = 71;
            this.groupsEditItem.Name = global::ResourceStrings.Decrypt("", 60939);
            this.groupsEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // elementComboBox
            // 
            this.elementComboBox.AutoHeight = false;
            this.elementComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.elementComboBox.DisplayMember = global::ResourceStrings.Decrypt("", 62452);
            this.elementComboBox.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.elementComboBox.Name = global::ResourceStrings.Decrypt("", 58894);
            this.elementComboBox.ShowButtons = false;
            this.elementComboBox.ShowPopupCloseButton = false;
            this.elementComboBox.ValueMember = global::ResourceStrings.Decrypt("", 62068);
            this.elementComboBox.EditValueChanged += new System.EventHandler(this.OnSettingsChanged);
            this.elementComboBox.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnElementDisplayText);
            // 
            // columnsEditItem
            // 
            this.columnsEditItem.AutoFillWidth = true;
            this.columnsEditItem.Edit = this.columnsCheckedCombo;
            this.columnsEditItem.EditWidth = 200;
            this.columnsEditItem.Id = 69;
            this.columnsEditItem.Name = global::ResourceStrings.Decrypt("", 60535);
            this.columnsEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // columnsCheckedCombo
            // 
            this.columnsCheckedCombo.AutoHeight = false;
            this.columnsCheckedCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.columnsCheckedCombo.DisplayMember = global::ResourceStrings.Decrypt("", 62452);
            this.columnsCheckedCombo.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.columnsCheckedCombo.Name = global::ResourceStrings.Decrypt("", 59542);
            this.columnsCheckedCombo.ShowButtons = false;
            this.columnsCheckedCombo.ShowPopupCloseButton = false;
            this.columnsCheckedCombo.ValueMember = global::ResourceStrings.Decrypt("", 62068);
            this.columnsCheckedCombo.EditValueChanged += new System.EventHandler(this.OnSettingsChanged);
            this.columnsCheckedCombo.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnFilterDisplayText);
            // 
            // dockTop
            // 
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Location = new System.Drawing.Point(0, 0);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockTop.Size = new System.Drawing.Size(1055, 47);
            // 
            // dockBottom
            // 
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 285);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockBottom.Size = new System.Drawing.Size(1055, 0);
            // 
            // dockLeft
            // 
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Location = new System.Drawing.Point(0, 47);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockLeft.Size = new System.Drawing.Size(0, 238);
            // 
            // dockRight
            // 
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Location = new System.Drawing.Point(1055, 47);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockRight.Size = new System.Drawing.Size(0, 238);
            // 
            // editCaptionItem
            // 
            this.editCaptionItem.Caption = global::ResourceStrings.Decrypt("", 58501);
            this.editCaptionItem.Id = 32;
            this.editCaptionItem.Name = global::ResourceStrings.Decrypt("", 58080);
            this.editCaptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddBandOrColumnClick);
            // 
            // deleteCaptionItem
            // 
            this.deleteCaptionItem.Caption = global::ResourceStrings.Decrypt("", 63147);
            this.deleteCaptionItem.Id = 33;
            this.deleteCaptionItem.Name = global::ResourceStrings.Decrypt("", 59615);
            this.deleteCaptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteBandOrColumnClick);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControl.Location = new System.Drawing.Point(0, 47);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControl.Name = global::ResourceStrings.Decrypt("", 57604);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.imageComboEdit});
            this.gridControl.Size = new System.Drawing.Size(1055, 238);
            this.gridControl.TabIndex = 0;
            this.gridControl.Tag = "";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.gridControl.DoubleClick += new System.EventHandler(this.OnControlModifierChanged);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.gridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HighlightColumnAtMouse);
            this.gridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font(global::ResourceStrings.Decrypt("", 61622), 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bandedGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.RootBand,
            this.descriptionBand});
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.GroupColumn,
            this.ValueColumn,
            this.StatusColumn});
            this.bandedGridView.DetailHeight = 404;
            this.bandedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.GroupFormat = global::ResourceStrings.Decrypt("", 57855);
            this.bandedGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", this.ValueColumn, global::ResourceStrings.Decrypt("", 62793))});
            this.bandedGridView.Images = this.gridImages;
            this.bandedGridView.Name = global::ResourceStrings.Decrypt("", 61834);
            this.bandedGridView.OptionsBehavior.Editable = false;
            this.bandedGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.bandedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bandedGridView.OptionsCustomization.AllowFilter = false;
            this.bandedGridView.OptionsCustomization.AllowGroup = false;
            this.bandedGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.bandedGridView.OptionsCustomization.AllowSort = false;
            this.bandedGridView.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView.OptionsMenu.EnableFooterMenu = false;
            this.bandedGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.bandedGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.bandedGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.bandedGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.bandedGridView.OptionsNavigation.UseAdvVertNavigation = false;
            this.bandedGridView.OptionsNavigation.UseTabKey = false;
            this.bandedGridView.OptionsPrint.PrintHeader = false;
            this.bandedGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bandedGridView.OptionsSelection.MultiSelect = true;
            this.bandedGridView.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridView.OptionsView.ShowColumnHeaders = false;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.OnBandWidthChanged);
            this.bandedGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.UpdateBandCaptions);
            this.bandedGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.ValidateBandDrop);
            this.bandedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.bandedGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnGroupRowCustomDraw);
            this.bandedGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummaryCalculate);
            this.bandedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.bandedGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            // 
            // RootBand
            // 
            this.RootBand.AppearanceHeader.Options.UseTextOptions = true;
            this.RootBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.RootBand.Caption = global::ResourceStrings.Decrypt("", 59377);
            this.RootBand.Columns.Add(this.GroupColumn);
            this.RootBand.Columns.Add(this.ValueColumn);
            this.RootBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.RootBand.MinWidth = 12;
            this.RootBand.Name = global::ResourceStrings.Decrypt("", 63398);
            this.RootBand.OptionsBand.AllowMove = false;
            this.RootBand.VisibleIndex = 0;
            this.RootBand.Width = 116;
            // 
            // GroupColumn
            // 
            this.GroupColumn.AppearanceCell.Options.UseTextOptions = true;
            this.GroupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.GroupColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.GroupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GroupColumn.ColumnEdit = this.imageComboEdit;
            this.GroupColumn.FieldName = global::ResourceStrings.Decrypt("", 63361);
            this.GroupColumn.MinWidth = 23;
            this.GroupColumn.Name = global::ResourceStrings.Decrypt("", 59546);
            this.GroupColumn.OptionsColumn.AllowMove = false;
            this.GroupColumn.OptionsColumn.AllowSize = false;
            this.GroupColumn.OptionsColumn.FixedWidth = true;
            this.GroupColumn.OptionsColumn.ShowCaption = false;
            this.GroupColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.GroupColumn.Visible = true;
            this.GroupColumn.Width = 23;
            // 
            // imageComboEdit
            // 
            this.imageComboEdit.AutoHeight = false;
            this.imageComboEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0)});
            this.imageComboEdit.Name = global::ResourceStrings.Decrypt("", 62712);
            this.imageComboEdit.SmallImages = this.menuImages;
            // 
            // menuImages
            // 
            this.menuImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.Decrypt("", 60526))));
            // 
            // ValueColumn
            // 
            this.ValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueColumn.FieldName = global::ResourceStrings.Decrypt("", 59377);
            this.ValueColumn.MinWidth = 23;
            this.ValueColumn.Name = global::ResourceStrings.Decrypt("", 62217);
            this.ValueColumn.OptionsColumn.AllowMove = false;
            this.ValueColumn.OptionsColumn.ShowCaption = false;
            this.ValueColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, global::ResourceStrings.Decrypt("", 59377), global::ResourceStrings.Decrypt("", 62793))});
            this.ValueColumn.Visible = true;
            this.ValueColumn.Width = 93;
            // 
            // descriptionBand
            // 
            this.descriptionBand.AppearanceHeader.Options.UseTextOptions = true;
            this.descriptionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionBand.Caption = global::ResourceStrings.Decrypt("", 63538);
            this.descriptionBand.Columns.Add(this.StatusColumn);
            this.descriptionBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.descriptionBand.MinWidth = 12;
            this.descriptionBand.Name = global::ResourceStrings.Decrypt("", 62263);
            this.descriptionBand.OptionsBand.AllowMove = false;
            this.descriptionBand.VisibleIndex = 1;
            this.descriptionBand.Width = 117;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.FieldName = global::ResourceStrings.Decrypt("", 63538);
            this.StatusColumn.MinWidth = 23;
            this.StatusColumn.Name = global::ResourceStrings.Decrypt("", 58593);
            this.StatusColumn.OptionsColumn.AllowMove = false;
            this.StatusColumn.OptionsColumn.ShowCaption = false;
            this.StatusColumn.Visible = true;
            this.StatusColumn.Width = 117;
            // 
            // gridImages
            // 
            this.gridImages.ImageSize = new System.Drawing.Size(12, 11);
            this.gridImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.Decrypt("", 59747))));
            this.gridImages.InsertImage(global::ZennoDor.UI.Properties.Resources.wyn, global::ResourceStrings.Decrypt("", 63569), typeof(global::ZennoDor.UI.Properties.Resources), 0);
            this.gridImages.Images.SetKeyName(0, global::ResourceStrings.Decrypt("", 63569));
            // 
            // contextMenu
            // 
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = global::ResourceStrings.Decrypt("", 59065);
            this.contextMenu.Popup += new System.EventHandler(this.UpdateMenuState);
            // 
            // bandContextMenu
            // 
            this.bandContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editCaptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteCaptionItem)});
            this.bandContextMenu.Manager = this.barManager;
            this.bandContextMenu.Name = global::ResourceStrings.Decrypt("", 61563);
            // 
            // filterEditItem
            // 
            this.filterEditItem.Caption = global::ResourceStrings.Decrypt("", 61275);
            this.filterEditItem.Edit = null;
            this.filterEditItem.EditWidth = 250;
            this.filterEditItem.Id = 15;
            this.filterEditItem.Name = global::ResourceStrings.Decrypt("", 63560);
            this.filterEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.filterEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // zoomOutItem
            // 
            this.zoomOutItem.Caption = global::ResourceStrings.Decrypt("", 62518);
            this.zoomOutItem.Id = 27;
            this.zoomOutItem.Name = global::ResourceStrings.Decrypt("", 63158);
            this.zoomOutItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61772);
            // 
            // StagesViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.switchPopupContainer);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = global::ResourceStrings.Decrypt("", 59752);
            this.Size = new System.Drawing.Size(1055, 285);
            this.Load += new System.EventHandler(this.InitializeControlDefaults);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchPopupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.switchPopupContainer)).EndInit();
            this.switchPopupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nodeTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolFilterRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsCheckedCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraBars.BarDockControl dockLeft;
        private DevExpress.XtraBars.BarDockControl dockRight;
        private DevExpress.XtraBars.BarDockControl dockBottom;
        private DevExpress.XtraBars.BarDockControl dockTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bandedGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand RootBand;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand descriptionBand;
        private DevExpress.Utils.ImageCollection gridImages;
        private DevExpress.Utils.ImageCollection menuImages;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private DevExpress.XtraBars.PopupMenu bandContextMenu;

        #region BarItems
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.Bar checkBar;
        private DevExpress.XtraBars.BarEditItem TreeSelector;
        private DevExpress.XtraBars.BarCheckItem showOffStateItem;
        private DevExpress.XtraBars.BarCheckItem filterCheckItem;
        private DevExpress.XtraBars.BarCheckItem ColumnsItem;
        private DevExpress.XtraBars.BarCheckItem CustomizeItem;
        private DevExpress.XtraBars.BarButtonItem deleteColumnItem;
        private DevExpress.XtraBars.BarSubItem columnsSubMenu;
        private DevExpress.XtraBars.BarCheckItem groupStagesItem;
        private DevExpress.XtraBars.BarCheckItem leftBandToggle;
        private DevExpress.XtraBars.BarCheckItem rightBandToggle;
        private DevExpress.XtraBars.BarCheckItem ExpandToggle;
        private DevExpress.XtraBars.BarSubItem displayMenu;
        private DevExpress.XtraBars.BarCheckItem groupFooterToggle;
        private DevExpress.XtraBars.BarCheckItem footersSummaryItem;
        private DevExpress.XtraBars.BarCheckItem footersDetailItem;
        private DevExpress.XtraBars.BarCheckItem showFooterItem;
        private DevExpress.XtraBars.BarCheckItem syncWithPlayerItem;
        private DevExpress.XtraBars.BarButtonItem editColumnItem;
        private DevExpress.XtraBars.BarButtonItem deleteRowItem;
        private DevExpress.XtraBars.BarButtonItem moveUpItem;
        private DevExpress.XtraBars.BarButtonItem applyItem;
        private DevExpress.XtraBars.BarSubItem filtersMenu;
        private DevExpress.XtraBars.BarButtonItem PointButton;
        private DevExpress.XtraBars.BarEditItem RadiusItem;
        private DevExpress.XtraBars.BarButtonItem PolylineButton;
        private DevExpress.XtraBars.BarEditItem ExteriorItem;
        private DevExpress.XtraBars.BarSubItem addMenu;
        private DevExpress.XtraBars.BarButtonItem exportDbfButton;
        private DevExpress.XtraBars.BarButtonItem duplicateItem;
        private DevExpress.XtraBars.BarButtonItem exportItem;
        private DevExpress.XtraBars.BarButtonItem clearButton;
        private DevExpress.XtraBars.BarButtonItem resetItem;
        private DevExpress.XtraBars.BarButtonItem closeButton;
        private DevExpress.XtraBars.BarButtonItem helpItem;
        private DevExpress.XtraBars.BarButtonItem loadButton;
        private DevExpress.XtraBars.BarButtonItem helpButton;
        private DevExpress.XtraBars.BarButtonItem moveDownItem;
        private DevExpress.XtraBars.BarButtonItem closeItem;
        private DevExpress.XtraBars.BarEditItem filterLookUpItem;
        private DevExpress.XtraBars.BarEditItem deviceItem;
        private DevExpress.XtraBars.BarEditItem filterMaxEdit;
        private DevExpress.XtraBars.BarEditItem boolFilterEditItem;
        private DevExpress.XtraBars.BarEditItem groupsEditItem;
        private DevExpress.XtraBars.BarEditItem columnsEditItem;
        private DevExpress.XtraBars.BarButtonItem editCaptionItem;
        private DevExpress.XtraBars.BarButtonItem deleteCaptionItem;
        private DevExpress.XtraBars.BarEditItem filterEditItem;
        private DevExpress.XtraBars.BarButtonItem zoomOutItem;
        #endregion
        #region RepositoryItems
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit switchPopupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit circleRadiusSpin;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit polylineDeviationSpin;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEditRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit filterMinSpin;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit filterMaxSpin;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit boolFilterRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit elementComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit columnsCheckedCombo;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboEdit;
        #endregion
        #region Columns

        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn GroupColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ValueColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn StatusColumn;
        #endregion
        private DevExpress.XtraEditors.PopupContainerControl switchPopupContainer;
        private DevExpress.XtraTreeList.TreeList nodeTree;
    }
}
