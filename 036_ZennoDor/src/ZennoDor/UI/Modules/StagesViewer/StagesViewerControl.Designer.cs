namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : System.Windows.Forms.UserControl
    {
        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeControls()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager managerForMethod = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBar = new DevExpress.XtraBars.Bar();
            this.NodeEditItem = new DevExpress.XtraBars.BarEditItem();
            this.treeNodeEditor = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.treeNodePopup = new DevExpress.XtraEditors.PopupContainerControl();
            this.stagesTree = new DevExpress.XtraTreeList.TreeList();
            this.showOffStateItem = new DevExpress.XtraBars.BarCheckItem();
            this.filterCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowEditItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsFormToggle = new DevExpress.XtraBars.BarCheckItem();
            this.removeItem = new DevExpress.XtraBars.BarButtonItem();
            this.addMenu = new DevExpress.XtraBars.BarSubItem();
            this.groupStagesItem = new DevExpress.XtraBars.BarCheckItem();
            this.showFirstBandItem = new DevExpress.XtraBars.BarCheckItem();
            this.showDescriptionItem = new DevExpress.XtraBars.BarCheckItem();
            this.expandGroupsItem = new DevExpress.XtraBars.BarCheckItem();
            this.refreshItem = new DevExpress.XtraBars.BarSubItem();
            this.footerHiddenItem = new DevExpress.XtraBars.BarCheckItem();
            this.footerSummaryItem = new DevExpress.XtraBars.BarCheckItem();
            this.footerAlwaysItem = new DevExpress.XtraBars.BarCheckItem();
            this.showFooterItem = new DevExpress.XtraBars.BarCheckItem();
            this.dateCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.addColumnItem = new DevExpress.XtraBars.BarButtonItem();
            this.addBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveUpItem = new DevExpress.XtraBars.BarButtonItem();
            this.applyFilterItem = new DevExpress.XtraBars.BarButtonItem();
            this.filterMenu = new DevExpress.XtraBars.BarSubItem();
            this.pointButton = new DevExpress.XtraBars.BarButtonItem();
            this.circleRadiusEditItem = new DevExpress.XtraBars.BarEditItem();
            this.circleRadiusEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.polylineButton = new DevExpress.XtraBars.BarButtonItem();
            this.polylineDeviationEditItem = new DevExpress.XtraBars.BarEditItem();
            this.polylineDeviationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.bandSubItem = new DevExpress.XtraBars.BarSubItem();
            this.alignLeftItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignRightItem = new DevExpress.XtraBars.BarButtonItem();
            this.alignCenterItem = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.clearItem = new DevExpress.XtraBars.BarButtonItem();
            this.bandMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.refreshItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.filterBar = new DevExpress.XtraBars.Bar();
            this.filterBoolEditItem = new DevExpress.XtraBars.BarEditItem();
            this.filterBoolEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.boolOffItem = new DevExpress.XtraBars.BarEditItem();
            this.filterMinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.filterMaxEditItem = new DevExpress.XtraBars.BarEditItem();
            this.filterMaxEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.boolFilterItem = new DevExpress.XtraBars.BarEditItem();
            this.filterBoolLookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.filterListEditItem = new DevExpress.XtraBars.BarEditItem();
            this.filterListEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.driverFilterItem = new DevExpress.XtraBars.BarEditItem();
            this.filterCheckedComboEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.editBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteBandItem = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.firstBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ValueColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageComboEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.menuImages = new DevExpress.Utils.ImageCollection(this.components);
            this.NameColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.descriptionBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.UnitColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bandMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.filterEditItem = new DevExpress.XtraBars.BarEditItem();
            this.zoomOutItem = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNodeEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNodePopup)).BeginInit();
            this.treeNodePopup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stagesTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolLookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterListEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCheckedComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.topBar,
            this.filterBar});
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.NodeEditItem,
            this.filterCheckItem,
            this.ShowEditItem,
            this.ColumnsFormToggle,
            this.removeItem,
            this.addMenu,
            this.groupStagesItem,
            this.showFirstBandItem,
            this.showDescriptionItem,
            this.expandGroupsItem,
            this.refreshItem,
            this.footerHiddenItem,
            this.footerSummaryItem,
            this.footerAlwaysItem,
            this.showFooterItem,
            this.dateCheckItem,
            this.addColumnItem,
            this.addBandItem,
            this.moveUpItem,
            this.filterMenu,
            this.pointButton,
            this.circleRadiusEditItem,
            this.polylineButton,
            this.polylineDeviationEditItem,
            this.bandMenuItem,
            this.editBandItem,
            this.deleteBandItem,
            this.bandSubItem,
            this.alignLeftItem,
            this.alignRightItem,
            this.alignCenterItem,
            this.exportItem,
            this.printItem,
            this.copyItem,
            this.pasteItem,
            this.selectAllItem,
            this.clearItem,
            this.boolOffItem,
            this.filterMaxEditItem,
            this.showOffStateItem,
            this.filterBoolEditItem,
            this.boolFilterItem,
            this.applyFilterItem,
            this.filterListEditItem,
            this.driverFilterItem,
            this.refreshItem2});
            this.barManager.MaxItemId = 73;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.treeNodeEditor,
            this.filterMinEditor,
            this.filterMaxEditor,
            this.filterBoolEditor,
            this.filterBoolLookUpEditor,
            this.circleRadiusEditor,
            this.polylineDeviationEditor,
            this.filterCheckedComboEditor,
            this.filterListEditor});
            // 
            // topBar
            // 
            this.topBar.BarName = "Панель инструментов";
            this.topBar.DockCol = 0;
            this.topBar.DockRow = 0;
            this.topBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.topBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NodeEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showOffStateItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsFormToggle),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.addMenu)});
            this.topBar.OptionsBar.AllowQuickCustomization = false;
            this.topBar.OptionsBar.DisableCustomization = true;
            this.topBar.OptionsBar.DrawDragBorder = false;
            this.topBar.OptionsBar.UseWholeRow = true;
            this.topBar.Text = "Панель инструментов";
            // 
            // NodeEditItem
            // 
            this.NodeEditItem.Caption = "Скрипты";
            this.NodeEditItem.Edit = this.treeNodeEditor;
            this.NodeEditItem.EditWidth = 250;
            this.NodeEditItem.Id = 21;
            this.NodeEditItem.Name = "NodeEditItem";
            this.NodeEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.NodeEditItem.EditValueChanged += new System.EventHandler(this.OnNodeEditValueChanged);
            // 
            // treeNodeEditor
            // 
            this.treeNodeEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.treeNodeEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.treeNodeEditor.Name = "treeNodeEditor";
            this.treeNodeEditor.PopupControl = this.treeNodePopup;
            this.treeNodeEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnNodeEditorCustomDisplayText);
            // 
            // treeNodePopup
            // 
            this.treeNodePopup.Controls.Add(this.stagesTree);
            this.treeNodePopup.Location = new System.Drawing.Point(0, 74);
            this.treeNodePopup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.treeNodePopup.Name = "treeNodePopup";
            this.treeNodePopup.Size = new System.Drawing.Size(292, 208);
            this.treeNodePopup.TabIndex = 5;
            // 
            // stagesTree
            // 
            this.stagesTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stagesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stagesTree.Location = new System.Drawing.Point(0, 0);
            this.stagesTree.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.stagesTree.MinWidth = 23;
            this.stagesTree.Name = "stagesTree";
            this.stagesTree.OptionsBehavior.Editable = false;
            this.stagesTree.OptionsMenu.EnableColumnMenu = false;
            this.stagesTree.OptionsMenu.EnableFooterMenu = false;
            this.stagesTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.stagesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.stagesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.stagesTree.OptionsView.ShowColumns = false;
            this.stagesTree.OptionsView.ShowHorzLines = false;
            this.stagesTree.OptionsView.ShowIndicator = false;
            this.stagesTree.OptionsView.ShowVertLines = false;
            this.stagesTree.Size = new System.Drawing.Size(292, 208);
            this.stagesTree.TabIndex = 0;
            this.stagesTree.TreeLevelWidth = 21;
            this.stagesTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnStagesTreeFocusedNodeChanged);
            this.stagesTree.NodesReloaded += new System.EventHandler(this.SelectTreeNode);
            this.stagesTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeListKeyDown);
            this.stagesTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseUp);
            // 
            // showOffStateItem
            // 
            this.showOffStateItem.BindableChecked = true;
            this.showOffStateItem.Caption = "Показывать подсказки";
            this.showOffStateItem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.showOffStateItem.Checked = true;
            this.showOffStateItem.Id = 54;
            this.showOffStateItem.Name = "showOffStateItem";
            this.showOffStateItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowOffStateCheckedChanged);
            // 
            // filterCheckItem
            // 
            this.filterCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.filterCheckItem.Hint = "Автоматическая перерисовка стадий";
            this.filterCheckItem.Id = 57;
            this.filterCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.equation_draw_script;
            this.filterCheckItem.Name = "filterCheckItem";
            this.filterCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFilterBarItemClick);
            // 
            // ShowEditItem
            // 
            this.ShowEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowEditItem.BindableChecked = true;
            this.ShowEditItem.Checked = true;
            this.ShowEditItem.Hint = "Пересчитывать значения stage.numberOfPoints (режим Basic)";
            this.ShowEditItem.Id = 30;
            this.ShowEditItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.caseid;
            this.ShowEditItem.Name = "ShowEditItem";
            this.ShowEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDefaultClick);
            // 
            // ColumnsFormToggle
            // 
            this.ColumnsFormToggle.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsFormToggle.Hint = "Сбрасывать уже сформированные данные графиков после перезагрузки скрипта";
            this.ColumnsFormToggle.Id = 31;
            this.ColumnsFormToggle.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.columnsform;
            this.ColumnsFormToggle.Name = "ColumnsFormToggle";
            this.ColumnsFormToggle.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleColumnsForm);
            // 
            // removeItem
            // 
            this.removeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.removeItem.Hint = "Панель инструментов";
            this.removeItem.Id = 14;
            this.removeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.toolbar;
            this.removeItem.Name = "removeItem";
            this.removeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItemClick);
            // 
            // addMenu
            // 
            this.addMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.addMenu.Id = 13;
            this.addMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupStagesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFirstBandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showDescriptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.expandGroupsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showFooterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dateCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addColumnItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.addBandItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.moveUpItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.applyFilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.bandSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.bandMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem2, true)});
            this.addMenu.Name = "addMenu";
            this.addMenu.GetItemData += new System.EventHandler(this.UpdateMenuState);
            // 
            // groupStagesItem
            // 
            this.groupStagesItem.Caption = "Показать панель инструментов";
            this.groupStagesItem.Id = 9;
            this.groupStagesItem.Name = "groupStagesItem";
            this.groupStagesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFocusedRowChangedClick);
            // 
            // showFirstBandItem
            // 
            this.showFirstBandItem.BindableChecked = true;
            this.showFirstBandItem.Caption = "Закрыть панель поиска";
            this.showFirstBandItem.Checked = true;
            this.showFirstBandItem.Id = 67;
            this.showFirstBandItem.Name = "showFirstBandItem";
            this.showFirstBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFirstBandClick);
            // 
            // showDescriptionItem
            // 
            this.showDescriptionItem.BindableChecked = true;
            this.showDescriptionItem.Caption = "с учетом регистра";
            this.showDescriptionItem.Checked = true;
            this.showDescriptionItem.Id = 68;
            this.showDescriptionItem.Name = "showDescriptionItem";
            this.showDescriptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowSecondBandClick);
            // 
            // expandGroupsItem
            // 
            this.expandGroupsItem.BindableChecked = true;
            this.expandGroupsItem.Caption = "по всему слову";
            this.expandGroupsItem.Checked = true;
            this.expandGroupsItem.Id = 168;
            this.expandGroupsItem.Name = "expandGroupsItem";
            // 
            // refreshItem
            // 
            this.refreshItem.Caption = "Искать текст в";
            this.refreshItem.Id = 22;
            this.refreshItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.footerHiddenItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.footerSummaryItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.footerAlwaysItem)});
            this.refreshItem.Name = "refreshItem";
            // 
            // footerHiddenItem
            // 
            this.footerHiddenItem.Caption = "тексте скрипта";
            this.footerHiddenItem.GroupIndex = 1;
            this.footerHiddenItem.Id = 23;
            this.footerHiddenItem.Name = "footerHiddenItem";
            this.footerHiddenItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterItemClick);
            // 
            // footerSummaryItem
            // 
            this.footerSummaryItem.Caption = "комментариях";
            this.footerSummaryItem.GroupIndex = 1;
            this.footerSummaryItem.Id = 24;
            this.footerSummaryItem.Name = "footerSummaryItem";
            this.footerSummaryItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterItemClick);
            // 
            // footerAlwaysItem
            // 
            this.footerAlwaysItem.Caption = "переменных скрипта";
            this.footerAlwaysItem.GroupIndex = 1;
            this.footerAlwaysItem.Id = 25;
            this.footerAlwaysItem.Name = "footerAlwaysItem";
            this.footerAlwaysItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupFooterItemClick);
            // 
            // showFooterItem
            // 
            this.showFooterItem.Caption = "Основные";
            this.showFooterItem.Id = 19;
            this.showFooterItem.Name = "showFooterItem";
            this.showFooterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFooterClick);
            // 
            // dateCheckItem
            // 
            this.dateCheckItem.Caption = global::ResourceStrings.DecryptString("", 59951);
            this.dateCheckItem.Id = 26;
            this.dateCheckItem.Name = "dateCheckItem";
            // 
            // addColumnItem
            // 
            this.addColumnItem.Caption = global::ResourceStrings.DecryptString("", 61881);
            this.addColumnItem.Id = 11;
            this.addColumnItem.Name = "addColumnItem";
            this.addColumnItem.ShortcutKeyDisplayString = global::ResourceStrings.DecryptString("", 61316);
            this.addColumnItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionItemClick);
            // 
            // addBandItem
            // 
            this.addBandItem.Caption = global::ResourceStrings.DecryptString("", 63388);
            this.addBandItem.Id = 12;
            this.addBandItem.Name = "addBandItem";
            this.addBandItem.ShortcutKeyDisplayString = global::ResourceStrings.DecryptString("", 59072);
            this.addBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPositionItemClick);
            // 
            // moveUpItem
            // 
            this.moveUpItem.Caption = "Предварительный просмотр";
            this.moveUpItem.Id = 27;
            this.moveUpItem.Name = "moveUpItem";
            this.moveUpItem.ShortcutKeyDisplayString = "Ctrl+F2";
            this.moveUpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopySelectedRowsClick);
            // 
            // applyFilterItem
            // 
            this.applyFilterItem.Caption = "Настройка просмотра печатной версии";
            this.applyFilterItem.Id = 66;
            this.applyFilterItem.Name = "applyFilterItem";
            this.applyFilterItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RunReportForSelectedStages);
            // 
            // filterMenu
            // 
            this.filterMenu.Caption = "Печать";
            this.filterMenu.Id = 59;
            this.filterMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pointButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.circleRadiusEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.polylineButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.polylineDeviationEditItem)});
            this.filterMenu.Name = "filterMenu";
            // 
            // pointButton
            // 
            this.pointButton.Caption = "Временной интервал:";
            this.pointButton.Id = 62;
            this.pointButton.Name = "pointButton";
            this.pointButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedStagesToKml);
            // 
            // circleRadiusEditItem
            // 
            this.circleRadiusEditItem.Caption = "Левое поле:";
            this.circleRadiusEditItem.Edit = this.circleRadiusEditor;
            this.circleRadiusEditItem.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.circleRadiusEditItem.EditWidth = 60;
            this.circleRadiusEditItem.Id = 61;
            this.circleRadiusEditItem.Name = "circleRadiusEditItem";
            // 
            // circleRadiusEditor
            // 
            this.circleRadiusEditor.AutoHeight = false;
            this.circleRadiusEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.circleRadiusEditor.IsFloatValue = false;
            this.circleRadiusEditor.Mask.EditMask = "N00";
            this.circleRadiusEditor.Mask.UseMaskAsDisplayFormat = true;
            this.circleRadiusEditor.MaxLength = 4;
            this.circleRadiusEditor.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.circleRadiusEditor.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.circleRadiusEditor.Name = "circleRadiusEditor";
            // 
            // polylineButton
            // 
            this.polylineButton.Caption = global::ResourceStrings.DecryptString("", 60440);
            this.polylineButton.Id = 60;
            this.polylineButton.Name = "polylineButton";
            this.polylineButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportSelectedStagesToKml);
            // 
            // polylineDeviationEditItem
            // 
            this.polylineDeviationEditItem.Caption = "Верхнее поле:";
            this.polylineDeviationEditItem.Edit = this.polylineDeviationEditor;
            this.polylineDeviationEditItem.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.polylineDeviationEditItem.EditWidth = 60;
            this.polylineDeviationEditItem.Id = 65;
            this.polylineDeviationEditItem.Name = "polylineDeviationEditItem";
            // 
            // polylineDeviationEditor
            // 
            this.polylineDeviationEditor.AutoHeight = false;
            this.polylineDeviationEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.polylineDeviationEditor.IsFloatValue = false;
            this.polylineDeviationEditor.Mask.EditMask = "N00";
            this.polylineDeviationEditor.Mask.UseMaskAsDisplayFormat = true;
            this.polylineDeviationEditor.MaxLength = 3;
            this.polylineDeviationEditor.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.polylineDeviationEditor.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.polylineDeviationEditor.Name = "polylineDeviationEditor";
            // 
            // bandSubItem
            // 
            this.bandSubItem.Caption = "по размеру всех объектов";
            this.bandSubItem.Id = 34;
            this.bandSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.alignLeftItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.alignRightItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.alignCenterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearItem)});
            this.bandSubItem.Name = "bandSubItem";
            // 
            // alignLeftItem
            // 
            this.alignLeftItem.Caption = global::ResourceStrings.DecryptString("", 58303);
            this.alignLeftItem.Id = 35;
            this.alignLeftItem.Name = "alignLeftItem";
            // 
            // alignRightItem
            // 
            this.alignRightItem.Caption = "Панель инструментов";
            this.alignRightItem.Id = 36;
            this.alignRightItem.Name = "alignRightItem";
            // 
            // alignCenterItem
            // 
            this.alignCenterItem.Caption = global::ResourceStrings.DecryptString("", 60247);
            this.alignCenterItem.Id = 37;
            this.alignCenterItem.Name = "alignCenterItem";
            // 
            // exportItem
            // 
            this.exportItem.Caption = global::ResourceStrings.DecryptString("", 62979);
            this.exportItem.Id = 38;
            this.exportItem.Name = "exportItem";
            // 
            // printItem
            // 
            this.printItem.Caption = global::ResourceStrings.DecryptString("", 61125);
            this.printItem.Id = 39;
            this.printItem.Name = "printItem";
            // 
            // copyItem
            // 
            this.copyItem.Caption = global::ResourceStrings.DecryptString("", 62799);
            this.copyItem.Id = 40;
            this.copyItem.Name = "copyItem";
            // 
            // pasteItem
            // 
            this.pasteItem.Caption = global::ResourceStrings.DecryptString("", 59570);
            this.pasteItem.Id = 41;
            this.pasteItem.Name = "pasteItem";
            // 
            // selectAllItem
            // 
            this.selectAllItem.Caption = global::ResourceStrings.DecryptString("", 59963);
            this.selectAllItem.Id = 42;
            this.selectAllItem.Name = "selectAllItem";
            // 
            // clearItem
            // 
            this.clearItem.Caption = global::ResourceStrings.DecryptString("", 59113);
            this.clearItem.Id = 43;
            this.clearItem.Name = "clearItem";
            // 
            // bandMenuItem
            // 
            this.bandMenuItem.Caption = "Cохранить в Excel";
            this.bandMenuItem.Id = 28;
            this.bandMenuItem.Name = "bandMenuItem";
            // 
            // refreshItem2
            // 
            this.refreshItem2.Caption = global::ResourceStrings.DecryptString("", 57936);
            this.refreshItem2.Id = 72;
            this.refreshItem2.Name = "refreshItem2";
            this.refreshItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowStageTabsOptions);
            // 
            // filterBar
            // 
            this.filterBar.BarName = "Автоматическая перерисовка стадий";
            this.filterBar.DockCol = 0;
            this.filterBar.DockRow = 1;
            this.filterBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.filterBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.filterBoolEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.boolOffItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterMaxEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.boolFilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterListEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.driverFilterItem)});
            this.filterBar.OptionsBar.AllowQuickCustomization = false;
            this.filterBar.OptionsBar.DisableCustomization = true;
            this.filterBar.OptionsBar.DrawDragBorder = false;
            this.filterBar.OptionsBar.UseWholeRow = true;
            this.filterBar.Text = "Автоматическая перерисовка стадий";
            this.filterBar.Visible = false;
            // 
            // filterBoolEditItem
            // 
            this.filterBoolEditItem.Caption = global::ResourceStrings.DecryptString("", 59874);
            this.filterBoolEditItem.Edit = this.filterBoolEditor;
            this.filterBoolEditItem.EditWidth = 229;
            this.filterBoolEditItem.Id = 56;
            this.filterBoolEditItem.Name = "filterBoolEditItem";
            this.filterBoolEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // filterBoolEditor
            // 
            this.filterBoolEditor.AutoHeight = false;
            this.filterBoolEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterBoolEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 63684), global::ResourceStrings.DecryptString("", 63684))});
            this.filterBoolEditor.DisplayMember = global::ResourceStrings.DecryptString("", 63684);
            this.filterBoolEditor.Name = "filterBoolEditor";
            this.filterBoolEditor.NullText = "";
            this.filterBoolEditor.ShowFooter = false;
            this.filterBoolEditor.ShowHeader = false;
            this.filterBoolEditor.ShowLines = false;
            this.filterBoolEditor.EditValueChanged += new System.EventHandler(this.LookUpEditValueChanged);
            // 
            // boolOffItem
            // 
            this.boolOffItem.Caption = global::ResourceStrings.DecryptString("", 60349);
            this.boolOffItem.Edit = this.filterMinEditor;
            this.boolOffItem.EditWidth = 70;
            this.boolOffItem.Id = 45;
            this.boolOffItem.Name = "boolOffItem";
            this.boolOffItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.boolOffItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMinEditor
            // 
            this.filterMinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMinEditor.AutoHeight = false;
            this.filterMinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.filterMinEditor.Name = "filterMinEditor";
            this.filterMinEditor.EditValueChanged += new System.EventHandler(this.OnLowerBoundChanged);
            // 
            // filterMaxEditItem
            // 
            this.filterMaxEditItem.Caption = global::ResourceStrings.DecryptString("", 60321);
            this.filterMaxEditItem.Edit = this.filterMaxEditor;
            this.filterMaxEditItem.EditWidth = 70;
            this.filterMaxEditItem.Id = 47;
            this.filterMaxEditItem.Name = "filterMaxEditItem";
            this.filterMaxEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.filterMaxEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterMaxEditor
            // 
            this.filterMaxEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.filterMaxEditor.AutoHeight = false;
            this.filterMaxEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterMaxEditor.Mask.UseMaskAsDisplayFormat = true;
            this.filterMaxEditor.Name = "filterMaxEditor";
            this.filterMaxEditor.EditValueChanged += new System.EventHandler(this.OnUpperBoundChanged);
            // 
            // boolFilterItem
            // 
            this.boolFilterItem.Edit = this.filterBoolLookUpEditor;
            this.boolFilterItem.EditWidth = 100;
            this.boolFilterItem.Id = 58;
            this.boolFilterItem.Name = "boolFilterItem";
            this.boolFilterItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterBoolLookUpEditor
            // 
            this.filterBoolLookUpEditor.AutoHeight = false;
            this.filterBoolLookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterBoolLookUpEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.DecryptString("", 63684), global::ResourceStrings.DecryptString("", 63684))});
            this.filterBoolLookUpEditor.DisplayMember = global::ResourceStrings.DecryptString("", 63684);
            this.filterBoolLookUpEditor.DropDownRows = 3;
            this.filterBoolLookUpEditor.Name = "filterBoolLookUpEditor";
            this.filterBoolLookUpEditor.NullText = "";
            this.filterBoolLookUpEditor.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.filterBoolLookUpEditor.PopupSizeable = false;
            this.filterBoolLookUpEditor.ShowFooter = false;
            this.filterBoolLookUpEditor.ShowHeader = false;
            this.filterBoolLookUpEditor.ShowLines = false;
            this.filterBoolLookUpEditor.EditValueChanged += new System.EventHandler(this.OnSelectedValueChanged);
            // 
            // filterListEditItem
            // 
            this.filterListEditItem.AutoFillWidth = true;
            this.filterListEditItem.Edit = this.filterListEditor;
            this.filterListEditItem.Id = 71;
            this.filterListEditItem.Name = "filterListEditItem";
            this.filterListEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterListEditor
            // 
            this.filterListEditor.AutoHeight = false;
            this.filterListEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterListEditor.DisplayMember = global::ResourceStrings.DecryptString("", 63684);
            this.filterListEditor.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.filterListEditor.Name = "filterListEditor";
            this.filterListEditor.ShowButtons = false;
            this.filterListEditor.ShowPopupCloseButton = false;
            this.filterListEditor.ValueMember = global::ResourceStrings.DecryptString("", 58477);
            this.filterListEditor.EditValueChanged += new System.EventHandler(this.OnFilterRefresh);
            this.filterListEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.FormatGroupDisplayText);
            // 
            // driverFilterItem
            // 
            this.driverFilterItem.AutoFillWidth = true;
            this.driverFilterItem.Edit = this.filterCheckedComboEditor;
            this.driverFilterItem.EditWidth = 200;
            this.driverFilterItem.Id = 69;
            this.driverFilterItem.Name = "driverFilterItem";
            this.driverFilterItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // filterCheckedComboEditor
            // 
            this.filterCheckedComboEditor.AutoHeight = false;
            this.filterCheckedComboEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterCheckedComboEditor.DisplayMember = global::ResourceStrings.DecryptString("", 63684);
            this.filterCheckedComboEditor.EditValueType = DevExpress.XtraEditors.Repository.EditValueTypeCollection.List;
            this.filterCheckedComboEditor.Name = "filterCheckedComboEditor";
            this.filterCheckedComboEditor.ShowButtons = false;
            this.filterCheckedComboEditor.ShowPopupCloseButton = false;
            this.filterCheckedComboEditor.ValueMember = global::ResourceStrings.DecryptString("", 58477);
            this.filterCheckedComboEditor.EditValueChanged += new System.EventHandler(this.OnFilterRefresh);
            this.filterCheckedComboEditor.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.FormatStageDisplayText);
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
            // editBandItem
            // 
            this.editBandItem.Caption = "Ориентация печатной страницы";
            this.editBandItem.Id = 32;
            this.editBandItem.Name = "editBandItem";
            this.editBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddBandOrColumnClick);
            // 
            // deleteBandItem
            // 
            this.deleteBandItem.Caption = "по размеру выделенных объектов";
            this.deleteBandItem.Id = 33;
            this.deleteBandItem.Name = "deleteBandItem";
            this.deleteBandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveBandOrColumnClick);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControl.Location = new System.Drawing.Point(0, 47);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.imageComboEditor});
            this.gridControl.Size = new System.Drawing.Size(1055, 238);
            this.gridControl.TabIndex = 0;
            this.gridControl.Tag = "";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.gridControl.DoubleClick += new System.EventHandler(this.OnViewerItemClick);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            this.gridControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseMove);
            this.gridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.bandedGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.firstBand,
            this.descriptionBand});
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.ValueColumn,
            this.NameColumn,
            this.UnitColumn});
            this.bandedGridView.DetailHeight = 404;
            this.bandedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.GroupFormat = " ";
            this.bandedGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", this.NameColumn, "(Элементов: {0})")});
            this.bandedGridView.Images = this.images;
            this.bandedGridView.Name = "bandedGridView";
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
            this.bandedGridView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.UpdateBandPanelHeight);
            this.bandedGridView.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.OnGridDragObjectDrop);
            this.bandedGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.OnGridDragObjectOver);
            this.bandedGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.bandedGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnStatusRowCustomDraw);
            this.bandedGridView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.OnCustomSummaryCalculate);
            this.bandedGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.bandedGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.OnCustomColumnSort);
            // 
            // firstBand
            // 
            this.firstBand.AppearanceHeader.Options.UseTextOptions = true;
            this.firstBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.firstBand.Caption = "Значение";
            this.firstBand.Columns.Add(this.ValueColumn);
            this.firstBand.Columns.Add(this.NameColumn);
            this.firstBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.firstBand.MinWidth = 12;
            this.firstBand.Name = "firstBand";
            this.firstBand.OptionsBand.AllowMove = false;
            this.firstBand.VisibleIndex = 0;
            this.firstBand.Width = 116;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueColumn.ColumnEdit = this.imageComboEditor;
            this.ValueColumn.FieldName = "Value";
            this.ValueColumn.MinWidth = 23;
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.OptionsColumn.AllowMove = false;
            this.ValueColumn.OptionsColumn.AllowSize = false;
            this.ValueColumn.OptionsColumn.FixedWidth = true;
            this.ValueColumn.OptionsColumn.ShowCaption = false;
            this.ValueColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ValueColumn.Visible = true;
            this.ValueColumn.Width = 23;
            // 
            // imageComboEditor
            // 
            this.imageComboEditor.AutoHeight = false;
            this.imageComboEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imageComboEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0)});
            this.imageComboEditor.Name = "imageComboEditor";
            this.imageComboEditor.SmallImages = this.menuImages;
            // 
            // menuImages
            // 
            this.menuImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(managerForMethod.GetObject("imageCollection2.ImageStream")));
            // 
            // NameColumn
            // 
            this.NameColumn.AppearanceCell.Options.UseTextOptions = true;
            this.NameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.NameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.NameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.NameColumn.FieldName = "Name";
            this.NameColumn.MinWidth = 23;
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.OptionsColumn.AllowMove = false;
            this.NameColumn.OptionsColumn.ShowCaption = false;
            this.NameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "(Элементов: {0})")});
            this.NameColumn.Visible = true;
            this.NameColumn.Width = 93;
            // 
            // descriptionBand
            // 
            this.descriptionBand.AppearanceHeader.Options.UseTextOptions = true;
            this.descriptionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.descriptionBand.Caption = "Имя данных";
            this.descriptionBand.Columns.Add(this.UnitColumn);
            this.descriptionBand.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.descriptionBand.MinWidth = 12;
            this.descriptionBand.Name = "descriptionBand";
            this.descriptionBand.OptionsBand.AllowMove = false;
            this.descriptionBand.VisibleIndex = 1;
            this.descriptionBand.Width = 117;
            // 
            // UnitColumn
            // 
            this.UnitColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.UnitColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UnitColumn.FieldName = "Name";
            this.UnitColumn.MinWidth = 23;
            this.UnitColumn.Name = "UnitColumn";
            this.UnitColumn.OptionsColumn.AllowMove = false;
            this.UnitColumn.OptionsColumn.ShowCaption = false;
            this.UnitColumn.Visible = true;
            this.UnitColumn.Width = 117;
            // 
            // images
            // 
            this.images.ImageSize = new System.Drawing.Size(12, 11);
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(managerForMethod.GetObject("imageCollection1.ImageStream")));
            this.images.InsertImage(global::ZennoDor.UI.Properties.Resources.closed, "065e2762-c735-4a5b-8865-52b3a9f19d9c", typeof(global::ZennoDor.UI.Properties.Resources), 0);
            this.images.Images.SetKeyName(0, "065e2762-c735-4a5b-8865-52b3a9f19d9c");
            // 
            // contextMenu
            // 
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Popup += new System.EventHandler(this.UpdateMenuState);
            // 
            // bandMenu
            // 
            this.bandMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editBandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBandItem)});
            this.bandMenu.Manager = this.barManager;
            this.bandMenu.Name = "bandMenu";
            // 
            // filterEditItem
            // 
            this.filterEditItem.Caption = "Найти";
            this.filterEditItem.Edit = null;
            this.filterEditItem.EditWidth = 250;
            this.filterEditItem.Id = 15;
            this.filterEditItem.Name = "filterEditItem";
            this.filterEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.filterEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // zoomOutItem
            // 
            this.zoomOutItem.Caption = "Предварительный просмотр";
            this.zoomOutItem.Id = 27;
            this.zoomOutItem.Name = "zoomOutItem";
            this.zoomOutItem.ShortcutKeyDisplayString = "Ctrl+F2";
            // 
            // StagesViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeNodePopup);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "StagesViewerControl";
            this.Size = new System.Drawing.Size(1055, 285);
            this.Load += new System.EventHandler(this.InitializeFilterItems);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNodeEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNodePopup)).EndInit();
            this.treeNodePopup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stagesTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.circleRadiusEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polylineDeviationEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterMaxEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterBoolLookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterListEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterCheckedComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
