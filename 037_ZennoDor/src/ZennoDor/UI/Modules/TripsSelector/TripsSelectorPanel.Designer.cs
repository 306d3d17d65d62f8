namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : GarraTix.UI.ModuleControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripsSelectorPanel));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.ChooserItem = new DevExpress.XtraBars.BarEditItem();
            this.ChooserEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainer = new DevExpress.XtraEditors.PopupContainerControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.SplitterList = new DevExpress.XtraEditors.ListBoxControl();
            this.ItemCheckList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.areaGroupingItem = new DevExpress.XtraBars.BarEditItem();
            this.areaGroupByRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupEditItem = new DevExpress.XtraBars.BarEditItem();
            this.lookUpRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.groupingEditItem = new DevExpress.XtraBars.BarEditItem();
            this.progressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ShowSelectedItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowFilterItem = new DevExpress.XtraBars.BarCheckItem();
            this.CustomizationItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.EditFormCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.insertBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.insertMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.CurrentOnlyCheck = new DevExpress.XtraBars.BarCheckItem();
            this.FileMenu = new DevExpress.XtraBars.BarSubItem();
            this.ShortFormatCheck = new DevExpress.XtraBars.BarCheckItem();
            this.NormalFormatCheck = new DevExpress.XtraBars.BarCheckItem();
            this.DetailFormatCheck = new DevExpress.XtraBars.BarCheckItem();
            this.showBandHeadersItem = new DevExpress.XtraBars.BarCheckItem();
            this.ViewModeCheck = new DevExpress.XtraBars.BarCheckItem();
            this.expandGroupsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowHeadersCheck = new DevExpress.XtraBars.BarCheckItem();
            this.SetStartButton = new DevExpress.XtraBars.BarButtonItem();
            this.SetEndButton = new DevExpress.XtraBars.BarButtonItem();
            this.editColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.ToolsMenu = new DevExpress.XtraBars.BarSubItem();
            this.CopyButton = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearSelectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveFirstItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveLastItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.ResetButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockRight = new DevExpress.XtraBars.BarDockControl();
            this.columnsMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.deleteColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.showNodesItem = new DevExpress.XtraBars.BarCheckItem();
            this.showSharersItem = new DevExpress.XtraBars.BarCheckItem();
            this.showStatusItem = new DevExpress.XtraBars.BarCheckItem();
            this.Grid = new DevExpress.XtraGrid.GridControl();
            this.BandedView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.rootBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.gridContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bandMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ProgressOverlay = new DevExpress.XtraWaitForm.ProgressPanel();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.SplitTree = new DevExpress.XtraTreeList.TreeList();
            this.mainBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.areaGroupingBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.progressColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.infoBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.codeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.sharerBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.addressColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.sharerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.priorityColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.optionBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.ioBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.deviceBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.enabledColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.noteColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.footerBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.countColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.spinRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.imageRepository = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new DevExpress.Utils.ImageCollection(this.components);
            this.treeContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChooserEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).BeginInit();
            this.popupContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitterList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupByRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.barDockTop);
            this.barManager.DockControls.Add(this.barDockBottom);
            this.barManager.DockControls.Add(this.barDockLeft);
            this.barManager.DockControls.Add(this.barDockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.groupEditItem,
            this.groupingEditItem,
            this.ShowSelectedItem,
            this.ShowFilterItem,
            this.CustomizationItem,
            this.ColumnsCheckItem,
            this.EditFormCheckItem,
            this.insertBandItem,
            this.insertMenuItem,
            this.CurrentOnlyCheck,
            this.FileMenu,
            this.ShortFormatCheck,
            this.NormalFormatCheck,
            this.DetailFormatCheck,
            this.showBandHeadersItem,
            this.ViewModeCheck,
            this.expandGroupsItem,
            this.ShowHeadersCheck,
            this.SetStartButton,
            this.SetEndButton,
            this.editColumnItem,
            this.columnsMenuItem,
            this.ExportButton,
            this.deleteColumnItem,
            this.deleteBandItem,
            this.ToolsMenu,
            this.CopyButton,
            this.printItem,
            this.refreshItem,
            this.selectAllItem,
            this.clearSelectionItem,
            this.moveFirstItem,
            this.moveLastItem,
            this.saveItem,
            this.ResetButton,
            this.ChooserItem,
            this.areaGroupingItem,
            this.showNodesItem,
            this.showSharersItem,
            this.showStatusItem});
            this.barManager.MaxItemId = 59;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressRepository,
            this.lookUpRepository,
            this.ChooserEdit,
            this.areaGroupByRepository});
            // 
            // mainBar
            // 
            this.mainBar.BarName = global::ResourceStrings.Decrypt("", 61424);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.ChooserItem, "", false, true, true, 322),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.areaGroupingItem, "", false, true, true, 322),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupingEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowSelectedItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowFilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CustomizationItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditFormCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.insertBandItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.insertMenuItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = global::ResourceStrings.Decrypt("", 61424);
            // 
            // ChooserItem
            // 
            this.ChooserItem.Caption = global::ResourceStrings.Decrypt("", 61823);
            this.ChooserItem.Edit = this.ChooserEdit;
            this.ChooserItem.Id = 48;
            this.ChooserItem.Name = global::ResourceStrings.Decrypt("", 60946);
            this.ChooserItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // ChooserEdit
            // 
            this.ChooserEdit.AutoHeight = false;
            this.ChooserEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ChooserEdit.Name = global::ResourceStrings.Decrypt("", 62714);
            this.ChooserEdit.PopupControl = this.popupContainer;
            this.ChooserEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.ChooserEdit.PopupSizeable = false;
            this.ChooserEdit.ShowPopupCloseButton = false;
            this.ChooserEdit.ShowPopupShadow = false;
            this.ChooserEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnChooserQueryPopUp);
            this.ChooserEdit.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnChooserCloseUp);
            // 
            // popupContainer
            // 
            this.popupContainer.AutoSize = true;
            this.popupContainer.Controls.Add(this.layoutControl);
            this.popupContainer.Location = new System.Drawing.Point(83, 50);
            this.popupContainer.Margin = new System.Windows.Forms.Padding(0);
            this.popupContainer.Name = global::ResourceStrings.Decrypt("", 60072);
            this.popupContainer.Size = new System.Drawing.Size(230, 111);
            this.popupContainer.TabIndex = 16;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.SplitterList);
            this.layoutControl.Controls.Add(this.ItemCheckList);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = global::ResourceStrings.Decrypt("", 58084);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(230, 111);
            this.layoutControl.TabIndex = 0;
            // 
            // SplitterList
            // 
            this.SplitterList.DisplayMember = global::ResourceStrings.Decrypt("", 57992);
            this.SplitterList.Location = new System.Drawing.Point(0, 0);
            this.SplitterList.Margin = new System.Windows.Forms.Padding(0);
            this.SplitterList.Name = global::ResourceStrings.Decrypt("", 61115);
            this.SplitterList.Size = new System.Drawing.Size(112, 111);
            this.SplitterList.StyleController = this.layoutControl;
            this.SplitterList.TabIndex = 5;
            this.SplitterList.SelectedIndexChanged += new System.EventHandler(this.OnSplitterListSelectedIndexChanged);
            // 
            // ItemCheckList
            // 
            this.ItemCheckList.CheckOnClick = true;
            this.ItemCheckList.DisplayMember = global::ResourceStrings.Decrypt("", 57700);
            this.ItemCheckList.Location = new System.Drawing.Point(112, 0);
            this.ItemCheckList.Margin = new System.Windows.Forms.Padding(0);
            this.ItemCheckList.Name = global::ResourceStrings.Decrypt("", 62592);
            this.ItemCheckList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.ItemCheckList.ShowFocusRect = false;
            this.ItemCheckList.Size = new System.Drawing.Size(118, 111);
            this.ItemCheckList.StyleController = this.layoutControl;
            this.ItemCheckList.TabIndex = 4;
            // 
            // layoutRoot
            // 
            this.layoutRoot.AllowCustomizeChildren = false;
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listLayoutItem,
            this.checkListLayoutItem});
            this.layoutRoot.Name = global::ResourceStrings.Decrypt("", 58436);
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(230, 111);
            this.layoutRoot.TextVisible = false;
            // 
            // listLayoutItem
            // 
            this.listLayoutItem.Control = this.ItemCheckList;
            this.listLayoutItem.Location = new System.Drawing.Point(112, 0);
            this.listLayoutItem.Name = global::ResourceStrings.Decrypt("", 61824);
            this.listLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.listLayoutItem.Size = new System.Drawing.Size(118, 111);
            this.listLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.listLayoutItem.TextVisible = false;
            // 
            // checkListLayoutItem
            // 
            this.checkListLayoutItem.Control = this.SplitterList;
            this.checkListLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.checkListLayoutItem.Name = global::ResourceStrings.Decrypt("", 62845);
            this.checkListLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.checkListLayoutItem.Size = new System.Drawing.Size(112, 111);
            this.checkListLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.checkListLayoutItem.TextVisible = false;
            // 
            // areaGroupingItem
            // 
            this.areaGroupingItem.Caption = global::ResourceStrings.Decrypt("", 60767);
            this.areaGroupingItem.Edit = this.areaGroupByRepository;
            this.areaGroupingItem.EditWidth = 360;
            this.areaGroupingItem.Id = 51;
            this.areaGroupingItem.Name = global::ResourceStrings.Decrypt("", 62821);
            this.areaGroupingItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.areaGroupingItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.areaGroupingItem.EditValueChanged += new System.EventHandler(this.ApplyAreaGroupCaption);
            // 
            // areaGroupByRepository
            // 
            this.areaGroupByRepository.AutoHeight = false;
            this.areaGroupByRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.areaGroupByRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 57521), global::ResourceStrings.Decrypt("", 60252))});
            this.areaGroupByRepository.DisplayMember = global::ResourceStrings.Decrypt("", 57521);
            this.areaGroupByRepository.Name = global::ResourceStrings.Decrypt("", 61224);
            this.areaGroupByRepository.NullText = "";
            this.areaGroupByRepository.ShowFooter = false;
            this.areaGroupByRepository.ShowHeader = false;
            this.areaGroupByRepository.ValueMember = global::ResourceStrings.Decrypt("", 57952);
            // 
            // groupEditItem
            // 
            this.groupEditItem.Caption = global::ResourceStrings.Decrypt("", 61839);
            this.groupEditItem.Edit = this.lookUpRepository;
            this.groupEditItem.EditWidth = 250;
            this.groupEditItem.Id = 4;
            this.groupEditItem.Name = global::ResourceStrings.Decrypt("", 60062);
            this.groupEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.groupEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.groupEditItem.EditValueChanged += new System.EventHandler(this.HandleRefreshClicked);
            // 
            // lookUpRepository
            // 
            this.lookUpRepository.AutoHeight = false;
            this.lookUpRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 57521), global::ResourceStrings.Decrypt("", 62743))});
            this.lookUpRepository.DisplayMember = global::ResourceStrings.Decrypt("", 57521);
            this.lookUpRepository.Name = global::ResourceStrings.Decrypt("", 61481);
            this.lookUpRepository.NullText = "";
            this.lookUpRepository.ValueMember = global::ResourceStrings.Decrypt("", 57952);
            // 
            // groupingEditItem
            // 
            this.groupingEditItem.Caption = global::ResourceStrings.Decrypt("", 59796);
            this.groupingEditItem.Edit = this.progressRepository;
            this.groupingEditItem.EditWidth = 100;
            this.groupingEditItem.Id = 7;
            this.groupingEditItem.Name = global::ResourceStrings.Decrypt("", 60506);
            this.groupingEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.groupingEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressRepository
            // 
            this.progressRepository.Name = global::ResourceStrings.Decrypt("", 57955);
            // 
            // ShowSelectedItem
            // 
            this.ShowSelectedItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowSelectedItem.BindableChecked = true;
            this.ShowSelectedItem.Checked = true;
            this.ShowSelectedItem.Hint = global::ResourceStrings.Decrypt("", 61838);
            this.ShowSelectedItem.Id = 8;
            this.ShowSelectedItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xip;
            this.ShowSelectedItem.Name = global::ResourceStrings.Decrypt("", 62225);
            this.ShowSelectedItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowSelectedCheckedChanged);
            // 
            // ShowFilterItem
            // 
            this.ShowFilterItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowFilterItem.BindableChecked = true;
            this.ShowFilterItem.Checked = true;
            this.ShowFilterItem.Hint = global::ResourceStrings.Decrypt("", 61952);
            this.ShowFilterItem.Id = 46;
            this.ShowFilterItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xea;
            this.ShowFilterItem.Name = global::ResourceStrings.Decrypt("", 59282);
            this.ShowFilterItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFilterCheckedChanged);
            // 
            // CustomizationItem
            // 
            this.CustomizationItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CustomizationItem.Hint = global::ResourceStrings.Decrypt("", 60802);
            this.CustomizationItem.Id = 49;
            this.CustomizationItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xeo;
            this.CustomizationItem.Name = global::ResourceStrings.Decrypt("", 63310);
            this.CustomizationItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCustomizationCheckedChanged);
            // 
            // ColumnsCheckItem
            // 
            this.ColumnsCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsCheckItem.BindableChecked = true;
            this.ColumnsCheckItem.Checked = true;
            this.ColumnsCheckItem.Hint = global::ResourceStrings.Decrypt("", 58283);
            this.ColumnsCheckItem.Id = 27;
            this.ColumnsCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xaa;
            this.ColumnsCheckItem.Name = global::ResourceStrings.Decrypt("", 62435);
            this.ColumnsCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshTripsGrid);
            // 
            // EditFormCheckItem
            // 
            this.EditFormCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.EditFormCheckItem.Hint = global::ResourceStrings.Decrypt("", 62046);
            this.EditFormCheckItem.Id = 28;
            this.EditFormCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzj;
            this.EditFormCheckItem.Name = global::ResourceStrings.Decrypt("", 57659);
            this.EditFormCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEditForm);
            // 
            // insertBandItem
            // 
            this.insertBandItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.insertBandItem.Hint = global::ResourceStrings.Decrypt("", 57579);
            this.insertBandItem.Id = 14;
            this.insertBandItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wym;
            this.insertBandItem.Name = global::ResourceStrings.Decrypt("", 63037);
            this.insertBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshTreeView);
            // 
            // insertMenuItem
            // 
            this.insertMenuItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.insertMenuItem.Id = 13;
            this.insertMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CurrentOnlyCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.FileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.showBandHeadersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewModeCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.expandGroupsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowHeadersCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.SetStartButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.SetEndButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.editColumnItem, "", true, true, true, 0, ((System.Drawing.Image)(null)), DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.ToolsMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportButton)});
            this.insertMenuItem.Name = global::ResourceStrings.Decrypt("", 58010);
            this.insertMenuItem.GetItemData += new System.EventHandler(this.UpdateButtonStates);
            // 
            // CurrentOnlyCheck
            // 
            this.CurrentOnlyCheck.Caption = global::ResourceStrings.Decrypt("", 58074);
            this.CurrentOnlyCheck.Id = 9;
            this.CurrentOnlyCheck.Name = global::ResourceStrings.Decrypt("", 59276);
            this.CurrentOnlyCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyFocusedRowOptions);
            // 
            // FileMenu
            // 
            this.FileMenu.Caption = global::ResourceStrings.Decrypt("", 61215);
            this.FileMenu.Id = 15;
            this.FileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShortFormatCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.NormalFormatCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.DetailFormatCheck)});
            this.FileMenu.Name = global::ResourceStrings.Decrypt("", 61918);
            // 
            // ShortFormatCheck
            // 
            this.ShortFormatCheck.Caption = global::ResourceStrings.Decrypt("", 63467);
            this.ShortFormatCheck.GroupIndex = 1;
            this.ShortFormatCheck.Id = 16;
            this.ShortFormatCheck.Name = global::ResourceStrings.Decrypt("", 61032);
            this.ShortFormatCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // NormalFormatCheck
            // 
            this.NormalFormatCheck.Caption = global::ResourceStrings.Decrypt("", 61209);
            this.NormalFormatCheck.GroupIndex = 1;
            this.NormalFormatCheck.Id = 17;
            this.NormalFormatCheck.Name = global::ResourceStrings.Decrypt("", 62477);
            this.NormalFormatCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // DetailFormatCheck
            // 
            this.DetailFormatCheck.Caption = global::ResourceStrings.Decrypt("", 58941);
            this.DetailFormatCheck.GroupIndex = 1;
            this.DetailFormatCheck.Id = 18;
            this.DetailFormatCheck.Name = global::ResourceStrings.Decrypt("", 62301);
            this.DetailFormatCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetGroupSummary);
            // 
            // showBandHeadersItem
            // 
            this.showBandHeadersItem.BindableChecked = true;
            this.showBandHeadersItem.Caption = global::ResourceStrings.Decrypt("", 63139);
            this.showBandHeadersItem.Checked = true;
            this.showBandHeadersItem.Id = 52;
            this.showBandHeadersItem.Name = global::ResourceStrings.Decrypt("", 59212);
            this.showBandHeadersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyBandFixedState);
            // 
            // ViewModeCheck
            // 
            this.ViewModeCheck.Caption = global::ResourceStrings.Decrypt("", 61405);
            this.ViewModeCheck.Id = 10;
            this.ViewModeCheck.Name = global::ResourceStrings.Decrypt("", 63093);
            this.ViewModeCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyFocusedRowOptions);
            // 
            // expandGroupsItem
            // 
            this.expandGroupsItem.Caption = global::ResourceStrings.Decrypt("", 60686);
            this.expandGroupsItem.Id = 110;
            this.expandGroupsItem.Name = global::ResourceStrings.Decrypt("", 57433);
            // 
            // ShowHeadersCheck
            // 
            this.ShowHeadersCheck.Caption = global::ResourceStrings.Decrypt("", 63428);
            this.ShowHeadersCheck.Id = 19;
            this.ShowHeadersCheck.Name = global::ResourceStrings.Decrypt("", 59559);
            this.ShowHeadersCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetFooterVisible);
            // 
            // SetStartButton
            // 
            this.SetStartButton.Caption = global::ResourceStrings.Decrypt("", 57764);
            this.SetStartButton.Id = 11;
            this.SetStartButton.Name = global::ResourceStrings.Decrypt("", 58476);
            this.SetStartButton.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 60113);
            this.SetStartButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionButtonClick);
            // 
            // SetEndButton
            // 
            this.SetEndButton.Caption = global::ResourceStrings.Decrypt("", 60003);
            this.SetEndButton.Id = 12;
            this.SetEndButton.Name = global::ResourceStrings.Decrypt("", 61906);
            this.SetEndButton.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 59548);
            this.SetEndButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionButtonClick);
            // 
            // editColumnItem
            // 
            this.editColumnItem.Caption = global::ResourceStrings.Decrypt("", 62751);
            this.editColumnItem.Id = 20;
            this.editColumnItem.Name = global::ResourceStrings.Decrypt("", 63180);
            this.editColumnItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61248);
            this.editColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyRowsClick);
            // 
            // ToolsMenu
            // 
            this.ToolsMenu.Caption = global::ResourceStrings.Decrypt("", 59416);
            this.ToolsMenu.Id = 33;
            this.ToolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearSelectionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveFirstItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveLastItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetButton)});
            this.ToolsMenu.Name = global::ResourceStrings.Decrypt("", 63435);
            // 
            // CopyButton
            // 
            this.CopyButton.Caption = global::ResourceStrings.Decrypt("", 60121);
            this.CopyButton.Id = 34;
            this.CopyButton.Name = global::ResourceStrings.Decrypt("", 59394);
            // 
            // printItem
            // 
            this.printItem.Caption = global::ResourceStrings.Decrypt("", 62128);
            this.printItem.Id = 35;
            this.printItem.Name = global::ResourceStrings.Decrypt("", 60847);
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = global::ResourceStrings.Decrypt("", 60478);
            this.refreshItem.Id = 36;
            this.refreshItem.Name = global::ResourceStrings.Decrypt("", 59510);
            // 
            // selectAllItem
            // 
            this.selectAllItem.Caption = global::ResourceStrings.Decrypt("", 62075);
            this.selectAllItem.Id = 37;
            this.selectAllItem.Name = global::ResourceStrings.Decrypt("", 63677);
            // 
            // clearSelectionItem
            // 
            this.clearSelectionItem.Caption = global::ResourceStrings.Decrypt("", 59784);
            this.clearSelectionItem.Id = 38;
            this.clearSelectionItem.Name = global::ResourceStrings.Decrypt("", 60078);
            // 
            // moveFirstItem
            // 
            this.moveFirstItem.Caption = global::ResourceStrings.Decrypt("", 62116);
            this.moveFirstItem.Id = 39;
            this.moveFirstItem.Name = global::ResourceStrings.Decrypt("", 59100);
            // 
            // moveLastItem
            // 
            this.moveLastItem.Caption = global::ResourceStrings.Decrypt("", 57855);
            this.moveLastItem.Id = 40;
            this.moveLastItem.Name = global::ResourceStrings.Decrypt("", 57493);
            // 
            // saveItem
            // 
            this.saveItem.Caption = global::ResourceStrings.Decrypt("", 63402);
            this.saveItem.Id = 41;
            this.saveItem.Name = global::ResourceStrings.Decrypt("", 61973);
            // 
            // ResetButton
            // 
            this.ResetButton.Caption = global::ResourceStrings.Decrypt("", 59056);
            this.ResetButton.Id = 42;
            this.ResetButton.Name = global::ResourceStrings.Decrypt("", 60058);
            // 
            // ExportButton
            // 
            this.ExportButton.Caption = global::ResourceStrings.Decrypt("", 63101);
            this.ExportButton.Id = 25;
            this.ExportButton.Name = global::ResourceStrings.Decrypt("", 62933);
            // 
            // barDockTop
            // 
            this.barDockTop.CausesValidation = false;
            this.barDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockTop.Location = new System.Drawing.Point(0, 0);
            this.barDockTop.Manager = this.barManager;
            this.barDockTop.Size = new System.Drawing.Size(1600, 24);
            // 
            // barDockBottom
            // 
            this.barDockBottom.CausesValidation = false;
            this.barDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockBottom.Location = new System.Drawing.Point(0, 164);
            this.barDockBottom.Manager = this.barManager;
            this.barDockBottom.Size = new System.Drawing.Size(1600, 0);
            // 
            // barDockLeft
            // 
            this.barDockLeft.CausesValidation = false;
            this.barDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockLeft.Manager = this.barManager;
            this.barDockLeft.Size = new System.Drawing.Size(0, 140);
            // 
            // barDockRight
            // 
            this.barDockRight.CausesValidation = false;
            this.barDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockRight.Location = new System.Drawing.Point(1600, 24);
            this.barDockRight.Manager = this.barManager;
            this.barDockRight.Size = new System.Drawing.Size(0, 140);
            // 
            // columnsMenuItem
            // 
            this.columnsMenuItem.Caption = global::ResourceStrings.Decrypt("", 63101);
            this.columnsMenuItem.Id = 21;
            this.columnsMenuItem.Name = global::ResourceStrings.Decrypt("", 58904);
            // 
            // deleteColumnItem
            // 
            this.deleteColumnItem.Caption = global::ResourceStrings.Decrypt("", 63542);
            this.deleteColumnItem.Id = 29;
            this.deleteColumnItem.Name = global::ResourceStrings.Decrypt("", 61019);
            this.deleteColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditBandOrColumn);
            // 
            // deleteBandItem
            // 
            this.deleteBandItem.Caption = global::ResourceStrings.Decrypt("", 60646);
            this.deleteBandItem.Id = 30;
            this.deleteBandItem.Name = global::ResourceStrings.Decrypt("", 57879);
            this.deleteBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteBandOrColumn);
            // 
            // showNodesItem
            // 
            this.showNodesItem.Caption = global::ResourceStrings.Decrypt("", 62967);
            this.showNodesItem.GroupIndex = 1;
            this.showNodesItem.Id = 56;
            this.showNodesItem.Name = global::ResourceStrings.Decrypt("", 63116);
            this.showNodesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixBandItemClick);
            // 
            // showSharersItem
            // 
            this.showSharersItem.Caption = global::ResourceStrings.Decrypt("", 58008);
            this.showSharersItem.GroupIndex = 1;
            this.showSharersItem.Id = 57;
            this.showSharersItem.Name = global::ResourceStrings.Decrypt("", 60119);
            this.showSharersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixBandItemClick);
            // 
            // showStatusItem
            // 
            this.showStatusItem.Caption = global::ResourceStrings.Decrypt("", 57591);
            this.showStatusItem.GroupIndex = 1;
            this.showStatusItem.Id = 58;
            this.showStatusItem.Name = global::ResourceStrings.Decrypt("", 60507);
            this.showStatusItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixBandItemClick);
            // 
            // Grid
            // 
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(0, 24);
            this.Grid.MainView = this.BandedView;
            this.Grid.Name = global::ResourceStrings.Decrypt("", 62421);
            this.Grid.Size = new System.Drawing.Size(1600, 140);
            this.Grid.TabIndex = 0;
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BandedView});
            this.Grid.PaintEx += new DevExpress.XtraGrid.PaintExEventHandler(this.OnPaintEx);
            this.Grid.DoubleClick += new System.EventHandler(this.HandleGridClick);
            this.Grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.Grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HighlightHoveredColumn);
            this.Grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowBandedGridContextMenu);
            // 
            // BandedView
            // 
            this.BandedView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.BandedView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BandedView.Appearance.HeaderPanel.Font = new System.Drawing.Font(global::ResourceStrings.Decrypt("", 62731), 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BandedView.Appearance.HeaderPanel.Options.UseFont = true;
            this.BandedView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.BandedView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.BandedView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.rootBand});
            this.BandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BandedView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedColumn});
            this.BandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.BandedView.GridControl = this.Grid;
            this.BandedView.GroupFormat = global::ResourceStrings.Decrypt("", 58199);
            this.BandedView.Images = this.images;
            this.BandedView.Name = global::ResourceStrings.Decrypt("", 60209);
            this.BandedView.OptionsBehavior.Editable = false;
            this.BandedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.BandedView.OptionsCustomization.AllowColumnMoving = false;
            this.BandedView.OptionsCustomization.AllowFilter = false;
            this.BandedView.OptionsCustomization.AllowGroup = false;
            this.BandedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.BandedView.OptionsCustomization.AllowSort = false;
            this.BandedView.OptionsMenu.EnableColumnMenu = false;
            this.BandedView.OptionsMenu.EnableFooterMenu = false;
            this.BandedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.BandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.BandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.BandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.BandedView.OptionsNavigation.UseAdvVertNavigation = false;
            this.BandedView.OptionsNavigation.UseTabKey = false;
            this.BandedView.OptionsPrint.PrintHeader = false;
            this.BandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.BandedView.OptionsSelection.MultiSelect = true;
            this.BandedView.OptionsView.AllowHtmlDrawHeaders = true;
            this.BandedView.OptionsView.ShowColumnHeaders = false;
            this.BandedView.OptionsView.ShowGroupPanel = false;
            this.BandedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.BandedView.OptionsView.ShowIndicator = false;
            this.BandedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.BandedView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.OnBandLayoutChanged);
            this.BandedView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnColumnDragDrop);
            this.BandedView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnColumnDragOver);
            this.BandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCellCustomDraw);
            this.BandedView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.OnFooterCellCustomDraw);
            this.BandedView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.CustomDrawGroupRow);
            this.BandedView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.OnRowStyle);
            this.BandedView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummaryCalculate);
            this.BandedView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.BandedView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnCustomUnboundColumnData);
            this.BandedView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            // 
            // rootBand
            // 
            this.rootBand.AppearanceHeader.Options.UseTextOptions = true;
            this.rootBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rootBand.Caption = global::ResourceStrings.Decrypt("", 62756);
            this.rootBand.Columns.Add(this.bandedColumn);
            this.rootBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.rootBand.Name = global::ResourceStrings.Decrypt("", 62125);
            this.rootBand.OptionsBand.AllowMove = false;
            this.rootBand.Tag = global::ResourceStrings.Decrypt("", 62756);
            this.rootBand.VisibleIndex = 0;
            this.rootBand.Width = 60;
            // 
            // bandedColumn
            // 
            this.bandedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.bandedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.bandedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedColumn.FieldName = global::ResourceStrings.Decrypt("", 62756);
            this.bandedColumn.Name = global::ResourceStrings.Decrypt("", 59606);
            this.bandedColumn.OptionsColumn.AllowMove = false;
            this.bandedColumn.OptionsColumn.ShowCaption = false;
            this.bandedColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, global::ResourceStrings.Decrypt("", 62756), global::ResourceStrings.Decrypt("", 59597))});
            this.bandedColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.bandedColumn.Visible = true;
            this.bandedColumn.Width = 60;
            // 
            // images
            // 
            this.images.ImageSize = new System.Drawing.Size(12, 11);
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.Decrypt("", 61483))));
            this.images.InsertImage(global::ZennoDor.UI.Properties.Resources.wyn, global::ResourceStrings.Decrypt("", 58776), typeof(global::ZennoDor.UI.Properties.Resources), 0);
            this.images.Images.SetKeyName(0, global::ResourceStrings.Decrypt("", 58776));
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Manager = this.barManager;
            this.gridContextMenu.Name = global::ResourceStrings.Decrypt("", 61485);
            this.gridContextMenu.Popup += new System.EventHandler(this.UpdateButtonStates);
            // 
            // bandMenu
            // 
            this.bandMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteColumnItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBandItem)});
            this.bandMenu.Manager = this.barManager;
            this.bandMenu.Name = global::ResourceStrings.Decrypt("", 61289);
            // 
            // ProgressOverlay
            // 
            this.ProgressOverlay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ProgressOverlay.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ProgressOverlay.Appearance.Options.UseBackColor = true;
            this.ProgressOverlay.AppearanceCaption.Font = new System.Drawing.Font(global::ResourceStrings.Decrypt("", 62798), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ProgressOverlay.AppearanceCaption.Options.UseFont = true;
            this.ProgressOverlay.AppearanceDescription.Font = new System.Drawing.Font(global::ResourceStrings.Decrypt("", 62798), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ProgressOverlay.AppearanceDescription.Options.UseFont = true;
            this.ProgressOverlay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ProgressOverlay.Caption = "";
            this.ProgressOverlay.Description = "";
            this.ProgressOverlay.ImageHorzOffset = 20;
            this.ProgressOverlay.Location = new System.Drawing.Point(700, 63);
            this.ProgressOverlay.Name = global::ResourceStrings.Decrypt("", 58565);
            this.ProgressOverlay.ShowCaption = false;
            this.ProgressOverlay.Size = new System.Drawing.Size(200, 39);
            this.ProgressOverlay.TabIndex = 11;
            this.ProgressOverlay.Visible = false;
            //
            // bottomPanel
            //
            this.bottomPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bottomPanel.Controls.Add(this.progressBar);
            this.bottomPanel.Controls.Add(this.statusLabel);
            this.bottomPanel.Location = new System.Drawing.Point(700, 63);
            this.bottomPanel.Name = global::ResourceStrings.Decrypt("", 61952);
            this.bottomPanel.Size = new System.Drawing.Size(200, 39);
            this.bottomPanel.TabIndex = 21;
            this.bottomPanel.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(5, 20);
            this.progressBar.MenuManager = this.barManager;
            this.progressBar.Name = global::ResourceStrings.Decrypt("", 63358);
            this.progressBar.Size = new System.Drawing.Size(190, 14);
            this.progressBar.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Options.UseTextOptions = true;
            this.statusLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.statusLabel.Location = new System.Drawing.Point(5, 5);
            this.statusLabel.Name = global::ResourceStrings.Decrypt("", 63051);
            this.statusLabel.Size = new System.Drawing.Size(190, 14);
            this.statusLabel.TabIndex = 0;
            this.statusLabel.Text = global::ResourceStrings.Decrypt("", 62031);
            // 
            // SplitTree
            // 
            this.SplitTree.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.mainBand,
            this.optionBand});
            this.SplitTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SplitTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.progressColumn,
            this.codeColumn,
            this.addressColumn,
            this.sharerColumn,
            this.priorityColumn,
            this.statusColumn,
            this.enabledColumn,
            this.noteColumn,
            this.typeColumn,
            this.countColumn});
            this.SplitTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitTree.Location = new System.Drawing.Point(0, 24);
            this.SplitTree.Name = global::ResourceStrings.Decrypt("", 60332);
            this.SplitTree.OptionsBehavior.Editable = false;
            this.SplitTree.OptionsClipboard.CopyNodeHierarchy = DevExpress.Utils.DefaultBoolean.False;
            this.SplitTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.SplitTree.OptionsFind.AllowFindPanel = false;
            this.SplitTree.OptionsMenu.EnableColumnMenu = false;
            this.SplitTree.OptionsMenu.EnableFooterMenu = false;
            this.SplitTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.SplitTree.OptionsPrint.PrintAllNodes = true;
            this.SplitTree.OptionsPrint.PrintTreeButtons = false;
            this.SplitTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.SplitTree.OptionsSelection.MultiSelect = true;
            this.SplitTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.SplitTree.OptionsView.ShowHorzLines = false;
            this.SplitTree.OptionsView.ShowIndicator = false;
            this.SplitTree.OptionsView.ShowSummaryFooter = true;
            this.SplitTree.OptionsView.ShowVertLines = false;
            this.SplitTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.spinRepository,
            this.imageRepository,
            this.barRepository});
            this.SplitTree.SelectImageList = this.imageList;
            this.SplitTree.Size = new System.Drawing.Size(1600, 140);
            this.SplitTree.TabIndex = 26;
            this.SplitTree.Visible = false;
            this.SplitTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
            this.SplitTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.SplitTree.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            this.SplitTree.DoubleClick += new System.EventHandler(this.HandleTreeListClick);
            this.SplitTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleTreeListKeyDown);
            this.SplitTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowTreeListContextMenu);
            // 
            // mainBand
            // 
            this.mainBand.AppearanceHeader.Options.UseTextOptions = true;
            this.mainBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainBand.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.areaGroupingBand,
            this.infoBand,
            this.sharerBand,
            this.statusBand});
            this.mainBand.Caption = global::ResourceStrings.Decrypt("", 63437);
            this.mainBand.Name = global::ResourceStrings.Decrypt("", 62779);
            this.mainBand.OptionsBand.AllowMove = false;
            this.mainBand.OptionsBand.AllowSize = false;
            this.mainBand.Width = 1320;
            // 
            // areaGroupingBand
            // 
            this.areaGroupingBand.AppearanceHeader.Options.UseTextOptions = true;
            this.areaGroupingBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.areaGroupingBand.Columns.Add(this.nameColumn);
            this.areaGroupingBand.Columns.Add(this.progressColumn);
            this.areaGroupingBand.Name = global::ResourceStrings.Decrypt("", 60679);
            this.areaGroupingBand.OptionsBand.AllowMove = false;
            this.areaGroupingBand.OptionsBand.AllowSize = false;
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = global::ResourceStrings.Decrypt("", 57992);
            this.nameColumn.FieldName = global::ResourceStrings.Decrypt("", 57992);
            this.nameColumn.MinWidth = 33;
            this.nameColumn.Name = global::ResourceStrings.Decrypt("", 62025);
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // progressColumn
            // 
            this.progressColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.progressColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressColumn.Caption = global::ResourceStrings.Decrypt("", 57815);
            this.progressColumn.FieldName = global::ResourceStrings.Decrypt("", 58837);
            this.progressColumn.Name = global::ResourceStrings.Decrypt("", 60216);
            this.progressColumn.OptionsColumn.AllowMove = false;
            this.progressColumn.OptionsColumn.AllowSize = false;
            this.progressColumn.OptionsFilter.AllowAutoFilter = false;
            this.progressColumn.OptionsFilter.AllowFilter = false;
            this.progressColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.progressColumn.Visible = true;
            this.progressColumn.VisibleIndex = 1;
            // 
            // infoBand
            // 
            this.infoBand.AppearanceHeader.Options.UseTextOptions = true;
            this.infoBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.infoBand.Caption = global::ResourceStrings.Decrypt("", 63613);
            this.infoBand.Columns.Add(this.codeColumn);
            this.infoBand.Name = global::ResourceStrings.Decrypt("", 60743);
            this.infoBand.OptionsBand.AllowMove = false;
            this.infoBand.OptionsBand.AllowSize = false;
            this.infoBand.OptionsBand.FixedWidth = true;
            this.infoBand.Width = 120;
            // 
            // codeColumn
            // 
            this.codeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.codeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.codeColumn.Caption = global::ResourceStrings.Decrypt("", 59449);
            this.codeColumn.FieldName = global::ResourceStrings.Decrypt("", 63613);
            this.codeColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 61413);
            this.codeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.codeColumn.Name = global::ResourceStrings.Decrypt("", 58166);
            this.codeColumn.OptionsColumn.AllowMove = false;
            this.codeColumn.OptionsColumn.AllowSize = false;
            this.codeColumn.OptionsFilter.AllowAutoFilter = false;
            this.codeColumn.OptionsFilter.AllowFilter = false;
            this.codeColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.codeColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 57844);
            this.codeColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.codeColumn.Visible = true;
            this.codeColumn.VisibleIndex = 2;
            this.codeColumn.Width = 120;
            // 
            // sharerBand
            // 
            this.sharerBand.AppearanceHeader.Options.UseTextOptions = true;
            this.sharerBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sharerBand.Caption = global::ResourceStrings.Decrypt("", 59941);
            this.sharerBand.Columns.Add(this.addressColumn);
            this.sharerBand.Columns.Add(this.sharerColumn);
            this.sharerBand.Name = global::ResourceStrings.Decrypt("", 59883);
            this.sharerBand.OptionsBand.AllowMove = false;
            this.sharerBand.OptionsBand.AllowSize = false;
            this.sharerBand.OptionsBand.FixedWidth = true;
            this.sharerBand.Width = 120;
            // 
            // addressColumn
            // 
            this.addressColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.addressColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.addressColumn.Caption = global::ResourceStrings.Decrypt("", 59449);
            this.addressColumn.FieldName = global::ResourceStrings.Decrypt("", 63391);
            this.addressColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 61413);
            this.addressColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.addressColumn.Name = global::ResourceStrings.Decrypt("", 61375);
            this.addressColumn.OptionsColumn.AllowMove = false;
            this.addressColumn.OptionsColumn.AllowSize = false;
            this.addressColumn.OptionsFilter.AllowAutoFilter = false;
            this.addressColumn.OptionsFilter.AllowFilter = false;
            this.addressColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.addressColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 57844);
            this.addressColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.addressColumn.Visible = true;
            this.addressColumn.VisibleIndex = 3;
            this.addressColumn.Width = 80;
            // 
            // sharerColumn
            // 
            this.sharerColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sharerColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sharerColumn.Caption = global::ResourceStrings.Decrypt("", 60383);
            this.sharerColumn.ColumnEdit = this.barRepository;
            this.sharerColumn.FieldName = global::ResourceStrings.Decrypt("", 60816);
            this.sharerColumn.Name = global::ResourceStrings.Decrypt("", 59279);
            this.sharerColumn.OptionsColumn.AllowMove = false;
            this.sharerColumn.OptionsColumn.AllowSize = false;
            this.sharerColumn.Visible = true;
            this.sharerColumn.VisibleIndex = 4;
            this.sharerColumn.Width = 40;
            // 
            // barRepository
            // 
            this.barRepository.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barRepository.Name = global::ResourceStrings.Decrypt("", 58497);
            this.barRepository.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.barRepository.ShowTitle = true;
            // 
            // statusBand
            // 
            this.statusBand.AppearanceHeader.Options.UseTextOptions = true;
            this.statusBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusBand.Caption = global::ResourceStrings.Decrypt("", 57988);
            this.statusBand.Columns.Add(this.priorityColumn);
            this.statusBand.Columns.Add(this.statusColumn);
            this.statusBand.Name = global::ResourceStrings.Decrypt("", 60614);
            this.statusBand.OptionsBand.AllowMove = false;
            this.statusBand.OptionsBand.AllowSize = false;
            this.statusBand.OptionsBand.FixedWidth = true;
            this.statusBand.Width = 120;
            // 
            // priorityColumn
            // 
            this.priorityColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.priorityColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.priorityColumn.Caption = global::ResourceStrings.Decrypt("", 59449);
            this.priorityColumn.FieldName = global::ResourceStrings.Decrypt("", 59309);
            this.priorityColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 61413);
            this.priorityColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.priorityColumn.Name = global::ResourceStrings.Decrypt("", 60949);
            this.priorityColumn.OptionsColumn.AllowMove = false;
            this.priorityColumn.OptionsColumn.AllowSize = false;
            this.priorityColumn.OptionsFilter.AllowAutoFilter = false;
            this.priorityColumn.OptionsFilter.AllowFilter = false;
            this.priorityColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.priorityColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 57844);
            this.priorityColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.priorityColumn.Visible = true;
            this.priorityColumn.VisibleIndex = 5;
            this.priorityColumn.Width = 80;
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusColumn.Caption = global::ResourceStrings.Decrypt("", 60383);
            this.statusColumn.ColumnEdit = this.barRepository;
            this.statusColumn.FieldName = global::ResourceStrings.Decrypt("", 61850);
            this.statusColumn.Name = global::ResourceStrings.Decrypt("", 59811);
            this.statusColumn.OptionsColumn.AllowMove = false;
            this.statusColumn.OptionsColumn.AllowSize = false;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 6;
            this.statusColumn.Width = 40;
            // 
            // optionBand
            // 
            this.optionBand.AppearanceHeader.Options.UseTextOptions = true;
            this.optionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.optionBand.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.ioBand,
            this.deviceBand,
            this.footerBand});
            this.optionBand.Caption = global::ResourceStrings.Decrypt("", 60173);
            this.optionBand.Name = global::ResourceStrings.Decrypt("", 62085);
            this.optionBand.OptionsBand.AllowMove = false;
            this.optionBand.OptionsBand.AllowSize = false;
            this.optionBand.OptionsBand.FixedWidth = true;
            this.optionBand.Width = 280;
            // 
            // ioBand
            // 
            this.ioBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ioBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ioBand.Caption = global::ResourceStrings.Decrypt("", 60871);
            this.ioBand.Columns.Add(this.typeColumn);
            this.ioBand.Name = global::ResourceStrings.Decrypt("", 62669);
            this.ioBand.OptionsBand.AllowMove = false;
            this.ioBand.OptionsBand.AllowSize = false;
            this.ioBand.Width = 120;
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.Caption = global::ResourceStrings.Decrypt("", 59449);
            this.typeColumn.FieldName = global::ResourceStrings.Decrypt("", 61819);
            this.typeColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 61413);
            this.typeColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.typeColumn.Name = global::ResourceStrings.Decrypt("", 57378);
            this.typeColumn.OptionsColumn.AllowMove = false;
            this.typeColumn.OptionsColumn.AllowSize = false;
            this.typeColumn.OptionsFilter.AllowAutoFilter = false;
            this.typeColumn.OptionsFilter.AllowFilter = false;
            this.typeColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.typeColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 57844);
            this.typeColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 7;
            this.typeColumn.Width = 120;
            // 
            // deviceBand
            // 
            this.deviceBand.AppearanceHeader.Options.UseTextOptions = true;
            this.deviceBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deviceBand.Caption = global::ResourceStrings.Decrypt("", 61935);
            this.deviceBand.Columns.Add(this.enabledColumn);
            this.deviceBand.Columns.Add(this.noteColumn);
            this.deviceBand.Name = global::ResourceStrings.Decrypt("", 58623);
            this.deviceBand.OptionsBand.AllowMove = false;
            this.deviceBand.OptionsBand.AllowSize = false;
            this.deviceBand.Width = 120;
            // 
            // enabledColumn
            // 
            this.enabledColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.enabledColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.enabledColumn.Caption = global::ResourceStrings.Decrypt("", 59449);
            this.enabledColumn.FieldName = global::ResourceStrings.Decrypt("", 61788);
            this.enabledColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 61413);
            this.enabledColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.enabledColumn.Name = global::ResourceStrings.Decrypt("", 63460);
            this.enabledColumn.OptionsColumn.AllowMove = false;
            this.enabledColumn.OptionsColumn.AllowSize = false;
            this.enabledColumn.OptionsFilter.AllowAutoFilter = false;
            this.enabledColumn.OptionsFilter.AllowFilter = false;
            this.enabledColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
            this.enabledColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 57844);
            this.enabledColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.enabledColumn.Visible = true;
            this.enabledColumn.VisibleIndex = 8;
            this.enabledColumn.Width = 80;
            // 
            // noteColumn
            // 
            this.noteColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.noteColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noteColumn.Caption = global::ResourceStrings.Decrypt("", 60383);
            this.noteColumn.ColumnEdit = this.barRepository;
            this.noteColumn.FieldName = global::ResourceStrings.Decrypt("", 58825);
            this.noteColumn.Name = global::ResourceStrings.Decrypt("", 57457);
            this.noteColumn.OptionsColumn.AllowMove = false;
            this.noteColumn.OptionsColumn.AllowSize = false;
            this.noteColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.noteColumn.Visible = true;
            this.noteColumn.VisibleIndex = 9;
            this.noteColumn.Width = 40;
            // 
            // footerBand
            // 
            this.footerBand.AppearanceHeader.Options.UseTextOptions = true;
            this.footerBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.footerBand.Caption = global::ResourceStrings.Decrypt("", 63087);
            this.footerBand.Columns.Add(this.countColumn);
            this.footerBand.Name = global::ResourceStrings.Decrypt("", 60568);
            this.footerBand.OptionsBand.AllowMove = false;
            this.footerBand.OptionsBand.AllowSize = false;
            this.footerBand.Width = 40;
            // 
            // countColumn
            // 
            this.countColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.countColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.countColumn.Caption = global::ResourceStrings.Decrypt("", 60733);
            this.countColumn.FieldName = global::ResourceStrings.Decrypt("", 58321);
            this.countColumn.Format.FormatString = global::ResourceStrings.Decrypt("", 60275);
            this.countColumn.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.countColumn.Name = global::ResourceStrings.Decrypt("", 60103);
            this.countColumn.OptionsColumn.AllowMove = false;
            this.countColumn.OptionsColumn.AllowSize = false;
            this.countColumn.OptionsFilter.AllowAutoFilter = false;
            this.countColumn.OptionsFilter.AllowFilter = false;
            this.countColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Max;
            this.countColumn.SummaryFooterStrFormat = global::ResourceStrings.Decrypt("", 59597);
            this.countColumn.Tag = global::ResourceStrings.Decrypt("", 63565);
            this.countColumn.Visible = true;
            this.countColumn.VisibleIndex = 10;
            this.countColumn.Width = 40;
            // 
            // spinRepository
            // 
            this.spinRepository.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinRepository.AutoHeight = false;
            this.spinRepository.IsFloatValue = false;
            this.spinRepository.Mask.EditMask = global::ResourceStrings.Decrypt("", 61639);
            this.spinRepository.Mask.UseMaskAsDisplayFormat = true;
            this.spinRepository.Name = global::ResourceStrings.Decrypt("", 59948);
            this.spinRepository.NullText = global::ResourceStrings.Decrypt("", 58995);
            // 
            // imageRepository
            // 
            this.imageRepository.AutoHeight = false;
            this.imageRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageRepository.Name = global::ResourceStrings.Decrypt("", 61759);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.Decrypt("", 62536))));
            // 
            // treeContextMenu
            // 
            this.treeContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showNodesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showSharersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showStatusItem)});
            this.treeContextMenu.Manager = this.barManager;
            this.treeContextMenu.Name = global::ResourceStrings.Decrypt("", 62783);
            // 
            // TripsSelectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ProgressOverlay);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.popupContainer);
            this.Controls.Add(this.SplitTree);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.barDockLeft);
            this.Controls.Add(this.barDockRight);
            this.Controls.Add(this.barDockBottom);
            this.Controls.Add(this.barDockTop);
            this.Name = global::ResourceStrings.Decrypt("", 58448);
            this.Size = new System.Drawing.Size(1600, 164);
            this.Text = global::ResourceStrings.Decrypt("", 57692);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.LoadSettings);
            this.Load += new System.EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChooserEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainer)).EndInit();
            this.popupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitterList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaGroupByRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SplitTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
