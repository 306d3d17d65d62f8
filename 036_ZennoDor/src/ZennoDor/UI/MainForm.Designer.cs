using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, GarraTix.IProgressStatus
	{
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.splashManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(SchemeUpdateWaitForm), true, true);
			this.barManager = new CustomBarManager(this.components);
			this.mainBar = new DevExpress.XtraBars.Bar();
			this.fileMenu = new DevExpress.XtraBars.BarSubItem();
			this.newSchemeItem = new DevExpress.XtraBars.BarButtonItem();
			this.desktopsMenu = new DevExpress.XtraBars.BarSubItem();
			this.clearEditItem = new DevExpress.XtraBars.BarEditItem();
			this.passwordRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.duplicateItem = new DevExpress.XtraBars.BarButtonItem();
			this.aboutItem = new DevExpress.XtraBars.BarButtonItem();
			this.applyItem = new DevExpress.XtraBars.BarButtonItem();
			this.checkForUpdatesItem = new DevExpress.XtraBars.BarButtonItem();
			this.backupItem = new DevExpress.XtraBars.BarButtonItem();
			this.diagnosticsMenu = new DevExpress.XtraBars.BarSubItem();
			this.idleStatusItem = new DevExpress.XtraBars.BarStaticItem();
			this.licenseInfoItem = new DevExpress.XtraBars.BarStaticItem();
			this.updatesItem = new DevExpress.XtraBars.BarButtonItem();
			this.historyItem = new DevExpress.XtraBars.BarButtonItem();
			this.purgeItem = new DevExpress.XtraBars.BarButtonItem();
			this.openSchemeItem = new DevExpress.XtraBars.BarButtonItem();
			this.saveSchemeItem = new DevExpress.XtraBars.BarButtonItem();
			this.openSchemeMenu = new DevExpress.XtraBars.BarSubItem();
			this.mergeItem = new DevExpress.XtraBars.BarButtonItem();
			this.discardItem = new DevExpress.XtraBars.BarButtonItem();
			this.discardMenu = new DevExpress.XtraBars.BarSubItem();
			this.gridSettingsItem = new DevExpress.XtraBars.BarButtonItem();
			this.chartSettingsItem = new DevExpress.XtraBars.BarButtonItem();
			this.closeSchemeItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.closeSchemeItem = new DevExpress.XtraBars.BarButtonItem();
			this.recentSchemesMenu = new DevExpress.XtraBars.BarSubItem();
			this.syncItem = new DevExpress.XtraBars.BarButtonItem();
			this.exitItem = new DevExpress.XtraBars.BarButtonItem();
			this.viewMenu = new DevExpress.XtraBars.BarSubItem();
			this.languageMenu2 = new DevExpress.XtraBars.BarSubItem();
			this.classicDesktopCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.desktopLookupEdit = new DevExpress.XtraBars.BarEditItem();
			this.desktopLookupRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.revertItem = new DevExpress.XtraBars.BarButtonItem();
			this.saveSchemeItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.switchSchemeItem = new DevExpress.XtraBars.BarButtonItem();
			this.moduleMenu = new DevExpress.XtraBars.BarSubItem();
			this.connectionMenu = new DevExpress.XtraBars.BarSubItem();
			this.liveModeCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.connectedCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.autoHidingItem = new DevExpress.XtraBars.BarCheckItem();
			this.autoSyncCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.logMenu = new DevExpress.XtraBars.BarSubItem();
			this.alternateRowsCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.dragBarsItem = new DevExpress.XtraBars.BarCheckItem();
			this.navigatorCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.debugModeCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.toolsMenu = new DevExpress.XtraBars.BarSubItem();
			this.addDesktopItem = new DevExpress.XtraBars.BarButtonItem();
			this.preferencesItem = new DevExpress.XtraBars.BarButtonItem();
			this.refreshItem = new DevExpress.XtraBars.BarButtonItem();
			this.undoItem = new DevExpress.XtraBars.BarButtonItem();
			this.redoItem = new DevExpress.XtraBars.BarButtonItem();
			this.cutItem = new DevExpress.XtraBars.BarButtonItem();
			this.feedbackItem = new DevExpress.XtraBars.BarButtonItem();
			this.fontItem = new DevExpress.XtraBars.BarButtonItem();
			this.lockLayoutItem = new DevExpress.XtraBars.BarCheckItem();
			this.administrativeButton = new DevExpress.XtraBars.BarButtonItem();
			this.classicMenu = new DevExpress.XtraBars.BarSubItem();
			this.helpMenu = new DevExpress.XtraBars.BarSubItem();
			this.renameItem = new DevExpress.XtraBars.BarButtonItem();
			this.supportItem = new DevExpress.XtraBars.BarButtonItem();
			this.exportItem = new DevExpress.XtraBars.BarButtonItem();
			this.deleteDesktopItem = new DevExpress.XtraBars.BarButtonItem();
			this.sizeItem = new DevExpress.XtraBars.BarSubItem();
			this.customizeItem = new DevExpress.XtraBars.BarButtonItem();
			this.languageMenu = new DevExpress.XtraBars.BarSubItem();
			this.gridLinesCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.profileCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.resetLayoutItem = new DevExpress.XtraBars.BarButtonItem();
			this.statusBar = new DevExpress.XtraBars.Bar();
			this.statusInfoItem = new DevExpress.XtraBars.BarStaticItem();
			this.desktopSelectorItem = new DevExpress.XtraBars.BarEditItem();
			this.desktopProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.onlineItem = new DevExpress.XtraBars.BarEditItem();
			this.progressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.cacheItem = new DevExpress.XtraBars.BarEditItem();
			this.searchProgressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.connectionStatusItem = new DevExpress.XtraBars.BarStaticItem();
			this.FirstFocusButton = new DevExpress.XtraBars.BarButtonItem();
			this.compactViewCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.controlBar = new DevExpress.XtraBars.Bar();
			this.copyItem = new DevExpress.XtraBars.BarButtonItem();
			this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
			this.deleteItem = new DevExpress.XtraBars.BarButtonItem();
			this.statusBarCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.printItem = new DevExpress.XtraBars.BarButtonItem();
			this.selectAllItem = new DevExpress.XtraBars.BarButtonItem();
			this.rightBarDock = new DevExpress.XtraBars.BarDockControl();
			this.leftBarDock = new DevExpress.XtraBars.BarDockControl();
			this.topBarDock = new DevExpress.XtraBars.BarDockControl();
			this.bottomBarDock = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this.fullScreenCheckItem = new DevExpress.XtraBars.BarCheckItem();
			this.nameTextRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.statusTextRepository = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
			this.WarningAlert = new ZennoDor.UI.Controls.AgAlertControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.InfoAlert = new ZennoDor.UI.Controls.AgAlertControl();
			this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desktopLookupRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.desktopProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.searchProgressRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusTextRepository)).BeginInit();
			this.SuspendLayout();
			// 
			// openSchemeFileDialog
			// 
			this.openSchemeFileDialog.Multiselect = true;
			// 
			// splashManager
			// 
			this.splashManager.ClosingDelay = 500;
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.statusBar,
            this.controlBar});
			this.barManager.DockControls.Add(this.rightBarDock);
			this.barManager.DockControls.Add(this.leftBarDock);
			this.barManager.DockControls.Add(this.topBarDock);
			this.barManager.DockControls.Add(this.bottomBarDock);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollection;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusInfoItem,
            this.connectionStatusItem,
            this.fileMenu,
            this.newSchemeItem,
            this.desktopsMenu,
            this.duplicateItem,
            this.aboutItem,
            this.applyItem,
            this.checkForUpdatesItem,
            this.backupItem,
            this.openSchemeItem,
            this.saveSchemeItem,
            this.openSchemeMenu,
            this.mergeItem,
            this.discardItem,
            this.discardMenu,
            this.closeSchemeItem2,
            this.closeSchemeItem,
            this.syncItem,
            this.exitItem,
            this.viewMenu,
            this.languageMenu2,
            this.moduleMenu,
            this.toolsMenu,
            this.addDesktopItem,
            this.preferencesItem,
            this.refreshItem,
            this.undoItem,
            this.redoItem,
            this.cutItem,
            this.feedbackItem,
            this.lockLayoutItem,
            this.administrativeButton,
            this.classicMenu,
            this.connectionMenu,
            this.liveModeCheckItem,
            this.connectedCheckItem,
            this.autoHidingItem,
            this.autoSyncCheckItem,
            this.logMenu,
            this.alternateRowsCheckItem,
            this.dragBarsItem,
            this.navigatorCheckItem,
            this.debugModeCheckItem,
            this.helpMenu,
            this.supportItem,
            this.deleteDesktopItem,
            this.customizeItem,
            this.languageMenu,
            this.gridLinesCheckItem,
            this.profileCheckItem,
            this.resetLayoutItem,
            this.desktopSelectorItem,
            this.sizeItem,
            this.fullScreenCheckItem,
            this.saveSchemeItem2,
            this.switchSchemeItem,
            this.desktopLookupEdit,
            this.classicDesktopCheckItem,
            this.revertItem,
            this.copyItem,
            this.pasteItem,
            this.statusBarCheckItem,
            this.fontItem,
            this.printItem,
            this.selectAllItem,
            this.deleteItem,
            this.exportItem,
            this.renameItem,
            this.chartSettingsItem,
            this.gridSettingsItem,
            this.recentSchemesMenu,
            this.historyItem,
            this.updatesItem,
            this.purgeItem,
            this.idleStatusItem,
            this.diagnosticsMenu,
            this.licenseInfoItem,
            this.cacheItem,
            this.onlineItem,
            this.clearEditItem,
            this.FirstFocusButton,
            this.compactViewCheckItem});
			this.barManager.LargeImages = this.imageCollection;
			this.barManager.MainMenu = this.mainBar;
			this.barManager.MaxItemId = 149;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.desktopProgressBar,
            this.desktopLookupRepository,
            this.nameTextRepository,
            this.statusTextRepository,
            this.progressRepository,
            this.passwordRepository,
            this.searchProgressRepository});
			this.barManager.ShowFullMenus = true;
			this.barManager.ShowScreenTipsInMenus = true;
			this.barManager.StatusBar = this.statusBar;
			this.barManager.UseAltKeyForMenu = false;
			// 
			// mainBar
			// 
			this.mainBar.BarName = ResourceStrings.DecryptString("", 60340);
			this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.mainBar.DockCol = 0;
			this.mainBar.DockRow = 0;
			this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolsMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.sizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.customizeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.languageMenu)});
			this.mainBar.OptionsBar.AllowQuickCustomization = false;
			this.mainBar.OptionsBar.DisableCustomization = true;
			this.mainBar.OptionsBar.DrawDragBorder = false;
			this.mainBar.OptionsBar.MultiLine = true;
			this.mainBar.OptionsBar.UseWholeRow = true;
			this.mainBar.Text = ResourceStrings.DecryptString("", 60340);
			// 
			// fileMenu
			// 
			this.fileMenu.Caption = ResourceStrings.DecryptString("", 59918);
			this.fileMenu.Id = 1;
			this.fileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopsMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.duplicateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.applyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkForUpdatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.backupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.diagnosticsMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.openSchemeItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.openSchemeMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.discardMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeSchemeItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.closeSchemeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.recentSchemesMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.exitItem, true)});
			this.fileMenu.Name = ResourceStrings.DecryptString("", 62643);
			this.fileMenu.CloseUp += new System.EventHandler(this.RestoreFullMenus);
			this.fileMenu.Popup += new System.EventHandler(this.OnMainFormLoad);
			// 
			// newSchemeItem
			// 
			this.newSchemeItem.Caption = ResourceStrings.DecryptString("", 62037);
			this.newSchemeItem.Id = 10;
			this.newSchemeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xed;
			this.newSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.N);
			this.newSchemeItem.Name = ResourceStrings.DecryptString("", 61204);
			this.newSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAsyncActionItemClick);
			// 
			// desktopsMenu
			// 
			this.desktopsMenu.Caption = ResourceStrings.DecryptString("", 62960);
			this.desktopsMenu.Id = 16;
			this.desktopsMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xef;
			this.desktopsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.clearEditItem)});
			this.desktopsMenu.Name = ResourceStrings.DecryptString("", 61714);
			this.desktopsMenu.Popup += new System.EventHandler(this.RefreshOnRequest);
			// 
			// clearEditItem
			// 
			this.clearEditItem.Caption = ResourceStrings.DecryptString("", 61222);
			this.clearEditItem.Edit = this.passwordRepository;
			this.clearEditItem.Id = 147;
			this.clearEditItem.Name = ResourceStrings.DecryptString("", 61452);
			// 
			// passwordRepository
			// 
			this.passwordRepository.AutoHeight = false;
			this.passwordRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
			this.passwordRepository.EditValueChangedDelay = 300;
			this.passwordRepository.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.passwordRepository.Name = ResourceStrings.DecryptString("", 57915);
			this.passwordRepository.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ClearButtonPressed);
			this.passwordRepository.EditValueChanged += new System.EventHandler(this.recentSchemesSearchEdit_EditValueChanged);
			// 
			// duplicateItem
			// 
			this.duplicateItem.Caption = ResourceStrings.DecryptString("", 61899);
			this.duplicateItem.Id = 125;
			this.duplicateItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xax;
			this.duplicateItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.I);
			this.duplicateItem.Name = ResourceStrings.DecryptString("", 58581);
			this.duplicateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImportScheme_ItemClick);
			// 
			// aboutItem
			// 
			this.aboutItem.Caption = ResourceStrings.DecryptString("", 57659);
			this.aboutItem.Id = 60;
			this.aboutItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xdj;
			this.aboutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L);
			this.aboutItem.Name = ResourceStrings.DecryptString("", 60396);
			this.aboutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSyncWithServer);
			// 
			// applyItem
			// 
			this.applyItem.Caption = ResourceStrings.DecryptString("", 61793);
			this.applyItem.Id = 130;
			this.applyItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xgw;
			this.applyItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M);
			this.applyItem.Name = ResourceStrings.DecryptString("", 58696);
			this.applyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSchemesManager);
			// 
			// checkForUpdatesItem
			// 
			this.checkForUpdatesItem.Caption = ResourceStrings.DecryptString("", 58157);
			this.checkForUpdatesItem.Id = 131;
			this.checkForUpdatesItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xge;
			this.checkForUpdatesItem.Name = ResourceStrings.DecryptString("", 61320);
			this.checkForUpdatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenUserRightsManager);
			// 
			// backupItem
			// 
			this.backupItem.Caption = ResourceStrings.DecryptString("", 59617);
			this.backupItem.Id = 121;
			this.backupItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xfc;
			this.backupItem.Name = ResourceStrings.DecryptString("", 57519);
			this.backupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOpenSchemeRecoveryWizard_ItemClick);
			// 
			// diagnosticsMenu
			// 
			this.diagnosticsMenu.Caption = ResourceStrings.DecryptString("", 62956);
			this.diagnosticsMenu.Id = 143;
			this.diagnosticsMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xgx;
			this.diagnosticsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.idleStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.licenseInfoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.updatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.historyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.purgeItem)});
			this.diagnosticsMenu.Name = ResourceStrings.DecryptString("", 60884);
			// 
			// idleStatusItem
			// 
			this.idleStatusItem.Caption = ResourceStrings.DecryptString("", 59879);
			this.idleStatusItem.Enabled = false;
			this.idleStatusItem.Hint = ResourceStrings.DecryptString("", 59711);
			this.idleStatusItem.Id = 142;
			this.idleStatusItem.Name = ResourceStrings.DecryptString("", 61745);
			// 
			// licenseInfoItem
			// 
			this.licenseInfoItem.Enabled = false;
			this.licenseInfoItem.Id = 144;
			this.licenseInfoItem.Name = ResourceStrings.DecryptString("", 59617);
			// 
			// updatesItem
			// 
			this.updatesItem.Caption = ResourceStrings.DecryptString("", 61575);
			this.updatesItem.Id = 140;
			this.updatesItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xdl;
			this.updatesItem.Name = ResourceStrings.DecryptString("", 59998);
			this.updatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCheckForUpdatesClick);
			// 
			// historyItem
			// 
			this.historyItem.Caption = ResourceStrings.DecryptString("", 57879);
			this.historyItem.Id = 138;
			this.historyItem.Name = ResourceStrings.DecryptString("", 60437);
			this.historyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnForceUpdateClick);
			// 
			// purgeItem
			// 
			this.purgeItem.Caption = ResourceStrings.DecryptString("", 63685);
			this.purgeItem.Id = 141;
			this.purgeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xdm;
			this.purgeItem.Name = ResourceStrings.DecryptString("", 57860);
			this.purgeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSkipUpdateClick);
			// 
			// openSchemeItem
			// 
			this.openSchemeItem.Caption = ResourceStrings.DecryptString("", 60217);
			this.openSchemeItem.Id = 12;
			this.openSchemeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xgu;
			this.openSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S);
			this.openSchemeItem.Name = ResourceStrings.DecryptString("", 63703);
			this.openSchemeItem.Tag = 0;
			this.openSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSchemeFileItemClick);
			// 
			// saveSchemeItem
			// 
			this.saveSchemeItem.Caption = ResourceStrings.DecryptString("", 60796);
			this.saveSchemeItem.Id = 13;
			this.saveSchemeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xgv;
			this.saveSchemeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S);
			this.saveSchemeItem.Name = ResourceStrings.DecryptString("", 62495);
			this.saveSchemeItem.Tag = 1;
			this.saveSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSchemeFileItemClick);
			// 
			// openSchemeMenu
			// 
			this.openSchemeMenu.Caption = ResourceStrings.DecryptString("", 63637);
			this.openSchemeMenu.Id = 133;
			this.openSchemeMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzn;
			this.openSchemeMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mergeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.discardItem)});
			this.openSchemeMenu.Name = ResourceStrings.DecryptString("", 59656);
			// 
			// mergeItem
			// 
			this.mergeItem.Caption = ResourceStrings.DecryptString("", 62815);
			this.mergeItem.Id = 134;
			this.mergeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzo;
			this.mergeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E);
			this.mergeItem.Name = ResourceStrings.DecryptString("", 58449);
			this.mergeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMergeItemClick);
			// 
			// discardItem
			// 
			this.discardItem.Caption = ResourceStrings.DecryptString("", 61238);
			this.discardItem.Id = 135;
			this.discardItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzp;
			this.discardItem.Name = ResourceStrings.DecryptString("", 61424);
			this.discardItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPartialExportClick);
			// 
			// discardMenu
			// 
			this.discardMenu.Caption = ResourceStrings.DecryptString("", 60218);
			this.discardMenu.Id = 127;
			this.discardMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xkt;
			this.discardMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.gridSettingsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.chartSettingsItem)});
			this.discardMenu.Name = ResourceStrings.DecryptString("", 58956);
			// 
			// gridSettingsItem
			// 
			this.gridSettingsItem.Caption = ResourceStrings.DecryptString("", 61286);
			this.gridSettingsItem.Id = 129;
			this.gridSettingsItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xku;
			this.gridSettingsItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U);
			this.gridSettingsItem.Name = ResourceStrings.DecryptString("", 62055);
			this.gridSettingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUploadSchemaClick2);
			// 
			// chartSettingsItem
			// 
			this.chartSettingsItem.Caption = ResourceStrings.DecryptString("", 58890);
			this.chartSettingsItem.Id = 128;
			this.chartSettingsItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xkv;
			this.chartSettingsItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W);
			this.chartSettingsItem.Name = ResourceStrings.DecryptString("", 61485);
			this.chartSettingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnUploadSchemaClick);
			// 
			// closeSchemeItem2
			// 
			this.closeSchemeItem2.Caption = ResourceStrings.DecryptString("", 57582);
			this.closeSchemeItem2.Id = 120;
			this.closeSchemeItem2.Name = ResourceStrings.DecryptString("", 59597);
			this.closeSchemeItem2.Tag = 2;
			this.closeSchemeItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.closeSchemeItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSchemeFileItemClick);
			// 
			// closeSchemeItem
			// 
			this.closeSchemeItem.Caption = ResourceStrings.DecryptString("", 59828);
			this.closeSchemeItem.Id = 14;
			this.closeSchemeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyy;
			this.closeSchemeItem.Name = ResourceStrings.DecryptString("", 62915);
			this.closeSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeleteSchemeItemClick);
			// 
			// recentSchemesMenu
			// 
			this.recentSchemesMenu.Caption = ResourceStrings.DecryptString("", 58027);
			this.recentSchemesMenu.Id = 137;
			this.recentSchemesMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyy;
			this.recentSchemesMenu.Name = ResourceStrings.DecryptString("", 62277);
			this.recentSchemesMenu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// syncItem
			// 
			this.syncItem.Caption = ResourceStrings.DecryptString("", 61030);
			this.syncItem.Id = 132;
			this.syncItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xjk;
			this.syncItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Home);
			this.syncItem.Name = ResourceStrings.DecryptString("", 60507);
			this.syncItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnResetLayoutClick);
			// 
			// exitItem
			// 
			this.exitItem.Caption = ResourceStrings.DecryptString("", 63006);
			this.exitItem.Id = 15;
			this.exitItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzm;
			this.exitItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X);
			this.exitItem.Name = ResourceStrings.DecryptString("", 62094);
			this.exitItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExitMenuClicked);
			// 
			// viewMenu
			// 
			this.viewMenu.Caption = ResourceStrings.DecryptString("", 59479);
			this.viewMenu.Id = 2;
			this.viewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.languageMenu2),
            new DevExpress.XtraBars.LinkPersistInfo(this.moduleMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.logMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.navigatorCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.debugModeCheckItem)});
			this.viewMenu.Name = ResourceStrings.DecryptString("", 58766);
			this.viewMenu.Popup += new System.EventHandler(this.RefreshMenuState);
			// 
			// languageMenu2
			// 
			this.languageMenu2.Caption = ResourceStrings.DecryptString("", 60206);
			this.languageMenu2.Id = 43;
			this.languageMenu2.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wza;
			this.languageMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.classicDesktopCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.desktopLookupEdit, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.revertItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveSchemeItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.switchSchemeItem)});
			this.languageMenu2.Name = ResourceStrings.DecryptString("", 62985);
			// 
			// classicDesktopCheckItem
			// 
			this.classicDesktopCheckItem.Caption = ResourceStrings.DecryptString("", 58354);
			this.classicDesktopCheckItem.Id = 80;
			this.classicDesktopCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyi;
			this.classicDesktopCheckItem.Name = ResourceStrings.DecryptString("", 57561);
			this.classicDesktopCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowUpdatesAsync);
			// 
			// desktopLookupEdit
			// 
			this.desktopLookupEdit.Caption = ResourceStrings.DecryptString("", 59675);
			this.desktopLookupEdit.Edit = this.desktopLookupRepository;
			this.desktopLookupEdit.EditWidth = 150;
			this.desktopLookupEdit.Id = 79;
			this.desktopLookupEdit.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyu;
			this.desktopLookupEdit.Name = ResourceStrings.DecryptString("", 58822);
			this.desktopLookupEdit.EditValueChanged += new System.EventHandler(this.OnDesktopLookupEditValueChanged);
			// 
			// desktopLookupRepository
			// 
			this.desktopLookupRepository.AutoHeight = false;
			this.desktopLookupRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.desktopLookupRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 58068), ResourceStrings.DecryptString("", 62305))});
			this.desktopLookupRepository.DisplayMember = ResourceStrings.DecryptString("", 58068);
			this.desktopLookupRepository.Name = ResourceStrings.DecryptString("", 63316);
			this.desktopLookupRepository.NullText = "";
			this.desktopLookupRepository.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.desktopLookupRepository.ShowFooter = false;
			this.desktopLookupRepository.ShowHeader = false;
			this.desktopLookupRepository.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.SetDropDownRowCount);
			// 
			// revertItem
			// 
			this.revertItem.Caption = ResourceStrings.DecryptString("", 62200);
			this.revertItem.Id = 81;
			this.revertItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xfc;
			this.revertItem.Name = ResourceStrings.DecryptString("", 59565);
			this.revertItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRestoreCurrentScheme_ItemClick);
			// 
			// saveSchemeItem2
			// 
			this.saveSchemeItem2.Caption = ResourceStrings.DecryptString("", 58368);
			this.saveSchemeItem2.Id = 73;
			this.saveSchemeItem2.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xgu;
			this.saveSchemeItem2.Name = ResourceStrings.DecryptString("", 60956);
			this.saveSchemeItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RenameDesktop);
			// 
			// switchSchemeItem
			// 
			this.switchSchemeItem.Caption = ResourceStrings.DecryptString("", 61917);
			this.switchSchemeItem.Id = 74;
			this.switchSchemeItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyy;
			this.switchSchemeItem.Name = ResourceStrings.DecryptString("", 61703);
			this.switchSchemeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveDesktopAsync);
			// 
			// moduleMenu
			// 
			this.moduleMenu.Caption = ResourceStrings.DecryptString("", 57535);
			this.moduleMenu.Id = 40;
			this.moduleMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xir;
			this.moduleMenu.Name = ResourceStrings.DecryptString("", 62254);
			// 
			// connectionMenu
			// 
			this.connectionMenu.Caption = ResourceStrings.DecryptString("", 60326);
			this.connectionMenu.Id = 53;
			this.connectionMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xej;
			this.connectionMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.liveModeCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectedCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoHidingItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoSyncCheckItem)});
			this.connectionMenu.Name = ResourceStrings.DecryptString("", 63668);
			// 
			// liveModeCheckItem
			// 
			this.liveModeCheckItem.BindableChecked = true;
			this.liveModeCheckItem.Caption = ResourceStrings.DecryptString("", 60324);
			this.liveModeCheckItem.Checked = true;
			this.liveModeCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.liveModeCheckItem.Id = 58;
			this.liveModeCheckItem.Name = ResourceStrings.DecryptString("", 58903);
			this.liveModeCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowCaptionsItemClick);
			// 
			// connectedCheckItem
			// 
			this.connectedCheckItem.BindableChecked = true;
			this.connectedCheckItem.Caption = ResourceStrings.DecryptString("", 58396);
			this.connectedCheckItem.Checked = true;
			this.connectedCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.connectedCheckItem.Id = 54;
			this.connectedCheckItem.Name = ResourceStrings.DecryptString("", 59462);
			this.connectedCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDragAndDropItemClick);
			// 
			// autoHidingItem
			// 
			this.autoHidingItem.BindableChecked = true;
			this.autoHidingItem.Caption = ResourceStrings.DecryptString("", 59879);
			this.autoHidingItem.Checked = true;
			this.autoHidingItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.autoHidingItem.Id = 55;
			this.autoHidingItem.Name = ResourceStrings.DecryptString("", 63509);
			this.autoHidingItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAutoHidingItemClick);
			// 
			// autoSyncCheckItem
			// 
			this.autoSyncCheckItem.BindableChecked = true;
			this.autoSyncCheckItem.Caption = ResourceStrings.DecryptString("", 59188);
			this.autoSyncCheckItem.Checked = true;
			this.autoSyncCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.autoSyncCheckItem.Id = 56;
			this.autoSyncCheckItem.Name = ResourceStrings.DecryptString("", 59833);
			this.autoSyncCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnHidingItemClick);
			// 
			// logMenu
			// 
			this.logMenu.Caption = ResourceStrings.DecryptString("", 57851);
			this.logMenu.Id = 145;
			this.logMenu.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyf;
			this.logMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.alternateRowsCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dragBarsItem)});
			this.logMenu.Name = ResourceStrings.DecryptString("", 57512);
			// 
			// alternateRowsCheckItem
			// 
			this.alternateRowsCheckItem.Caption = ResourceStrings.DecryptString("", 59402);
			this.alternateRowsCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.alternateRowsCheckItem.Id = 107;
			this.alternateRowsCheckItem.Name = ResourceStrings.DecryptString("", 62240);
			this.alternateRowsCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowControlBarsItemClick);
			// 
			// dragBarsItem
			// 
			this.dragBarsItem.Caption = ResourceStrings.DecryptString("", 58396);
			this.dragBarsItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.dragBarsItem.Id = 110;
			this.dragBarsItem.Name = ResourceStrings.DecryptString("", 60231);
			this.dragBarsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDragControlBarsItemClick);
			// 
			// navigatorCheckItem
			// 
			this.navigatorCheckItem.Caption = ResourceStrings.DecryptString("", 59172);
			this.navigatorCheckItem.Id = 109;
			this.navigatorCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xak;
			this.navigatorCheckItem.Name = ResourceStrings.DecryptString("", 61176);
			this.navigatorCheckItem.ShortcutKeyDisplayString = ResourceStrings.DecryptString("", 59739);
			this.navigatorCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFullScreenClick);
			// 
			// debugModeCheckItem
			// 
			this.debugModeCheckItem.Caption = ResourceStrings.DecryptString("", 59349);
			this.debugModeCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
			this.debugModeCheckItem.Id = 59;
			this.debugModeCheckItem.Name = ResourceStrings.DecryptString("", 57958);
			this.debugModeCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowStatusBarItemClick);
			// 
			// toolsMenu
			// 
			this.toolsMenu.Caption = ResourceStrings.DecryptString("", 62660);
			this.toolsMenu.Id = 6;
			this.toolsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addDesktopItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.preferencesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.undoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.redoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.feedbackItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.fontItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.lockLayoutItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.administrativeButton)});
			this.toolsMenu.Name = ResourceStrings.DecryptString("", 59167);
			// 
			// addDesktopItem
			// 
			this.addDesktopItem.Caption = ResourceStrings.DecryptString("", 62022);
			this.addDesktopItem.Id = 18;
			this.addDesktopItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xei;
			this.addDesktopItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
			this.addDesktopItem.Name = ResourceStrings.DecryptString("", 59253);
			this.addDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewElementClick);
			// 
			// preferencesItem
			// 
			this.preferencesItem.Caption = ResourceStrings.DecryptString("", 58584);
			this.preferencesItem.Id = 41;
			this.preferencesItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzc;
			this.preferencesItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D);
			this.preferencesItem.Name = ResourceStrings.DecryptString("", 63111);
			this.preferencesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementTwoClick);
			// 
			// refreshItem
			// 
			this.refreshItem.Caption = ResourceStrings.DecryptString("", 60327);
			this.refreshItem.Id = 50;
			this.refreshItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xan;
			this.refreshItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G);
			this.refreshItem.Name = ResourceStrings.DecryptString("", 62367);
			this.refreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementThreeClick);
			// 
			// undoItem
			// 
			this.undoItem.Caption = ResourceStrings.DecryptString("", 62500);
			this.undoItem.Id = 84;
			this.undoItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzh;
			this.undoItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R);
			this.undoItem.Name = ResourceStrings.DecryptString("", 62279);
			this.undoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementFourClick);
			// 
			// redoItem
			// 
			this.redoItem.Caption = ResourceStrings.DecryptString("", 60179);
			this.redoItem.Id = 85;
			this.redoItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xaw;
			this.redoItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I);
			this.redoItem.Name = ResourceStrings.DecryptString("", 59734);
			this.redoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementFiveClick);
			// 
			// cutItem
			// 
			this.cutItem.Caption = ResourceStrings.DecryptString("", 58662);
			this.cutItem.Id = 86;
			this.cutItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xjp;
			this.cutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T);
			this.cutItem.Name = ResourceStrings.DecryptString("", 61576);
			this.cutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementSixClick);
			// 
			// feedbackItem
			// 
			this.feedbackItem.Caption = ResourceStrings.DecryptString("", 62219);
			this.feedbackItem.Id = 68;
			this.feedbackItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xeb;
			this.feedbackItem.Name = ResourceStrings.DecryptString("", 59198);
			this.feedbackItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNetworkSettingClick);
			// 
			// fontItem
			// 
			this.fontItem.Caption = ResourceStrings.DecryptString("", 59680);
			this.fontItem.Id = 130;
			this.fontItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xip;
			this.fontItem.Name = ResourceStrings.DecryptString("", 60890);
			this.fontItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler((sender, e) => this.ShowShellSettings());
			// 
			// lockLayoutItem
			// 
			this.lockLayoutItem.Caption = ResourceStrings.DecryptString("", 61202);
			this.lockLayoutItem.Id = 37;
			this.lockLayoutItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyo;
			this.lockLayoutItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F12);
			this.lockLayoutItem.Name = ResourceStrings.DecryptString("", 60802);
			this.lockLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowOrCreateClick);
			// 
			// administrativeButton
			// 
			this.administrativeButton.Caption = ResourceStrings.DecryptString("", 60865);
			this.administrativeButton.Id = 78;
			this.administrativeButton.ImageOptions.ImageIndex = 13;
			this.administrativeButton.Name = ResourceStrings.DecryptString("", 57666);
			this.administrativeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.administrativeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AdminRequestClick);
			// 
			// classicMenu
			// 
			this.classicMenu.Caption = ResourceStrings.DecryptString("", 63367);
			this.classicMenu.Id = 17;
			this.classicMenu.Name = ResourceStrings.DecryptString("", 60491);
			// 
			// helpMenu
			// 
			this.helpMenu.Caption = ResourceStrings.DecryptString("", 59939);
			this.helpMenu.Id = 7;
			this.helpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.renameItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.supportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteDesktopItem)});
			this.helpMenu.Name = ResourceStrings.DecryptString("", 63129);
			// 
			// renameItem
			// 
			this.renameItem.Caption = ResourceStrings.DecryptString("", 58348);
			this.renameItem.Id = 124;
			this.renameItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xkz;
			this.renameItem.Name = ResourceStrings.DecryptString("", 60512);
			this.renameItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenHelpPage);
			// 
			// supportItem
			// 
			this.supportItem.Caption = ResourceStrings.DecryptString("", 61696);
			this.supportItem.Id = 66;
			this.supportItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xfa;
			this.supportItem.Name = ResourceStrings.DecryptString("", 57646);
			this.supportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenRemoteSupport);
			// 
			// exportItem
			// 
			this.exportItem.Caption = ResourceStrings.DecryptString("", 60364);
			this.exportItem.Id = 118;
			this.exportItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wyh;
			this.exportItem.Name = ResourceStrings.DecryptString("", 61065);
			this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMenuItemClick);
			// 
			// deleteDesktopItem
			// 
			this.deleteDesktopItem.Caption = ResourceStrings.DecryptString("", 61931);
			this.deleteDesktopItem.Id = 24;
			this.deleteDesktopItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wxu;
			this.deleteDesktopItem.Name = ResourceStrings.DecryptString("", 61220);
			this.deleteDesktopItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAbout);
			// 
			// sizeItem
			// 
			this.sizeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.sizeItem.Caption = ResourceStrings.DecryptString("", 62433);
			this.sizeItem.Id = 65;
			this.sizeItem.Name = ResourceStrings.DecryptString("", 58699);
			this.sizeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// customizeItem
			// 
			this.customizeItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.customizeItem.Caption = ResourceStrings.DecryptString("", 58698);
			this.customizeItem.Hint = ResourceStrings.DecryptString("", 58969);
			this.customizeItem.Id = 62;
			this.customizeItem.ImageOptions.Image = global::ZennoDor.UI.Properties.Resources.wyg;
			this.customizeItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F12);
			this.customizeItem.Name = ResourceStrings.DecryptString("", 58261);
			this.customizeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.customizeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleNoOpItemClick);
			// 
			// languageMenu
			// 
			this.languageMenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.languageMenu.Id = 26;
			this.languageMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.gridLinesCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.profileCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.resetLayoutItem)});
			this.languageMenu.Name = ResourceStrings.DecryptString("", 57344);
			this.languageMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// gridLinesCheckItem
			// 
			this.gridLinesCheckItem.Caption = ResourceStrings.DecryptString("", 59857);
			this.gridLinesCheckItem.Id = 98;
			this.gridLinesCheckItem.Name = ResourceStrings.DecryptString("", 58437);
			this.gridLinesCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.gridLinesCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnToggleRightToLeftItemClick);
			// 
			// profileCheckItem
			// 
			this.profileCheckItem.Caption = ResourceStrings.DecryptString("", 61684);
			this.profileCheckItem.Id = 38;
			this.profileCheckItem.Name = ResourceStrings.DecryptString("", 57959);
			this.profileCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.profileCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleTranslatorClick);
			// 
			// resetLayoutItem
			// 
			this.resetLayoutItem.Caption = ResourceStrings.DecryptString("", 62788);
			this.resetLayoutItem.Id = 29;
			this.resetLayoutItem.Name = ResourceStrings.DecryptString("", 60267);
			this.resetLayoutItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.resetLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddLanguageItemClick);
			// 
			// statusBar
			// 
			this.statusBar.BarName = ResourceStrings.DecryptString("", 63637);
			this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 0;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusInfoItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.desktopSelectorItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.onlineItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cacheItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionStatusItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.FirstFocusButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.compactViewCheckItem)});
			this.statusBar.OptionsBar.AllowQuickCustomization = false;
			this.statusBar.OptionsBar.DisableCustomization = true;
			this.statusBar.OptionsBar.DrawDragBorder = false;
			this.statusBar.OptionsBar.UseWholeRow = true;
			this.statusBar.Text = ResourceStrings.DecryptString("", 63637);
			this.statusBar.Visible = false;
			// 
			// statusInfoItem
			// 
			this.statusInfoItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusInfoItem.Id = 0;
			this.statusInfoItem.Name = ResourceStrings.DecryptString("", 59562);
			this.statusInfoItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyStatusText);
			// 
			// desktopSelectorItem
			// 
			this.desktopSelectorItem.Edit = this.desktopProgressBar;
			this.desktopSelectorItem.EditWidth = 100;
			this.desktopSelectorItem.Id = 49;
			this.desktopSelectorItem.Name = ResourceStrings.DecryptString("", 61646);
			this.desktopSelectorItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// desktopProgressBar
			// 
			this.desktopProgressBar.Name = ResourceStrings.DecryptString("", 60609);
			// 
			// onlineItem
			// 
			this.onlineItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.onlineItem.Caption = ResourceStrings.DecryptString("", 57369);
			this.onlineItem.Edit = this.progressRepository;
			this.onlineItem.EditWidth = 100;
			this.onlineItem.Id = 146;
			this.onlineItem.Name = ResourceStrings.DecryptString("", 60281);
			this.onlineItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.onlineItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// progressRepository
			// 
			this.progressRepository.Name = ResourceStrings.DecryptString("", 61829);
			this.progressRepository.PercentView = false;
			this.progressRepository.ShowTitle = true;
			this.progressRepository.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ApplyFirstDisplayText);
			// 
			// cacheItem
			// 
			this.cacheItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.cacheItem.Caption = ResourceStrings.DecryptString("", 59191);
			this.cacheItem.Edit = this.searchProgressRepository;
			this.cacheItem.EditWidth = 100;
			this.cacheItem.Id = 148;
			this.cacheItem.Name = ResourceStrings.DecryptString("", 58253);
			this.cacheItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.cacheItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// searchProgressRepository
			// 
			this.searchProgressRepository.Name = ResourceStrings.DecryptString("", 62127);
			this.searchProgressRepository.PercentView = false;
			this.searchProgressRepository.ShowTitle = true;
			this.searchProgressRepository.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ApplySecondDisplayText);
			// 
			// connectionStatusItem
			// 
			this.connectionStatusItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.connectionStatusItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.connectionStatusItem.Id = 51;
			this.connectionStatusItem.Name = ResourceStrings.DecryptString("", 60698);
			// 
			// FirstFocusButton
			// 
			this.FirstFocusButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.FirstFocusButton.Caption = ResourceStrings.DecryptString("", 61744);
			this.FirstFocusButton.Id = 123;
			this.FirstFocusButton.ImageOptions.ImageIndex = 3;
			this.FirstFocusButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.DecryptString("", 58979))));
			this.FirstFocusButton.Name = ResourceStrings.DecryptString("", 62132);
			this.FirstFocusButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.FirstFocusButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RaiseItemClick);
			// 
			// compactViewCheckItem
			// 
			this.compactViewCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.compactViewCheckItem.Caption = ResourceStrings.DecryptString("", 59663);
			this.compactViewCheckItem.Id = 72;
			this.compactViewCheckItem.ImageOptions.Image = global::ZennoDor.UI.Properties.Resources.xbd;
			this.compactViewCheckItem.Name = ResourceStrings.DecryptString("", 60231);
			this.compactViewCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEventLogVisibility);
			// 
			// controlBar
			// 
			this.controlBar.BarName = ResourceStrings.DecryptString("", 58553);
			this.controlBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top | DevExpress.XtraBars.BarCanDockStyle.Right | DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.controlBar.DockCol = 0;
			this.controlBar.DockRow = 1;
			this.controlBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.controlBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusBarCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.printItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.selectAllItem)});
			this.controlBar.OptionsBar.AllowQuickCustomization = false;
			this.controlBar.OptionsBar.DrawDragBorder = false;
			this.controlBar.Text = ResourceStrings.DecryptString("", 58553);
			this.controlBar.Visible = false;
			// 
			// copyItem
			// 
			this.copyItem.Hint = ResourceStrings.DecryptString("", 59574);
			this.copyItem.Id = 93;
			this.copyItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xei;
			this.copyItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.copyItem.Name = ResourceStrings.DecryptString("", 61687);
			this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewElementClick);
			// 
			// pasteItem
			// 
			this.pasteItem.Hint = ResourceStrings.DecryptString("", 62567);
			this.pasteItem.Id = 94;
			this.pasteItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wzd;
			this.pasteItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.pasteItem.Name = ResourceStrings.DecryptString("", 60690);
			this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementTwoClick);
			// 
			// deleteItem
			// 
			this.deleteItem.Hint = ResourceStrings.DecryptString("", 62241);
			this.deleteItem.Id = 95;
			this.deleteItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xam;
			this.deleteItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.deleteItem.Name = ResourceStrings.DecryptString("", 60949);
			this.deleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ElementThreeClick);
			// 
			// statusBarCheckItem
			// 
			this.statusBarCheckItem.Hint = ResourceStrings.DecryptString("", 59172);
			this.statusBarCheckItem.Id = 108;
			this.statusBarCheckItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xaj;
			this.statusBarCheckItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.statusBarCheckItem.Name = ResourceStrings.DecryptString("", 62637);
			this.statusBarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFullScreenClick);
			// 
			// printItem
			// 
			this.printItem.Hint = ResourceStrings.DecryptString("", 61696);
			this.printItem.Id = 115;
			this.printItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.xjn;
			this.printItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.printItem.Name = ResourceStrings.DecryptString("", 62075);
			this.printItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenRemoteSupport);
			// 
			// selectAllItem
			// 
			this.selectAllItem.Hint = ResourceStrings.DecryptString("", 61987);
			this.selectAllItem.Id = 96;
			this.selectAllItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.wxv;
			this.selectAllItem.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
			this.selectAllItem.Name = ResourceStrings.DecryptString("", 62953);
			this.selectAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowAbout);
			// 
			// rightBarDock
			// 
			this.rightBarDock.CausesValidation = false;
			this.rightBarDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.rightBarDock.Location = new System.Drawing.Point(0, 0);
			this.rightBarDock.Manager = this.barManager;
			this.rightBarDock.Size = new System.Drawing.Size(1916, 66);
			// 
			// leftBarDock
			// 
			this.leftBarDock.CausesValidation = false;
			this.leftBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.leftBarDock.Location = new System.Drawing.Point(0, 1099);
			this.leftBarDock.Manager = this.barManager;
			this.leftBarDock.Size = new System.Drawing.Size(1916, 27);
			// 
			// topBarDock
			// 
			this.topBarDock.CausesValidation = false;
			this.topBarDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.topBarDock.Location = new System.Drawing.Point(0, 66);
			this.topBarDock.Manager = this.barManager;
			this.topBarDock.Size = new System.Drawing.Size(0, 1033);
			// 
			// bottomBarDock
			// 
			this.bottomBarDock.CausesValidation = false;
			this.bottomBarDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.bottomBarDock.Location = new System.Drawing.Point(1916, 66);
			this.bottomBarDock.Manager = this.barManager;
			this.bottomBarDock.Size = new System.Drawing.Size(0, 1033);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.DecryptString("", 61181))));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59537), ResourceStrings.DecryptString("", 59039), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 59039)), 0);
			this.imageCollection.Images.SetKeyName(0, ResourceStrings.DecryptString("", 59537));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62591), ResourceStrings.DecryptString("", 57388), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 57388)), 1);
			this.imageCollection.Images.SetKeyName(1, ResourceStrings.DecryptString("", 62591));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62238), ResourceStrings.DecryptString("", 58142), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58142)), 2);
			this.imageCollection.Images.SetKeyName(2, ResourceStrings.DecryptString("", 62238));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59080), ResourceStrings.DecryptString("", 60712), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 60712)), 3);
			this.imageCollection.Images.SetKeyName(3, ResourceStrings.DecryptString("", 59080));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58991), ResourceStrings.DecryptString("", 59828), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 59828)), 4);
			this.imageCollection.Images.SetKeyName(4, ResourceStrings.DecryptString("", 58991));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 60998), ResourceStrings.DecryptString("", 58811), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58811)), 5);
			this.imageCollection.Images.SetKeyName(5, ResourceStrings.DecryptString("", 60998));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62736), ResourceStrings.DecryptString("", 62604), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62604)), 6);
			this.imageCollection.Images.SetKeyName(6, ResourceStrings.DecryptString("", 62736));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59616), ResourceStrings.DecryptString("", 61523), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 61523)), 7);
			this.imageCollection.Images.SetKeyName(7, ResourceStrings.DecryptString("", 59616));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 60518), ResourceStrings.DecryptString("", 63141), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63141)), 8);
			this.imageCollection.Images.SetKeyName(8, ResourceStrings.DecryptString("", 60518));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59335), ResourceStrings.DecryptString("", 58312), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58312)), 9);
			this.imageCollection.Images.SetKeyName(9, ResourceStrings.DecryptString("", 59335));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59703), ResourceStrings.DecryptString("", 57586), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 57586)), 10);
			this.imageCollection.Images.SetKeyName(10, ResourceStrings.DecryptString("", 59703));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 60396), ResourceStrings.DecryptString("", 62960), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62960)), 11);
			this.imageCollection.Images.SetKeyName(11, ResourceStrings.DecryptString("", 60396));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 63251), ResourceStrings.DecryptString("", 58074), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58074)), 12);
			this.imageCollection.Images.SetKeyName(12, ResourceStrings.DecryptString("", 63251));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58098), ResourceStrings.DecryptString("", 58080), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58080)), 13);
			this.imageCollection.Images.SetKeyName(13, ResourceStrings.DecryptString("", 58098));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58646), ResourceStrings.DecryptString("", 62878), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62878)), 14);
			this.imageCollection.Images.SetKeyName(14, ResourceStrings.DecryptString("", 58646));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 61619), ResourceStrings.DecryptString("", 62943), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62943)), 15);
			this.imageCollection.Images.SetKeyName(15, ResourceStrings.DecryptString("", 61619));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59278), ResourceStrings.DecryptString("", 60745), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 60745)), 16);
			this.imageCollection.Images.SetKeyName(16, ResourceStrings.DecryptString("", 59278));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58468), ResourceStrings.DecryptString("", 63187), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63187)), 17);
			this.imageCollection.Images.SetKeyName(17, ResourceStrings.DecryptString("", 58468));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 63431), ResourceStrings.DecryptString("", 60364), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 60364)), 18);
			this.imageCollection.Images.SetKeyName(18, ResourceStrings.DecryptString("", 63431));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62421), ResourceStrings.DecryptString("", 58999), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 58999)), 19);
			this.imageCollection.Images.SetKeyName(19, ResourceStrings.DecryptString("", 62421));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62632), ResourceStrings.DecryptString("", 63597), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63597)), 20);
			this.imageCollection.Images.SetKeyName(20, ResourceStrings.DecryptString("", 62632));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58237), ResourceStrings.DecryptString("", 62995), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62995)), 21);
			this.imageCollection.Images.SetKeyName(21, ResourceStrings.DecryptString("", 58237));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 60678), ResourceStrings.DecryptString("", 57755), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 57755)), 22);
			this.imageCollection.Images.SetKeyName(22, ResourceStrings.DecryptString("", 60678));
			this.imageCollection.Images.SetKeyName(23, ResourceStrings.DecryptString("", 63198));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62253), ResourceStrings.DecryptString("", 59056), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 59056)), 24);
			this.imageCollection.Images.SetKeyName(24, ResourceStrings.DecryptString("", 62253));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 62632), ResourceStrings.DecryptString("", 63597), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63597)), 25);
			this.imageCollection.Images.SetKeyName(25, ResourceStrings.DecryptString("", 62632));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 59913), ResourceStrings.DecryptString("", 61519), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 61519)), 26);
			this.imageCollection.Images.SetKeyName(26, ResourceStrings.DecryptString("", 59913));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 63012), ResourceStrings.DecryptString("", 62448), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62448)), 27);
			this.imageCollection.Images.SetKeyName(27, ResourceStrings.DecryptString("", 63012));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 60072), ResourceStrings.DecryptString("", 62235), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62235)), 28);
			this.imageCollection.Images.SetKeyName(28, ResourceStrings.DecryptString("", 60072));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 58646), ResourceStrings.DecryptString("", 62878), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 62878)), 29);
			this.imageCollection.Images.SetKeyName(29, ResourceStrings.DecryptString("", 58646));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 61822), ResourceStrings.DecryptString("", 59720), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 59720)), 30);
			this.imageCollection.Images.SetKeyName(30, ResourceStrings.DecryptString("", 61822));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 57781), ResourceStrings.DecryptString("", 63480), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63480)), 31);
			this.imageCollection.Images.SetKeyName(31, ResourceStrings.DecryptString("", 57781));
			this.imageCollection.InsertGalleryImage(ResourceStrings.DecryptString("", 57926), ResourceStrings.DecryptString("", 60008), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 60008)), 32);
			this.imageCollection.Images.SetKeyName(32, ResourceStrings.DecryptString("", 57926));
			// 
			// fullScreenCheckItem
			// 
			this.fullScreenCheckItem.Id = 71;
			this.fullScreenCheckItem.Name = ResourceStrings.DecryptString("", 59692);
			// 
			// nameTextRepository
			// 
			this.nameTextRepository.AutoHeight = false;
			this.nameTextRepository.Name = ResourceStrings.DecryptString("", 63642);
			// 
			// statusTextRepository
			// 
			this.statusTextRepository.AutoHeight = false;
			this.statusTextRepository.Name = ResourceStrings.DecryptString("", 60539);
			// 
			// alertControl
			// 
			this.alertControl.AllowHotTrack = false;
			this.alertControl.AutoHeight = true;
			this.alertControl.ShowCloseButton = false;
			this.alertControl.ShowPinButton = false;
			// 
			// WarningAlert
			// 
			this.WarningAlert.AllowHotTrack = false;
			this.WarningAlert.AutoFormDelay = 99999999;
			this.WarningAlert.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Instant;
			this.WarningAlert.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertFormLoad);
			this.WarningAlert.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.OnAlertFormWidthCalc);
			// 
			// toolTipController
			// 
			this.toolTipController.Rounded = true;
			this.toolTipController.ShowBeak = true;
			// 
			// InfoAlert
			// 
			this.InfoAlert.AllowHotTrack = false;
			this.InfoAlert.AutoFormDelay = 99999999;
			this.InfoAlert.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Instant;
			this.InfoAlert.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.OnAlertFormLoad2);
			this.InfoAlert.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.OnAlertFormWidthCalc);
			// 
			// autoSaveTimer
			// 
			this.autoSaveTimer.Interval = 300000;
			this.autoSaveTimer.Tick += new System.EventHandler(this.OnUpdateCheckRequested);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1916, 1126);
			this.Controls.Add(this.topBarDock);
			this.Controls.Add(this.bottomBarDock);
			this.Controls.Add(this.leftBarDock);
			this.Controls.Add(this.rightBarDock);
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.DecryptString("", 58491))));
			this.MinimumSize = new System.Drawing.Size(640, 473);
			this.Name = ResourceStrings.DecryptString("", 60025);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleMainFormClosing);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Shown += new System.EventHandler(this.InitializeAsync);
			this.RightToLeftChanged += new System.EventHandler(this.ApplyRightToLeftToPanels);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFullScreenKeyDown);
			this.Resize += new System.EventHandler(this.HandleNoOpEvent);
			this.Controls.SetChildIndex(this.rightBarDock, 0);
			this.Controls.SetChildIndex(this.leftBarDock, 0);
			this.Controls.SetChildIndex(this.bottomBarDock, 0);
			this.Controls.SetChildIndex(this.topBarDock, 0);
			((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desktopLookupRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.desktopProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.searchProgressRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusTextRepository)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
