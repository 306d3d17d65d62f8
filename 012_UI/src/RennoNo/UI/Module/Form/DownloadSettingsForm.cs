/*
 * Lets the user pick a date interval, a loading mode and whether to fetch photos for a fixed list
 * of devices, then turns that choice into one composite file loading task exposed through
 * LoadingTask. The constructor checks and stores its services and binds the device list. The Load
 * handler adds the interval presets and mode items, then restores the last window size and
 * selections from the shell's view settings, and FormClosing writes them back. The OK click builds
 * the task from the current control values before closing. The caller reads LoadingTask
 * afterwards; it stays null when the form closes any other way.
 */
using GarraTix;
using RennoNo.Module.Settings;
using RennoNo.UI.Controls;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ServerProtocol.Universal.Requests;

namespace RennoNo.UI.Module.Form
{
    public partial class DownloadSettingsForm : XtraForm
    {
        private readonly IZennoDor shell;
        private readonly FileLoadingTaskNameFormats fileLoadingTaskNameFormats;
        private readonly IServer server;
        private readonly IUserCredentials userCredentials;
        /// <summary>
        /// A private copy of the devices passed to the constructor; it is both the list box data
        /// source and the source of device and serial numbers when tasks are built.
        /// </summary>
        private readonly List<BillingItem> selectedDevices;
        private readonly IFileProvider fileProvider;
        private readonly ILoadedFileHandler loadedFileHandler;
        private readonly IDirectoryLocker directoryLocker;
        private readonly IPhotoProvider photoProvider;
        private readonly IPhotoDirectoryLocker photoDirectoryLocker;
        private readonly IProxyDataLoaderCreator proxyDataLoaderCreator;

        private System.ComponentModel.IContainer components = null;
        private ListBoxControl selectedDevicesListBox;
        private SimpleButton okButton;
        private RadioGroup radioGroup;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem selectedDevicesLayoutControlItem;
        private LayoutControlItem radioGroupLayoutControlItem;
        private EmptySpaceItem middleEmptySpaceItem;
        private EmptySpaceItem bottomEmptySpaceItem;
        private LayoutControlItem okButtonLayoutControlItem;
        private SimpleButton cancelButton;
        private LayoutControlItem cancelButtonLayoutControlItem;
        private DateTimeIntervalSelector dateTimeIntervalSelector;
        private LayoutControlItem dateTimeIntervalSelectorLayoutControlItem;
        private CheckEdit downloadPhotoCheckEdit;
        private LayoutControlItem downloadPhotoLayoutControlItem;

        /// <summary>
        /// Null until the OK button is clicked; set once, just before the form closes.
        /// </summary>
        public IFileLoadingTask LoadingTask { get; private set; }

        /// <summary>
        /// Captions for the interval presets and loading modes; they are read when the presets and
        /// radio items are added during Load.
        /// </summary>
        [Translatable]
        public string str_UserDefinedPreset = ResourceStrings.GetString(48525);
        [Translatable]
        public string str_CurrentWeek = ResourceStrings.GetString(48536);
        [Translatable]
        public string str_CurrentMonth = ResourceStrings.GetString(48235);
        [Translatable]
        public string str_CurrentYear = ResourceStrings.GetString(48229);
        [Translatable]
        public string str_LastWeek = ResourceStrings.GetString(48240);
        [Translatable]
        public string str_LastMonth = ResourceStrings.GetString(48206);
        [Translatable]
        public string str_LastYear = ResourceStrings.GetString(48219);
        [Translatable]
        public string str_PreviousWeek = ResourceStrings.GetString(48209);
        [Translatable]
        public string str_PreviousMonth = ResourceStrings.GetString(48163);
        [Translatable]
        public string str_PreviousYear = ResourceStrings.GetString(48188);
        [Translatable]
        public string str_DeltaLoading = ResourceStrings.GetString(48142);
        [Translatable]
        public string str_FullLoading = ResourceStrings.GetString(48158);

        /// <summary>
        /// Builds the controls only and leaves every service field null, so it is only usable where
        /// the form never loads or builds tasks.
        /// </summary>
        public DownloadSettingsForm()
        {
            InitializeComponent();
        }

