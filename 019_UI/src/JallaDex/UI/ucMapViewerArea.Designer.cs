namespace JallaDex.UI
{
    partial class ucMapViewerArea
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.hideTimer = new System.Windows.Forms.Timer(this.components);
            this.hoverTimer = new System.Windows.Forms.Timer(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.zoomInItem = new DevExpress.XtraBars.BarButtonItem();
            this.zoomOutItem = new DevExpress.XtraBars.BarButtonItem();
            this.fitToViewItem = new DevExpress.XtraBars.BarButtonItem();
            this.resetViewItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyDetailsItem = new DevExpress.XtraBars.BarButtonItem();
            this.nameItemSecondary = new DevExpress.XtraBars.BarEditItem();
            this.zoomEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.viewSubItem = new DevExpress.XtraBars.BarSubItem();
            this.nameItemPrimary = new DevExpress.XtraBars.BarEditItem();
            this.scaleEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.showGridItem = new DevExpress.XtraBars.BarButtonItem();
            this.layersSubItem = new DevExpress.XtraBars.BarSubItem();
            this.showImageItem = new DevExpress.XtraBars.BarButtonItem();
            this.toolsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.selectToolItem = new DevExpress.XtraBars.BarButtonItem();
            this.panToolItem = new DevExpress.XtraBars.BarButtonItem();
            this.measureSubItem = new DevExpress.XtraBars.BarSubItem();
            this.carsItem = new DevExpress.XtraBars.BarEditItem();
            this.lineWidthRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.printItem = new DevExpress.XtraBars.BarButtonItem();
            this.opacityEditItem = new DevExpress.XtraBars.BarEditItem();
            this.opacityRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.clearItem = new DevExpress.XtraBars.BarButtonItem();
            this.undoItem = new DevExpress.XtraBars.BarButtonItem();
            this.unitsSubItem = new DevExpress.XtraBars.BarSubItem();
            this.statusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.distanceEditItem = new DevExpress.XtraBars.BarEditItem();
            this.distanceRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.areaEditItem = new DevExpress.XtraBars.BarEditItem();
            this.areaRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.coordinateStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.angleEditItem = new DevExpress.XtraBars.BarEditItem();
            this.angleRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.speedEditItem = new DevExpress.XtraBars.BarEditItem();
            this.speedRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.geometrySubItem = new DevExpress.XtraBars.BarSubItem();
            this.bufferEditItem = new DevExpress.XtraBars.BarEditItem();
            this.bufferRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.closePolygonItem = new DevExpress.XtraBars.BarButtonItem();
            this.centerOnObjectItem = new DevExpress.XtraBars.BarButtonItem();
            this.fullExtentItem = new DevExpress.XtraBars.BarButtonItem();
            this.bookmarksSubItem = new DevExpress.XtraBars.BarSubItem();
            this.bookmarkEditItem = new DevExpress.XtraBars.BarEditItem();
            this.bookmarkRepository = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.copySubItem = new DevExpress.XtraBars.BarSubItem();
            this.copyCoordinatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyAddressItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyObjectItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.showLabelsItem = new DevExpress.XtraBars.BarCheckItem();
            this.colorEditItem = new DevExpress.XtraBars.BarEditItem();
            this.colorRepository = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.saveImageItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyToClipboardItem = new DevExpress.XtraBars.BarButtonItem();
            this.saveDataItem = new DevExpress.XtraBars.BarButtonItem();
            this.chooseFolderItem = new DevExpress.XtraBars.BarButtonItem();
            this.zoomToSelectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.zoomToLayerItem = new DevExpress.XtraBars.BarButtonItem();
            this.editSubItem = new DevExpress.XtraBars.BarSubItem();
            this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.rotateItem = new DevExpress.XtraBars.BarButtonItem();
            this.renameItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyDetailsItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.zoomTrackBarRepository = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.exportNameRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mainPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.contextPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.delayTimer = new System.Windows.Forms.Timer(this.components);
            this.rightClickPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imageSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.dataSaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tooltipTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportNameRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightClickPopupMenu)).BeginInit();
            this.SuspendLayout();
            //this.hideTimer
            this.hideTimer.Interval = 3000;
            this.hideTimer.Tick += new System.EventHandler(this.OnMenuTimerTick);
            //this.hoverTimer
            this.hoverTimer.Interval = 300;
            this.hoverTimer.Tick += new System.EventHandler(this.OnHoverTimerTick);
            //this.barManager
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.zoomInItem,
            this.zoomOutItem,
            this.fitToViewItem,
            this.resetViewItem,
            this.copyDetailsItem,
            this.nameItemSecondary,
            this.viewSubItem,
            this.nameItemPrimary,
            this.showGridItem,
            this.layersSubItem,
            this.showImageItem,
            this.toolsSubItem,
            this.selectToolItem,
            this.panToolItem,
            this.measureSubItem,
            this.carsItem,
            this.exportItem,
            this.printItem,
            this.opacityEditItem,
            this.clearItem,
            this.undoItem,
            this.unitsSubItem,
            this.statusStaticItem,
            this.distanceEditItem,
            this.areaEditItem,
            this.coordinateStaticItem,
            this.angleEditItem,
            this.speedEditItem,
            this.geometrySubItem,
            this.bufferEditItem,
            this.closePolygonItem,
            this.centerOnObjectItem,
            this.fullExtentItem,
            this.bookmarksSubItem,
            this.bookmarkEditItem,
            this.copySubItem,
            this.copyCoordinatesItem,
            this.copyAddressItem,
            this.copyObjectItem,
            this.pasteItem,
            this.saveImageItem,
            this.copyToClipboardItem,
            this.saveDataItem,
            this.chooseFolderItem,
            this.zoomToSelectionItem,
            this.zoomToLayerItem,
            this.editSubItem,
            this.deleteItem,
            this.renameItem,
            this.moveItem,
            this.rotateItem,
            this.colorEditItem,
            this.showLabelsItem,
            this.copyDetailsItem2});
            this.barManager.MaxItemId = 62;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.zoomEditRepository,
            this.scaleEditRepository,
            this.zoomTrackBarRepository,
            this.lineWidthRepository,
            this.exportNameRepository,
            this.opacityRepository,
            this.distanceRepository,
            this.areaRepository,
            this.angleRepository,
            this.speedRepository,
            this.bufferRepository,
            this.bookmarkRepository,
            this.colorRepository});
            //this.topDock
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.topDock.Size = new System.Drawing.Size(569, 0);
            //this.bottomDock
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 362);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bottomDock.Size = new System.Drawing.Size(569, 0);
            //this.leftDock
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.leftDock.Size = new System.Drawing.Size(0, 362);
            //this.rightDock
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(569, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rightDock.Size = new System.Drawing.Size(0, 362);
            //this.zoomInItem
            this.zoomInItem.Caption = StringTable.Lookup(10541);
            this.zoomInItem.Id = 0;
            this.zoomInItem.Name = StringTable.Lookup(10520);
            this.zoomInItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAflItemClick);
            //this.zoomOutItem
            this.zoomOutItem.Caption = StringTable.Lookup(10505);
            this.zoomOutItem.Id = 1;
            this.zoomOutItem.Name = StringTable.Lookup(10491);
            this.zoomOutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAfmItemClick);
            //this.fitToViewItem
            this.fitToViewItem.Caption = StringTable.Lookup(10475);
            this.fitToViewItem.Id = 2;
            this.fitToViewItem.Name = StringTable.Lookup(8854);
            this.fitToViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAfnItemClick);
            //this.resetViewItem
            this.resetViewItem.Caption = StringTable.Lookup(8860);
            this.resetViewItem.Id = 3;
            this.resetViewItem.Name = StringTable.Lookup(8818);
            this.resetViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAfuItemClick);
            //this.copyDetailsItem
            this.copyDetailsItem.Caption = StringTable.Lookup(8811);
            this.copyDetailsItem.Id = 4;
            this.copyDetailsItem.Name = StringTable.Lookup(8778);
            this.copyDetailsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgaItemClick);
            //this.nameItemSecondary
            this.nameItemSecondary.Caption = StringTable.Lookup(10330);
            this.nameItemSecondary.Edit = this.zoomEditRepository;
            this.nameItemSecondary.EditWidth = 100;
            this.nameItemSecondary.Id = 5;
            this.nameItemSecondary.Name = StringTable.Lookup(8760);
            //this.zoomEditRepository
            this.zoomEditRepository.AutoHeight = false;
            this.zoomEditRepository.Name = StringTable.Lookup(8723);
            this.zoomEditRepository.NullText = StringTable.Lookup(8709);
            //this.viewSubItem
            this.viewSubItem.Caption = StringTable.Lookup(8691);
            this.viewSubItem.Id = 6;
            this.viewSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.nameItemPrimary),
            new DevExpress.XtraBars.LinkPersistInfo(this.showGridItem, true)});
            this.viewSubItem.Name = StringTable.Lookup(10339);
            //this.nameItemPrimary
            this.nameItemPrimary.Caption = StringTable.Lookup(10330);
            this.nameItemPrimary.Edit = this.scaleEditRepository;
            this.nameItemPrimary.EditWidth = 200;
            this.nameItemPrimary.Id = 7;
            this.nameItemPrimary.Name = StringTable.Lookup(10332);
            //this.scaleEditRepository
            this.scaleEditRepository.AutoHeight = false;
            this.scaleEditRepository.Name = StringTable.Lookup(10294);
            //this.showGridItem
            this.showGridItem.Caption = StringTable.Lookup(10287);
            this.showGridItem.Id = 10;
            this.showGridItem.Name = StringTable.Lookup(10263);
            this.showGridItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgcItemClick);
            //this.layersSubItem
            this.layersSubItem.Caption = StringTable.Lookup(10254);
            this.layersSubItem.Id = 13;
            this.layersSubItem.Name = StringTable.Lookup(12281);
            //this.showImageItem
            this.showImageItem.Caption = StringTable.Lookup(12261);
            this.showImageItem.Id = 14;
            this.showImageItem.Name = StringTable.Lookup(12240);
            this.showImageItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAmqItemClick);
            //this.toolsSubItem
            this.toolsSubItem.Caption = StringTable.Lookup(12261);
            this.toolsSubItem.Id = 15;
            this.toolsSubItem.Name = StringTable.Lookup(10476);
            this.toolsSubItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            //this.selectToolItem
            this.selectToolItem.Caption = StringTable.Lookup(10461);
            this.selectToolItem.Id = 16;
            this.selectToolItem.Name = StringTable.Lookup(10432);
            this.selectToolItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAghItemClick);
            //this.panToolItem
            this.panToolItem.Caption = StringTable.Lookup(10440);
            this.panToolItem.Id = 17;
            this.panToolItem.Name = StringTable.Lookup(10418);
            this.panToolItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleGoToPointClick);
            //this.measureSubItem
            this.measureSubItem.Caption = StringTable.Lookup(10425);
            this.measureSubItem.Id = 18;
            this.measureSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.carsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem, true)});
            this.measureSubItem.Name = StringTable.Lookup(10391);
            //this.carsItem
            this.carsItem.Caption = StringTable.Lookup(10381);
            this.carsItem.Edit = this.lineWidthRepository;
            this.carsItem.EditValue = 5;
            this.carsItem.Id = 19;
            this.carsItem.Name = StringTable.Lookup(10357);
            this.carsItem.EditValueChanged += new System.EventHandler(this.HandleAdjEditValueChanged);
            //this.lineWidthRepository
            this.lineWidthRepository.AutoHeight = false;
            this.lineWidthRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lineWidthRepository.Mask.EditMask = StringTable.Lookup(12041);
            this.lineWidthRepository.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.lineWidthRepository.MinValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.lineWidthRepository.Name = StringTable.Lookup(12046);
            //this.exportItem
            this.exportItem.Caption = StringTable.Lookup(10287);
            this.exportItem.Id = 20;
            this.exportItem.Name = StringTable.Lookup(12027);
            this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgdItemClick);
            //this.printItem
            this.printItem.Caption = StringTable.Lookup(11985);
            this.printItem.Id = 22;
            this.printItem.Name = StringTable.Lookup(11971);
            this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgkItemClick);
            //this.opacityEditItem
            this.opacityEditItem.Caption = StringTable.Lookup(11955);
            this.opacityEditItem.Edit = this.opacityRepository;
            this.opacityEditItem.EditValue = 4;
            this.opacityEditItem.Id = 24;
            this.opacityEditItem.Name = StringTable.Lookup(11939);
            this.opacityEditItem.EditValueChanged += new System.EventHandler(this.HandleAlrEditValueChanged);
            //this.opacityRepository
            this.opacityRepository.AutoHeight = false;
            this.opacityRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.opacityRepository.Mask.EditMask = StringTable.Lookup(12041);
            this.opacityRepository.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.opacityRepository.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.opacityRepository.Name = StringTable.Lookup(11501);
            //this.clearItem
            this.clearItem.Caption = StringTable.Lookup(11462);
            this.clearItem.Id = 25;
            this.clearItem.Name = StringTable.Lookup(11466);
            this.clearItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgiItemClick);
            //this.undoItem
            this.undoItem.Caption = StringTable.Lookup(11443);
            this.undoItem.Id = 26;
            this.undoItem.Name = StringTable.Lookup(11426);
            this.undoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgmItemClick);
            //this.unitsSubItem
            this.unitsSubItem.Caption = StringTable.Lookup(11408);
            this.unitsSubItem.Id = 27;
            this.unitsSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.distanceEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.areaEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.coordinateStaticItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.angleEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.speedEditItem)});
            this.unitsSubItem.Name = StringTable.Lookup(11397);
            //this.statusStaticItem
            this.statusStaticItem.Caption = StringTable.Lookup(11389);
            this.statusStaticItem.Id = 30;
            this.statusStaticItem.Name = StringTable.Lookup(11371);
            //this.distanceEditItem
            this.distanceEditItem.Caption = StringTable.Lookup(11351);
            this.distanceEditItem.Edit = this.distanceRepository;
            this.distanceEditItem.EditValue = 0D;
            this.distanceEditItem.EditWidth = 85;
            this.distanceEditItem.Id = 31;
            this.distanceEditItem.Name = StringTable.Lookup(11554);
            this.distanceEditItem.EditValueChanged += new System.EventHandler(this.HandleGeoCoordinatesEdited);
            //this.distanceRepository
            this.distanceRepository.AutoHeight = false;
            this.distanceRepository.IsFloatValue = false;
            this.distanceRepository.Mask.EditMask = StringTable.Lookup(11539);
            this.distanceRepository.MaxValue = new decimal(new int[] {
            85,
            0,
            0,
            0});
            this.distanceRepository.MinValue = new decimal(new int[] {
            85,
            0,
            0,
            -2147483648});
            this.distanceRepository.Name = StringTable.Lookup(11543);
            //this.areaEditItem
            this.areaEditItem.Caption = StringTable.Lookup(11527);
            this.areaEditItem.Edit = this.areaRepository;
            this.areaEditItem.EditValue = 0D;
            this.areaEditItem.Id = 32;
            this.areaEditItem.Name = StringTable.Lookup(11535);
            this.areaEditItem.EditValueChanged += new System.EventHandler(this.HandleGeoCoordinatesEdited);
            //this.areaRepository
            this.areaRepository.AutoHeight = false;
            this.areaRepository.Mask.EditMask = StringTable.Lookup(11512);
            this.areaRepository.MaxValue = new decimal(new int[] {
            59999999,
            0,
            0,
            393216});
            this.areaRepository.Name = StringTable.Lookup(11517);
            //this.coordinateStaticItem
            this.coordinateStaticItem.Caption = StringTable.Lookup(9093);
            this.coordinateStaticItem.Id = 33;
            this.coordinateStaticItem.Name = StringTable.Lookup(9074);
            //this.angleEditItem
            this.angleEditItem.Caption = StringTable.Lookup(11351);
            this.angleEditItem.Edit = this.angleRepository;
            this.angleEditItem.EditValue = 0D;
            this.angleEditItem.Id = 34;
            this.angleEditItem.Name = StringTable.Lookup(9085);
            this.angleEditItem.EditValueChanged += new System.EventHandler(this.HandleGeoCoordinatesEdited);
            //this.angleRepository
            this.angleRepository.AutoHeight = false;
            this.angleRepository.IsFloatValue = false;
            this.angleRepository.Mask.EditMask = StringTable.Lookup(11539);
            this.angleRepository.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.angleRepository.MinValue = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.angleRepository.Name = StringTable.Lookup(9069);
            //this.speedEditItem
            this.speedEditItem.Caption = StringTable.Lookup(11527);
            this.speedEditItem.Edit = this.speedRepository;
            this.speedEditItem.EditValue = 0D;
            this.speedEditItem.Id = 35;
            this.speedEditItem.Name = StringTable.Lookup(9052);
            this.speedEditItem.EditValueChanged += new System.EventHandler(this.HandleGeoCoordinatesEdited);
            //this.speedRepository
            this.speedRepository.AutoHeight = false;
            this.speedRepository.Mask.EditMask = StringTable.Lookup(11512);
            this.speedRepository.MaxValue = new decimal(new int[] {
            59999999,
            0,
            0,
            393216});
            this.speedRepository.Name = StringTable.Lookup(8683);
            //this.geometrySubItem
            this.geometrySubItem.Caption = StringTable.Lookup(8666);
            this.geometrySubItem.Id = 36;
            this.geometrySubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bufferEditItem)});
            this.geometrySubItem.Name = StringTable.Lookup(8644);
            //this.bufferEditItem
            this.bufferEditItem.Caption = StringTable.Lookup(8628);
            this.bufferEditItem.Edit = this.bufferRepository;
            this.bufferEditItem.EditValue = 1;
            this.bufferEditItem.EditWidth = 85;
            this.bufferEditItem.Id = 37;
            this.bufferEditItem.Name = StringTable.Lookup(8609);
            this.bufferEditItem.EditValueChanged += new System.EventHandler(this.HandleAgrValueChanged);
            //this.bufferRepository
            this.bufferRepository.AutoHeight = false;
            this.bufferRepository.IsFloatValue = false;
            this.bufferRepository.Mask.EditMask = StringTable.Lookup(11539);
            this.bufferRepository.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.bufferRepository.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.bufferRepository.Name = StringTable.Lookup(8593);
            //this.closePolygonItem
            this.closePolygonItem.Caption = StringTable.Lookup(8576);
            this.closePolygonItem.Id = 38;
            this.closePolygonItem.Name = StringTable.Lookup(8574);
            this.closePolygonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAfvItemClick);
            //this.centerOnObjectItem
            this.centerOnObjectItem.Caption = StringTable.Lookup(8539);
            this.centerOnObjectItem.Id = 39;
            this.centerOnObjectItem.Name = StringTable.Lookup(8516);
            this.centerOnObjectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAhbItemClick);
            //this.fullExtentItem
            this.fullExtentItem.Caption = StringTable.Lookup(8505);
            this.fullExtentItem.Id = 40;
            this.fullExtentItem.Name = StringTable.Lookup(8486);
            this.fullExtentItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAhfItemClick);
            //this.bookmarksSubItem
            this.bookmarksSubItem.Caption = StringTable.Lookup(8464);
            this.bookmarksSubItem.Id = 41;
            this.bookmarksSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bookmarkEditItem)});
            this.bookmarksSubItem.Name = StringTable.Lookup(8452);
            //this.bookmarkEditItem
            this.bookmarkEditItem.Caption = StringTable.Lookup(8443);
            this.bookmarkEditItem.Edit = this.bookmarkRepository;
            this.bookmarkEditItem.EditValue = 1;
            this.bookmarkEditItem.EditWidth = 85;
            this.bookmarkEditItem.Id = 42;
            this.bookmarkEditItem.Name = StringTable.Lookup(9036);
            this.bookmarkEditItem.EditValueChanged += new System.EventHandler(this.HandleAgsValueChanged);
            //this.bookmarkRepository
            this.bookmarkRepository.AutoHeight = false;
            this.bookmarkRepository.IsFloatValue = false;
            this.bookmarkRepository.Mask.EditMask = StringTable.Lookup(11539);
            this.bookmarkRepository.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.bookmarkRepository.Name = StringTable.Lookup(8995);
            //this.copySubItem
            this.copySubItem.Caption = StringTable.Lookup(8977);
            this.copySubItem.Id = 43;
            this.copySubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyCoordinatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyAddressItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyObjectItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showLabelsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.colorEditItem)});
            this.copySubItem.Name = StringTable.Lookup(8987);
            this.copySubItem.Popup += new System.EventHandler(this.UpdateCopyDetailsItem);
            //this.copyCoordinatesItem
            this.copyCoordinatesItem.Caption = StringTable.Lookup(8966);
            this.copyCoordinatesItem.Id = 44;
            this.copyCoordinatesItem.Name = StringTable.Lookup(8952);
            this.copyCoordinatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleOpenFileItemClick);
            //this.copyAddressItem
            this.copyAddressItem.Caption = StringTable.Lookup(8942);
            this.copyAddressItem.Id = 45;
            this.copyAddressItem.Name = StringTable.Lookup(8906);
            this.copyAddressItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleExportTempFileClick);
            //this.copyObjectItem
            this.copyObjectItem.Caption = StringTable.Lookup(8892);
            this.copyObjectItem.Id = 46;
            this.copyObjectItem.Name = StringTable.Lookup(11703);
            this.copyObjectItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleImportFileClick);
            //this.pasteItem
            this.pasteItem.Caption = StringTable.Lookup(11685);
            this.pasteItem.Id = 47;
            this.pasteItem.Name = StringTable.Lookup(11649);
            this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleExportTempFileNoAdlClick);
            //this.showLabelsItem
            this.showLabelsItem.BindableChecked = true;
            this.showLabelsItem.Caption = StringTable.Lookup(11643);
            this.showLabelsItem.Checked = true;
            this.showLabelsItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.showLabelsItem.Id = 60;
            this.showLabelsItem.Name = StringTable.Lookup(11601);
            this.showLabelsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAtjCheckedChanged);
            //this.colorEditItem
            this.colorEditItem.Caption = StringTable.Lookup(11589);
            this.colorEditItem.Edit = this.colorRepository;
            this.colorEditItem.Enabled = false;
            this.colorEditItem.Id = 59;
            this.colorEditItem.Name = StringTable.Lookup(11598);
            this.colorEditItem.EditValueChanged += new System.EventHandler(this.HandleColorEditValueChanged);
            //this.colorRepository
            this.colorRepository.AutoHeight = false;
            this.colorRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorRepository.Name = StringTable.Lookup(11925);
            this.colorRepository.ShowSystemColors = false;
            //this.saveImageItem
            this.saveImageItem.Caption = StringTable.Lookup(11912);
            this.saveImageItem.Id = 48;
            this.saveImageItem.Name = StringTable.Lookup(11900);
            this.saveImageItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandlePanelStatusItemClick);
            //this.copyToClipboardItem
            this.copyToClipboardItem.Caption = StringTable.Lookup(11860);
            this.copyToClipboardItem.Id = 49;
            this.copyToClipboardItem.Name = StringTable.Lookup(11838);
            this.copyToClipboardItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleResetViewItemClick);
            //this.saveDataItem
            this.saveDataItem.Caption = StringTable.Lookup(11801);
            this.saveDataItem.Id = 50;
            this.saveDataItem.Name = StringTable.Lookup(11785);
            this.saveDataItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAhcItemClick);
            //this.chooseFolderItem
            this.chooseFolderItem.Caption = StringTable.Lookup(11773);
            this.chooseFolderItem.Id = 51;
            this.chooseFolderItem.Name = StringTable.Lookup(11758);
            this.chooseFolderItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleChooseFolderAhhClick);
            //this.zoomToSelectionItem
            this.zoomToSelectionItem.Caption = StringTable.Lookup(11713);
            this.zoomToSelectionItem.Id = 52;
            this.zoomToSelectionItem.Name = StringTable.Lookup(11352);
            this.zoomToSelectionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleCheckGeofenceItemClick);
            //this.zoomToLayerItem
            this.zoomToLayerItem.Caption = StringTable.Lookup(11336);
            this.zoomToLayerItem.Id = 53;
            this.zoomToLayerItem.Name = StringTable.Lookup(11317);
            this.zoomToLayerItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAgeItemClick);
            //this.editSubItem
            this.editSubItem.Caption = StringTable.Lookup(11280);
            this.editSubItem.Id = 54;
            this.editSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseFolderItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.rotateItem)});
            this.editSubItem.Name = StringTable.Lookup(11288);
            //this.deleteItem
            this.deleteItem.Caption = StringTable.Lookup(11278);
            this.deleteItem.Id = 55;
            this.deleteItem.Name = StringTable.Lookup(9215);
            this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleChooseFolderAhiClick);
            //this.rotateItem
            this.rotateItem.Caption = StringTable.Lookup(9170);
            this.rotateItem.Id = 58;
            this.rotateItem.Name = StringTable.Lookup(9157);
            this.rotateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleValidateFileItemClick);
            //this.renameItem
            this.renameItem.Caption = StringTable.Lookup(9149);
            this.renameItem.Id = 56;
            this.renameItem.Name = StringTable.Lookup(9110);
            this.renameItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleAhmItemClick);
            //this.moveItem
            this.moveItem.Caption = StringTable.Lookup(12225);
            this.moveItem.Id = 57;
            this.moveItem.Name = StringTable.Lookup(12151);
            this.moveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleGoToDefaultPointClick);
            //this.copyDetailsItem2
            this.copyDetailsItem2.Caption = StringTable.Lookup(12239);
            this.copyDetailsItem2.Id = 61;
            this.copyDetailsItem2.Name = StringTable.Lookup(12195);
            this.copyDetailsItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyDetailsClick);
            //this.zoomTrackBarRepository
            this.zoomTrackBarRepository.Maximum = 100;
            this.zoomTrackBarRepository.Middle = 50;
            this.zoomTrackBarRepository.Minimum = 1;
            this.zoomTrackBarRepository.Name = StringTable.Lookup(12130);
            //this.exportNameRepository
            this.exportNameRepository.AutoHeight = false;
            this.exportNameRepository.Name = StringTable.Lookup(12182);
            //this.mainPopupMenu
            this.mainPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomInItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomOutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectToolItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.panToolItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.fitToViewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.undoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.unitsSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveImageItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.geometrySubItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bookmarksSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveDataItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.renameItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.centerOnObjectItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.closePolygonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetViewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomToSelectionItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewSubItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.measureSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.zoomToLayerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.editSubItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fullExtentItem, true)});
            this.mainPopupMenu.Manager = this.barManager;
            this.mainPopupMenu.Name = StringTable.Lookup(12127);
            //this.progressPanel
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Gray;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font(StringTable.Lookup(12101), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font(StringTable.Lookup(12101), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Description = StringTable.Lookup(12088);
            this.progressPanel.ImageHorzOffset = 20;
            this.progressPanel.Location = new System.Drawing.Point(197, 143);
            this.progressPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.progressPanel.Name = StringTable.Lookup(12073);
            this.progressPanel.ShowCaption = false;
            this.progressPanel.Size = new System.Drawing.Size(176, 76);
            this.progressPanel.TabIndex = 6;
            this.progressPanel.Visible = false;
            //this.contextPopupMenu
            this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyDetailsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.opacityEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.nameItemSecondary),
            new DevExpress.XtraBars.LinkPersistInfo(this.layersSubItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.showImageItem, true)});
            this.contextPopupMenu.Manager = this.barManager;
            this.contextPopupMenu.Name = StringTable.Lookup(12054);
            //this.delayTimer
            this.delayTimer.Interval = 1000;
            this.delayTimer.Tick += new System.EventHandler(this.OnLeaveFocus);
            //this.rightClickPopupMenu
            this.rightClickPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copySubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyToClipboardItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyDetailsItem2)});
            this.rightClickPopupMenu.Manager = this.barManager;
            this.rightClickPopupMenu.Name = StringTable.Lookup(12034);
            this.rightClickPopupMenu.Popup += new System.EventHandler(this.UpdateCopyDetailsItem);
            //this.imageSaveDialog
            this.imageSaveDialog.DefaultExt = StringTable.Lookup(10632);
            this.imageSaveDialog.Filter = StringTable.Lookup(10610);
            //this.dataSaveDialog
            this.dataSaveDialog.DefaultExt = StringTable.Lookup(10620);
            this.dataSaveDialog.Filter = StringTable.Lookup(10598);
            //this.tooltipTimer
            this.tooltipTimer.Interval = 1500;
            this.tooltipTimer.Tick += new System.EventHandler(this.HandleAutoRefreshToggle);
            //this.ucMapViewerArea
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = StringTable.Lookup(10557);
            this.Size = new System.Drawing.Size(569, 362);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawOverlay);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleMapKeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleMapMouseDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDownArea);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleMapMouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUpArea);
            this.Resize += new System.EventHandler(this.OnInvalidateTick);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineWidthRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distanceRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.areaRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.angleRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bufferRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bookmarkRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomTrackBarRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportNameRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightClickPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
