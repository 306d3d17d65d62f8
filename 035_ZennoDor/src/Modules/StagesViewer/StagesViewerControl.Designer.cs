using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.StagesViewer {
    public partial class StagesViewerControl : System.Windows.Forms.UserControl {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StagesViewerControl));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.beiPopup = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.bciSubsets = new DevExpress.XtraBars.BarCheckItem();
            this.bciRefresh = new DevExpress.XtraBars.BarCheckItem();
            this.bciError = new DevExpress.XtraBars.BarCheckItem();
            this.bciReparse = new DevExpress.XtraBars.BarCheckItem();
            this.bbiFind = new DevExpress.XtraBars.BarButtonItem();
            this.bsiMenu = new DevExpress.XtraBars.BarSubItem();
            this.bciMetadata = new DevExpress.XtraBars.BarCheckItem();
            this.bsiLocate = new DevExpress.XtraBars.BarSubItem();
            this.bciBarcode = new DevExpress.XtraBars.BarCheckItem();
            this.bciNearestSite = new DevExpress.XtraBars.BarCheckItem();
            this.bciMaps = new DevExpress.XtraBars.BarCheckItem();
            this.bciGenerateReport = new DevExpress.XtraBars.BarCheckItem();
            this.bciShortReport = new DevExpress.XtraBars.BarCheckItem();
            this.bbiExportMapInfo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportKml = new DevExpress.XtraBars.BarButtonItem();
            this.bbiIgnoreSelected = new DevExpress.XtraBars.BarButtonItem();
            this.bsiSession = new DevExpress.XtraBars.BarSubItem();
            this.bbiOpenSessionFolder = new DevExpress.XtraBars.BarButtonItem();
            this.beiSpeedLimit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditSpeedLimit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.bbiExportAllPersons = new DevExpress.XtraBars.BarButtonItem();
            this.beiWalkLimit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditWalkLimit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.bsiBatteryChecks = new DevExpress.XtraBars.BarSubItem();
            this.bbiExternalPowerCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExternalPowerMin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInternalBatteryCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiInternalBatteryMin = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMinDateTimeCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMinDateTime = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBatteryBoxCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMemoryCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMemoryCheckValue = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowExport = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit = new DevExpress.XtraBars.Bar();
            this.beiStage = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEditStage = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.beiStartTime = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditStartTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.beiEndTime = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEditEndTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.beiTimeType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEditTimeType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbiShowAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHideAll = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridControlMaster = new DevExpress.XtraGrid.GridControl();
            this.gridViewMaster = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBandFile = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colType = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.colFileName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBandBattery = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colInternal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenuGrid = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenuDevice = new DevExpress.XtraBars.PopupMenu(this.components);
            this.beiStages = new DevExpress.XtraBars.BarEditItem();
            this.bbiIgnore = new DevExpress.XtraBars.BarButtonItem();
            this.bbiIgnoreShort = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditSpeedLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditWalkLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTimeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu,
            this.barEdit});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.beiPopup,
            this.bciRefresh,
            this.bciError,
            this.bciReparse,
            this.bbiFind,
            this.bsiMenu,
            this.bciMetadata,
            this.bsiLocate,
            this.bciBarcode,
            this.bciNearestSite,
            this.bciMaps,
            this.bciGenerateReport,
            this.bciShortReport,
            this.bbiExportMapInfo,
            this.bbiExportKml,
            this.bbiIgnoreSelected,
            this.bsiSession,
            this.bbiOpenSessionFolder,
            this.beiSpeedLimit,
            this.bbiExportAllPersons,
            this.beiWalkLimit,
            this.bbiShowExport,
            this.bbiShowAll,
            this.bbiHideAll,
            this.bsiBatteryChecks,
            this.bbiExternalPowerCheck,
            this.bbiExternalPowerMin,
            this.bbiInternalBatteryCheck,
            this.bbiInternalBatteryMin,
            this.bbiMinDateTimeCheck,
            this.bbiMinDateTime,
            this.bbiBatteryBoxCheck,
            this.bbiMemoryCheck,
            this.bbiMemoryCheckValue,
            this.beiStartTime,
            this.beiEndTime,
            this.bciSubsets,
            this.beiStage,
            this.beiTimeType,
            this.bbiIgnoreShort});
            this.barManager1.MaxItemId = 67;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemSpinEditStartTime,
            this.repositoryItemImageComboBox2,
            this.repositoryItemSpinEditEndTime,
            this.repositoryItemImageComboBox3,
            this.repositoryItemLookUpEditStage,
            this.repositoryItemLookUpEditTimeType,
            this.repositoryItemSpinEditSpeedLimit,
            this.repositoryItemImageComboBox5,
            this.repositoryItemImageComboBox4,
            this.repositoryItemSpinEditWalkLimit});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiPopup),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciSubsets, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciError, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciReparse),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiFind, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiMenu)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DrawDragBorder = false;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Menu";
            // 
            // beiPopup
            // 
            this.beiPopup.Caption = "Locate Photo";
            this.beiPopup.Edit = this.repositoryItemPopupContainerEdit1;
            this.beiPopup.EditWidth = 250;
            this.beiPopup.Id = 21;
            this.beiPopup.Name = "beiPopup";
            this.beiPopup.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.beiPopup.EditValueChanged += new System.EventHandler(this.beiPopup_EditValueChanged);
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
            this.repositoryItemPopupContainerEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemPopupContainerEdit1_CustomDisplayText);
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Controls.Add(this.treeList1);
            this.popupContainerControl1.Location = new System.Drawing.Point(0, 64);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(250, 180);
            this.popupContainerControl1.TabIndex = 5;
            // 
            // treeList1
            // 
            this.treeList1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsMenu.EnableColumnMenu = false;
            this.treeList1.OptionsMenu.EnableFooterMenu = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.OptionsView.ShowHorzLines = false;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.Size = new System.Drawing.Size(250, 180);
            this.treeList1.TabIndex = 0;
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            this.treeList1.DoubleClick += new System.EventHandler(this.treeList1_DoubleClick);
            this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
            this.treeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseClick);
            // 
            // bciSubsets
            // 
            this.bciSubsets.BindableChecked = true;
            this.bciSubsets.Caption = "Subsets";
            this.bciSubsets.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.bciSubsets.Checked = true;
            this.bciSubsets.Id = 54;
            this.bciSubsets.Name = "bciSubsets";
            this.bciSubsets.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciSubsets_CheckedChanged);
            // 
            // bciRefresh
            // 
            this.bciRefresh.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bciRefresh.Hint = "Refresh";
            this.bciRefresh.Id = 57;
            this.bciRefresh.ImageOptions.Image = global::ZennoDor.Properties.Resources.Refresh;
            this.bciRefresh.Name = "bciRefresh";
            this.bciRefresh.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciRefresh_CheckedChanged);
            // 
            // bciError
            // 
            this.bciError.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bciError.BindableChecked = true;
            this.bciError.Checked = true;
            this.bciError.Hint = "Error";
            this.bciError.Id = 30;
            this.bciError.ImageOptions.Image = global::ZennoDor.Properties.Resources.Error;
            this.bciError.Name = "bciError";
            this.bciError.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciError_ItemClick);
            // 
            // bciReparse
            // 
            this.bciReparse.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bciReparse.Hint = "Reparse";
            this.bciReparse.Id = 31;
            this.bciReparse.ImageOptions.Image = global::ZennoDor.Properties.Resources.Reparse;
            this.bciReparse.Name = "bciReparse";
            this.bciReparse.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciReparse_CheckedChanged);
            // 
            // bbiFind
            // 
            this.bbiFind.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bbiFind.Hint = "Find";
            this.bbiFind.Id = 14;
            this.bbiFind.ImageOptions.Image = global::ZennoDor.Properties.Resources.Find;
            this.bbiFind.Name = "bbiFind";
            this.bbiFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFind_ItemClick);
            // 
            // bsiMenu
            // 
            this.bsiMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bsiMenu.Id = 13;
            this.bsiMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciMetadata),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiLocate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciGenerateReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciShortReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportMapInfo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportKml),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.bbiIgnoreSelected, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiIgnoreShort),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSession),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiBatteryChecks),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowExport)});
            this.bsiMenu.Name = "bsiMenu";
            this.bsiMenu.Popup += new System.EventHandler(this.menu_Popup);
            // 
            // bciMetadata
            // 
            this.bciMetadata.Caption = "Metadata";
            this.bciMetadata.Id = 9;
            this.bciMetadata.Name = "bciMetadata";
            this.bciMetadata.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciMetadata_ItemClick);
            // 
            // bsiLocate
            // 
            this.bsiLocate.Caption = "Locate By";
            this.bsiLocate.Id = 22;
            this.bsiLocate.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciBarcode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciNearestSite),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciMaps)});
            this.bsiLocate.Name = "bsiLocate";
            // 
            // bciBarcode
            // 
            this.bciBarcode.Caption = "Barcode";
            this.bciBarcode.GroupIndex = 1;
            this.bciBarcode.Id = 23;
            this.bciBarcode.Name = "bciBarcode";
            this.bciBarcode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.locateMode_ItemClick);
            // 
            // bciNearestSite
            // 
            this.bciNearestSite.Caption = "Nearest Site";
            this.bciNearestSite.GroupIndex = 1;
            this.bciNearestSite.Id = 24;
            this.bciNearestSite.Name = "bciNearestSite";
            this.bciNearestSite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.locateMode_ItemClick);
            // 
            // bciMaps
            // 
            this.bciMaps.Caption = "Maps";
            this.bciMaps.GroupIndex = 1;
            this.bciMaps.Id = 25;
            this.bciMaps.Name = "bciMaps";
            this.bciMaps.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.locateMode_ItemClick);
            // 
            // bciGenerateReport
            // 
            this.bciGenerateReport.Caption = "Generate Report";
            this.bciGenerateReport.Id = 19;
            this.bciGenerateReport.Name = "bciGenerateReport";
            this.bciGenerateReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciGenerateReport_ItemClick);
            // 
            // bciShortReport
            // 
            this.bciShortReport.Caption = "Short report";
            this.bciShortReport.Id = 26;
            this.bciShortReport.Name = "bciShortReport";
            // 
            // bbiExportMapInfo
            // 
            this.bbiExportMapInfo.Caption = "Export to MapInfo";
            this.bbiExportMapInfo.Id = 11;
            this.bbiExportMapInfo.Name = "bbiExportMapInfo";
            this.bbiExportMapInfo.ShortcutKeyDisplayString = "Ctrl+M";
            this.bbiExportMapInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_ItemClick);
            // 
            // bbiExportKml
            // 
            this.bbiExportKml.Caption = "Export to KML";
            this.bbiExportKml.Id = 12;
            this.bbiExportKml.Name = "bbiExportKml";
            this.bbiExportKml.ShortcutKeyDisplayString = "Ctrl+K";
            this.bbiExportKml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.export_ItemClick);
            // 
            // bbiIgnoreSelected
            // 
            this.bbiIgnoreSelected.Caption = "Ignore Selected";
            this.bbiIgnoreSelected.Id = 27;
            this.bbiIgnoreSelected.Name = "bbiIgnoreSelected";
            this.bbiIgnoreSelected.ShortcutKeyDisplayString = "Ctrl+I";
            this.bbiIgnoreSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiIgnoreSelected_ItemClick);
            // 
            // bsiSession
            // 
            this.bsiSession.Caption = "Session";
            this.bsiSession.Id = 59;
            this.bsiSession.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenSessionFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSpeedLimit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportAllPersons, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiWalkLimit)});
            this.bsiSession.Name = "bsiSession";
            // 
            // bbiOpenSessionFolder
            // 
            this.bbiOpenSessionFolder.Caption = "Open Session Folder";
            this.bbiOpenSessionFolder.Id = 62;
            this.bbiOpenSessionFolder.Name = "bbiOpenSessionFolder";
            this.bbiOpenSessionFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sessionItem_ItemClick);
            // 
            // beiSpeedLimit
            // 
            this.beiSpeedLimit.Caption = "Speed Limit";
            this.beiSpeedLimit.Edit = this.repositoryItemSpinEditSpeedLimit;
            this.beiSpeedLimit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.beiSpeedLimit.EditWidth = 60;
            this.beiSpeedLimit.Id = 61;
            this.beiSpeedLimit.Name = "beiSpeedLimit";
            // 
            // repositoryItemSpinEditSpeedLimit
            // 
            this.repositoryItemSpinEditSpeedLimit.AutoHeight = false;
            this.repositoryItemSpinEditSpeedLimit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditSpeedLimit.IsFloatValue = false;
            this.repositoryItemSpinEditSpeedLimit.Mask.EditMask = "f1";
            this.repositoryItemSpinEditSpeedLimit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditSpeedLimit.MaxLength = 4;
            this.repositoryItemSpinEditSpeedLimit.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.repositoryItemSpinEditSpeedLimit.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.repositoryItemSpinEditSpeedLimit.Name = "repositoryItemSpinEditSpeedLimit";
            // 
            // bbiExportAllPersons
            // 
            this.bbiExportAllPersons.Caption = "Export All Persons";
            this.bbiExportAllPersons.Id = 60;
            this.bbiExportAllPersons.Name = "bbiExportAllPersons";
            this.bbiExportAllPersons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.sessionItem_ItemClick);
            // 
            // beiWalkLimit
            // 
            this.beiWalkLimit.Caption = "Walk Limit";
            this.beiWalkLimit.Edit = this.repositoryItemSpinEditWalkLimit;
            this.beiWalkLimit.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.beiWalkLimit.EditWidth = 60;
            this.beiWalkLimit.Id = 65;
            this.beiWalkLimit.Name = "beiWalkLimit";
            // 
            // repositoryItemSpinEditWalkLimit
            // 
            this.repositoryItemSpinEditWalkLimit.AutoHeight = false;
            this.repositoryItemSpinEditWalkLimit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditWalkLimit.IsFloatValue = false;
            this.repositoryItemSpinEditWalkLimit.Mask.EditMask = "f1";
            this.repositoryItemSpinEditWalkLimit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditWalkLimit.MaxLength = 3;
            this.repositoryItemSpinEditWalkLimit.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.repositoryItemSpinEditWalkLimit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.repositoryItemSpinEditWalkLimit.Name = "repositoryItemSpinEditWalkLimit";
            // 
            // bsiBatteryChecks
            // 
            this.bsiBatteryChecks.Caption = "Battery Checks";
            this.bsiBatteryChecks.Id = 34;
            this.bsiBatteryChecks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExternalPowerCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExternalPowerMin),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInternalBatteryCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInternalBatteryMin),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMinDateTimeCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMinDateTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiBatteryBoxCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMemoryCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiMemoryCheckValue)});
            this.bsiBatteryChecks.Name = "bsiBatteryChecks";
            // 
            // bbiExternalPowerCheck
            // 
            this.bbiExternalPowerCheck.Caption = "External Power Check";
            this.bbiExternalPowerCheck.Id = 35;
            this.bbiExternalPowerCheck.Name = "bbiExternalPowerCheck";
            // 
            // bbiExternalPowerMin
            // 
            this.bbiExternalPowerMin.Caption = "External Power Min.";
            this.bbiExternalPowerMin.Id = 36;
            this.bbiExternalPowerMin.Name = "bbiExternalPowerMin";
            // 
            // bbiInternalBatteryCheck
            // 
            this.bbiInternalBatteryCheck.Caption = "Internal Battery Check";
            this.bbiInternalBatteryCheck.Id = 37;
            this.bbiInternalBatteryCheck.Name = "bbiInternalBatteryCheck";
            // 
            // bbiInternalBatteryMin
            // 
            this.bbiInternalBatteryMin.Caption = "Internal Battery Minimum";
            this.bbiInternalBatteryMin.Id = 38;
            this.bbiInternalBatteryMin.Name = "bbiInternalBatteryMin";
            // 
            // bbiMinDateTimeCheck
            // 
            this.bbiMinDateTimeCheck.Caption = "Minimum Datetime Check";
            this.bbiMinDateTimeCheck.Id = 39;
            this.bbiMinDateTimeCheck.Name = "bbiMinDateTimeCheck";
            // 
            // bbiMinDateTime
            // 
            this.bbiMinDateTime.Caption = "Minimum Datetime";
            this.bbiMinDateTime.Id = 40;
            this.bbiMinDateTime.Name = "bbiMinDateTime";
            // 
            // bbiBatteryBoxCheck
            // 
            this.bbiBatteryBoxCheck.Caption = "Battery Box Check";
            this.bbiBatteryBoxCheck.Id = 41;
            this.bbiBatteryBoxCheck.Name = "bbiBatteryBoxCheck";
            // 
            // bbiMemoryCheck
            // 
            this.bbiMemoryCheck.Caption = "Memory Check";
            this.bbiMemoryCheck.Id = 42;
            this.bbiMemoryCheck.Name = "bbiMemoryCheck";
            // 
            // bbiMemoryCheckValue
            // 
            this.bbiMemoryCheckValue.Caption = "Memory Check Value";
            this.bbiMemoryCheckValue.Id = 43;
            this.bbiMemoryCheckValue.Name = "bbiMemoryCheckValue";
            // 
            // bbiShowExport
            // 
            this.bbiShowExport.Caption = "Show Export";
            this.bbiShowExport.Id = 28;
            this.bbiShowExport.Name = "bbiShowExport";
            // 
            // barEdit
            // 
            this.barEdit.BarName = "Edit";
            this.barEdit.DockCol = 0;
            this.barEdit.DockRow = 1;
            this.barEdit.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.beiStage),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiStartTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiEndTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiTimeType)});
            this.barEdit.OptionsBar.AllowQuickCustomization = false;
            this.barEdit.OptionsBar.DisableClose = true;
            this.barEdit.OptionsBar.DrawDragBorder = false;
            this.barEdit.OptionsBar.UseWholeRow = true;
            this.barEdit.Text = "Edit";
            this.barEdit.Visible = false;
            // 
            // beiStage
            // 
            this.beiStage.Caption = "Stage";
            this.beiStage.Edit = this.repositoryItemLookUpEditStage;
            this.beiStage.EditWidth = 229;
            this.beiStage.Id = 56;
            this.beiStage.Name = "beiStage";
            this.beiStage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // repositoryItemLookUpEditStage
            // 
            this.repositoryItemLookUpEditStage.AutoHeight = false;
            this.repositoryItemLookUpEditStage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditStage.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("value", "value")});
            this.repositoryItemLookUpEditStage.DisplayMember = "value";
            this.repositoryItemLookUpEditStage.Name = "repositoryItemLookUpEditStage";
            this.repositoryItemLookUpEditStage.NullText = "";
            this.repositoryItemLookUpEditStage.ShowFooter = false;
            this.repositoryItemLookUpEditStage.ShowHeader = false;
            this.repositoryItemLookUpEditStage.ShowLines = false;
            this.repositoryItemLookUpEditStage.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditStage_EditValueChanged);
            // 
            // beiStartTime
            // 
            this.beiStartTime.Caption = "Start Time";
            this.beiStartTime.Edit = this.repositoryItemSpinEditStartTime;
            this.beiStartTime.EditWidth = 70;
            this.beiStartTime.Id = 45;
            this.beiStartTime.Name = "beiStartTime";
            this.beiStartTime.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.beiStartTime.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemSpinEditStartTime
            // 
            this.repositoryItemSpinEditStartTime.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemSpinEditStartTime.AutoHeight = false;
            this.repositoryItemSpinEditStartTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditStartTime.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditStartTime.Name = "repositoryItemSpinEditStartTime";
            this.repositoryItemSpinEditStartTime.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditStartTime_EditValueChanged);
            // 
            // beiEndTime
            // 
            this.beiEndTime.Caption = "End Time";
            this.beiEndTime.Edit = this.repositoryItemSpinEditEndTime;
            this.beiEndTime.EditWidth = 70;
            this.beiEndTime.Id = 47;
            this.beiEndTime.Name = "beiEndTime";
            this.beiEndTime.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.beiEndTime.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemSpinEditEndTime
            // 
            this.repositoryItemSpinEditEndTime.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemSpinEditEndTime.AutoHeight = false;
            this.repositoryItemSpinEditEndTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEditEndTime.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditEndTime.Name = "repositoryItemSpinEditEndTime";
            this.repositoryItemSpinEditEndTime.EditValueChanged += new System.EventHandler(this.repositoryItemSpinEditEndTime_EditValueChanged);
            // 
            // beiTimeType
            // 
            this.beiTimeType.Edit = this.repositoryItemLookUpEditTimeType;
            this.beiTimeType.EditWidth = 100;
            this.beiTimeType.Id = 58;
            this.beiTimeType.Name = "beiTimeType";
            this.beiTimeType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemLookUpEditTimeType
            // 
            this.repositoryItemLookUpEditTimeType.AutoHeight = false;
            this.repositoryItemLookUpEditTimeType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditTimeType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("value", "value")});
            this.repositoryItemLookUpEditTimeType.DisplayMember = "value";
            this.repositoryItemLookUpEditTimeType.DropDownRows = 3;
            this.repositoryItemLookUpEditTimeType.Name = "repositoryItemLookUpEditTimeType";
            this.repositoryItemLookUpEditTimeType.NullText = "";
            this.repositoryItemLookUpEditTimeType.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.repositoryItemLookUpEditTimeType.PopupSizeable = false;
            this.repositoryItemLookUpEditTimeType.ShowFooter = false;
            this.repositoryItemLookUpEditTimeType.ShowHeader = false;
            this.repositoryItemLookUpEditTimeType.ShowLines = false;
            this.repositoryItemLookUpEditTimeType.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditTimeType_EditValueChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(670, 60);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 247);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(670, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 60);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 187);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(670, 60);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 187);
            // 
            // bbiShowAll
            // 
            this.bbiShowAll.Caption = "Show All";
            this.bbiShowAll.Id = 32;
            this.bbiShowAll.Name = "bbiShowAll";
            this.bbiShowAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiShowAll_ItemClick);
            // 
            // bbiHideAll
            // 
            this.bbiHideAll.Caption = "Hide All";
            this.bbiHideAll.Id = 33;
            this.bbiHideAll.Name = "bbiHideAll";
            this.bbiHideAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiHideAll_ItemClick);
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // repositoryItemImageComboBox3
            // 
            this.repositoryItemImageComboBox3.AutoHeight = false;
            this.repositoryItemImageComboBox3.Name = "repositoryItemImageComboBox3";
            // 
            // repositoryItemImageComboBox5
            // 
            this.repositoryItemImageComboBox5.AutoHeight = false;
            this.repositoryItemImageComboBox5.Name = "repositoryItemImageComboBox5";
            // 
            // repositoryItemImageComboBox4
            // 
            this.repositoryItemImageComboBox4.AutoHeight = false;
            this.repositoryItemImageComboBox4.Name = "repositoryItemImageComboBox4";
            // 
            // gridControlMaster
            // 
            this.gridControlMaster.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMaster.Location = new System.Drawing.Point(0, 60);
            this.gridControlMaster.MainView = this.gridViewMaster;
            this.gridControlMaster.Name = "gridControlMaster";
            this.gridControlMaster.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox1});
            this.gridControlMaster.Size = new System.Drawing.Size(670, 187);
            this.gridControlMaster.TabIndex = 0;
            this.gridControlMaster.Text = "";
            this.gridControlMaster.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMaster});
            this.gridControlMaster.DoubleClick += new System.EventHandler(this.gridControlMaster_DoubleClick);
            this.gridControlMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlMaster_KeyDown);
            this.gridControlMaster.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridControlMaster_MouseUp);
            this.gridControlMaster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridControlMaster_MouseDown);
            // 
            // gridViewMaster
            // 
            this.gridViewMaster.Appearance.BandPanel.Options.UseTextOptions = true;
            this.gridViewMaster.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewMaster.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 7F);
            this.gridViewMaster.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewMaster.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewMaster.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridViewMaster.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandFile,
            this.gridBandBattery});
            this.gridViewMaster.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewMaster.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colType,
            this.colFileName,
            this.colInternal});
            this.gridViewMaster.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewMaster.GridControl = this.gridControlMaster;
            this.gridViewMaster.GroupFormat = "{1} {2}";
            this.gridViewMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", this.colFileName, "Files: {0}")});
            this.gridViewMaster.Images = this.imageCollection2;
            this.gridViewMaster.Name = "gridViewMaster";
            this.gridViewMaster.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewMaster.OptionsBehavior.ReadOnly = true;
            this.gridViewMaster.OptionsCustomization.AllowBandMoving = false;
            this.gridViewMaster.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewMaster.OptionsCustomization.AllowFilter = false;
            this.gridViewMaster.OptionsCustomization.AllowGroup = false;
            this.gridViewMaster.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewMaster.OptionsDetail.AllowExpandEmptyDetails = false;
            this.gridViewMaster.OptionsDetail.AllowZoomDetail = false;
            this.gridViewMaster.OptionsDetail.AutoZoomDetail = false;
            this.gridViewMaster.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewMaster.OptionsDetail.ShowDetailTabs = false;
            this.gridViewMaster.OptionsDetail.SmartDetailExpand = false;
            this.gridViewMaster.OptionsMenu.EnableColumnMenu = false;
            this.gridViewMaster.OptionsMenu.EnableFooterMenu = false;
            this.gridViewMaster.OptionsPrint.AutoWidth = false;
            this.gridViewMaster.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewMaster.OptionsSelection.MultiSelect = true;
            this.gridViewMaster.OptionsView.AllowCellMerge = true;
            this.gridViewMaster.OptionsView.ColumnAutoWidth = false;
            this.gridViewMaster.OptionsView.ShowGroupPanel = false;
            this.gridViewMaster.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMaster.OptionsView.ShowIndicator = false;
            this.gridViewMaster.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewMaster.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.gridViewMaster_BandWidthChanged);
            this.gridViewMaster.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.gridViewMaster_DragObjectDrop);
            this.gridViewMaster.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.gridViewMaster_DragObjectOver);
            this.gridViewMaster.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewMaster_CustomDrawCell);
            this.gridViewMaster.CustomDrawFooter += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewMaster_CustomDrawFooter);
            this.gridViewMaster.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gridViewMaster_CustomSummaryCalculate);
            this.gridViewMaster.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMaster_FocusedRowChanged);
            // 
            // gridBandFile
            // 
            this.gridBandFile.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandFile.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandFile.Caption = "File Metadata";
            this.gridBandFile.Columns.Add(this.colType);
            this.gridBandFile.Columns.Add(this.colFileName);
            this.gridBandFile.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridBandFile.Name = "gridBandFile";
            this.gridBandFile.OptionsBand.AllowMove = false;
            this.gridBandFile.VisibleIndex = 0;
            this.gridBandFile.Width = 100;
            // 
            // colType
            // 
            this.colType.AppearanceCell.Options.UseTextOptions = true;
            this.colType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colType.AppearanceHeader.Options.UseTextOptions = true;
            this.colType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colType.ColumnEdit = this.repositoryItemImageComboBox1;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.AllowMove = false;
            this.colType.OptionsColumn.FixedWidth = true;
            this.colType.OptionsColumn.ShowCaption = false;
            this.colType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colType.Visible = true;
            this.colType.Width = 20;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 0)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            this.repositoryItemImageComboBox1.SmallImages = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // colFileName
            // 
            this.colFileName.AppearanceCell.Options.UseTextOptions = true;
            this.colFileName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colFileName.AppearanceHeader.Options.UseTextOptions = true;
            this.colFileName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colFileName.FieldName = "FilePath";
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowEdit = false;
            this.colFileName.OptionsColumn.ShowCaption = false;
            this.colFileName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "FilePath", "Files: {0}")});
            this.colFileName.Visible = true;
            this.colFileName.Width = 80;
            // 
            // gridBandBattery
            // 
            this.gridBandBattery.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBandBattery.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBandBattery.Caption = "Battery Checks";
            this.gridBandBattery.Columns.Add(this.colInternal);
            this.gridBandBattery.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridBandBattery.Name = "gridBandBattery";
            this.gridBandBattery.OptionsBand.AllowMove = false;
            this.gridBandBattery.VisibleIndex = 1;
            this.gridBandBattery.Width = 100;
            // 
            // colInternal
            // 
            this.colInternal.AppearanceHeader.Options.UseTextOptions = true;
            this.colInternal.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colInternal.FieldName = "Internal";
            this.colInternal.Name = "colInternal";
            this.colInternal.OptionsColumn.AllowEdit = false;
            this.colInternal.OptionsColumn.ShowCaption = false;
            this.colInternal.Visible = true;
            this.colInternal.Width = 100;
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageSize = new System.Drawing.Size(12, 11);
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.InsertImage(global::ZennoDor.Properties.Resources.Stage, "Stage", typeof(global::ZennoDor.Properties.Resources), 0);
            this.imageCollection2.Images.SetKeyName(0, "Stage");
            // 
            // popupMenuGrid
            // 
            this.popupMenuGrid.Manager = this.barManager1;
            this.popupMenuGrid.Name = "popupMenuGrid";
            this.popupMenuGrid.Popup += new System.EventHandler(this.menu_Popup);
            // 
            // popupMenuDevice
            // 
            this.popupMenuDevice.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiShowAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiHideAll)});
            this.popupMenuDevice.Manager = this.barManager1;
            this.popupMenuDevice.Name = "popupMenuDevice";
            // 
            // beiStages
            // 
            this.beiStages.Caption = "Stages";
            this.beiStages.Edit = null;
            this.beiStages.EditWidth = 250;
            this.beiStages.Id = 15;
            this.beiStages.Name = "beiStages";
            this.beiStages.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.beiStages.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiIgnore
            // 
            this.bbiIgnore.Caption = "Ignore Selected";
            this.bbiIgnore.Id = 27;
            this.bbiIgnore.Name = "bbiIgnore";
            this.bbiIgnore.ShortcutKeyDisplayString = "Ctrl+I";
            // 
            // bbiIgnoreShort
            // 
            this.bbiIgnoreShort.Caption = "Ignore All <= 3 Seconds";
            this.bbiIgnoreShort.Id = 66;
            this.bbiIgnoreShort.Name = "bbiIgnoreShort";
            this.bbiIgnoreShort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiIgnoreShort_ItemClick);
            // 
            // StagesViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.gridControlMaster);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StagesViewerControl";
            this.Size = new System.Drawing.Size(670, 247);
            this.Load += new System.EventHandler(this.StagesViewerControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditSpeedLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditWalkLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTimeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuDevice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
