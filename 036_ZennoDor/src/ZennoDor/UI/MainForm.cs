/*
 * Builds the main application window. The constructor creates the designer controls, resolves an
 * IDataLoaderCreator from the DryIoc container's current scope and hands it, together with the
 * form, to a ConnectionManager. Outside design mode it then creates the event log window, binds
 * the desktop lookup to the available layouts and attaches the dock manager to the bar manager. A
 * few properties expose window state that is kept directly in bar items, such as the
 * classic-desktop check item and the selected layout. Many public fields marked as translatable
 * hold the default Russian text for captions, questions and alerts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZennoDor.Classes;
using GarraTix;
using ZennoDor.UI.Controls;
using ZennoDor.UI.EventLog;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using DryIoc;
using ServerProtocol.Universal.DataLoaders;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// The base control stores the value; the docking containers are then updated so that
        /// docked panels follow the same reading direction as the form.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get => base.RightToLeft;
            set
            {
                base.RightToLeft = value;
                // This passes the RightToLeft property read back through the getter, not the raw
                // value. For Inherit, WinForms resolves the getter to the parent's setting, so the
                // docking containers get an effective direction.
                DockingExtenders.SetContainerRightToLeft(this, RightToLeft);
            }
        }

        /// <summary>
        /// There is no backing field: the Checked state of the check item is the only storage, so
        /// clicking the menu item and setting this property change the same value.
        /// </summary>
        internal override bool ClassicDesktopIsOn
        {
            get => classicDesktopCheckItem.Checked;
            set => classicDesktopCheckItem.Checked = value;
        }

        /// <summary>
        /// This yields null whenever the lookup editor's value is not a Layout, including when
        /// nothing is selected, so callers must handle a null name.
        /// </summary>
        internal override StoreMultiCaption CurrentDesktopName
        {
            get
            {
                var layout = desktopLookupEdit.EditValue as Layout;
                return layout == null ? null : layout.LayoutCaption;
            }
        }

        /// <summary>
        /// OpenFileDialog filter strings come in description|pattern pairs. The first pair accepts
        /// either archive extension, and the second pair offers all files as a fallback.
        /// </summary>
        private const string ArchiveOpenFilter = "(*.zip, *.agzip)|*.zip;*.agzip|(*.*)|*.*";
        private const string ZipOpenFilter = "(*.zip)|*.zip|(*.*)|*.*";
        private DevExpress.XtraBars.ItemClickEventHandler itemClick;

        private const int recentLimit = 5;
        private bool isLoaded;
        private BarItem[] barItems;
        /// <summary>
        /// This is assigned only in the constructor after the design-mode check, so it stays null
        /// when the form is constructed in design mode.
        /// </summary>
        private readonly EventLogForm eventLogForm;
        private BarCheckItem languageCheckItem;
        private bool needsRefresh;
        private System.ComponentModel.IContainer components;
        private BarDockControl topBarDock;
        private BarDockControl bottomBarDock;
        private BarDockControl leftBarDock;
        private BarDockControl rightBarDock;
        /// <summary>
        /// The constructor assigns this bar manager its DockManager at the end, so bars and dock
        /// panels are managed together once the form is built.
        /// </summary>
        protected internal CustomBarManager barManager;
        private Bar mainBar;
        private BarSubItem fileMenu;
        private Bar statusBar;
        private BarStaticItem statusInfoItem;
        private BarButtonItem newSchemeItem;
        private BarButtonItem openSchemeItem;
        private BarButtonItem saveSchemeItem;
        private BarButtonItem closeSchemeItem;
        private BarButtonItem exitItem;
        private BarSubItem viewMenu;
        private BarSubItem toolsMenu;
        private BarSubItem helpMenu;
        private BarSubItem desktopsMenu;
        private BarSubItem classicMenu;
        private BarButtonItem addDesktopItem;
        private BarButtonItem deleteDesktopItem;
        private BarSubItem languageMenu;
        private BarButtonItem resetLayoutItem;
        private BarCheckItem lockLayoutItem;
        private BarCheckItem profileCheckItem;
        private BarSubItem moduleMenu;
        private BarButtonItem preferencesItem;
        private BarSubItem languageMenu2;
        private BarEditItem desktopSelectorItem;
        private RepositoryItemProgressBar desktopProgressBar;
        private BarButtonItem refreshItem;
        private BarStaticItem connectionStatusItem;
        private BarSubItem connectionMenu;
        private BarCheckItem connectedCheckItem;
        private BarCheckItem autoHidingItem;
        private BarCheckItem autoSyncCheckItem;
        private BarCheckItem liveModeCheckItem;
        private BarCheckItem debugModeCheckItem;
        private BarButtonItem aboutItem;
        private AlertControl alertControl;
        private BarButtonItem customizeItem;
        private BarSubItem sizeItem;
        private BarButtonItem importExportItem;
        private AgAlertControl WarningAlert;
        private BarButtonItem feedbackItem;
        private BarCheckItem compactViewCheckItem;
        private BarCheckItem fullScreenCheckItem;
        private BarButtonItem saveSchemeItem2;
        private BarButtonItem switchSchemeItem;
        private BarEditItem desktopLookupEdit;
        private BarButtonItem administrativeButton;
        private RepositoryItemLookUpEdit desktopLookupRepository;
        private BarCheckItem classicDesktopCheckItem;
        private BarButtonItem revertItem;
        private DevExpress.Utils.ToolTipController toolTipController;
        internal DevExpress.Utils.ImageCollection imageCollection;
        private BarButtonItem undoItem;
        private BarButtonItem redoItem;
        private BarButtonItem cutItem;
        protected internal DevExpress.XtraBars.Bar controlBar;
        private BarButtonItem copyItem;
        private BarButtonItem pasteItem;
        private BarButtonItem deleteItem;
        private BarButtonItem selectAllItem;
        private BarCheckItem gridLinesCheckItem;
        private BarCheckItem alternateRowsCheckItem;
        internal BarCheckItem statusBarCheckItem;
        private BarCheckItem dragBarsItem;
        internal BarCheckItem navigatorCheckItem;
        private BarButtonItem printItem;
        private RepositoryItemTextEdit nameTextRepository;
        private RepositoryItemTextEdit intEditRepositoryItem;
        private BarButtonItem exportItem;
        private BarButtonItem closeSchemeItem2;
        private BarButtonItem backupItem;
        private BarButtonItem FirstFocusButton;
        private BarButtonItem renameItem;
        private BarButtonItem duplicateItem;
        private BarSubItem discardMenu;
        private BarButtonItem gridSettingsItem;
        private BarButtonItem chartSettingsItem;
        private BarButtonItem applyItem;
        private BarButtonItem fontItem;
        private AgAlertControl InfoAlert;
        private BarButtonItem checkForUpdatesItem;
        private System.Windows.Forms.Timer autoSaveTimer;
        private BarButtonItem syncItem;
        private BarSubItem openSchemeMenu;
        private BarButtonItem mergeItem;
        private BarButtonItem discardItem;
        private BarSubItem recentSchemesMenu;
        private BarButtonItem showAllSchemesItem;
        private BarButtonItem purgeItem;
        private BarButtonItem historyItem;
        private BarStaticItem idleStatusItem;
        private BarSubItem diagnosticsMenu;
        private BarStaticItem licenseInfoItem;
        private BarSubItem logMenu;
        private BarEditItem onlineItem;
        private RepositoryItemProgressBar progressRepository;
        private SplashScreenManager splashManager;
        private BarEditItem clearEditItem;
        private RepositoryItemButtonEdit passwordRepository;
        private BarEditItem cacheItem;
        private RepositoryItemProgressBar searchProgressRepository;
        private string SyncCaption;
        /// <summary>
        /// This is created in the constructor before the design-mode check, so unlike the event log
        /// form it exists even in design mode.
        /// </summary>
        private readonly ConnectionManager formBinder;

        /// <summary>
        /// These are public mutable fields rather than constants, which lets code that processes
        /// the attribute overwrite the Russian defaults at run time.
        /// </summary>
        [TranslatableAttribute] public string str_Updates = "Обновления";
        [TranslatableAttribute] public string str_UpdatesAreDownloaded = "Обновления скачаны";
        [TranslatableAttribute] public string str_ShowAllSchemes = "Показать все схемы";

        [TranslatableAttribute]
        public string str_Recovery = "Восстановление резервной копии...";

        [TranslatableAttribute]
        public string str_NoBackups = "Резервные копии отсутствуют!";

        [TranslatableAttribute]
        public string str_Error = "Ошибка";

        [TranslatableAttribute]
        public string str_ExportError = "Произошла ошибка при экспорте схемы";

        [TranslatableAttribute]
        public string str_ImportError = "Произошла ошибка при импорте схемы";

        [TranslatableAttribute]
        public string str_Import = "Импорт";

        [TranslatableAttribute]
        public string str_OpenSchemeQuestion = "Открыть схему?";

        [TranslatableAttribute]
        public string str_RemoveSchemeQuestion = "Удалить схему?";

        [TranslatableAttribute] public string str_Revision = "Ревизия";
        private readonly UpdaterForm updaterForm = new UpdaterForm();
        /// <summary>
        /// The readonly modifier only fixes the list reference; any caller can still add, remove or
        /// reorder the scheme IDs it holds.
        /// </summary>
        public readonly List<Guid> RecentlyUsedSchemes = new List<Guid>();

        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it need no null
        /// check before it is first assigned.
        /// </summary>
        private string firstDisplayText = string.Empty;

        private string cacheCaption = string.Empty;

        [TranslatableAttribute] public string str_SchemeUpdatesSource = "Источник обновления схем";

        /// <summary>
        /// The two sentences are joined with Environment.NewLine, so the question and the warning
        /// show on separate lines using the platform's line break.
        /// </summary>
        [Translatable]
        public string strWantToDownload =
            "Желаете загрузить обновления из репозитория?"
            + Environment.NewLine
            + "Текущие локальные изменения будут отменены";

        [Translatable]
        public string strWantToDownloadCantSync =
            "Невозможно загрузить обновления из репозитория! Охранная система не поддерживается";

        [Translatable]
        public string strError = "Ошибка";

        [Translatable]
        public string str_DiscardLocalChanges = "Отменить локальные изменения";

        [Translatable]
        public string str_MergeLocalChanges = "Загрузить без отмены локальных изменений";

        [Translatable]
        public string str_Sync = "Синхронизировать";

        [Translatable]
        public string str_AlertControlOk = "Обновления загружены. Перезапустите программу чтобы применить изменения!";

        [Translatable]
        public string str_AlertControlCancel = "Локальные изменения схемы отменены";

        [Translatable]
        public string str_SchemeUpdatesTitle = "Обновления схемы";

        [Translatable]
        public string str_SchemeUpdatesChecking = "Ожидайте идет проверка наличия обновлений в удалённом репозитории";

        [Translatable]
        public string str_SchemeUpdatesFailed = "Синхронизация не удалась, обратитесь к администратору для уточнения причин";

        [Translatable]
        public string str_SchemeUpdatesNotFound = "Удаленный репозиторий не содержит обновления данной схемы";

        [Translatable]
        public string str_SyncUnavailableByVersion =
            "Обновление из репозитория возможно только при совпадении версий схемы и AutoGRAPH";

        [Translatable]
        public string str_SyncUnavailableByOlderVersion
            = "Обновление из репозитория возможно только при версии AutoGRAPH, не ниже версии схемы";

        [Translatable]
        public string str_SyncUnavailableByKeyRev =
            "Обновление из репозитория не доступно, так как программа запущена с активной охранной системой";

        /// <summary>
        /// This message is also split over two lines, with the line break placed after the comma.
        /// </summary>
        [Translatable]
        public string str_SyncUnavailableByBackup =
            "Обновление из репозитория не доступно,"
            + Environment.NewLine
            + "так как загруженная схема является резервной копией";

        private readonly object defaultCaption = "_progressLock";

        /// <summary>
        /// The order of the steps matters. Controls must exist before they are configured, the
        /// loader must be resolved before the ConnectionManager is built, and design-only work must
        /// stop early.
        /// </summary>
        public MainForm()
        {
            IDataLoaderCreator dlc;
            // This must run first, because the fields used below, such as profileCheckItem,
            // desktopLookupRepository and barManager, are created here. Touching them earlier
            // would throw a NullReferenceException.
            InitializeComponent();
            // The container is limited to its current scope before resolving. IfUnresolved.Throw
            // makes a missing registration throw out of the constructor, so the form cannot exist
            // without a data loader creator.
            dlc = GlobalSettings.Container
                .WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<IDataLoaderCreator>(IfUnresolved.Throw);
            // The manager receives both this form and the resolved loader creator. It is built
            // once and kept in a readonly field for the lifetime of the window.
            formBinder = new ConnectionManager(this, dlc);
            // These inherited caption members get their Russian defaults here, before the
            // design-mode return, so they are set in both modes.
            DefaultDesktopName = "Стандартная схема";
            ResaveDesktop =
                "Перед использованием вебсервера используемая таблица AutoGRAPH" +
                "необходимо сохранить";
            Warning = "Внимание!";
            Information = "Сообщение";
            // In design mode everything below is skipped: there is no event log form, no layout
            // binding and no dock manager link.
            if (DesignMode) return;
            eventLogForm = new EventLogForm();
            // The profile and reset-layout items are forced visible only when the translator is
            // enabled. Otherwise their visibility stays as the designer set it.
            if (GlobalSettings.IsTranslatorEnabled)
            {
                profileCheckItem.Visibility = BarItemVisibility.Always;
                resetLayoutItem.Visibility = BarItemVisibility.Always;
            }

            // The lookup lists the bootstrapped layouts. CurrentDesktopName relies on this,
            // because it casts the selected value back to a Layout.
            desktopLookupRepository.DataSource = AppBootstrap.Layouts;
            // This is done last, after the design-mode check, so the designer never links the bar
            // manager to the dock manager.
            barManager.DockManager = dockManager;
        }
    }
}
