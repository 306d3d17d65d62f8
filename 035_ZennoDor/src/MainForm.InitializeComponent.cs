/*
 * Builds the main window's menus, status bar, toolbar, image list and alerts, and wires items to
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Save, Save As and Save Copy share one click handler and are told apart by Tag values 0,
        /// 1 and 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainMenuBar = new DevExpress.XtraBars.Bar();
            this.fileSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.newMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.recentFilesSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.importMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.loadMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.hiddenFileMenuButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.hiddenFileMenuButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.exportMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.saveMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.saveAsMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileToolsSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.fileToolsMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.hiddenFileToolsMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.fileSettingsSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.fileSettingsMenuButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.fileSettingsMenuButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.saveCopyMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.printMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.hiddenPrintMenuButton = new DevExpress.XtraBars.BarSubItem();
            this.fileExtraMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.exitMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.serviceSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.connectionSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.connectionCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.connectionEditItem = new DevExpress.XtraBars.BarEditItem();
            this.connectionLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.connectMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.connectionMenuButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.connectionMenuButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.serviceMenuButton = new DevExpress.XtraBars.BarSubItem();
            this.viewOptionsSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.viewOptionCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem4 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem5 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem6 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem7 = new DevExpress.XtraBars.BarCheckItem();
            this.viewOptionCheckItem8 = new DevExpress.XtraBars.BarCheckItem();
            this.syncMenuButton = new DevExpress.XtraBars.BarCheckItem();
            this.windowSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.windowOMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowDMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowGMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowRMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowIMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowTMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.hiddenWindowMenuButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.windowMenuButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.windowMenuButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.windowCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.hiddenWindowMenuButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.extraSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.helpSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.helpMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.supportMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.checkUpdatesMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.aboutMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.accountMenuButton = new DevExpress.XtraBars.BarSubItem();
            this.notificationsMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.userSubmenu = new DevExpress.XtraBars.BarSubItem();
            this.userCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.userCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.userMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.statusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.progressEditItem = new DevExpress.XtraBars.BarEditItem();
            this.progressRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.rightStatusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusMenuButton = new DevExpress.XtraBars.BarButtonItem();
            this.statusCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.controlBar = new DevExpress.XtraBars.Bar();
            this.windowOToolbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowDToolbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.windowGToolbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.syncToolbarCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.supportToolbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.aboutToolbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.spareCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.messageAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.notificationAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainMenuBar,
            this.statusBar,
            this.controlBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusStaticItem,
            this.rightStatusStaticItem,
            this.fileSubmenu,
            this.newMenuButton,
            this.recentFilesSubmenu,
            this.importMenuButton,
            this.loadMenuButton,
            this.hiddenFileMenuButton1,
            this.hiddenFileMenuButton2,
            this.exportMenuButton,
            this.saveMenuButton,
            this.saveAsMenuButton,
            this.fileToolsSubmenu,
            this.fileToolsMenuButton,
            this.hiddenFileToolsMenuButton,
            this.fileSettingsSubmenu,
            this.saveCopyMenuButton,
            this.printMenuButton,
            this.fileExtraMenuButton,
            this.exitMenuButton,
            this.serviceSubmenu,
            this.connectionSubmenu,
            this.serviceMenuButton,
            this.windowSubmenu,
            this.windowOMenuButton,
            this.windowDMenuButton,
            this.windowGMenuButton,
            this.windowRMenuButton,
            this.windowIMenuButton,
            this.windowTMenuButton,
            this.hiddenWindowMenuButton1,
            this.windowMenuButton1,
            this.windowCheckItem,
            this.hiddenWindowMenuButton2,
            this.extraSubmenu,
            this.viewOptionsSubmenu,
            this.viewOptionCheckItem1,
            this.viewOptionCheckItem2,
            this.viewOptionCheckItem3,
            this.viewOptionCheckItem4,
            this.viewOptionCheckItem5,
            this.viewOptionCheckItem6,
            this.viewOptionCheckItem7,
            this.viewOptionCheckItem8,
            this.syncMenuButton,
            this.helpSubmenu,
            this.supportMenuButton,
            this.aboutMenuButton,
            this.notificationsMenuButton,
            this.userSubmenu,
            this.userCheckItem1,
            this.userCheckItem2,
            this.userMenuButton,
            this.progressEditItem,
            this.accountMenuButton,
            this.spareCheckItem,
            this.statusCheckItem,
            this.connectionMenuButton1,
            this.connectionMenuButton2,
            this.connectionEditItem,
            this.connectionCheckItem,
            this.connectMenuButton,
            this.windowOToolbarButton,
            this.windowDToolbarButton,
            this.syncToolbarCheckItem,
            this.windowMenuButton2,
            this.supportToolbarButton,
            this.aboutToolbarButton,
            this.windowGToolbarButton,
            this.checkUpdatesMenuButton,
            this.statusMenuButton,
            this.helpMenuButton,
            this.fileSettingsMenuButton2,
            this.fileSettingsMenuButton1,
            this.hiddenPrintMenuButton});
            this.barManager.LargeImages = this.imageCollection;
            this.barManager.MainMenu = this.mainMenuBar;
            this.barManager.MaxItemId = 138;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressRepositoryItem,
            this.connectionLookUpEdit,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            this.barManager.ShowFullMenus = true;
            this.barManager.StatusBar = this.statusBar;
            this.barManager.UseAltKeyForMenu = false;
            // 
            // mainMenuBar
            // 
            this.mainMenuBar.BarName = "Главное меню";
            this.mainMenuBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.mainMenuBar.DockCol = 0;
            this.mainMenuBar.DockRow = 0;
            this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.serviceSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.extraSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.accountMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.notificationsMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.userSubmenu)});
            this.mainMenuBar.OptionsBar.AllowQuickCustomization = false;
            this.mainMenuBar.OptionsBar.DisableCustomization = true;
            this.mainMenuBar.OptionsBar.DrawDragBorder = false;
            this.mainMenuBar.OptionsBar.MultiLine = true;
            this.mainMenuBar.OptionsBar.UseWholeRow = true;
            this.mainMenuBar.Text = "Главное меню";
            // 
            // fileSubmenu
            // 
            this.fileSubmenu.Caption = "Файл";
            this.fileSubmenu.Id = 1;
            this.fileSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.newMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.recentFilesSubmenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.importMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.loadMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenFileMenuButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenFileMenuButton2),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.KeyTip, this.saveMenuButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard, "", ""),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveAsMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileToolsSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileSettingsSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveCopyMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.printMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenPrintMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileExtraMenuButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.exitMenuButton, true)});
            this.fileSubmenu.Name = "fileSubmenu";
            this.fileSubmenu.Popup += new System.EventHandler(this.fileSubmenu_Popup);
            // 
            // newMenuButton
            // 
            this.newMenuButton.Caption = "Создать";
            this.newMenuButton.Id = 10;
            this.newMenuButton.ImageOptions.ImageIndex = 0;
            this.newMenuButton.Name = "newMenuButton";
            this.newMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.newMenuButton_ItemClick);
            // 
            // recentFilesSubmenu
            // 
            this.recentFilesSubmenu.Caption = "Последние файлы";
            this.recentFilesSubmenu.Id = 16;
            this.recentFilesSubmenu.ImageOptions.ImageIndex = 2;
            this.recentFilesSubmenu.Name = "recentFilesSubmenu";
            this.recentFilesSubmenu.Popup += new System.EventHandler(this.recentFilesSubmenu_Popup);
            // 
            // importMenuButton
            // 
            this.importMenuButton.Caption = "Импорт";
            this.importMenuButton.Id = 125;
            this.importMenuButton.ImageOptions.ImageIndex = 32;
            this.importMenuButton.Name = "importMenuButton";
            this.importMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importMenuButton_ItemClick);
            // 
            // loadMenuButton
            // 
            this.loadMenuButton.Caption = "Загрузить";
            this.loadMenuButton.Id = 60;
            this.loadMenuButton.ImageOptions.ImageIndex = 3;
            this.loadMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.loadMenuButton.Name = "loadMenuButton";
            this.loadMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadMenuButton_ItemClick);
            // 
            // hiddenFileMenuButton1
            // 
            this.hiddenFileMenuButton1.Caption = "Команда 1";
            this.hiddenFileMenuButton1.Id = 130;
            this.hiddenFileMenuButton1.ImageOptions.ImageIndex = 12;
            this.hiddenFileMenuButton1.Name = "hiddenFileMenuButton1";
            this.hiddenFileMenuButton1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // hiddenFileMenuButton2
            // 
            this.hiddenFileMenuButton2.Caption = "Команда 2";
            this.hiddenFileMenuButton2.Id = 131;
            this.hiddenFileMenuButton2.ImageOptions.ImageIndex = 13;
            this.hiddenFileMenuButton2.Name = "hiddenFileMenuButton2";
            this.hiddenFileMenuButton2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // exportMenuButton
            // 
            this.exportMenuButton.Caption = "Экспорт";
            this.exportMenuButton.Id = 121;
            this.exportMenuButton.ImageOptions.ImageIndex = 28;
            this.exportMenuButton.Name = "exportMenuButton";
            this.exportMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportMenuButton_ItemClick);
            // 
            // saveMenuButton
            // 
            this.saveMenuButton.Caption = "Сохранить";
            this.saveMenuButton.Id = 12;
            this.saveMenuButton.ImageOptions.ImageIndex = 4;
            this.saveMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveMenuButton.Name = "saveMenuButton";
            this.saveMenuButton.Tag = 0;
            this.saveMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveMenuButton_ItemClick);
            // 
            // saveAsMenuButton
            // 
            this.saveAsMenuButton.Caption = "Сохранить как";
            this.saveAsMenuButton.Id = 13;
            this.saveAsMenuButton.ImageOptions.ImageIndex = 5;
            this.saveAsMenuButton.Name = "saveAsMenuButton";
            this.saveAsMenuButton.Tag = 1;
            this.saveAsMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveMenuButton_ItemClick);
            // 
            // fileToolsSubmenu
            // 
            this.fileToolsSubmenu.Caption = "Инструменты";
            this.fileToolsSubmenu.Id = 133;
            this.fileToolsSubmenu.ImageOptions.ImageIndex = 31;
            this.fileToolsSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileToolsMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenFileToolsMenuButton)});
            this.fileToolsSubmenu.Name = "fileToolsSubmenu";
            // 
            // fileToolsMenuButton
            // 
            this.fileToolsMenuButton.Caption = "Выполнить";
            this.fileToolsMenuButton.Id = 134;
            this.fileToolsMenuButton.Name = "fileToolsMenuButton";
            this.fileToolsMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileToolsMenuButton_ItemClick);
            // 
            // hiddenFileToolsMenuButton
            // 
            this.hiddenFileToolsMenuButton.Caption = "Команда 3";
            this.hiddenFileToolsMenuButton.Id = 135;
            this.hiddenFileToolsMenuButton.Name = "hiddenFileToolsMenuButton";
            this.hiddenFileToolsMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // fileSettingsSubmenu
            // 
            this.fileSettingsSubmenu.Caption = "Настройки";
            this.fileSettingsSubmenu.Id = 127;
            this.fileSettingsSubmenu.ImageOptions.ImageIndex = 26;
            this.fileSettingsSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.fileSettingsMenuButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.fileSettingsMenuButton2)});
            this.fileSettingsSubmenu.Name = "fileSettingsSubmenu";
            // 
            // fileSettingsMenuButton1
            // 
            this.fileSettingsMenuButton1.Caption = "Настройка 1";
            this.fileSettingsMenuButton1.Id = 129;
            this.fileSettingsMenuButton1.Name = "fileSettingsMenuButton1";
            this.fileSettingsMenuButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileSettingsMenuButton1_ItemClick);
            // 
            // fileSettingsMenuButton2
            // 
            this.fileSettingsMenuButton2.Caption = "Настройка 2";
            this.fileSettingsMenuButton2.Id = 128;
            this.fileSettingsMenuButton2.Name = "fileSettingsMenuButton2";
            this.fileSettingsMenuButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileSettingsMenuButton2_ItemClick);
            // 
            // saveCopyMenuButton
            // 
            this.saveCopyMenuButton.Caption = "Сохранить копию";
            this.saveCopyMenuButton.Id = 120;
            this.saveCopyMenuButton.ImageOptions.ImageIndex = 27;
            this.saveCopyMenuButton.Name = "saveCopyMenuButton";
            this.saveCopyMenuButton.Tag = 2;
            this.saveCopyMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveMenuButton_ItemClick);
            // 
            // printMenuButton
            // 
            this.printMenuButton.Caption = "Печать";
            this.printMenuButton.Id = 14;
            this.printMenuButton.ImageOptions.ImageIndex = 6;
            this.printMenuButton.Name = "printMenuButton";
            this.printMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.printMenuButton_ItemClick);
            // 
            // hiddenPrintMenuButton
            // 
            this.hiddenPrintMenuButton.Caption = "Команда 4";
            this.hiddenPrintMenuButton.Id = 137;
            this.hiddenPrintMenuButton.ImageOptions.ImageIndex = 6;
            this.hiddenPrintMenuButton.Name = "hiddenPrintMenuButton";
            this.hiddenPrintMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // fileExtraMenuButton
            // 
            this.fileExtraMenuButton.Caption = "Дополнительно";
            this.fileExtraMenuButton.Id = 132;
            this.fileExtraMenuButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("fileExtraMenuButton.ImageOptions.Image")));
            this.fileExtraMenuButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("fileExtraMenuButton.ImageOptions.LargeImage")));
            this.fileExtraMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Alt));
            this.fileExtraMenuButton.Name = "fileExtraMenuButton";
            this.fileExtraMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fileExtraMenuButton_ItemClick);
            // 
            // exitMenuButton
            // 
            this.exitMenuButton.Caption = "Выход";
            this.exitMenuButton.Id = 15;
            this.exitMenuButton.ImageOptions.ImageIndex = 7;
            this.exitMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.X));
            this.exitMenuButton.Name = "exitMenuButton";
            this.exitMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exitMenuButton_ItemClick);
            // 
            // serviceSubmenu
            // 
            this.serviceSubmenu.Caption = "Сервис";
            this.serviceSubmenu.Id = 2;
            this.serviceSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.serviceMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionsSubmenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncMenuButton, true)});
            this.serviceSubmenu.Name = "serviceSubmenu";
            this.serviceSubmenu.Popup += new System.EventHandler(this.serviceSubmenu_Popup);
            // 
            // connectionSubmenu
            // 
            this.connectionSubmenu.Caption = "Подключение";
            this.connectionSubmenu.Id = 43;
            this.connectionSubmenu.ImageOptions.ImageIndex = 16;
            this.connectionSubmenu.ImageOptions.LargeImageIndex = 17;
            this.connectionSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.connectionEditItem, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionMenuButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.connectionMenuButton2)});
            this.connectionSubmenu.Name = "connectionSubmenu";
            // 
            // connectionCheckItem
            // 
            this.connectionCheckItem.Caption = "Автоподключение";
            this.connectionCheckItem.Id = 80;
            this.connectionCheckItem.Name = "connectionCheckItem";
            this.connectionCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectionCheckItem_ItemClick);
            // 
            // connectionEditItem
            // 
            this.connectionEditItem.Caption = "Сервер";
            this.connectionEditItem.Edit = this.connectionLookUpEdit;
            this.connectionEditItem.EditWidth = 150;
            this.connectionEditItem.Id = 79;
            this.connectionEditItem.Name = "connectionEditItem";
            this.connectionEditItem.EditValueChanged += new System.EventHandler(this.connectionEditItem_EditValueChanged);
            // 
            // connectionLookUpEdit
            // 
            this.connectionLookUpEdit.AutoHeight = false;
            this.connectionLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.connectionLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Имя")});
            this.connectionLookUpEdit.DisplayMember = "Name";
            this.connectionLookUpEdit.Name = "connectionLookUpEdit";
            this.connectionLookUpEdit.NullText = "";
            this.connectionLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.connectionLookUpEdit.ShowFooter = false;
            this.connectionLookUpEdit.ShowHeader = false;
            this.connectionLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.connectionLookUpEdit_QueryPopUp);
            // 
            // connectMenuButton
            // 
            this.connectMenuButton.Caption = "Подключиться";
            this.connectMenuButton.Id = 81;
            this.connectMenuButton.ImageOptions.ImageIndex = 8;
            this.connectMenuButton.Name = "connectMenuButton";
            this.connectMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectMenuButton_ItemClick);
            // 
            // connectionMenuButton1
            // 
            this.connectionMenuButton1.Caption = "Параметры подключения";
            this.connectionMenuButton1.Id = 73;
            this.connectionMenuButton1.ImageOptions.ImageIndex = 18;
            this.connectionMenuButton1.Name = "connectionMenuButton1";
            this.connectionMenuButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectionMenuButton1_ItemClick);
            // 
            // connectionMenuButton2
            // 
            this.connectionMenuButton2.Caption = "Отключиться";
            this.connectionMenuButton2.Id = 74;
            this.connectionMenuButton2.ImageOptions.ImageIndex = 19;
            this.connectionMenuButton2.Name = "connectionMenuButton2";
            this.connectionMenuButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectionMenuButton2_ItemClick);
            // 
            // serviceMenuButton
            // 
            this.serviceMenuButton.Caption = "Сервисные функции";
            this.serviceMenuButton.Id = 40;
            this.serviceMenuButton.ImageOptions.ImageIndex = 9;
            this.serviceMenuButton.Name = "serviceMenuButton";
            // 
            // viewOptionsSubmenu
            // 
            this.viewOptionsSubmenu.Caption = "Вид";
            this.viewOptionsSubmenu.Id = 53;
            this.viewOptionsSubmenu.ImageOptions.ImageIndex = 15;
            this.viewOptionsSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.viewOptionCheckItem8, true)});
            this.viewOptionsSubmenu.Name = "viewOptionsSubmenu";
            // 
            // viewOptionCheckItem1
            // 
            this.viewOptionCheckItem1.BindableChecked = true;
            this.viewOptionCheckItem1.Caption = "Параметр 1";
            this.viewOptionCheckItem1.Checked = true;
            this.viewOptionCheckItem1.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem1.Id = 58;
            this.viewOptionCheckItem1.Name = "viewOptionCheckItem1";
            this.viewOptionCheckItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem1_ItemClick);
            // 
            // viewOptionCheckItem2
            // 
            this.viewOptionCheckItem2.BindableChecked = true;
            this.viewOptionCheckItem2.Caption = "Параметр 2";
            this.viewOptionCheckItem2.Checked = true;
            this.viewOptionCheckItem2.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem2.Id = 54;
            this.viewOptionCheckItem2.Name = "viewOptionCheckItem2";
            this.viewOptionCheckItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem2_ItemClick);
            // 
            // viewOptionCheckItem3
            // 
            this.viewOptionCheckItem3.BindableChecked = true;
            this.viewOptionCheckItem3.Caption = "Параметр 3";
            this.viewOptionCheckItem3.Checked = true;
            this.viewOptionCheckItem3.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem3.Id = 55;
            this.viewOptionCheckItem3.Name = "viewOptionCheckItem3";
            this.viewOptionCheckItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem3_ItemClick);
            // 
            // viewOptionCheckItem4
            // 
            this.viewOptionCheckItem4.BindableChecked = true;
            this.viewOptionCheckItem4.Caption = "Параметр 4";
            this.viewOptionCheckItem4.Checked = true;
            this.viewOptionCheckItem4.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem4.Id = 56;
            this.viewOptionCheckItem4.Name = "viewOptionCheckItem4";
            this.viewOptionCheckItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem4_ItemClick);
            // 
            // viewOptionCheckItem5
            // 
            this.viewOptionCheckItem5.Caption = "Параметр 5";
            this.viewOptionCheckItem5.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem5.Id = 57;
            this.viewOptionCheckItem5.Name = "viewOptionCheckItem5";
            this.viewOptionCheckItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem5_ItemClick);
            // 
            // viewOptionCheckItem6
            // 
            this.viewOptionCheckItem6.Caption = "Параметр 6";
            this.viewOptionCheckItem6.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem6.Id = 107;
            this.viewOptionCheckItem6.Name = "viewOptionCheckItem6";
            this.viewOptionCheckItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem6_ItemClick);
            // 
            // viewOptionCheckItem7
            // 
            this.viewOptionCheckItem7.Caption = "Параметр 7";
            this.viewOptionCheckItem7.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem7.Id = 110;
            this.viewOptionCheckItem7.Name = "viewOptionCheckItem7";
            this.viewOptionCheckItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem7_ItemClick);
            // 
            // viewOptionCheckItem8
            // 
            this.viewOptionCheckItem8.Caption = "Параметр 8";
            this.viewOptionCheckItem8.CloseSubMenuOnClick = false;
            this.viewOptionCheckItem8.Id = 59;
            this.viewOptionCheckItem8.Name = "viewOptionCheckItem8";
            this.viewOptionCheckItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.viewOptionCheckItem8_ItemClick);
            // 
            // syncMenuButton
            // 
            this.syncMenuButton.Caption = "Синхронизация";
            this.syncMenuButton.Id = 109;
            this.syncMenuButton.ImageOptions.ImageIndex = 24;
            this.syncMenuButton.Name = "syncMenuButton";
            this.syncMenuButton.ShortcutKeyDisplayString = "F5";
            this.syncMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.syncMenuButton_ItemClick);
            // 
            // windowSubmenu
            // 
            this.windowSubmenu.Caption = "Окна";
            this.windowSubmenu.Id = 6;
            this.windowSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.windowOMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowDMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowGMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowRMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowIMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowTMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenWindowMenuButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowMenuButton1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowMenuButton2),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.hiddenWindowMenuButton2)});
            this.windowSubmenu.Name = "windowSubmenu";
            // 
            // windowOMenuButton
            // 
            this.windowOMenuButton.Caption = "Окно 1";
            this.windowOMenuButton.Id = 18;
            this.windowOMenuButton.ImageOptions.ImageIndex = 10;
            this.windowOMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.windowOMenuButton.Name = "windowOMenuButton";
            this.windowOMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowOMenuButton_ItemClick);
            // 
            // windowDMenuButton
            // 
            this.windowDMenuButton.Caption = "Окно 2";
            this.windowDMenuButton.Id = 41;
            this.windowDMenuButton.ImageOptions.ImageIndex = 17;
            this.windowDMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D));
            this.windowDMenuButton.Name = "windowDMenuButton";
            this.windowDMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowDMenuButton_ItemClick);
            // 
            // windowGMenuButton
            // 
            this.windowGMenuButton.Caption = "Окно 3";
            this.windowGMenuButton.Id = 50;
            this.windowGMenuButton.ImageOptions.ImageIndex = 23;
            this.windowGMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
            this.windowGMenuButton.Name = "windowGMenuButton";
            this.windowGMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowGMenuButton_ItemClick);
            // 
            // windowRMenuButton
            // 
            this.windowRMenuButton.Caption = "Окно 4";
            this.windowRMenuButton.Id = 84;
            this.windowRMenuButton.ImageOptions.ImageIndex = 20;
            this.windowRMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
            this.windowRMenuButton.Name = "windowRMenuButton";
            this.windowRMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowRMenuButton_ItemClick);
            // 
            // windowIMenuButton
            // 
            this.windowIMenuButton.Caption = "Окно 5";
            this.windowIMenuButton.Id = 85;
            this.windowIMenuButton.ImageOptions.ImageIndex = 21;
            this.windowIMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.windowIMenuButton.Name = "windowIMenuButton";
            this.windowIMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowIMenuButton_ItemClick);
            // 
            // windowTMenuButton
            // 
            this.windowTMenuButton.Caption = "Окно 6";
            this.windowTMenuButton.Id = 86;
            this.windowTMenuButton.ImageOptions.ImageIndex = 22;
            this.windowTMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.windowTMenuButton.Name = "windowTMenuButton";
            this.windowTMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowTMenuButton_ItemClick);
            // 
            // hiddenWindowMenuButton1
            // 
            this.hiddenWindowMenuButton1.Caption = "Окно 7";
            this.hiddenWindowMenuButton1.Id = 19;
            this.hiddenWindowMenuButton1.Name = "hiddenWindowMenuButton1";
            this.hiddenWindowMenuButton1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.hiddenWindowMenuButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hiddenWindowMenuButton1_ItemClick);
            // 
            // windowMenuButton1
            // 
            this.windowMenuButton1.Caption = "Окно 8";
            this.windowMenuButton1.Id = 68;
            this.windowMenuButton1.ImageOptions.ImageIndex = 12;
            this.windowMenuButton1.Name = "windowMenuButton1";
            this.windowMenuButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowMenuButton1_ItemClick);
            // 
            // windowMenuButton2
            // 
            this.windowMenuButton2.Caption = "Окно 9";
            this.windowMenuButton2.Id = 130;
            this.windowMenuButton2.ImageOptions.ImageIndex = 10;
            this.windowMenuButton2.Name = "windowMenuButton2";
            this.windowMenuButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowMenuButton2_ItemClick);
            // 
            // windowCheckItem
            // 
            this.windowCheckItem.Caption = "Полноэкранный режим";
            this.windowCheckItem.Id = 37;
            this.windowCheckItem.ImageOptions.ImageIndex = 11;
            this.windowCheckItem.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.F12))));
            this.windowCheckItem.Name = "windowCheckItem";
            this.windowCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowCheckItem_ItemClick);
            // 
            // hiddenWindowMenuButton2
            // 
            this.hiddenWindowMenuButton2.Caption = "Окно 10";
            this.hiddenWindowMenuButton2.Id = 78;
            this.hiddenWindowMenuButton2.ImageOptions.ImageIndex = 13;
            this.hiddenWindowMenuButton2.Name = "hiddenWindowMenuButton2";
            this.hiddenWindowMenuButton2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.hiddenWindowMenuButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.hiddenWindowMenuButton2_ItemClick);
            // 
            // extraSubmenu
            // 
            this.extraSubmenu.Caption = "Дополнения";
            this.extraSubmenu.Id = 17;
            this.extraSubmenu.Name = "extraSubmenu";
            // 
            // helpSubmenu
            // 
            this.helpSubmenu.Caption = "Справка";
            this.helpSubmenu.Id = 7;
            this.helpSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.helpMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.supportMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.checkUpdatesMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutMenuButton)});
            this.helpSubmenu.Name = "helpSubmenu";
            // 
            // helpMenuButton
            // 
            this.helpMenuButton.Caption = "Руководство";
            this.helpMenuButton.Id = 124;
            this.helpMenuButton.ImageOptions.ImageIndex = 29;
            this.helpMenuButton.Name = "helpMenuButton";
            this.helpMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.helpMenuButton_ItemClick);
            // 
            // supportMenuButton
            // 
            this.supportMenuButton.Caption = "Поддержка";
            this.supportMenuButton.Id = 66;
            this.supportMenuButton.ImageOptions.ImageIndex = 25;
            this.supportMenuButton.Name = "supportMenuButton";
            this.supportMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.supportMenuButton_ItemClick);
            // 
            // checkUpdatesMenuButton
            // 
            this.checkUpdatesMenuButton.Caption = "Проверить обновления";
            this.checkUpdatesMenuButton.Id = 118;
            this.checkUpdatesMenuButton.ImageOptions.ImageIndex = 30;
            this.checkUpdatesMenuButton.Name = "checkUpdatesMenuButton";
            this.checkUpdatesMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkUpdatesMenuButton_ItemClick);
            // 
            // aboutMenuButton
            // 
            this.aboutMenuButton.Caption = "О программе";
            this.aboutMenuButton.Id = 24;
            this.aboutMenuButton.Name = "aboutMenuButton";
            this.aboutMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutMenuButton_ItemClick);
            // 
            // accountMenuButton
            // 
            this.accountMenuButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.accountMenuButton.Caption = "Учётная запись";
            this.accountMenuButton.Id = 65;
            this.accountMenuButton.Name = "accountMenuButton";
            this.accountMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // notificationsMenuButton
            // 
            this.notificationsMenuButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.notificationsMenuButton.Caption = "Уведомления";
            this.notificationsMenuButton.Hint = "Уведомления";
            this.notificationsMenuButton.Id = 62;
            this.notificationsMenuButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.Notifications;
            this.notificationsMenuButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F12));
            this.notificationsMenuButton.Name = "notificationsMenuButton";
            this.notificationsMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.notificationsMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.notificationsMenuButton_ItemClick);
            // 
            // userSubmenu
            // 
            this.userSubmenu.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.userSubmenu.Id = 26;
            this.userSubmenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.userCheckItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.userCheckItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.userMenuButton)});
            this.userSubmenu.Name = "userSubmenu";
            this.userSubmenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // userCheckItem1
            // 
            this.userCheckItem1.Caption = "Пользователь 1";
            this.userCheckItem1.Id = 98;
            this.userCheckItem1.Name = "userCheckItem1";
            this.userCheckItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.userCheckItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.userCheckItem1_ItemClick);
            // 
            // userCheckItem2
            // 
            this.userCheckItem2.Caption = "Пользователь 2";
            this.userCheckItem2.Id = 38;
            this.userCheckItem2.Name = "userCheckItem2";
            this.userCheckItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.userCheckItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.userCheckItem2_ItemClick);
            // 
            // userMenuButton
            // 
            this.userMenuButton.Caption = "Сменить пользователя";
            this.userMenuButton.Id = 29;
            this.userMenuButton.Name = "userMenuButton";
            this.userMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.userMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.userMenuButton_ItemClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Строка состояния";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.rightStatusStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusMenuButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusCheckItem)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Строка состояния";
            this.statusBar.Visible = false;
            // 
            // statusStaticItem
            // 
            this.statusStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusStaticItem.Id = 0;
            this.statusStaticItem.Name = "statusStaticItem";
            this.statusStaticItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.statusStaticItem_ItemClick);
            // 
            // progressEditItem
            // 
            this.progressEditItem.Edit = this.progressRepositoryItem;
            this.progressEditItem.EditWidth = 100;
            this.progressEditItem.Id = 49;
            this.progressEditItem.Name = "progressEditItem";
            this.progressEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressRepositoryItem
            // 
            this.progressRepositoryItem.Name = "progressRepositoryItem";
            // 
            // rightStatusStaticItem
            // 
            this.rightStatusStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.rightStatusStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rightStatusStaticItem.Id = 51;
            this.rightStatusStaticItem.Name = "rightStatusStaticItem";
            // 
            // statusMenuButton
            // 
            this.statusMenuButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusMenuButton.Caption = "Состояние";
            this.statusMenuButton.Id = 123;
            this.statusMenuButton.ImageOptions.ImageIndex = 3;
            this.statusMenuButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("statusMenuButton.ImageOptions.LargeImage")));
            this.statusMenuButton.Name = "statusMenuButton";
            this.statusMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.statusMenuButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.statusMenuButton_ItemClick);
            // 
            // statusCheckItem
            // 
            this.statusCheckItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusCheckItem.Caption = "Закрепить";
            this.statusCheckItem.Id = 72;
            this.statusCheckItem.ImageOptions.Image = global::ZennoDor.Properties.Resources.StatusCheck;
            this.statusCheckItem.Name = "statusCheckItem";
            this.statusCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.statusCheckItem_CheckedChanged);
            // 
            // controlBar
            // 
            this.controlBar.BarName = "Панель управления";
            this.controlBar.CanDockStyle = ((DevExpress.XtraBars.BarCanDockStyle)((((DevExpress.XtraBars.BarCanDockStyle.Left | DevExpress.XtraBars.BarCanDockStyle.Top) | DevExpress.XtraBars.BarCanDockStyle.Right) | DevExpress.XtraBars.BarCanDockStyle.Bottom)));
            this.controlBar.DockCol = 0;
            this.controlBar.DockRow = 1;
            this.controlBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.controlBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.windowOToolbarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowDToolbarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowGToolbarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.syncToolbarCheckItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.supportToolbarButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutToolbarButton)});
            this.controlBar.OptionsBar.AllowQuickCustomization = false;
            this.controlBar.OptionsBar.DrawDragBorder = false;
            this.controlBar.Text = "Панель управления";
            this.controlBar.Visible = false;
            // 
            // windowOToolbarButton
            // 
            this.windowOToolbarButton.Hint = "Окно 1";
            this.windowOToolbarButton.Id = 93;
            this.windowOToolbarButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.WindowO;
            this.windowOToolbarButton.Name = "windowOToolbarButton";
            this.windowOToolbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowOMenuButton_ItemClick);
            // 
            // windowDToolbarButton
            // 
            this.windowDToolbarButton.Hint = "Окно 2";
            this.windowDToolbarButton.Id = 94;
            this.windowDToolbarButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.WindowD;
            this.windowDToolbarButton.Name = "windowDToolbarButton";
            this.windowDToolbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowDMenuButton_ItemClick);
            // 
            // windowGToolbarButton
            // 
            this.windowGToolbarButton.Hint = "Окно 3";
            this.windowGToolbarButton.Id = 95;
            this.windowGToolbarButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.WindowG;
            this.windowGToolbarButton.Name = "windowGToolbarButton";
            this.windowGToolbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.windowGMenuButton_ItemClick);
            // 
            // syncToolbarCheckItem
            // 
            this.syncToolbarCheckItem.Hint = "Синхронизация";
            this.syncToolbarCheckItem.Id = 108;
            this.syncToolbarCheckItem.ImageOptions.Image = global::ZennoDor.Properties.Resources.Sync;
            this.syncToolbarCheckItem.Name = "syncToolbarCheckItem";
            this.syncToolbarCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.syncMenuButton_ItemClick);
            // 
            // supportToolbarButton
            // 
            this.supportToolbarButton.Hint = "Поддержка";
            this.supportToolbarButton.Id = 115;
            this.supportToolbarButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.Support;
            this.supportToolbarButton.Name = "supportToolbarButton";
            this.supportToolbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.supportMenuButton_ItemClick);
            // 
            // aboutToolbarButton
            // 
            this.aboutToolbarButton.Hint = "О программе";
            this.aboutToolbarButton.Id = 96;
            this.aboutToolbarButton.ImageOptions.Image = global::ZennoDor.Properties.Resources.About;
            this.aboutToolbarButton.Name = "aboutToolbarButton";
            this.aboutToolbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.aboutMenuButton_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(756, 71);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 414);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(756, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 71);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 343);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(756, 71);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 343);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.InsertGalleryImage("flash.png", "images/flash.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/flash.png"), 0);
            this.imageCollection.Images.SetKeyName(0, "flash.png");
            this.imageCollection.InsertGalleryImage("e_copy.png", "images/e_copy.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/e_copy.png"), 1);
            this.imageCollection.Images.SetKeyName(1, "e_copy.png");
            this.imageCollection.InsertGalleryImage("e_cut.png", "images/e_cut.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/e_cut.png"), 2);
            this.imageCollection.Images.SetKeyName(2, "e_cut.png");
            this.imageCollection.InsertGalleryImage("2.ico", "images/2.ico", DevExpress.Images.ImageResourceCache.Default.GetImage("images/2.ico"), 3);
            this.imageCollection.Images.SetKeyName(3, "2.ico");
            this.imageCollection.InsertGalleryImage("proteusver2.png", "images/proteusver2.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/proteusver2.png"), 4);
            this.imageCollection.Images.SetKeyName(4, "proteusver2.png");
            this.imageCollection.InsertGalleryImage("Time.png", "images/Time.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/Time.png"), 5);
            this.imageCollection.Images.SetKeyName(5, "Time.png");
            this.imageCollection.InsertGalleryImage("warning.png", "images/warning.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/warning.png"), 6);
            this.imageCollection.Images.SetKeyName(6, "warning.png");
            this.imageCollection.InsertGalleryImage("WarningResult-icon.png", "images/WarningResult-icon.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/WarningResult-icon.png"), 7);
            this.imageCollection.Images.SetKeyName(7, "WarningResult-icon.png");
            this.imageCollection.InsertGalleryImage("pp.png", "images/pp.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/pp.png"), 8);
            this.imageCollection.Images.SetKeyName(8, "pp.png");
            this.imageCollection.InsertGalleryImage("Connect_1.png", "images/Connect_1.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/Connect_1.png"), 9);
            this.imageCollection.Images.SetKeyName(9, "Connect_1.png");
            this.imageCollection.InsertGalleryImage("Disable_1.png", "images/Disable_1.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/Disable_1.png"), 10);
            this.imageCollection.Images.SetKeyName(10, "Disable_1.png");
            this.imageCollection.InsertGalleryImage("e_zoomadjusted.png", "images/e_zoomadjusted.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/e_zoomadjusted.png"), 11);
            this.imageCollection.Images.SetKeyName(11, "e_zoomadjusted.png");
            this.imageCollection.InsertGalleryImage("w4dpoboev.bmp", "images/w4dpoboev.bmp", DevExpress.Images.ImageResourceCache.Default.GetImage("images/w4dpoboev.bmp"), 12);
            this.imageCollection.Images.SetKeyName(12, "w4dpoboev.bmp");
            this.imageCollection.InsertGalleryImage("pin.png", "images/pin.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/pin.png"), 13);
            this.imageCollection.Images.SetKeyName(13, "pin.png");
            this.imageCollection.InsertGalleryImage("Definition_Template40.png", "images/Definition_Template40.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/Definition_Template40.png"), 14);
            this.imageCollection.Images.SetKeyName(14, "Definition_Template40.png");
            this.imageCollection.InsertGalleryImage("SettingsService2.png", "images/SettingsService2.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/SettingsService2.png"), 15);
            this.imageCollection.Images.SetKeyName(15, "SettingsService2.png");
            this.imageCollection.InsertGalleryImage("fm_settings.png", "images/fm_settings.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/fm_settings.png"), 16);
            this.imageCollection.Images.SetKeyName(16, "fm_settings.png");
            this.imageCollection.InsertGalleryImage("cog.png", "images/cog.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/cog.png"), 17);
            this.imageCollection.Images.SetKeyName(17, "cog.png");
            this.imageCollection.InsertGalleryImage("explorer.png", "images/explorer.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/explorer.png"), 18);
            this.imageCollection.Images.SetKeyName(18, "explorer.png");
            this.imageCollection.InsertGalleryImage("log.png", "images/log.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/log.png"), 19);
            this.imageCollection.Images.SetKeyName(19, "log.png");
            this.imageCollection.InsertGalleryImage("e_find.png", "images/e_find.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/e_find.png"), 20);
            this.imageCollection.Images.SetKeyName(20, "e_find.png");
            this.imageCollection.InsertGalleryImage("report.png", "images/report.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/report.png"), 21);
            this.imageCollection.Images.SetKeyName(21, "report.png");
            this.imageCollection.InsertGalleryImage("w4dsteel.bmp", "images/w4dsteel.bmp", DevExpress.Images.ImageResourceCache.Default.GetImage("images/w4dsteel.bmp"), 22);
            this.imageCollection.Images.SetKeyName(22, "w4dsteel.bmp");
            this.imageCollection.Images.SetKeyName(23, "copyAll-icon.png");
            this.imageCollection.InsertGalleryImage("feedback_comment.png", "images/feedback_comment.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/feedback_comment.png"), 24);
            this.imageCollection.Images.SetKeyName(24, "feedback_comment.png");
            this.imageCollection.InsertGalleryImage("e_find.png", "images/e_find.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/e_find.png"), 25);
            this.imageCollection.Images.SetKeyName(25, "e_find.png");
            this.imageCollection.InsertGalleryImage("image26.png", "images/image26.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image26.png"), 26);
            this.imageCollection.Images.SetKeyName(26, "image26.png");
            this.imageCollection.InsertGalleryImage("image27.png", "images/image27.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image27.png"), 27);
            this.imageCollection.Images.SetKeyName(27, "image27.png");
            this.imageCollection.InsertGalleryImage("image28.png", "images/image28.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image28.png"), 28);
            this.imageCollection.Images.SetKeyName(28, "image28.png");
            this.imageCollection.InsertGalleryImage("Definition_Template40.png", "images/Definition_Template40.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/Definition_Template40.png"), 29);
            this.imageCollection.Images.SetKeyName(29, "Definition_Template40.png");
            this.imageCollection.InsertGalleryImage("image30.png", "images/image30.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image30.png"), 30);
            this.imageCollection.Images.SetKeyName(30, "image30.png");
            this.imageCollection.InsertGalleryImage("image31.png", "images/image31.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image31.png"), 31);
            this.imageCollection.Images.SetKeyName(31, "image31.png");
            this.imageCollection.InsertGalleryImage("image32.png", "images/image32.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image32.png"), 32);
            this.imageCollection.Images.SetKeyName(32, "image32.png");
            // 
            // spareCheckItem
            // 
            this.spareCheckItem.Id = 71;
            this.spareCheckItem.Name = "spareCheckItem";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // alertControl
            // 
            this.alertControl.AllowHotTrack = false;
            this.alertControl.AllowHtmlText = true;
            this.alertControl.ShowPinButton = false;
            this.alertControl.ShowToolTips = false;
            // 
            // messageAlertControl
            // 
            this.messageAlertControl.AllowHotTrack = false;
            this.messageAlertControl.AutoFormDelay = 30000;
            this.messageAlertControl.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.messageAlertControl.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.messageAlertControl_FormLoad);
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.Rounded = true;
            // 
            // notificationAlertControl
            // 
            this.notificationAlertControl.AllowHotTrack = false;
            this.notificationAlertControl.AutoFormDelay = 30000;
            this.notificationAlertControl.FormDisplaySpeed = DevExpress.XtraBars.Alerter.AlertFormDisplaySpeed.Slow;
            this.notificationAlertControl.FormLoad += new DevExpress.XtraBars.Alerter.AlertFormLoadEventHandler(this.notificationAlertControl_FormLoad);
            this.notificationAlertControl.GetDesiredAlertFormWidth += new DevExpress.XtraBars.Alerter.GetDesiredFormWidthEventHandler(this.notificationAlertControl_GetDesiredAlertFormWidth);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 441);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(640, 479);
            this.Name = "MainForm";
            this.Text = "AutoGRAPH-SHELL";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.ResizeBegin += new System.EventHandler(this.MainForm_ResizeBegin);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nativeMdiView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