        internal DownloadSettingsForm(IZennoDor shell, FileLoadingTaskNameFormats fileLoadingTaskNameFormats, IServer server, IUserCredentials userCredentials, IEnumerable<BillingItem> selectedDevices, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, IPhotoProvider photoProvider, IPhotoDirectoryLocker photoDirectoryLocker, IProxyDataLoaderCreator proxyDataLoaderCreator)
        {
            if (shell == null)
            {
                throw new ArgumentNullException(nameof (shell));
            }

            if (fileLoadingTaskNameFormats == null)
            {
                throw new ArgumentNullException(nameof (fileLoadingTaskNameFormats));
            }

            if (server == null)
            {
                throw new ArgumentNullException(nameof (server));
            }

            if (selectedDevices == null)
            {
                throw new ArgumentNullException(nameof (selectedDevices));
            }

            if (fileProvider == null)
            {
                throw new ArgumentNullException(nameof (fileProvider));
            }

            if (loadedFileHandler == null)
            {
                throw new ArgumentNullException(nameof (loadedFileHandler));
            }

            if (directoryLocker == null)
            {
                throw new ArgumentNullException(nameof (directoryLocker));
            }

            if (photoProvider == null)
            {
                throw new ArgumentNullException(nameof (photoProvider));
            }

            if (photoDirectoryLocker == null)
            {
                throw new ArgumentNullException(nameof (photoDirectoryLocker));
            }

            if (proxyDataLoaderCreator == null)
            {
                throw new ArgumentNullException(nameof (proxyDataLoaderCreator));
            }

            InitializeComponent();
            this.shell                     = shell;
            this.fileLoadingTaskNameFormats = fileLoadingTaskNameFormats;
            this.server                    = server;
            this.userCredentials           = userCredentials;
            // ToList makes a new list, so later changes to the caller's sequence do not reach the
            // form, and the empty check below does not enumerate that sequence a second time.
            this.selectedDevices           = selectedDevices.ToList();
            this.fileProvider              = fileProvider;
            this.loadedFileHandler         = loadedFileHandler;
            this.directoryLocker           = directoryLocker;
            this.photoProvider             = photoProvider;
            this.photoDirectoryLocker      = photoDirectoryLocker;
            this.proxyDataLoaderCreator    = proxyDataLoaderCreator;

            // An empty selection would give a form that builds tasks for no devices, so it is
            // rejected here, after the controls already exist.
            if (!this.selectedDevices.Any())
                throw new ArgumentException(ResourceStrings.GetString(49119), nameof (selectedDevices));

            InitializeSelectedDevicesListBox();
        }

        private void InitializeDateTimeIntervalSelector()
        {
            // The shell may report no language; "en" is then used so GetCultureInfo always gets a
            // value.
            string currentAppLangGroup = this.shell?.TwoLetterLang;

            if (currentAppLangGroup == null)
                currentAppLangGroup = "en";
            
            // Only the current-week and previous-week presets take this day; the other presets are
            // built without it.
            DayOfWeek firstDayOfTheWeek = WeekDateTimeIntervalPresetBase.GetCultureInfo(currentAppLangGroup).DateTimeFormat.FirstDayOfWeek;

            // The order of AddPreset calls fixes each preset's index, and SelectedPresetIndex
            // saved on closing refers to that index. Reordering or inserting presets makes
            // previously saved indices select a different preset.
            dateTimeIntervalSelector.AddPreset(str_UserDefinedPreset, new UserDefinedDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_CurrentWeek, new CurrWeekDateTimeIntervalPreset(firstDayOfTheWeek));
            dateTimeIntervalSelector.AddPreset(str_CurrentMonth, new CurrMonthDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_CurrentYear, new CurrYearDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_LastWeek, new LastWeekDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_LastMonth, new LastMonthDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_LastYear, new LastYearDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_PreviousWeek, new PrevWeekDateTimeIntervalPreset(firstDayOfTheWeek));
            dateTimeIntervalSelector.AddPreset(str_PreviousMonth, new PrevMonthDateTimeIntervalPreset());
            dateTimeIntervalSelector.AddPreset(str_PreviousYear, new PrevYearDateTimeIntervalPreset());
        }

