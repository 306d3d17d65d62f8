using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using ZennoDor.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private const string SchemeFileFilter = "(*.agzip)|*.agzip|(*.*)|*.*";
        private DevExpress.XtraBars.ItemClickEventHandler moduleItemClickHandler;
        private const int MaxRecentSchemes = 5;
        private readonly EventLogForm eventLogForm;
        private DevExpress.XtraBars.BarCheckItem activeCheckItem;
        private bool isBusy;
        private DataLoader.IDataLoader dataLoader;
        private const int OneMinute = 60000;
        private const int FiveMinutes = 300000;
        private bool isRestarting;

        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit3;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected internal CustomBarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarSubItem barSubItem7;
        private DevExpress.XtraBars.BarButtonItem translatorButtonItem;
        private DevExpress.XtraBars.BarCheckItem toolWindowCheckItem;
        private DevExpress.XtraBars.BarCheckItem translatorCheckItem;
        private DevExpress.XtraBars.BarSubItem barSubItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarEditItem progressEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem2;
        private DevExpress.XtraBars.BarCheckItem barCheckItem3;
        private DevExpress.XtraBars.BarCheckItem barCheckItem4;
        private DevExpress.XtraBars.BarCheckItem barCheckItem5;
        private DevExpress.XtraBars.BarCheckItem barCheckItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraBars.BarCheckItem barCheckItem7;
        private DevExpress.XtraBars.BarCheckItem barCheckItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem16;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarEditItem layoutEditItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit layoutLookUpEdit;
        private DevExpress.XtraBars.BarCheckItem barCheckItem9;
        private DevExpress.XtraBars.BarButtonItem barButtonItem19;
        private DevExpress.Utils.ToolTipController toolTipController1;
        internal DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem20;
        private DevExpress.XtraBars.BarButtonItem barButtonItem21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem22;
        protected internal DevExpress.XtraBars.Bar controlBar;
        private DevExpress.XtraBars.BarButtonItem barButtonItem23;
        private DevExpress.XtraBars.BarButtonItem barButtonItem24;
        private DevExpress.XtraBars.BarButtonItem barButtonItem25;
        private DevExpress.XtraBars.BarButtonItem barButtonItem26;
        private DevExpress.XtraBars.BarCheckItem barCheckItem10;
        private DevExpress.XtraBars.BarCheckItem barCheckItem11;
        internal DevExpress.XtraBars.BarCheckItem barCheckItem12;
        private DevExpress.XtraBars.BarCheckItem barCheckItem13;
        internal DevExpress.XtraBars.BarCheckItem barCheckItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem27;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem28;
        private DevExpress.XtraBars.BarButtonItem barButtonItem29;
        private DevExpress.XtraBars.BarButtonItem barButtonItem30;
        private DevExpress.XtraBars.BarButtonItem barButtonItem31;
        private DevExpress.XtraBars.BarButtonItem barButtonItem32;
        private DevExpress.XtraBars.BarButtonItem barButtonItem33;
        private DevExpress.XtraBars.BarSubItem barSubItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem34;
        private DevExpress.XtraBars.BarButtonItem barButtonItem35;
        private DevExpress.XtraBars.BarButtonItem barButtonItem36;
        private DevExpress.XtraBars.BarButtonItem barButtonItem37;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem38;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem39;
        private DevExpress.XtraBars.BarSubItem barSubItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem40;
        private DevExpress.XtraBars.BarButtonItem barButtonItem41;
        private DevExpress.XtraBars.BarSubItem barSubItem14;

        [Translatable]
        public string str_Updates = "Updates";
        [Translatable]
        public string str_UpdatesAreDownloaded = "Found new updates. Do you want to install them?";
        [Translatable]
        public string str_ShowAllSchemes = "Show all schemes";
        [Translatable]
        public string str_Recovery = "Recovery";
        [Translatable]
        public string str_NoBackups = "No backup files for";
        [Translatable]
        public string str_Error = "Error";
        [Translatable]
        public string str_ExportError = "Export error";
        [Translatable]
        public string str_ImportError = "Import error";
        [Translatable]
        public string str_Import = "Import";
        [Translatable]
        public string str_OpenSchemeQuestion = "Do you want to open this scheme?";
        [Translatable]
        public string str_RemoveSchemeQuestion = "Do you want to remove this scheme from list?";

        private readonly UpdaterForm updaterForm = new UpdaterForm();

        public readonly List<Guid> _recentlyUsedSchemes = new List<Guid>();

        [Translatable]
        public string strSchemeLocal = "The scheme is stored locally";
        [Translatable]
        public string strSchemeLinked = "The scheme is linked to the server";
        [Translatable]
        public string strSchemeChangedOnServer = "Attention! The scheme has been modified on the server!";
        [Translatable]
        public string strWantToDownload = "Do you want to download the scheme?";
        [Translatable]
        public string strWantToDownloadCantSync = "The scheme is linked to the server. Do you hant to switch it to the server mode?";
        [Translatable]
        public string strDownloadingError = "Error downloading the scheme";
        [Translatable]
        public string strError = "Error";
        [Translatable]
        public string strUnknownError = "Unknown error (empty message)";
        [Translatable]
        public string str_DiscardLocalChanges = "Discard local changes";
        [Translatable]
        public string str_MergeLocalChanges = "Merge with local changes";

        [Translatable]
        public string str_Sync = "Sync";

        public MainForm()
        {
            InitializeComponent();

            DefaultDesktopName = "Main Form";
            ResaveDesktop = "Save desktop?";

            Warning = "Warning";
            Information = "Information";

            if (this.IsInDesignMode())
            {
                return;
            }

            this.eventLogForm = new EventLogForm();

            if (GlobalSettings.IsTranslatorEnabled)
            {
                translatorCheckItem.Visibility = BarItemVisibility.Always;
                translatorButtonItem.Visibility = BarItemVisibility.Always;
            }

            var lookUpEdit = this.layoutEditItem.Edit as RepositoryItemLookUpEdit;
            if (lookUpEdit != null)
            {
                lookUpEdit.DataSource = Globals.Layouts;
            }

            this.barManager.DockManager = this.dockManager;
        }

        private static readonly bool isProcessPrepared = ProcessSetup.Initialize();

        public override RightToLeft RightToLeft
        {
            get
            {
                return RightToLeftHelper.GetRightToLeft(this);
            }
            set
            {
                RightToLeftHelper.SetRightToLeft(this, value);

                RightToLeftHelper.ApplyToChildren(this, RightToLeftHelper.GetLayoutRightToLeft(this));

                Globals.RightToLeftChanged = true;
            }
        }

        internal override bool ClassicDesktopIsOn
        {
            get
            {
                return this.barCheckItem9.Checked;
            }

            set
            {
                this.barCheckItem9.Checked = value;
            }
        }

        internal override StoreMultiCaption CurrentDesktopName
        {
            get
            {
                var layout = this.layoutEditItem.EditValue as Layout;

                if (layout == null)
                    return null;

                return layout.GetMultiCaptions();
            }

            set
            {
                var lc = this.layoutEditItem.Edit as RepositoryItemLookUpEdit;

                if (lc == null || lc.DataSource == null)
                {
                    return;
                }

                var layout = ((List<Layout>)lc.DataSource).
                    FirstOrDefault(x => x.IsHTMLControl == value.IsHTMLListControl);

                if (layout != null)
                {
                    layout.SetMultiCaptions(value);
                }

                this.layoutEditItem.EditValueChanged -= new EventHandler(this.LayoutSelectionChanged);

                this.layoutEditItem.EditValue = layout;

                this.layoutEditItem.EditValueChanged += new EventHandler(this.LayoutSelectionChanged);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            if (this.IsInDesignMode())
            {
                return;
            }
            Globals.Manager.progressBar = this;

            InitializeShell();

            ShellServices.Register(Globals.Manager);

            bool crimeaApiKeyIsOld;
            bool crimeaApiKeyIsTest;

            try
            {
                shellSettings = Globals.Manager.storage.Load<ShellSettingsStore>(null,
                    GlobalSettings.desktopFileName, true);

                if (shellSettings.RecentlyUsedSchemes != null)
                {
                    _recentlyUsedSchemes.Clear();
                    _recentlyUsedSchemes.AddRange(
                        shellSettings.RecentlyUsedSchemes.Take(MaxRecentSchemes));
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(string.Concat("Cannot load ", GlobalSettings.desktopFileName, ": ", ex.Message),
                    null, null, new object[0]);
            }

            crimeaApiKeyIsOld = false;
            crimeaApiKeyIsTest = false;

            if (shellSettings != null)
            {
                if (shellSettings.APISettings != null)
                {
                    if (String.Compare(shellSettings.APISettings.PreProda, "CrimeaRange", true) == 0)
                        crimeaApiKeyIsOld = true;

                    if (String.Compare(shellSettings.APISettings.PreProda, "Test", true) == 0)
                        crimeaApiKeyIsTest = true;
                }
            }

            Globals.Settings.Configure(crimeaApiKeyIsOld, crimeaApiKeyIsTest);
            Manager.SetSharedSettings(Globals.Settings);
            DataLoaderSettings.Apply(Globals.Settings);

            ModuleLoader.Load(Globals.Manager);
            Globals.Stores.Fill(shellSettings);

            DataViewerFormatters.yes                = Globals.Manager.f.str_Yes;
            DataViewerFormatters.no                 = Globals.Manager.f.str_No;
            DataViewerFormatters.on                 = Globals.Manager.f.str_On;
            DataViewerFormatters.off                = Globals.Manager.f.str_Off;
            DataViewerFormatters.dtf                = Globals.Manager.f.arr_DTfltr;
            DataViewerFormatters.llf                = Globals.Manager.f.arr_LLfltr;
            DataViewerFormatters.motion             = Globals.Manager.f.arr_Motion;
            DataViewerFormatters.ed                 = Globals.Manager.f.arr_EventInfo;
            DataViewerFormatters.gd                 = Globals.Manager.f.arr_EntryInfo.Select(x => x.Name).ToArray();
            DataViewerFormatters.dd                 = Globals.Manager.f.arr_EntryInfo.Select(x => x.Full).ToArray();
            DataViewerFormatters.td                 = Globals.Manager.f.arr_EntryInfo.Select(x => x.Text).ToArray();
            DataViewerFormatters.ds                 = DataSourceCatalog.Current.Sources.ToNames();
            DataViewerFormatters.wlon               = Globals.Manager.f.str_WLon;
            DataViewerFormatters.elon               = Globals.Manager.f.str_ELon;
            DataViewerFormatters.slat               = Globals.Manager.f.str_SLat;
            DataViewerFormatters.nlat               = Globals.Manager.f.str_NLat;
            DataViewerFormatters.image              = Globals.Manager.f.str_Image;
            DataViewerFormatters.oneYear            = Globals.Manager.f.str_OneYear;
            DataViewerFormatters.yearLast1          = Globals.Manager.f.str_YearLast1;
            DataViewerFormatters.yearLast2_4        = Globals.Manager.f.str_YearLast2_4;
            DataViewerFormatters.yearLast5_0        = Globals.Manager.f.str_YearLast5_0;
            DataViewerFormatters.oneMonth           = Globals.Manager.f.str_OneMonth;
            DataViewerFormatters.monthLast1         = Globals.Manager.f.str_MonthLast1;
            DataViewerFormatters.monthLast2_4       = Globals.Manager.f.str_MonthLast2_4;
            DataViewerFormatters.monthLast5_0       = Globals.Manager.f.str_MonthLast5_0;
            DataViewerFormatters.weeks              = Globals.Manager.f.str_Weeks;
            DataViewerFormatters.days               = Globals.Manager.f.str_Days;
            DataViewerFormatters.hours              = Globals.Manager.f.str_Hours;
            DataViewerFormatters.mins               = Globals.Manager.f.str_Mins;
            DataViewerFormatters.secs               = Globals.Manager.f.str_Secs;
            DataViewerFormatters.to                 = Globals.Manager.f.str_to;
            DataViewerFormatters.getAddressByID     = new Func<LocationAddr, string>(Globals.Manager.GetAddressByID);

            Globals.Manager.LoadAddressInfo();

            ScriptMenu.Fill(barSubItem8);

            RegisterFeatures(
                new string[] {
                    "F06FF7ACFACF48CFA35A145628BA232D",
                    "B4E143FE3FA543EE865B49468F6E96B1",
                    "293D26CC99EF45F98528019A5850217B",
                    "EC1528A7C3CC4EF48D1C243ED81EA698",
                    "4E4C9557C2EE4FE187E6DAF2111A4E5C",
                    "B666F0D918D84D3A9645814910569FD5",
                    "76A2DED3E2EB4C4AB87F1DAACB7BB08B",
                    "C05E567EA9F541BF891389C80A623100",
                    "67B9F83DD7324419BF85D4AD3F1E4ED6",
                    "357099FBAAB54C5DA1C9AC57C6684B0D",
                    "3F55DE99777C4AC1AB3600EDE744E424",
                    "1FA344AD687745AEB39C7550272E2F22",
                    "9C65F98BBFFE414E8C5D02936C12E996",
                    "910D660D73DE4ECEBDC2C6C61049DC76",
                    "C19466C2F26D43BF8652F76EFAF466FC",
                    "A5446FC2EA27465AB544EB92BAED55E0",
                    "9D66E6E771CE400DA81C47A59DD8FB5C",
                    "B1F355B562D3439A9681E199186EBE85",
                    "2AAD0E08A3DB41829895C9D09D69AEDA",
                    "14FFB88CB8884F2A8851C6FC4C33065F",
                    "0B3DD94EC25344D9ABA7187E0C6EE05C",
                    "67E9401A11AE4F81A57F8D005D98A674",
                    "8401AE567F0647EE983E315C1B51E0A3",
                    "B4AB9B0B5808413FB32FD350201097C5",
                    "33E937359C954C2794E9C33CF9C2F9DB",
                    "814CF800E5EE45DA94C7EFE53A78C5E9",
                    "2E2500FF463547A2989CCDB897DF7562",
                    "7F0746B278F24D7DAD9B0DA44A948309",
                    "15BB52312E4C4C7FB554FD0D91FA988D",
                    "0F2EAAA35C3145FA959DA6429829EE34",
                    "DC136429F41F45D5A1301988201D8B33",
                    "5A1C3E7B9D2F4A6E8B0C1D3F5A7E9B2C",
                    "6B2D4F8C0E3A4B7F9C1D2E4A6B8F0C3D",
                    "7C3E5A9D1F4B4C8A0D2E3F5B7C9A1D4E",
                    "8D4F6B0E2A5C4D9B1E3F4A6C8D0B2E5F",
                    "9E5A7C1F3B6D4E0C2F4A5B7D9E1C3F6A",
                    "0F6B8D2A4C7E4F1D3A5B6C8E0F2D4A7B",
                    "1A7C9E3B5D8F4A2E4B6C7D9F1A3E5B8C"
                });

            SkinHelper.Apply(this.LookAndFeel);
            this.LookAndFeel.StyleChanged += new EventHandler(LookAndFeel_StyleChanged);
            barButtonItem13.Visibility = BarItemVisibility.Never;

            BrariNo.SystemConfiguration systemConfiguration = Globals.SystemConfiguration;
            DateTime now = DateTime.Now;
            systemConfiguration.StartTime = TimeHelper.Normalize(now.Add(Globals.TimeOffset));

            eventLogForm.Closing += new CancelEventHandler(this.EventLogForm_Closing);
            updaterForm.Closing += new CancelEventHandler(UpdaterForm_Closing);

            eventLogForm.Owner = this;
            TranslationHelper.ApplyTranslations(eventLogForm);

            updaterForm.Owner = this;
            var updateChecker = new UpdateChecker(new UpdateSource());
            updaterForm.SetChecker(updateChecker);
            TranslationHelper.ApplyTranslations(updaterForm);

            RestoreDesktop();

            if (UpdateSettings.CheckOnStartup())
                updaterForm.CheckUpdates();
        }

        internal void CreateModuleMenus()
        {
            ClearModuleMenus();

            if (controlTypeMap == null)
            {
                foreach (var module in Globals.Manager.installedModules
                    .Where(m => m.moduleType == ModuleType.Both)
                    .SelectMany(m => m.modules)
                    .Where(m => m.element.Placement == Element.Menu))
                {
                    module.barElement = module.control is DockPanel ? CreateModuleMenu(module, 0) : null;
                }
            }
            else
            {
                var counter = Enum.GetValues(typeof(ControlType)).Length;

                var lists = new List<Module>[counter];

                for (int i = 0; i < counter; i++)
                {
                    lists[i] = new List<Module>();
                }

                foreach (var module in Globals.Manager.installedModules
                    .Where(m => m.moduleType == ModuleType.ElementBased)
                    .SelectMany(m => m.modules)
                    .Where(m => m.element.Placement == Element.Menu))
                {
                    lists[(int)controlTypeMap.GetControlType(module.typeName)].Add(module);
                }

                for (int i = 1, j = 2; i < counter; i++, j++)
                {
                    var modules = lists[i];

                    if (modules.Count >= 2)
                    {
                        int cnt = 0;

                        foreach (var module in modules)
                        {
                            module.barElement = CreateModuleMenu(module, j);

                            if (cnt++ == 0 && module.barElement is BarCheckItem)
                            {
                                ((BarCheckItem)module.barElement).Links
                                    [0].BeginGroup = true;
                            }
                        }
                    }
                }
            }
        }

        internal void ShowOptionsForm(Form owner, ElementType type,
            Guid selPage = default(Guid), Action<OptionsFormStore> rememberOptions = null)
        {
            Globals.OptionsFormIsOpening = type;

            OptionsFormStore frmStore = null;

            switch (type)
            {
                case ElementType.Map:
                    frmStore = Globals.MapOptionsFormStore;
                    Globals.OpenedOptionsForm = new MapOptionsForm();
                    break;
                case ElementType.Wind:
                    frmStore = Globals.WindOptionsFormStore;
                    Globals.OpenedOptionsForm = new ElementOptionsForm();
                    Globals.OpenedOptionsForm.ExtendedMode = Control.ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Burn:
                    frmStore = Globals.BurnOptionsFormStore;
                    Globals.OpenedOptionsForm = new ElementOptionsForm();
                    Globals.OpenedOptionsForm.ExtendedMode = Control.ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Active:
                    frmStore = Globals.ActiveOptionsFormStore;
                    Globals.OpenedOptionsForm = new ElementOptionsForm();
                    Globals.OpenedOptionsForm.ExtendedMode = Control.ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Weather:
                    frmStore = Globals.WeatherOptionsFormStore;
                    Globals.OpenedOptionsForm = new ElementOptionsForm();
                    Globals.OpenedOptionsForm.ExtendedMode = Control.ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Secured:
                    frmStore = Globals.SecuredOptionsFormStore;
                    Globals.OpenedOptionsForm = new ElementOptionsForm();
                    Globals.OpenedOptionsForm.ExtendedMode = Control.ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.RRF:
                    frmStore = Globals.RrfOptionsFormStore;
                    Globals.OpenedOptionsForm = new RrfOptionsForm();
                    break;
            }

            if (selPage != Guid.Empty && frmStore is ElementsFormStore)
            {
                ((ElementsFormStore)frmStore).selectedPageID = selPage;
            }

            if (Globals.OpenedOptionsForm != null)
            {
                if (rememberOptions != null)
                    rememberOptions(frmStore);

                Globals.OpenedOptionsForm.Store = frmStore;
                Globals.OpenedOptionsForm.ElementType = type;
                Globals.OpenedOptionsForm.RightToLeft = RightToLeftHelper.GetLayoutRightToLeft(this);

                TranslationHelper.ApplyTranslations(Globals.OpenedOptionsForm);

                DialogResult dlgRes = Globals.OpenedOptionsForm.ShowDialog(owner);

                Globals.OpenedOptionsForm = null;
            }

            Globals.OptionsFormIsOpening = ElementType.Empty;
        }

        internal void UpdateToolWindowCheck()
        {
            bool isWindowOpen = Globals.GetToolWindow() != null;
            toolWindowCheckItem.Checked = isWindowOpen;
        }

        internal void UpdateTranslatorCheck()
        {
            bool isTranslatorOpen = Globals.TranslatorForm != null;
            translatorCheckItem.Checked = isTranslatorOpen;
        }

        private DevExpress.XtraBars.BarItem FindBarItem(GarraTix.AGBarItem barItem)
        {
            foreach (DevExpress.XtraBars.BarItem item in this.barManager.Items)
            {
                if (item.Tag == (object)barItem)
                {
                    return item;
                }
            }

            return null;
        }

        private void SetBarItemCaption(GarraTix.AGBarItem barItem, string caption)
        {
            var item = this.FindBarItem(barItem);
            if (item != null)
            {
                item.Caption = caption;
                item.Hint = caption;
            }
        }

        private void SetBarItemImage(GarraTix.AGBarItem barItem, System.Drawing.Image image)
        {
            var item = this.FindBarItem(barItem);
            if (item != null)
            {
                item.Glyph = image;
            }
        }

        private void SetBarItemVisible(GarraTix.AGBarItem barItem, bool visible)
        {
            var item = this.FindBarItem(barItem);
            if (item != null)
            {
                item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        private void SetBarItemEnabled(GarraTix.AGBarItem barItem, bool enabled)
        {
            var item = this.FindBarItem(barItem);
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }

        private bool IsBarItemChecked(GarraTix.AGBarCheck barCheck)
        {
            var item = this.FindBarItem((GarraTix.AGBarItem)barCheck) as DevExpress.XtraBars.BarCheckItem;
            if (item == null)
            {
                return false;
            }

            return item.Checked;
        }

        private void SetBarItemChecked(GarraTix.AGBarCheck barCheck, bool isChecked)
        {
            var item = this.FindBarItem((GarraTix.AGBarItem)barCheck) as DevExpress.XtraBars.BarCheckItem;
            if (item != null)
            {
                item.Checked = isChecked;
            }
        }

        private void SetBarMenuItems(GarraTix.AGBarMenu barMenu, GarraTix.AGBarItem[] items)
        {
            var subItem = this.FindBarItem((GarraTix.AGBarItem)barMenu) as DevExpress.XtraBars.BarSubItem;
            if (subItem != null)
            {
                this.FillMenu((InstalledModule)null, items, subItem, barMenu);
            }
        }

        private void ClearBarMenu(GarraTix.AGBarMenu barMenu)
        {
            var subItem = this.FindBarItem((GarraTix.AGBarItem)barMenu) as DevExpress.XtraBars.BarSubItem;
            if (subItem != null)
            {
                subItem.ClearLinks();
                this.UpdateLinkGroups(subItem.ItemLinks);
                BarItemHelper.UpdateVisibility(subItem);
            }
        }
    }
}
