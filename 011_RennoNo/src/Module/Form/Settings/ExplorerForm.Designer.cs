using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
namespace RennoNo.Module.Form.Settings
{
    public sealed partial class ExplorerForm : GarraTix.ModuleControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager e = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerForm));
            this.cmbBreadcrumb = new DevExpress.XtraEditors.BreadCrumbEdit();
            this.imgListLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btnActions = new DevExpress.XtraEditors.DropDownButton();
            this.popupFile = new DevExpress.XtraBars.PopupMenu(this.components);
            this.itemNew = new DevExpress.XtraBars.BarSubItem();
            this.itemNewFolder = new DevExpress.XtraBars.BarSubItem();
            this.btnWorkArea_AddNew_Public = new DevExpress.XtraBars.BarButtonItem();
            this.btnWorkArea_AddNew_Private = new DevExpress.XtraBars.BarButtonItem();
            this.itemNewFile = new DevExpress.XtraBars.BarSubItem();
            this.btnFile_AddNew_Public = new DevExpress.XtraBars.BarButtonItem();
            this.btnFile_AddNew_Private = new DevExpress.XtraBars.BarButtonItem();
            this.itemEdit = new DevExpress.XtraBars.BarSubItem();
            this.itemEditFolder = new DevExpress.XtraBars.BarSubItem();
            this.btnWorkArea_Edit_Public = new DevExpress.XtraBars.BarButtonItem();
            this.btnWorkArea_Edit_Private = new DevExpress.XtraBars.BarButtonItem();
            this.itemEditFile = new DevExpress.XtraBars.BarSubItem();
            this.btnFile_Edit_Public = new DevExpress.XtraBars.BarButtonItem();
            this.btnFile_Edit_Private = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imgListSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.btnTrashDelete = new RennoNo.Controls.CustomBarButtonItem();
            this.btnTrashRestore = new RennoNo.Controls.CustomBarButtonItem();
            this.btnWorkArea_EditProperties_Public = new RennoNo.Controls.CustomBarButtonItem();
            this.btnWorkArea_Rename = new RennoNo.Controls.CustomBarButtonItem();
            this.btnOpen = new RennoNo.Controls.CustomBarButtonItem();
            this.btnFile_Summary = new RennoNo.Controls.CustomBarButtonItem();
            this.btnButton_ShowMore = new RennoNo.Controls.CustomBarCheckItem();
            this.btnTrashEmpty = new RennoNo.Controls.CustomBarButtonItem();
            this.btnFile_Delete_Private = new DevExpress.XtraEditors.SimpleButton();
            this.btnWorkArea_Add_Private = new DevExpress.XtraEditors.SimpleButton();
            this.progressIndicator = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.lookupMode = new DevExpress.XtraEditors.LookUpEdit();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.imgListMini = new DevExpress.Utils.ImageCollection(this.components);
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.viewDetails = new CustomGridView();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastWriteTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riDateTime = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.viewIcons = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();
            this.colIconTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIconDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIconImageIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.imgListViewIconsLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.imgListViewIconsMedium = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDown = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemUp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemBreadcrumb = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceAboveButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutItemActions = new DevExpress.XtraLayout.LayoutControlItem();
            this.imgListViewIconsExtraLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.popupNew = new DevExpress.XtraBars.PopupMenu(this.components);
            this.imgListXL = new DevExpress.Utils.ImageCollection(this.components);
            this.btnDetailsFile = new RennoNo.Controls.CustomBarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBreadcrumb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListMini)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateTime.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsMedium)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBreadcrumb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceAboveButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsExtraLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListXL)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbBreadcrumb
            // 
            this.cmbBreadcrumb.Location = new System.Drawing.Point(84, 0);
            this.cmbBreadcrumb.Name = "cmbBreadcrumb";
            this.cmbBreadcrumb.Properties.ImageIndex = 0;
            this.cmbBreadcrumb.Properties.Images = this.imgListLarge;
            this.cmbBreadcrumb.Properties.PathChanged += new DevExpress.XtraEditors.BreadCrumbPathChangedEventHandler(this.cmbBreadcrumb_PathChanged);
            this.cmbBreadcrumb.Properties.PropertiesChanged += new System.EventHandler(this.cmbBreadcrumb_PropertiesChanged);
            this.cmbBreadcrumb.Size = new System.Drawing.Size(293, 22);
            this.cmbBreadcrumb.StyleController = this.layoutControl;
            this.cmbBreadcrumb.TabIndex = 5;
            this.cmbBreadcrumb.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.cmbBreadcrumb_DrawItem);
            // 
            // imgListLarge
            // 
            this.imgListLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListLarge.ImageStream")));
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.btnActions);
            this.layoutControl.Controls.Add(this.btnFile_Delete_Private);
            this.layoutControl.Controls.Add(this.btnWorkArea_Add_Private);
            this.layoutControl.Controls.Add(this.progressIndicator);
            this.layoutControl.Controls.Add(this.lookupMode);
            this.layoutControl.Controls.Add(this.btnDown);
            this.layoutControl.Controls.Add(this.btnRefresh);
            this.layoutControl.Controls.Add(this.btnUp);
            this.layoutControl.Controls.Add(this.cmbBreadcrumb);
            this.layoutControl.Controls.Add(this.btnSearch);
            this.layoutControl.Controls.Add(this.gridControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(828, 220, 803, 600);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(508, 281);
            this.layoutControl.TabIndex = 11;
            this.layoutControl.Text = "";
            // 
            // btnActions
            // 
            this.btnActions.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.btnActions.DropDownControl = this.popupFile;
            this.btnActions.ImageOptions.Image = ((System.Drawing.Image)(e.GetObject("btnActions.ImageOptions.Image")));
            this.btnActions.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnActions.Location = new System.Drawing.Point(390, 253);
            this.btnActions.MenuManager = this.barManager;
            this.btnActions.Name = "btnActions";
            this.btnActions.Size = new System.Drawing.Size(116, 22);
            this.btnActions.StyleController = this.layoutControl;
            this.btnActions.TabIndex = 11;
            this.btnActions.Text = "Thao tác";
            // 
            // popupFile
            // 
            this.popupFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemNew, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEdit)});
            this.popupFile.Manager = this.barManager;
            this.popupFile.Name = "popupFile";
            // 
            // itemNew
            // 
            this.itemNew.Caption = "&Mới";
            this.itemNew.Id = 25;
            this.itemNew.ImageOptions.ImageIndex = 0;
            this.itemNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemNewFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemNewFile)});
            this.itemNew.Name = "itemNew";
            // 
            // itemNewFolder
            // 
            this.itemNewFolder.Caption = "Không &gian làm việc";
            this.itemNewFolder.Id = 27;
            this.itemNewFolder.ImageOptions.ImageIndex = 1;
            this.itemNewFolder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_AddNew_Public),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_AddNew_Private)});
            this.itemNewFolder.Name = "itemNewFolder";
            // 
            // btnWorkArea_AddNew_Public
            // 
            this.btnWorkArea_AddNew_Public.Id = 16;
            this.btnWorkArea_AddNew_Public.ImageOptions.ImageIndex = 1;
            this.btnWorkArea_AddNew_Public.Name = "btnWorkArea_AddNew_Public";
            this.btnWorkArea_AddNew_Public.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_AddNew_Public_ItemClick);
            // 
            // btnWorkArea_AddNew_Private
            // 
            this.btnWorkArea_AddNew_Private.Id = 23;
            this.btnWorkArea_AddNew_Private.ImageOptions.ImageIndex = 1;
            this.btnWorkArea_AddNew_Private.Name = "btnWorkArea_AddNew_Private";
            this.btnWorkArea_AddNew_Private.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_AddNew_Private_ItemClick);
            // 
            // itemNewFile
            // 
            this.itemNewFile.Caption = "T&ập tin";
            this.itemNewFile.Id = 28;
            this.itemNewFile.ImageOptions.ImageIndex = 2;
            this.itemNewFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFile_AddNew_Public),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFile_AddNew_Private)});
            this.itemNewFile.Name = "itemNewFile";
            // 
            // btnFile_AddNew_Public
            // 
            this.btnFile_AddNew_Public.Id = 18;
            this.btnFile_AddNew_Public.ImageOptions.ImageIndex = 2;
            this.btnFile_AddNew_Public.Name = "btnFile_AddNew_Public";
            this.btnFile_AddNew_Public.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFile_AddNew_Public_ItemClick);
            // 
            // btnFile_AddNew_Private
            // 
            this.btnFile_AddNew_Private.Id = 24;
            this.btnFile_AddNew_Private.ImageOptions.ImageIndex = 2;
            this.btnFile_AddNew_Private.Name = "btnFile_AddNew_Private";
            this.btnFile_AddNew_Private.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFile_AddNew_Private_ItemClick);
            // 
            // itemEdit
            // 
            this.itemEdit.Caption = "&Sửa";
            this.itemEdit.Id = 26;
            this.itemEdit.ImageOptions.ImageIndex = 3;
            this.itemEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEditFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.itemEditFile)});
            this.itemEdit.Name = "itemEdit";
            // 
            // itemEditFolder
            // 
            this.itemEditFolder.Caption = "Không &gian làm việc";
            this.itemEditFolder.Id = 29;
            this.itemEditFolder.ImageOptions.ImageIndex = 4;
            this.itemEditFolder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_Edit_Public),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_Edit_Private)});
            this.itemEditFolder.Name = "itemEditFolder";
            // 
            // btnWorkArea_Edit_Public
            // 
            this.btnWorkArea_Edit_Public.Id = 17;
            this.btnWorkArea_Edit_Public.ImageOptions.ImageIndex = 4;
            this.btnWorkArea_Edit_Public.Name = "btnWorkArea_Edit_Public";
            this.btnWorkArea_Edit_Public.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_Edit_Public_ItemClick);
            // 
            // btnWorkArea_Edit_Private
            // 
            this.btnWorkArea_Edit_Private.Id = 22;
            this.btnWorkArea_Edit_Private.ImageOptions.ImageIndex = 4;
            this.btnWorkArea_Edit_Private.Name = "btnWorkArea_Edit_Private";
            this.btnWorkArea_Edit_Private.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_Edit_Private_ItemClick);
            // 
            // itemEditFile
            // 
            this.itemEditFile.Caption = "T&ập tin";
            this.itemEditFile.Id = 30;
            this.itemEditFile.ImageOptions.ImageIndex = 5;
            this.itemEditFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFile_Edit_Public),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFile_Edit_Private)});
            this.itemEditFile.Name = "itemEditFile";
            // 
            // btnFile_Edit_Public
            // 
            this.btnFile_Edit_Public.Id = 19;
            this.btnFile_Edit_Public.ImageOptions.ImageIndex = 5;
            this.btnFile_Edit_Public.Name = "btnFile_Edit_Public";
            this.btnFile_Edit_Public.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFile_Edit_Public_ItemClick);
            // 
            // btnFile_Edit_Private
            // 
            this.btnFile_Edit_Private.Id = 21;
            this.btnFile_Edit_Private.ImageOptions.ImageIndex = 5;
            this.btnFile_Edit_Private.Name = "btnFile_Edit_Private";
            this.btnFile_Edit_Private.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFile_Edit_Private_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imgListSmall;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnTrashDelete,
            this.btnTrashRestore,
            this.btnWorkArea_EditProperties_Public,
            this.btnWorkArea_Rename,
            this.btnOpen,
            this.btnFile_Summary,
            this.btnButton_ShowMore,
            this.btnTrashEmpty,
            this.btnWorkArea_AddNew_Public,
            this.btnWorkArea_Edit_Public,
            this.btnFile_AddNew_Public,
            this.btnFile_Edit_Public,
            this.btnFile_Edit_Private,
            this.btnWorkArea_Edit_Private,
            this.btnWorkArea_AddNew_Private,
            this.btnFile_AddNew_Private,
            this.itemNew,
            this.itemEdit,
            this.itemNewFolder,
            this.itemNewFile,
            this.itemEditFolder,
            this.itemEditFile,
            this.btnDetailsFile});
            this.barManager.MaxItemId = 32;
            // 
            // barDockControl3
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControl4
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 281);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControl1
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 281);
            // 
            // barDockControl2
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(508, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 281);
            // 
            // imgListSmall
            // 
            this.imgListSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListSmall.ImageStream")));
            // 
            // btnTrashDelete
            // 
            this.btnTrashDelete.Caption = "&Xóa";
            this.btnTrashDelete.Id = 4;
            this.btnTrashDelete.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Insert));
            this.btnTrashDelete.Name = "btnTrashDelete";
            this.btnTrashDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTrashDelete_ItemClick);
            // 
            // btnTrashRestore
            // 
            this.btnTrashRestore.Caption = "Kh&ôi phục";
            this.btnTrashRestore.Id = 5;
            this.btnTrashRestore.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Insert));
            this.btnTrashRestore.Name = "btnTrashRestore";
            this.btnTrashRestore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTrashRestore_ItemClick);
            // 
            // btnWorkArea_EditProperties_Public
            // 
            this.btnWorkArea_EditProperties_Public.Caption = "&Sửa";
            this.btnWorkArea_EditProperties_Public.Id = 6;
            this.btnWorkArea_EditProperties_Public.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.btnWorkArea_EditProperties_Public.Name = "btnWorkArea_EditProperties_Public";
            this.btnWorkArea_EditProperties_Public.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_EditProperties_Public_ItemClick);
            // 
            // btnWorkArea_Rename
            // 
            this.btnWorkArea_Rename.Caption = "Xóa";
            this.btnWorkArea_Rename.Id = 7;
            this.btnWorkArea_Rename.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Delete));
            this.btnWorkArea_Rename.Name = "btnWorkArea_Rename";
            this.btnWorkArea_Rename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWorkArea_Rename_ItemClick);
            // 
            // btnWorkArea_Edit_Public
            // 
            this.btnOpen.Caption = "&Mở";
            this.btnOpen.Id = 8;
            this.btnOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F2));
            this.btnOpen.Name = "btnWorkArea_Edit_Public";
            this.btnOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpen_ItemClick);
            // 
            // btnFile_Summary
            // 
            this.btnFile_Summary.Caption = "T&óm lược";
            this.btnFile_Summary.Id = 9;
            this.btnFile_Summary.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
            this.btnFile_Summary.Name = "btnFile_Summary";
            this.btnFile_Summary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFile_Summary_ItemClick);
            // 
            // btnButton_ShowMore
            // 
            this.btnButton_ShowMore.Caption = "&Hiển thị";
            this.btnButton_ShowMore.Id = 14;
            this.btnButton_ShowMore.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control));
            this.btnButton_ShowMore.Name = "btnButton_ShowMore";
            this.btnButton_ShowMore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnButton_ShowMore_ItemClick);
            // 
            // btnTrashEmpty
            // 
            this.btnTrashEmpty.Caption = "Xóa b&ỏ tất cả";
            this.btnTrashEmpty.Id = 15;
            this.btnTrashEmpty.Name = "btnTrashEmpty";
            this.btnTrashEmpty.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTrashEmpty_ItemClick);
            // 
            // btnFile_Delete_Private
            // 
            this.btnFile_Delete_Private.AutoWidthInLayoutControl = true;
            this.btnFile_Delete_Private.ImageOptions.Image = ((System.Drawing.Image)(e.GetObject("btnFile_Delete_Private.ImageOptions.Image")));
            this.btnFile_Delete_Private.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnFile_Delete_Private.Location = new System.Drawing.Point(93, 253);
            this.btnFile_Delete_Private.Name = "btnFile_Delete_Private";
            this.btnFile_Delete_Private.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            this.btnFile_Delete_Private.Size = new System.Drawing.Size(107, 26);
            this.btnFile_Delete_Private.StyleController = this.layoutControl;
            this.btnFile_Delete_Private.TabIndex = 10;
            this.btnFile_Delete_Private.Text = "Xóa";
            this.btnFile_Delete_Private.Click += new System.EventHandler(this.btnFile_Delete_Private_Click);
            // 
            // btnWorkArea_Add_Private
            // 
            this.btnWorkArea_Add_Private.AutoWidthInLayoutControl = true;
            this.btnWorkArea_Add_Private.ImageOptions.Image = ((System.Drawing.Image)(e.GetObject("btnWorkArea_Add_Private.ImageOptions.Image")));
            this.btnWorkArea_Add_Private.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnWorkArea_Add_Private.Location = new System.Drawing.Point(2, 253);
            this.btnWorkArea_Add_Private.Name = "btnWorkArea_Add_Private";
            this.btnWorkArea_Add_Private.Padding = new System.Windows.Forms.Padding(20, 2, 20, 2);
            this.btnWorkArea_Add_Private.Size = new System.Drawing.Size(87, 26);
            this.btnWorkArea_Add_Private.StyleController = this.layoutControl;
            this.btnWorkArea_Add_Private.TabIndex = 9;
            this.btnWorkArea_Add_Private.Text = "Thêm";
            this.btnWorkArea_Add_Private.Click += new System.EventHandler(this.btnWorkArea_Add_Private_Click);
            // 
            // progressIndicator
            // 
            this.progressIndicator.EditValue = 0;
            this.progressIndicator.Location = new System.Drawing.Point(2, 24);
            this.progressIndicator.MenuManager = this.barManager;
            this.progressIndicator.MinimumSize = new System.Drawing.Size(0, 3);
            this.progressIndicator.Name = "progressIndicator";
            this.progressIndicator.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 0.01F);
            this.progressIndicator.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressIndicator.Properties.EndColor = System.Drawing.Color.Crimson;
            this.progressIndicator.Properties.MarqueeAnimationSpeed = 40;
            this.progressIndicator.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressIndicator.Properties.StartColor = System.Drawing.Color.Crimson;
            this.progressIndicator.Properties.Stopped = true;
            this.progressIndicator.Size = new System.Drawing.Size(504, 3);
            this.progressIndicator.StyleController = this.layoutControl;
            this.progressIndicator.TabIndex = 8;
            // 
            // LokupMode
            // 
            this.lookupMode.Location = new System.Drawing.Point(409, 0);
            this.lookupMode.Name = "LokupMode";
            this.lookupMode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookupMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "")});
            this.lookupMode.Properties.DisplayMember = "Caption";
            this.lookupMode.Properties.ShowFooter = false;
            this.lookupMode.Properties.ShowHeader = false;
            this.lookupMode.Properties.ShowLines = false;
            this.lookupMode.Properties.ValidateOnEnterKey = true;
            this.lookupMode.Properties.ValueMember = "Value";
            this.lookupMode.Size = new System.Drawing.Size(99, 20);
            this.lookupMode.StyleController = this.layoutControl;
            this.lookupMode.TabIndex = 7;
            this.lookupMode.EditValueChanged += new System.EventHandler(this.lookupMode_EditValueChanged);
            // 
            // btnDown
            // 
            this.btnDown.AutoWidthInLayoutControl = true;
            this.btnDown.ImageOptions.ImageIndex = 0;
            this.btnDown.ImageOptions.ImageList = this.imgListMini;
            this.btnDown.Location = new System.Drawing.Point(0, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 22);
            this.btnDown.StyleController = this.layoutControl;
            this.btnDown.TabIndex = 2;
            this.btnDown.ToolTip = "Cấp dưới (Backward)";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // imgListMini
            // 
            this.imgListMini.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListMini.ImageStream")));
            this.imgListMini.InsertGalleryImage("arrow_left_16x16.png", "images/arrows/arrow_left_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/arrow_left_16x16.png"), 0);
            this.imgListMini.Images.SetKeyName(0, "arrow_left_16x16.png");
            this.imgListMini.InsertGalleryImage("arrow_up_16x16.png", "images/arrows/arrow_up_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/arrow_up_16x16.png"), 1);
            this.imgListMini.Images.SetKeyName(1, "arrow_up_16x16.png");
            this.imgListMini.InsertGalleryImage("area_16x16.png", "images/charts/area_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/charts/area_16x16.png"), 2);
            this.imgListMini.Images.SetKeyName(2, "area_16x16.png");
            this.imgListMini.InsertGalleryImage("refresh2_16x16.gif", "images/actions/refresh2_16x16.gif", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/refresh2_16x16.gif"), 3);
            this.imgListMini.Images.SetKeyName(3, "refresh2_16x16.gif");
            this.imgListMini.InsertGalleryImage("find_16x16.png", "images/actions/find_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/find_16x16.png"), 4);
            this.imgListMini.Images.SetKeyName(4, "find_16x16.png");
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoWidthInLayoutControl = true;
            this.btnRefresh.ImageOptions.ImageIndex = 3;
            this.btnRefresh.ImageOptions.ImageList = this.imgListMini;
            this.btnRefresh.Location = new System.Drawing.Point(381, 0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(24, 22);
            this.btnRefresh.StyleController = this.layoutControl;
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.ToolTip = "Làm mới (F5)";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnUp
            // 
            this.btnUp.AutoWidthInLayoutControl = true;
            this.btnUp.ImageOptions.ImageIndex = 1;
            this.btnUp.ImageOptions.ImageList = this.imgListMini;
            this.btnUp.Location = new System.Drawing.Point(28, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 22);
            this.btnUp.StyleController = this.layoutControl;
            this.btnUp.TabIndex = 3;
            this.btnUp.ToolTip = "Cấp trên (Alt + Up)";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.AutoWidthInLayoutControl = true;
            this.btnSearch.ImageOptions.ImageIndex = 2;
            this.btnSearch.ImageOptions.ImageList = this.imgListMini;
            this.btnSearch.Location = new System.Drawing.Point(56, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(24, 22);
            this.btnSearch.StyleController = this.layoutControl;
            this.btnSearch.TabIndex = 4;
            this.btnSearch.ToolTip = "Truy vấn (Ctrl + F)";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // gridView
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Location = new System.Drawing.Point(0, 29);
            this.gridControl.MainView = this.viewDetails;
            this.gridControl.Name = "gridView";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riDateTime,
            this.riStatus});
            this.gridControl.Size = new System.Drawing.Size(508, 217);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewDetails,
            this.viewIcons});
            this.gridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl_ProcessGridKey);
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // viewDetails
            // 
            this.viewDetails.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTitle,
            this.colLastWriteTime,
            this.colStatus,
            this.colSize,
            this.colFileSize});
            this.viewDetails.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.viewDetails.GridControl = this.gridControl;
            this.viewDetails.Images = this.imgListLarge;
            this.viewDetails.Name = "viewDetails";
            this.viewDetails.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.viewDetails.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.viewDetails.OptionsBehavior.Editable = false;
            this.viewDetails.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.viewDetails.OptionsBehavior.FocusLeaveOnTab = true;
            this.viewDetails.OptionsCustomization.AllowQuickHideColumns = false;
            this.viewDetails.OptionsDetail.EnableMasterViewMode = false;
            this.viewDetails.OptionsMenu.EnableFooterMenu = false;
            this.viewDetails.OptionsMenu.EnableGroupPanelMenu = false;
            this.viewDetails.OptionsNavigation.UseTabKey = false;
            this.viewDetails.OptionsSelection.MultiSelect = true;
            this.viewDetails.OptionsView.AllowGlyphSkinning = true;
            this.viewDetails.OptionsView.ShowFooter = true;
            this.viewDetails.OptionsView.ShowGroupedColumns = true;
            this.viewDetails.OptionsView.ShowGroupPanel = false;
            this.viewDetails.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.viewDetails.OptionsView.ShowIndicator = false;
            this.viewDetails.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.viewDetails.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTitle, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.viewDetails.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.viewDetails_CustomDrawCell);
            this.viewDetails.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.viewDetails_CustomDrawFooterCell);
            this.viewDetails.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.viewDetails_RowCellStyle);
            this.viewDetails.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.viewDetails_RowStyle);
            this.viewDetails.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.viewDetails_PopupMenuShowing);
            this.viewDetails.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.view_SelectionChanged);
            this.viewDetails.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.view_CustomDrawEmptyForeground);
            this.viewDetails.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.viewDetails_CustomColumnSort);
            this.viewDetails.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.viewDetails_MouseWheel);
            this.viewDetails.DoubleClick += new System.EventHandler(this.viewDetails_DoubleClick);
            // 
            // colTitle
            // 
            this.colTitle.Caption = "Name";
            this.colTitle.FieldName = "Name";
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.AllowEdit = false;
            this.colTitle.OptionsColumn.AllowFocus = false;
            this.colTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTitle.OptionsColumn.AllowShowHide = false;
            this.colTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colTitle.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Name", "{0} mẫu ")});
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 0;
            this.colTitle.Width = 200;
            // 
            // col32_TU_THOI_GIAN
            // 
            this.colLastWriteTime.Caption = "LastWriteTime";
            this.colLastWriteTime.ColumnEdit = this.riDateTime;
            this.colLastWriteTime.FieldName = "LastWriteTime";
            this.colLastWriteTime.Name = "col32_TU_THOI_GIAN";
            this.colLastWriteTime.OptionsColumn.AllowEdit = false;
            this.colLastWriteTime.OptionsColumn.AllowFocus = false;
            this.colLastWriteTime.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colLastWriteTime.OptionsColumn.AllowShowHide = false;
            this.colLastWriteTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colLastWriteTime.Visible = true;
            this.colLastWriteTime.VisibleIndex = 1;
            this.colLastWriteTime.Width = 98;
            // 
            // riDataTime
            // 
            this.riDateTime.AutoHeight = false;
            this.riDateTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riDateTime.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riDateTime.Name = "riDataTime";
            this.riDateTime.NullDate = new System.DateTime(0);
            // 
            // col5_AG_TRANG_THAI
            // 
            this.colStatus.Caption = "StatusID_Text";
            this.colStatus.ColumnEdit = this.riStatus;
            this.colStatus.FieldName = "StatusID_Text";
            this.colStatus.Name = "col5_AG_TRANG_THAI";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colStatus.OptionsColumn.AllowShowHide = false;
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colStatus.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Min, "StatusID_Text", "{0} mẫu ")});
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 3;
            this.colStatus.Width = 58;
            // 
            // riStatus
            // 
            this.riStatus.AutoHeight = false;
            this.riStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riStatus.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.riStatus.LargeImages = this.imgListLarge;
            this.riStatus.Name = "riStatus";
            this.riStatus.SmallImages = this.imgListLarge;
            // 
            // col33_KICH_THUOC
            // 
            this.colSize.Caption = "Kích thước";
            this.colSize.DisplayFormat.FormatString = "{0:n0} KB";
            this.colSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSize.FieldName = "Size";
            this.colSize.Name = "col33_KICH_THUOC";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.AllowFocus = false;
            this.colSize.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colSize.OptionsColumn.AllowShowHide = false;
            this.colSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colSize.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Size", "{0:n} KB")});
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 2;
            this.colSize.Width = 90;
            // 
            // colFileSize
            // 
            this.colFileSize.Caption = "Kích thước";
            this.colFileSize.DisplayFormat.FormatString = "{0:n0} KB";
            this.colFileSize.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFileSize.FieldName = "FileSize";
            this.colFileSize.Name = "colFileSize";
            this.colFileSize.OptionsColumn.AllowEdit = false;
            this.colFileSize.OptionsColumn.AllowFocus = false;
            this.colFileSize.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colFileSize.OptionsColumn.AllowShowHide = false;
            this.colFileSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colFileSize.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "FileSize", "{0:n} KB")});
            this.colFileSize.Visible = true;
            this.colFileSize.VisibleIndex = 4;
            this.colFileSize.Width = 90;
            // 
            // viewIcons
            // 
            this.viewIcons.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIconTitle,
            this.colIconDescription,
            this.colIconImageIndex});
            this.viewIcons.ColumnSet.DescriptionColumn = this.colIconDescription;
            this.viewIcons.ColumnSet.ExtraLargeImageIndexColumn = this.colIconImageIndex;
            this.viewIcons.ColumnSet.LargeImageIndexColumn = this.colIconImageIndex;
            this.viewIcons.ColumnSet.MediumImageIndexColumn = this.colIconImageIndex;
            this.viewIcons.ColumnSet.SmallImageIndexColumn = this.colIconImageIndex;
            this.viewIcons.ColumnSet.TextColumn = this.colIconTitle;
            this.viewIcons.GridControl = this.gridControl;
            this.viewIcons.LargeImages = this.imgListViewIconsLarge;
            this.viewIcons.MediumImages = this.imgListViewIconsMedium;
            this.viewIcons.Name = "viewIcons";
            this.viewIcons.OptionsBehavior.EnableSmoothScrolling = false;
            this.viewIcons.OptionsNavigation.UseTabKey = false;
            this.viewIcons.OptionsSelection.AllowMarqueeSelection = true;
            this.viewIcons.OptionsSelection.ItemSelectionMode = DevExpress.XtraGrid.Views.WinExplorer.IconItemSelectionMode.MultiControl;
            this.viewIcons.OptionsSelection.MultiSelect = true;
            this.viewIcons.OptionsView.ItemHoverBordersShowMode = DevExpress.XtraGrid.WinExplorer.ItemHoverBordersShowMode.WhenCursorIsOver;
            this.viewIcons.OptionsView.ShowViewCaption = true;
            this.viewIcons.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.List;
            this.viewIcons.OptionsViewStyles.Content.ImageSize = new System.Drawing.Size(48, 48);
            this.viewIcons.OptionsViewStyles.Content.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(128, 128);
            this.viewIcons.OptionsViewStyles.ExtraLarge.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(48, 48);
            this.viewIcons.OptionsViewStyles.Large.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.List.ImageSize = new System.Drawing.Size(16, 16);
            this.viewIcons.OptionsViewStyles.List.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(32, 32);
            this.viewIcons.OptionsViewStyles.Medium.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.Small.ImageSize = new System.Drawing.Size(16, 16);
            this.viewIcons.OptionsViewStyles.Small.ItemWidth = 100;
            this.viewIcons.OptionsViewStyles.Small.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.OptionsViewStyles.Tiles.ImageSize = new System.Drawing.Size(16, 16);
            this.viewIcons.OptionsViewStyles.Tiles.SelectionDrawMode = DevExpress.XtraGrid.Views.WinExplorer.SelectionDrawMode.Default;
            this.viewIcons.SmallImages = this.imgListLarge;
            this.viewIcons.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIconTitle, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.viewIcons.CustomDrawItem += new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawItemEventHandler(this.viewIcons_CustomDrawItem);
            this.viewIcons.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.view_SelectionChanged);
            this.viewIcons.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.view_CustomDrawEmptyForeground);
            this.viewIcons.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.viewIcons_CustomColumnSort);
            this.viewIcons.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.viewIcons_CustomUnboundColumnData);
            this.viewIcons.MouseUp += new System.Windows.Forms.MouseEventHandler(this.viewIcons_MouseUp);
            this.viewIcons.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.viewIcons_MouseWheel);
            this.viewIcons.DoubleClick += new System.EventHandler(this.viewIcons_DoubleClick);
            // 
            // colTitle1
            // 
            this.colIconTitle.Caption = "Name";
            this.colIconTitle.FieldName = "Name";
            this.colIconTitle.Name = "colTitle1";
            this.colIconTitle.OptionsColumn.AllowEdit = false;
            this.colIconTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colIconTitle.Visible = true;
            this.colIconTitle.VisibleIndex = 0;
            // 
            // col31_Description
            // 
            this.colIconDescription.Caption = "Kích thước";
            this.colIconDescription.DisplayFormat.FormatString = "{0:n0} KB";
            this.colIconDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colIconDescription.FieldName = "Size";
            this.colIconDescription.Name = "col31_Description";
            this.colIconDescription.OptionsColumn.AllowEdit = false;
            this.colIconDescription.Visible = true;
            this.colIconDescription.VisibleIndex = 1;
            // 
            // colTabId5
            // 
            this.colIconImageIndex.Caption = "Tab ID";
            this.colIconImageIndex.Name = "colTabId5";
            this.colIconImageIndex.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colIconImageIndex.Visible = true;
            this.colIconImageIndex.VisibleIndex = 2;
            // 
            // imgListViewIconsLarge
            // 
            this.imgListViewIconsLarge.ImageSize = new System.Drawing.Size(48, 48);
            this.imgListViewIconsLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListViewIconsLarge.ImageStream")));
            // 
            // imgListViewIconsMedium
            // 
            this.imgListViewIconsMedium.ImageSize = new System.Drawing.Size(32, 32);
            this.imgListViewIconsMedium.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListViewIconsMedium.ImageStream")));
            // 
            // Root
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemGrid,
            this.layoutItemDown,
            this.layoutItemUp,
            this.layoutItemSearch,
            this.layoutItemBreadcrumb,
            this.layoutItemRefresh,
            this.layoutItemMode,
            this.layoutItemProgress,
            this.layoutItemAdd,
            this.layoutItemDelete,
            this.emptySpaceBottom,
            this.emptySpaceAboveButtons,
            this.layoutItemActions});
            this.layoutRoot.Name = "Root";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(508, 281);
            this.layoutRoot.Text = "";
            this.layoutRoot.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutItemGrid.Control = this.gridControl;
            this.layoutItemGrid.CustomizationFormText = "Gridview";
            this.layoutItemGrid.Location = new System.Drawing.Point(0, 29);
            this.layoutItemGrid.Name = "Gridview";
            this.layoutItemGrid.OptionsTableLayoutItem.ColumnSpan = 6;
            this.layoutItemGrid.OptionsTableLayoutItem.RowIndex = 2;
            this.layoutItemGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemGrid.Size = new System.Drawing.Size(508, 217);
            this.layoutItemGrid.Text = "";
            this.layoutItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemGrid.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutItemDown.Control = this.btnDown;
            this.layoutItemDown.Location = new System.Drawing.Point(0, 0);
            this.layoutItemDown.Name = "layoutControlItem1";
            this.layoutItemDown.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 0, 0);
            this.layoutItemDown.Size = new System.Drawing.Size(26, 22);
            this.layoutItemDown.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemDown.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutItemUp.Control = this.btnUp;
            this.layoutItemUp.Location = new System.Drawing.Point(26, 0);
            this.layoutItemUp.Name = "layoutControlItem4";
            this.layoutItemUp.OptionsTableLayoutItem.ColumnIndex = 1;
            this.layoutItemUp.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutItemUp.Size = new System.Drawing.Size(28, 22);
            this.layoutItemUp.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemUp.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutItemSearch.Control = this.btnSearch;
            this.layoutItemSearch.Location = new System.Drawing.Point(54, 0);
            this.layoutItemSearch.Name = "layoutControlItem2";
            this.layoutItemSearch.OptionsTableLayoutItem.ColumnIndex = 2;
            this.layoutItemSearch.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutItemSearch.Size = new System.Drawing.Size(28, 22);
            this.layoutItemSearch.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemSearch.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutItemBreadcrumb.Control = this.cmbBreadcrumb;
            this.layoutItemBreadcrumb.Location = new System.Drawing.Point(82, 0);
            this.layoutItemBreadcrumb.Name = "HierarchyComoBox";
            this.layoutItemBreadcrumb.OptionsTableLayoutItem.ColumnIndex = 3;
            this.layoutItemBreadcrumb.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutItemBreadcrumb.Size = new System.Drawing.Size(297, 22);
            this.layoutItemBreadcrumb.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemBreadcrumb.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutItemRefresh.Control = this.btnRefresh;
            this.layoutItemRefresh.Location = new System.Drawing.Point(379, 0);
            this.layoutItemRefresh.Name = "layoutControlItem14";
            this.layoutItemRefresh.OptionsTableLayoutItem.ColumnIndex = 4;
            this.layoutItemRefresh.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.layoutItemRefresh.Size = new System.Drawing.Size(28, 22);
            this.layoutItemRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemRefresh.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutItemMode.Control = this.lookupMode;
            this.layoutItemMode.ImageOptions.Alignment = System.Drawing.ContentAlignment.BottomCenter;
            this.layoutItemMode.Location = new System.Drawing.Point(407, 0);
            this.layoutItemMode.MaxSize = new System.Drawing.Size(110, 20);
            this.layoutItemMode.MinSize = new System.Drawing.Size(100, 20);
            this.layoutItemMode.Name = "layoutControlItem16";
            this.layoutItemMode.OptionsTableLayoutItem.ColumnIndex = 5;
            this.layoutItemMode.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 0, 0, 0);
            this.layoutItemMode.Size = new System.Drawing.Size(101, 22);
            this.layoutItemMode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemMode.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemMode.TextVisible = false;
            // 
            // layoutControlItem22
            // 
            this.layoutItemProgress.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 0.01F);
            this.layoutItemProgress.AppearanceItemCaption.Options.UseFont = true;
            this.layoutItemProgress.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutItemProgress.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.layoutItemProgress.Control = this.progressIndicator;
            this.layoutItemProgress.CustomizationFormText = "layoutControlItem22";
            this.layoutItemProgress.Location = new System.Drawing.Point(0, 22);
            this.layoutItemProgress.MaxSize = new System.Drawing.Size(0, 7);
            this.layoutItemProgress.MinSize = new System.Drawing.Size(1, 7);
            this.layoutItemProgress.Name = "layoutControlItem22";
            this.layoutItemProgress.OptionsTableLayoutItem.ColumnSpan = 6;
            this.layoutItemProgress.OptionsTableLayoutItem.RowIndex = 1;
            this.layoutItemProgress.Size = new System.Drawing.Size(508, 7);
            this.layoutItemProgress.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemProgress.Text = "";
            this.layoutItemProgress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemProgress.TextVisible = false;
            // 
            // layoutControlItem26
            // 
            this.layoutItemAdd.Control = this.btnWorkArea_Add_Private;
            this.layoutItemAdd.CustomizationFormText = "BtnWorkArea_Add_Private";
            this.layoutItemAdd.Location = new System.Drawing.Point(0, 251);
            this.layoutItemAdd.Name = "BtnWorkArea_Add_Private";
            this.layoutItemAdd.Size = new System.Drawing.Size(91, 30);
            this.layoutItemAdd.Text = "";
            this.layoutItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemAdd.TextVisible = false;
            // 
            // layoutControlItem27
            // 
            this.layoutItemDelete.Control = this.btnFile_Delete_Private;
            this.layoutItemDelete.CustomizationFormText = "BtnFile_Delete_Private";
            this.layoutItemDelete.Location = new System.Drawing.Point(91, 251);
            this.layoutItemDelete.Name = "BtnFile_Delete_Private";
            this.layoutItemDelete.Size = new System.Drawing.Size(111, 30);
            this.layoutItemDelete.Text = "";
            this.layoutItemDelete.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemDelete.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceBottom.AllowHotTrack = false;
            this.emptySpaceBottom.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceBottom.Location = new System.Drawing.Point(202, 251);
            this.emptySpaceBottom.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceBottom.Name = "emptySpaceItem1";
            this.emptySpaceBottom.Size = new System.Drawing.Size(186, 30);
            this.emptySpaceBottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceBottom.Text = "";
            this.emptySpaceBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceAboveButtons.AllowHotTrack = false;
            this.emptySpaceAboveButtons.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceAboveButtons.Location = new System.Drawing.Point(0, 246);
            this.emptySpaceAboveButtons.MaxSize = new System.Drawing.Size(0, 5);
            this.emptySpaceAboveButtons.MinSize = new System.Drawing.Size(1, 5);
            this.emptySpaceAboveButtons.Name = "emptySpaceItem2";
            this.emptySpaceAboveButtons.Size = new System.Drawing.Size(508, 5);
            this.emptySpaceAboveButtons.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceAboveButtons.Text = "";
            this.emptySpaceAboveButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutItemActions.Control = this.btnActions;
            this.layoutItemActions.Location = new System.Drawing.Point(388, 251);
            this.layoutItemActions.MaxSize = new System.Drawing.Size(0, 26);
            this.layoutItemActions.MinSize = new System.Drawing.Size(120, 26);
            this.layoutItemActions.Name = "layoutControlItem3";
            this.layoutItemActions.Size = new System.Drawing.Size(120, 30);
            this.layoutItemActions.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItemActions.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemActions.TextVisible = false;
            // 
            // imgListViewIconsExtraLarge
            // 
            this.imgListViewIconsExtraLarge.ImageSize = new System.Drawing.Size(128, 128);
            this.imgListViewIconsExtraLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListViewIconsExtraLarge.ImageStream")));
            // 
            // popupNew
            // 
            this.popupNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTrashDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTrashRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpen, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnButton_ShowMore),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_Rename),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTrashEmpty, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnWorkArea_EditProperties_Public, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFile_Summary),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDetailsFile, true)});
            this.popupNew.Manager = this.barManager;
            this.popupNew.Name = "popupNew";
            // 
            // imgListXL
            // 
            this.imgListXL.ImageSize = new System.Drawing.Size(24, 24);
            this.imgListXL.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(e.GetObject("imgListXL.ImageStream")));
            // 
            // btnDetailsFile
            // 
            this.btnDetailsFile.Caption = "Chi tiết...";
            this.btnDetailsFile.Id = 31;
            this.btnDetailsFile.Name = "btnDetailsFile";
            this.btnDetailsFile.ShortcutKeyDisplayString = "Alt+Enter";
            this.btnDetailsFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDetailsFile_ItemClick);
            // 
            // FileExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(1, 1);
            this.Name = "FileExplorer";
            this.Size = new System.Drawing.Size(508, 281);
            this.Text = "FileExplorer";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ExplorerForm_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ExplorerForm_GetControlSettings);
            this.OnControlDeactivate += new GarraTix.OnControlDeactivateEventHandler(this.ExplorerForm_OnControlDeactivate);
            this.Load += new System.EventHandler(this.ExplorerForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ExplorerForm_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBreadcrumb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressIndicator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListMini)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateTime.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsMedium)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemBreadcrumb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceAboveButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListViewIconsExtraLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgListXL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