        private void AddLoadingModeRadioGroupItems()
        {
            radioGroup.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(LoadingMode.Delta, str_DeltaLoading),
                new RadioGroupItem(LoadingMode.Full, str_FullLoading)
            });

            // Delta is preselected, so EditValue always holds a LoadingMode when okButton_Click
            // casts it.
            radioGroup.EditValue = LoadingMode.Delta;

            return;
        }

        private void InitializeSelectedDevicesListBox() => selectedDevicesListBox.DataSource = selectedDevices;

        private void DownloadParamForm_Load(object sender, EventArgs e)
        {
            // Presets and mode items are added before the saved values are applied, so the
            // restored preset index has entries to refer to.
            InitializeDateTimeIntervalSelector();
            AddLoadingModeRadioGroupItems();

            var viewSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(this.shell.GetMySettings(SettingsType.View, ElementType.General));

            DownloadSettingsFormSettings settings = viewSettings?.DownloadSettingsFormSettings;

            // With no saved settings, the designer defaults stay in place: 2000-01-01 to
            // 2010-12-31, no preset selected (-1), photo download unchecked.
            if (settings != null)
            {
                Size = settings.WindowSize;
                dateTimeIntervalSelector.DateTimeFrom = settings.SelectedStartDateTime;
                dateTimeIntervalSelector.DateTimeTo = settings.SelectedEndDateTime;
                dateTimeIntervalSelector.CurrentPresetIndex = settings.SelectedPresetIndex;

                downloadPhotoCheckEdit.Checked = settings.DownloadPhoto;
            }

            return;
        }

        /// <summary>
        /// Runs however the form closes, Cancel included, so size and selections are remembered
        /// even when no task is created. If no DownloadSettingsFormSettings object exists, nothing
        /// is recorded.
        /// </summary>
        private void DownloadParamForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DownloadSettingsFormSettings settings = SettingsArrayExtensions.FirstOrDefaultSetting<ViewSettings>(this.shell.GetMySettings(SettingsType.View, ElementType.General))?.DownloadSettingsFormSettings;

            if (settings == null)
                return;

            settings.WindowSize = Size;
            settings.SelectedStartDateTime = dateTimeIntervalSelector.DateTimeFrom;
            settings.SelectedEndDateTime = dateTimeIntervalSelector.DateTimeTo;
            settings.SelectedPresetIndex = dateTimeIntervalSelector.CurrentPresetIndex;

            settings.DownloadPhoto = downloadPhotoCheckEdit.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The values are read once here; the task does not follow later changes to the
            // controls.
            LoadingTask = CreateLoadingTask(dateTimeIntervalSelector.DateTimeFrom, dateTimeIntervalSelector.DateTimeTo, (LoadingMode)radioGroup.EditValue);
            Close();
        }

        private IFileLoadingTask CreateLoadingTask(DateTime dateTimeFrom, DateTime dateTimeTo, LoadingMode loadingMode)
        {
            // One data loader is shared by every sub-task, and the period requests are computed
            // once for all selected devices. Log, setup and report tasks all reuse the same list.
            IDataLoader dataLoader = proxyDataLoaderCreator.Create(server, userCredentials, ProxyTarget.DataLoader);

            List<FilesRequestForPeriod> requestsForEntirePeriod =
                dataLoader.GetFilesRequestsForPeriods(this.selectedDevices.Select(g => g.Device), dateTimeFrom, dateTimeTo).ToList();

            var modIndSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(this.shell.GetMySettings(SettingsType.ModInd, ElementType.General));

            int maxLoadingThreadCount = modIndSettings.MaxLoadingThreadCount;
            int minBlockSize = modIndSettings.MinDeviceBlockSize;

            // The local function holds the mode, loader, requests and thread limits fixed, so the
            // three file-type tasks differ only in their RequestFileType.
            IFileLoadingTask CreateLoadingTaskForFileType(ServerProtocol.RequestFileType fileType) =>
                CreateLoadingTask(loadingMode, fileType, dataLoader, requestsForEntirePeriod, maxLoadingThreadCount, minBlockSize);

            var loadTasks = new List<IFileLoadingTask>()
                            {
                                CreateLoadingTaskForFileType(ServerProtocol.RequestFileType.Log),
                                CreateLoadingTaskForFileType(ServerProtocol.RequestFileType.Setup),
                                CreateLoadingTaskForFileType(ServerProtocol.RequestFileType.Report)
                            };

            // A photo task is added only when the box is checked, the loader supports photo
            // loading, some shell element has PhotoFromServer set, and at least one of those
            // serials is selected. Example: selected serials 101, 102, 103 and flagged serials
            // 102, 205 give devicesToDownloadPhoto = [102].
            if (downloadPhotoCheckEdit.Checked)
            {
                if (dataLoader.SupportPhotoLoading)
                {
                    int[] devicesPelrimexWhoseDataIsDownloadedFromServer = GetDevicesPelrimexWhoseDataIsDownloadedFromServer();

                    if (devicesPelrimexWhoseDataIsDownloadedFromServer.Any())
                    {
                        int[] devicesToDownloadPhoto = selectedDevices.Where((g => devicesPelrimexWhoseDataIsDownloadedFromServer.Contains(g.SerialNumber))).Select(g => g.SerialNumber).ToArray();
                        if (devicesToDownloadPhoto.Any())
                            loadTasks.Add(CreateLoadingTask(loadingMode, dataLoader.GetPhotoLoader(), devicesToDownloadPhoto, dateTimeFrom, dateTimeTo, maxLoadingThreadCount, minBlockSize));
                    }
                }
            }

            // All file-type tasks, plus an optional photo task, are wrapped in one pool. Its name
            // is built from the device count and the two interval ends, in that order.
            return new FileLoadingTaskPool(10, loadTasks)
            {
                Name = string.Format(fileLoadingTaskNameFormats.str_LoadingForPeriodTaskName, this.selectedDevices.Count, dateTimeFrom, dateTimeTo)
            };
        }

        /// <summary>
        /// Splits the requests of one file type by the ModInd thread and block-size settings. With
        /// exactly one chunk, a single period task covers the whole original list. Otherwise each
        /// chunk becomes its own period task inside a pool sized by maxLoadingThreadCount, and zero
        /// chunks give a pool with no sub-tasks.
        /// </summary>
        private IFileLoadingTask CreateLoadingTask(LoadingMode loadingMode, ServerProtocol.RequestFileType fileType, IDataLoader dataLoader, List<FilesRequestForPeriod> requestsForEntirePeriod, int maxLoadingThreadCount, int minBlockSize)
        {
            IList<IEnumerable<FilesRequestForPeriod>> chunks = ListChunkExtensions.SplitIntoChunks(requestsForEntirePeriod, fileType, maxLoadingThreadCount, minBlockSize);

            if (chunks.Count == 1)
                return new FileLoadingPeriodTask(loadingMode, fileType, dataLoader, requestsForEntirePeriod, fileProvider, loadedFileHandler, directoryLocker);

            // c.ToList() copies each chunk, so each task gets its own list instead of a lazy view
            // over the shared request list.
            return new CombiningLogMessagesFileLoadingTaskPool(maxLoadingThreadCount, new List<IFileLoadingTask>(chunks.Select(c => new FileLoadingPeriodTask(loadingMode, fileType, dataLoader, c.ToList(), fileProvider, loadedFileHandler, directoryLocker))));
        }

        /// <summary>
        /// Collects serial numbers of shell element nodes whose AdditionalLoadingDev settings have
        /// PhotoFromServer set. A null shell or a null node sequence gives an empty array rather
        /// than null.
        /// </summary>
        private int[] GetDevicesPelrimexWhoseDataIsDownloadedFromServer()
        {
            if (this.shell == null)
                return new int[0];

            // Nodes are fetched from Guid.Empty with true as the last argument; only nodes of type
            // Element are kept below.
            var shellNodes = this.shell.GetElementNodes(ElementType.Object, Guid.Empty, true);

            return (shellNodes?
                        .Where((e => e.Type == GroupNodeType.Element))
                        .Select((e => new Tuple<int?, Guid>(this.shell.GetSerialNumber(e.GUID), e.GUID)))
                        .Where((e => e.Item1.HasValue))
                        .Where((tuple =>
                                {
                                    // Settings are looked up once per element node that has a
                                    // serial number. Nodes without these settings count as not
                                    // flagged.
                                    var additionalLoadingDevSettings = SettingsArrayExtensions.FirstOrDefaultSetting<AdditionalLoadingDevSettings>(this.shell.GetMySettings(SettingsType.AdditionalLoadingDev, ElementType.Object, tuple.Item2));
                                    return additionalLoadingDevSettings != null && additionalLoadingDevSettings.PhotoFromServer;
                                }))
                        .Select(t => t.Item1.Value)
                ??
                new int[0])
                .ToArray();
        }

        /// <summary>
        /// Frees the designer component container, when one exists, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the designer layout: the device list on the left and the interval selector, mode
        /// radio group and photo check box on the right. OK and Cancel sit at the bottom, as the
        /// accept and cancel buttons, and Load and FormClosing are wired last. The interval
        /// selector works in UTC dates without time, and the period end is not excluded.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectedDevicesListBox = new ListBoxControl();
            this.layoutControl = new LayoutControl();
            this.downloadPhotoCheckEdit = new CheckEdit();
            this.dateTimeIntervalSelector = new DateTimeIntervalSelector();
            this.cancelButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.radioGroup = new RadioGroup();
            this.layoutControlGroup = new LayoutControlGroup();
            this.dateTimeIntervalSelectorLayoutControlItem = new LayoutControlItem();
            this.okButtonLayoutControlItem = new LayoutControlItem();
            this.selectedDevicesLayoutControlItem = new LayoutControlItem();
            this.bottomEmptySpaceItem = new EmptySpaceItem();
            this.cancelButtonLayoutControlItem = new LayoutControlItem();
            this.radioGroupLayoutControlItem = new LayoutControlItem();
            this.middleEmptySpaceItem = new EmptySpaceItem();
            this.downloadPhotoLayoutControlItem = new LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.selectedDevicesListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPhotoCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelectorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedDevicesLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPhotoLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // selectedDevicesListBox
            // 
            this.selectedDevicesListBox.DisplayMember = ResourceStrings.GetString(48658);
            this.selectedDevicesListBox.Location = new Point(2, 18);
            this.selectedDevicesListBox.MaximumSize = new Size(215, 0);
            this.selectedDevicesListBox.MinimumSize = new Size(100, 0);
            this.selectedDevicesListBox.Name = ResourceStrings.GetString(48842);
            this.selectedDevicesListBox.Size = new Size(124, 206);
            this.selectedDevicesListBox.StyleController = this.layoutControl;
            this.selectedDevicesListBox.TabIndex = 0;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.downloadPhotoCheckEdit);
            this.layoutControl.Controls.Add(this.dateTimeIntervalSelector);
            this.layoutControl.Controls.Add(this.cancelButton);
            this.layoutControl.Controls.Add(this.okButton);
            this.layoutControl.Controls.Add(this.radioGroup);
            this.layoutControl.Controls.Add(this.selectedDevicesListBox);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(5, 5);
            this.layoutControl.Name = ResourceStrings.GetString(45423);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(-1048, 217, 635, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(312, 226);
            this.layoutControl.TabIndex = 8;
            this.layoutControl.Text = ResourceStrings.GetString(48760);
            // 
            // downloadPhotoCheckEdit
            // 
            this.downloadPhotoCheckEdit.Location = new Point(130, 133);
            this.downloadPhotoCheckEdit.Name = ResourceStrings.GetString(48822);
            this.downloadPhotoCheckEdit.Properties.Caption = ResourceStrings.GetString(48798);
            this.downloadPhotoCheckEdit.Size = new Size(180, 20);
            this.downloadPhotoCheckEdit.StyleController = this.layoutControl;
            this.downloadPhotoCheckEdit.TabIndex = 11;
            // 
            // dateTimeIntervalSelector
            // 
            this.dateTimeIntervalSelector.CurrentPresetIndex = -1;
            this.dateTimeIntervalSelector.DateTimeFrom = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dateTimeIntervalSelector.DateTimeKind = DateTimeKind.Utc;
            this.dateTimeIntervalSelector.DateTimeTo = new DateTime(2010, 12, 31, 23, 59, 59, 998);
            this.dateTimeIntervalSelector.ExcludePeriodEnd = false;
            this.dateTimeIntervalSelector.GroupTextVisible = true;
            this.dateTimeIntervalSelector.Location = new Point(130, 2);
            this.dateTimeIntervalSelector.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dateTimeIntervalSelector.Name = ResourceStrings.GetString(48682);
            this.dateTimeIntervalSelector.PresetSelectorEnabled = true;
            this.dateTimeIntervalSelector.PresetSelectorVisible = true;
            this.dateTimeIntervalSelector.PropertiesDate.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateTimeIntervalSelector.PropertiesTime.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.dateTimeIntervalSelector.Size = new Size(180, 99);
            this.dateTimeIntervalSelector.TabIndex = 10;
            this.dateTimeIntervalSelector.WithTime = false;
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(271, 202);
            this.cancelButton.Name = ResourceStrings.GetString(49051);
            this.cancelButton.Size = new Size(39, 22);
            this.cancelButton.StyleController = this.layoutControl;
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = ResourceStrings.GetString(49040);
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.Location = new Point(199, 202);
            this.okButton.Name = ResourceStrings.GetString(48745);
            this.okButton.Size = new Size(68, 22);
            this.okButton.StyleController = this.layoutControl;
            this.okButton.TabIndex = 5;
            this.okButton.Text = ResourceStrings.GetString(49056);
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // radioGroup
            // 
            this.radioGroup.AutoSizeInLayoutControl = true;
            this.radioGroup.Location = new Point(130, 121);
            this.radioGroup.Name = ResourceStrings.GetString(49074);
            this.radioGroup.Properties.Appearance.BackColor = Color.Transparent;
            this.radioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroup.Size = new Size(180, 8);
            this.radioGroup.StyleController = this.layoutControl;
            this.radioGroup.TabIndex = 7;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
            this.dateTimeIntervalSelectorLayoutControlItem,
            this.okButtonLayoutControlItem,
            this.selectedDevicesLayoutControlItem,
            this.bottomEmptySpaceItem,
            this.cancelButtonLayoutControlItem,
            this.radioGroupLayoutControlItem,
            this.middleEmptySpaceItem,
            this.downloadPhotoLayoutControlItem});
            this.layoutControlGroup.Name = ResourceStrings.GetString(45319);
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new Size(312, 226);
            this.layoutControlGroup.TextVisible = false;
            // 
            // dateTimeIntervalSelectorLayoutControlItem
            // 
            this.dateTimeIntervalSelectorLayoutControlItem.Control = this.dateTimeIntervalSelector;
            this.dateTimeIntervalSelectorLayoutControlItem.Location = new Point(128, 0);
            this.dateTimeIntervalSelectorLayoutControlItem.Name = ResourceStrings.GetString(48661);
            this.dateTimeIntervalSelectorLayoutControlItem.Size = new Size(184, 103);
            this.dateTimeIntervalSelectorLayoutControlItem.Text = ResourceStrings.GetString(48760);
            this.dateTimeIntervalSelectorLayoutControlItem.TextSize = new Size(0, 0);
            this.dateTimeIntervalSelectorLayoutControlItem.TextVisible = false;
            // 
            // okButtonLayoutControlItem
            // 
            this.okButtonLayoutControlItem.Control = this.okButton;
            this.okButtonLayoutControlItem.Location = new Point(197, 200);
            this.okButtonLayoutControlItem.Name = ResourceStrings.GetString(48689);
            this.okButtonLayoutControlItem.Size = new Size(72, 26);
            this.okButtonLayoutControlItem.Text = ResourceStrings.GetString(48760);
            this.okButtonLayoutControlItem.TextSize = new Size(0, 0);
            this.okButtonLayoutControlItem.TextVisible = false;
            // 
            // selectedDevicesLayoutControlItem
            // 
            this.selectedDevicesLayoutControlItem.Control = this.selectedDevicesListBox;
            this.selectedDevicesLayoutControlItem.Location = new Point(0, 0);
            this.selectedDevicesLayoutControlItem.Name = ResourceStrings.GetString(45355);
            this.selectedDevicesLayoutControlItem.Size = new Size(128, 226);
            this.selectedDevicesLayoutControlItem.Text = ResourceStrings.GetString(45361);
            this.selectedDevicesLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.selectedDevicesLayoutControlItem.TextSize = new Size(84, 13);
            // 
            // bottomEmptySpaceItem
            // 
            this.bottomEmptySpaceItem.AllowHotTrack = false;
            this.bottomEmptySpaceItem.Location = new Point(128, 200);
            this.bottomEmptySpaceItem.MinSize = new Size(1, 1);
            this.bottomEmptySpaceItem.Name = ResourceStrings.GetString(45436);
            this.bottomEmptySpaceItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.bottomEmptySpaceItem.Size = new Size(69, 26);
            this.bottomEmptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.bottomEmptySpaceItem.Text = ResourceStrings.GetString(48760);
            this.bottomEmptySpaceItem.TextSize = new Size(0, 0);
            // 
            // cancelButtonLayoutControlItem
            // 
            this.cancelButtonLayoutControlItem.Control = this.cancelButton;
            this.cancelButtonLayoutControlItem.Location = new Point(269, 200);
            this.cancelButtonLayoutControlItem.Name = ResourceStrings.GetString(45388);
            this.cancelButtonLayoutControlItem.Size = new Size(43, 26);
            this.cancelButtonLayoutControlItem.Text = ResourceStrings.GetString(48760);
            this.cancelButtonLayoutControlItem.TextSize = new Size(0, 0);
            this.cancelButtonLayoutControlItem.TextVisible = false;
            // 
            // radioGroupLayoutControlItem
            // 
            this.radioGroupLayoutControlItem.Control = this.radioGroup;
            this.radioGroupLayoutControlItem.Location = new Point(128, 103);
            this.radioGroupLayoutControlItem.Name = ResourceStrings.GetString(48766);
            this.radioGroupLayoutControlItem.Size = new Size(184, 28);
            this.radioGroupLayoutControlItem.Text = ResourceStrings.GetString(48728);
            this.radioGroupLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.radioGroupLayoutControlItem.TextSize = new Size(84, 13);
            // 
            // middleEmptySpaceItem
            // 
            this.middleEmptySpaceItem.AllowHotTrack = false;
            this.middleEmptySpaceItem.Location = new Point(128, 155);
            this.middleEmptySpaceItem.MinSize = new Size(1, 1);
            this.middleEmptySpaceItem.Name = ResourceStrings.GetString(48806);
            this.middleEmptySpaceItem.Size = new Size(184, 45);
            this.middleEmptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.middleEmptySpaceItem.Text = ResourceStrings.GetString(48760);
            this.middleEmptySpaceItem.TextSize = new Size(0, 0);
            // 
            // downloadPhotoLayoutControlItem
            // 
            this.downloadPhotoLayoutControlItem.Control = this.downloadPhotoCheckEdit;
            this.downloadPhotoLayoutControlItem.Location = new Point(128, 131);
            this.downloadPhotoLayoutControlItem.Name = ResourceStrings.GetString(48858);
            this.downloadPhotoLayoutControlItem.Size = new Size(184, 24);
            this.downloadPhotoLayoutControlItem.Text = ResourceStrings.GetString(48760);
            this.downloadPhotoLayoutControlItem.TextSize = new Size(0, 0);
            this.downloadPhotoLayoutControlItem.TextVisible = false;
            // 
            // DownloadSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.ForeColor = Color.Transparent;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(322, 236);
            this.Controls.Add(this.layoutControl);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(324, 268);
            this.Name = ResourceStrings.GetString(45338);
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResourceStrings.GetString(45549);
            this.FormClosing += new FormClosingEventHandler(this.DownloadParamForm_FormClosing);
            this.Load += new EventHandler(this.DownloadParamForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.selectedDevicesListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.downloadPhotoCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelector.PropertiesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeIntervalSelectorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectedDevicesLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadPhotoLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
