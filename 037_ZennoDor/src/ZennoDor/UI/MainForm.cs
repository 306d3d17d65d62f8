/*
 * Main application window: it owns the menu, toolbar and status bar items, and exposes desktop
 * state through three overridden properties. RightToLeft passes each new value on to the docked
 * panels, ClassicDesktopIsOn is stored only as the check state of ItemSaveScheme, and
 * CurrentDesktopName reads and writes the selection of the desktop lookup editor. The constructor
 * builds the components, resolves a data loader creator from the global container and wraps it
 * with this form in a SchemeConnectionManager. In design mode it stops there; otherwise it creates
 * the event log form, shows translator items when enabled, binds the layout list and links the
 * dock manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ServerProtocol.Universal.DataLoaders;
using DevExpress.XtraBars;
using DryIoc;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Controls;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Dialog filters use description|pattern pairs: the first pair accepts both .zip and
        /// .agzip files, and the trailing pair falls back to all files.
        /// </summary>
        private const string schemeOpenFilter = "(*.zip, *.agzip)|*.zip;*.agzip|(*.*)|*.*";
        private const string zipOpenFilter = "(*.zip)|*.zip|(*.*)|*.*";
        private DevExpress.XtraBars.ItemClickEventHandler itemClickHandler;
        private const int recentListLimit = 5;
        private bool isRecentListLoaded;
        private DevExpress.XtraBars.BarItem[] barItemList;
        private readonly ZennoDor.UI.EventLog.EventLogForm eventLogForm;
        private DevExpress.XtraBars.BarCheckItem classicDesktopItem;
        private bool isMenuDirty;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarDockControl dockControlTop;
        private DevExpress.XtraBars.BarDockControl dockControlBottom;
        private DevExpress.XtraBars.BarDockControl dockControlLeft;
        private DevExpress.XtraBars.BarDockControl dockControlRight;
        protected internal CustomBarManager barManager;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarSubItem fileMenu;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarStaticItem StatusTextItem;
        private DevExpress.XtraBars.BarButtonItem newSchemeItem;
        private DevExpress.XtraBars.BarButtonItem openSchemeItem;
        private DevExpress.XtraBars.BarButtonItem saveSchemeItem;
        private DevExpress.XtraBars.BarButtonItem ItemSchemeInfo;
        private DevExpress.XtraBars.BarButtonItem closeSchemeItem;
        private DevExpress.XtraBars.BarSubItem viewSubMenu;
        private DevExpress.XtraBars.BarSubItem desktopSubMenu;
        private DevExpress.XtraBars.BarSubItem schemeSubMenu;
        private DevExpress.XtraBars.BarSubItem exportSubMenu;
        private DevExpress.XtraBars.BarSubItem classicMenuItem;
        private DevExpress.XtraBars.BarButtonItem exportItem;
        private DevExpress.XtraBars.BarButtonItem importItem;
        private DevExpress.XtraBars.BarSubItem helpSubMenu;
        private DevExpress.XtraBars.BarButtonItem aboutItem;
        private DevExpress.XtraBars.BarCheckItem constructorVisibleItem;
        private DevExpress.XtraBars.BarCheckItem ItemTranslator;
        private DevExpress.XtraBars.BarSubItem languageSubMenu;
        private DevExpress.XtraBars.BarButtonItem languageItem;
        private DevExpress.XtraBars.BarSubItem optionsSubMenu;
        private DevExpress.XtraBars.BarEditItem progressEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarEditor;
        private DevExpress.XtraBars.BarButtonItem cancelItem;
        private DevExpress.XtraBars.BarStaticItem OleStatusItem;
        private DevExpress.XtraBars.BarSubItem anchorMenuItem;
        private DevExpress.XtraBars.BarCheckItem ItemSchemeTree;
        private DevExpress.XtraBars.BarCheckItem ItemSchemeProperties;
        private DevExpress.XtraBars.BarCheckItem ItemSchemeLog;
        private DevExpress.XtraBars.BarCheckItem ItemSchemeExtra;
        private DevExpress.XtraBars.BarCheckItem offlineCheckItem;
        private DevExpress.XtraBars.BarButtonItem checkUpdatesItem;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.XtraBars.BarButtonItem hiddenButtonItem;
        private DevExpress.XtraBars.BarSubItem backupSubMenu;
        private DevExpress.XtraBars.BarButtonItem backupRestoreItem;
        private AgAlertControl agAlertControl;
        private DevExpress.XtraBars.BarButtonItem deleteBackupItem;
        private DevExpress.XtraBars.BarCheckItem compactViewCheckItem;
        private DevExpress.XtraBars.BarCheckItem fullscreenCheckItem;
        private DevExpress.XtraBars.BarButtonItem ItemSaveAs;
        private DevExpress.XtraBars.BarButtonItem ItemDeleteScheme;
        private DevExpress.XtraBars.BarEditItem ItemSchemeEditor;
        private DevExpress.XtraBars.BarButtonItem administrativeItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit desktopLookupRepository;
        private DevExpress.XtraBars.BarCheckItem ItemSaveScheme;
        private DevExpress.XtraBars.BarButtonItem ItemRevertScheme;
        private DevExpress.Utils.ToolTipController toolTipController;
        internal DevExpress.Utils.ImageCollection ImageCollection;
        private DevExpress.XtraBars.BarButtonItem saveDesktopItem;
        private DevExpress.XtraBars.BarButtonItem deleteDesktopItem;
        private DevExpress.XtraBars.BarButtonItem duplicateDesktopItem;
        protected internal DevExpress.XtraBars.Bar controlBar;
        private DevExpress.XtraBars.BarButtonItem moveUpItem;
        private DevExpress.XtraBars.BarButtonItem moveDownItem;
        private DevExpress.XtraBars.BarButtonItem sortItem;
        private DevExpress.XtraBars.BarButtonItem hideItem;
        private DevExpress.XtraBars.BarCheckItem rightToLeftItem;
        private DevExpress.XtraBars.BarCheckItem lockLayoutCheckItem;
        internal DevExpress.XtraBars.BarCheckItem ShowGridCheckItem;
        private DevExpress.XtraBars.BarCheckItem dragControlBarsItem;
        internal DevExpress.XtraBars.BarCheckItem ShowFooterCheckItem;
        private DevExpress.XtraBars.BarButtonItem printItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit captionTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sourceTextEdit;
        private DevExpress.XtraBars.BarButtonItem printPreviewItem;
        private DevExpress.XtraBars.BarButtonItem ItemRecovery;
        private DevExpress.XtraBars.BarButtonItem exitItem;
        private DevExpress.XtraBars.BarButtonItem downloadButton;
        private DevExpress.XtraBars.BarButtonItem redoItem;
        private DevExpress.XtraBars.BarButtonItem cutItem;
        private DevExpress.XtraBars.BarSubItem editSubMenu;
        private DevExpress.XtraBars.BarButtonItem copyItem;
        private DevExpress.XtraBars.BarButtonItem pasteItem;
        private DevExpress.XtraBars.BarButtonItem applyItem;
        private DevExpress.XtraBars.BarButtonItem findItem;
        private AgAlertControl notificationAlert;
        private DevExpress.XtraBars.BarButtonItem reportItem;
        private System.Windows.Forms.Timer progressTimer;
        private DevExpress.XtraBars.BarButtonItem helpItem;
        private DevExpress.XtraBars.BarSubItem revertItem;
        private DevExpress.XtraBars.BarButtonItem searchItem;
        private DevExpress.XtraBars.BarButtonItem filterItem;
        private DevExpress.XtraBars.BarSubItem recentSubMenu;
        private DevExpress.XtraBars.BarButtonItem recentItem;
        private DevExpress.XtraBars.BarButtonItem pinItem;
        private DevExpress.XtraBars.BarButtonItem checkForUpdatesButton;
        private DevExpress.XtraBars.BarStaticItem offlineStatusItem;
        private DevExpress.XtraBars.BarSubItem hintSubMenu;
        private DevExpress.XtraBars.BarStaticItem sourceStatusItem;
        private DevExpress.XtraBars.BarSubItem licenseSubMenu;
        private DevExpress.XtraBars.BarEditItem licenseEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar licenseProgressBar;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashManager;
        private DevExpress.XtraBars.BarEditItem accountEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit accountButtonEdit;
        private DevExpress.XtraBars.BarEditItem fileStatusItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar loginProgressBar;
        private string availabilityMessage;
        /// <summary>
        /// Assigned once in the constructor, even in design mode, because it is created before the
        /// DesignMode check.
        /// </summary>
        private readonly SchemeConnectionManager dataLoaderHost;

        /// <summary>
        /// Setting the value updates the base control first, so the re-read RightToLeft passed on
        /// to the dock containers is the new value; swapping the two steps would hand them the old
        /// one.
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get { return base.RightToLeft; }
            set
            {
                base.RightToLeft = value;
                DockPanelExtenders.SetContainerRightToLeft(this, RightToLeft);
            }
        }

        /// <summary>
        /// Has no backing field: the value is the check state of ItemSaveScheme, so checking that
        /// item in the UI changes this property directly.
        /// </summary>
        internal override bool ClassicDesktopIsOn
        {
            get
            {
                return ItemSaveScheme.Checked;
            } 
            set
            {
                ItemSaveScheme.Checked = value;
            }
        }

        internal override StoreMultiCaption CurrentDesktopName
        {
            // Yields null when nothing is selected or the editor holds something other than a
            // Layout.
            get => (ItemSchemeEditor.EditValue as Layout)?.LayoutCaption;
            set
            {
                // Takes the first layout in AppBootstrap.Layouts whose caption compares equal to
                // the given value; if none matches, desktop stays null and the editor selection is
                // cleared below.
                var desktop = AppBootstrap.Layouts.FirstOrDefault(d => d.LayoutCaption == value);
                // A matching layout has its caption replaced by the instance that was passed in.
                if (null != desktop) desktop.LayoutCaption = value;

                // The handler is detached around the assignment so that a selection made in code
                // does not run OnShownAsync; it is reattached right after, so user selections
                // still raise it.
                ItemSchemeEditor.EditValueChanged -= OnShownAsync;
                ItemSchemeEditor.EditValue = desktop;
                ItemSchemeEditor.EditValueChanged += OnShownAsync;
            }
        }

        #region AutoTranslator
        /// <summary>
        /// These public fields hold default English text and carry the Translatable attribute; the
        /// {0} in the two question strings is a placeholder for a scheme name to be filled in by
        /// formatting.
        /// </summary>
        [Translatable]
        public string str_Updates = "Updates";
        [Translatable]
        public string str_UpdatesAreDownloaded = "Updates are downloaded. Restart AutoGRAPH to apply changes.";
        [Translatable]
        public string str_ShowAllSchemes = "Scheme";
        [Translatable]
        public string str_Recovery = "Recovery";
        [Translatable]
        public string str_NoBackups = "No backups were found.";
        [Translatable]
        public string str_Error = "Error";
        [Translatable]
        public string str_ExportError = "Error when export";
        [Translatable]
        public string str_ImportError = "Error when import";
        [Translatable]
        public string str_Import = "Import";
        [Translatable]
        public string str_OpenSchemeQuestion = "{0} doesn't exist in Current desktops folder. Open anyway?";
        [Translatable]
        public string str_RemoveSchemeQuestion = "Remove '{0}' scheme from Current desktops folder, Recently used schemes list and file system?";
        [Translatable]
        public string str_Revision = "Revision";
        #endregion
        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body runs,
        /// including in design mode.
        /// </summary>
        private readonly UpdaterForm updaterForm = new UpdaterForm();

        /// <summary>
        /// The list reference is readonly, but its contents can still be added to or removed from
        /// by any caller.
        /// </summary>
        public readonly List<Guid> RecentlyUsedSchemes = new List<Guid>();

        /// <summary>
        /// Both start as empty strings rather than null.
        /// </summary>
        private string lastDesktopName = string.Empty;
        private string fileStatus = string.Empty;
        [Translatable]
        public string str_SchemeUpdatesSource = "Default scheme updates source";
        /// <summary>
        /// Environment.NewLine splits this prompt into two lines; strWantToDownloadCantSync is the
        /// same question without the note about re-selecting the platform.
        /// </summary>
        [Translatable]
        public string strWantToDownload = "Do you want to download scheme updates?" + Environment.NewLine + "(Platform needs to be re-selected after download)";
        [Translatable]
        public string strWantToDownloadCantSync = "Do you want to download scheme updates?";
        [Translatable]
        public string strError = "Error";
        [Translatable]
        public string str_DiscardLocalChanges = "Discard local changes";
        [Translatable]
        public string str_MergeLocalChanges = "Merge local changes";
        [Translatable]
        public string str_Sync = "Sync";
        [Translatable]
        public string str_AlertControlOk = "Ok";
        [Translatable]
        public string str_AlertControlCancel = "Cancel";
        [Translatable]
        public string str_SchemeUpdatesTitle = "Scheme updates";
        [Translatable]
        public string str_SchemeUpdatesChecking = "Checking for updates...";
        [Translatable]
        public string str_SchemeUpdatesFailed = "Check for updates failed.";
        [Translatable]
        public string str_SchemeUpdatesNotFound = "Updates not found.";
        [Translatable]
        public string str_SyncUnavailableByVersion = "Local scheme version is too old for sync";
        [Translatable]
        public string str_SyncUnavailableByOlderVersion = "Remote scheme version is older than local";
        [Translatable]
        public string str_SyncUnavailableByKeyRev = "Remote scheme was re-signed by another key";
        [Translatable]
        public string str_SyncUnavailableByBackup = "Remote changes will rewrite local backups";
        /// <summary>
        /// Readonly so every lock taken on it uses the same monitor instance for the whole life of
        /// the form.
        /// </summary>
        private readonly object lockObject = new object();

        public MainForm()
        {
            // Must run first, because the bar items, repository and bar manager used below are not
            // assigned anywhere in this constructor and would be null without it.
            InitializeComponents();

            // Resolves the creator from the container's current scope; IfUnresolved.Throw means a
            // missing registration raises an exception here and the form is never constructed.
            var dataLoaderCreator = DryIoc.Resolver.Resolve<IDataLoaderCreator>((DryIoc.IResolver)((DryIoc.IResolverContext)GlobalSettings.Container).WithCurrentScope(((DryIoc.IResolverContext)GlobalSettings.Container).CurrentScope), DryIoc.IfUnresolved.Throw);
            // The host receives both this form and the resolved creator.
            dataLoaderHost = new SchemeConnectionManager(this, dataLoaderCreator);

#pragma warning disable CS0436
            // CS0436 warns when a type declared in this project conflicts with an imported one; it
            // is silenced only around these four string assignments.
            DefaultDesktopName = "Default.agscheme";
            ResaveDesktop = "Do you want to save current desktop?";
            Warning = "Warning!";
            Information = "Information";
#pragma warning restore CS0436

            // In the designer the constructor stops here, so eventLogForm stays null and the
            // translator visibility, lookup data source and dock manager link below are skipped.
            if (DesignMode)
            {
                return;
            }

            eventLogForm = new ZennoDor.UI.EventLog.EventLogForm();

            // Only when the translator is enabled are these two items forced visible; otherwise
            // they keep whatever visibility the component setup gave them.
            if (GlobalSettings.IsTranslatorEnabled)
            {
                ItemTranslator.Visibility = BarItemVisibility.Always;
                aboutItem.Visibility = BarItemVisibility.Always;
            }

            // Binding the lookup to AppBootstrap.Layouts makes the editor pick from the same
            // collection that CurrentDesktopName searches, so a layout it finds can be selected.
            desktopLookupRepository.DataSource = AppBootstrap.Layouts;
            // Links the bar manager to the form's dock manager after the component setup has
            // created both.
            barManager.DockManager = dockManager;
        }
    }
}
