/*
 * A server synchronisation dialog that lists saved connections, connects to the chosen server and
 * lets the user tick device, scheme, geofence and other files to sync. The load handler fills the
 * host list from recent connections plus two defaults and keeps the file groups and sync button
 * off until a connection is made. StartSyncWithServer either posts an empty request over HTTP
 * through WebUploader or builds a data loader and a SchemeSyncService, then starts three async
 * loads whose continuations run on the UI thread. Checkbox handlers turn the sync button on or
 * off, and closing the form cancels any pending load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

// ReSharper disable LocalizableElement

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        private const string ZipExtension = ".zip";
        private const string SchemaDownloadPath = "Api/SchemaDownload";
        /// <summary>
        /// Starts unset; ReleaseAndClose sets it when the sync button is disabled, so code waiting
        /// on it can stop.
        /// </summary>
        private readonly ManualResetEvent closeSignal = new(false);
        private readonly List<UserItem> userItems = new();
        private readonly List<RecentConnectionInfo> recentConnections = new();
        /// <summary>
        /// Code page 866, a DOS Cyrillic encoding, fixed for the whole life of the form.
        /// </summary>
        private readonly Encoding cyrillicEncoding = Encoding.GetEncoding(866);

        private RecentStorage recentStorage;
        private ZennoDor.UI.Classes.InstalledModule installedModule;
        private IZennoDor shellProvider;
        private DateTime lastSyncTime;

        /// <summary>
        /// Replaced on each non-HTTP start; the previous source is cancelled first, and form
        /// closing cancels the current one.
        /// </summary>
        private CancellationTokenSource cancellationSource;
        /// <summary>
        /// Copied from includeDependenciesCheck on each start, so it records which path the last
        /// start took.
        /// </summary>
        private bool useLocalServer;

        private IDataLoader dataLoader;
        private ServerInfo serverInfo;

        private IContainer components;
        private SimpleButton syncButton;
        private SimpleButton cancelButton;
        private FileList remoteFiles;
        private FileList deviceFileList;
        private ImageCollection imageCollection;
        private FileList geoFenceFileList;
        private ProgressBarControl progressBar;
        private LayoutControl layoutControl;
        private LayoutControlGroup rootGroup;
        private TabbedControlGroup tabbedGroup;
        private LayoutControlGroup deviceGroup;
        private LayoutControlItem deviceGroupItem;
        private LayoutControlGroup schemeGroup;
        private LayoutControlItem schemeGroupItem;
        private LayoutControlGroup geoFenceGroup;
        private LayoutControlItem geoFenceGroupItem;
        private LabelControl statusLabel;
        private LayoutControlGroup taskGroup;
        private FileList addedFiles;
        private LayoutControlItem driverFileListItem;
        private TreeListLookUpEdit moduleLookUp;
        private TreeList moduleTreeList;
        private CheckEdit includeDependenciesCheck;
        private DropDownButton loginDropDown;
        private SpinEdit portSpin;
        private TextEdit passwordEdit;
        private MRUEdit hostEdit;
        private MRUEdit loginEdit;
        private LayoutControlItem hostItem;
        private LayoutControlItem portItem;
        private LayoutControlItem loginItem;
        private LayoutControlItem passwordItem;
        private LayoutControlItem moduleItem;
        private LayoutControlItem useLocalServerItem;
        private LayoutControlItem loginDropDownItem;
        private EmptySpaceItem spacerItem;
        private CheckEdit saveRecentCheck;
        private LayoutControlItem useLocalServerEditItem;

        /// <summary>
        /// User-visible texts, marked Translatable and taken from ResourceStrings when the form is
        /// built.
        /// </summary>
        [Translatable] public string str_FileLoading = global::ResourceStrings.Decrypt("",58971);
        [Translatable] public string str_FileUnpacking = global::ResourceStrings.Decrypt("",61320);
        [Translatable] public string str_NotFound = global::ResourceStrings.Decrypt("",60593);
        [Translatable] public string str_FileLoaded = global::ResourceStrings.Decrypt("",61185);
        [Translatable] public string str_FileDeletedSuccess = global::ResourceStrings.Decrypt("",61285);
        [Translatable] public string str_FileDeletedError = global::ResourceStrings.Decrypt("",59083);
        [Translatable] public string str_SchemeSaveError = global::ResourceStrings.Decrypt("",62654);
        [Translatable] public string str_SchemesSaveError = global::ResourceStrings.Decrypt("",62087);
        [Translatable] public string str_LoadingError = global::ResourceStrings.Decrypt("",63397);
        [Translatable] public string str_File = global::ResourceStrings.Decrypt("",60545);
        [Translatable] public string str_PageMaps = global::ResourceStrings.Decrypt("",59094);
        [Translatable] public string str_PageSchemas = global::ResourceStrings.Decrypt("",60187);
        [Translatable] public string str_PageModules = global::ResourceStrings.Decrypt("",61610);
        [Translatable] public string str_Error = global::ResourceStrings.Decrypt("",57640);
        [Translatable] public string str_ReportModuleNotFound = global::ResourceStrings.Decrypt("",61079);
        [Translatable] public string str_InvalidResponse = global::ResourceStrings.Decrypt("",62095);
        [Translatable] public string str_OpenSchemeQuestion = global::ResourceStrings.Decrypt("",57634);
        [Translatable] public string str_CantDeleteFile = global::ResourceStrings.Decrypt("",62573);
        [Translatable] public string str_FileDownloadingError = global::ResourceStrings.Decrypt("",63212);

        public SyncWithServer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skipped in the designer, since it builds runtime providers and reads application
        /// settings.
        /// </summary>
        private void LoadSchemeFiles(object? sender, EventArgs e)
        {
            if (DesignMode)
                return;

            TranslateExtendersUi.TranslateForm(new OnlineDeviceProviderModIndOptSheet());

            shellProvider = new ShellProvider();

            // Null when no installed module path contains the resource text; StartSyncWithServer
            // then passes an empty template path.
            installedModule = (ZennoDor.UI.Classes.InstalledModule)AppBootstrap.Settings.installedModules.FirstOrDefault(module => module.Path.Contains(global::ResourceStrings.Decrypt("",61741)));

            deviceFileList.FileListCheckBoxClick += OnDeviceFilesChecked;
            remoteFiles.FileListCheckBoxClick += OnRemoteFilesChecked;
            geoFenceFileList.FileListCheckBoxClick += OnGeoFenceFilesChecked;
            addedFiles.FileListCheckBoxClick += OnAddedFilesChecked;

            // Saved connections come first, so index 0 of the host list is the first saved entry
            // when there is one.
            recentConnections.AddRange(LoadRecentConnections());

            var interactor = HostSetting.CreateDefault();
            // A default entry from HostSetting, so the list is never empty even with no history.
            var entry1 = new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = interactor.Host,
                Port = interactor.Port,
                Login = interactor.Login,
                Password = interactor.Password,
                IsWeb = false
            };
            recentConnections.Add(entry1);

            // A second default on the same host but port 80 and IsWeb true, likely the HTTP form
            // of the default server.
            var entry2 = new RecentConnectionInfo
            {
                Created = DateTime.Now,
                Host = interactor.Host,
                Port = 80,
                Login = interactor.Login,
                Password = interactor.Password,
                IsWeb = true
            };
            recentConnections.Add(entry2);

            // Distinct on AddressPort merges repeated host and port pairs; the two defaults stay
            // separate unless the default port is also 80. With two defaults always added, the
            // array is never empty.
            var toadd = recentConnections.Select(info => info.AddressPort).Distinct().Cast<object>().ToArray();

            if (toadd.Any())
            {
                hostEdit.Properties.Items.AddRange(toadd);
                hostEdit.SelectedIndex = 0;
                // Called directly so the selected entry's details are applied at load without
                // waiting for a user selection.
                OnRecentSelectionChanged(hostEdit, EventArgs.Empty);
            }

            moduleLookUp.Properties.TreeList.Columns.Add(new TreeListColumn
            {
                FieldName = global::ResourceStrings.Decrypt("",58216),
                Visible = true,
                SortOrder = SortOrder.Ascending
            });
            // The lookup is bound to userItems, so clearing that list at each start also clears
            // the choices.
            moduleLookUp.Properties.DataSource = userItems;

            // Everything that needs server data stays off until a connection succeeds.
            schemeGroup.Enabled = geoFenceGroup.Enabled = taskGroup.Enabled = deviceGroup.Enabled = syncButton.Enabled = progressBar.Enabled = false;
        }

        /// <summary>
        /// Stops pending loads so their UI continuations do not act on a closing form.
        /// </summary>
        private void CancelPendingLoad(object? sender, FormClosingEventArgs e)
        {
            cancellationSource?.Cancel();
        }

        /// <summary>
        /// Enables sync when any list has a ticked file. If the changed cell is now ticked, the
        /// button turns on at once without a scan.
        /// </summary>
        private void UpdateSyncButtonState(object sender, CellValueChangedEventArgs e, SyncMode group)
        {
            if ((bool)e.Value)
            {
                syncButton.Enabled = true;
                return;
            }

            var fileList = (FileList)sender;
            // For the sender list, skips the element whose index equals e.RowHandle, the row being
            // unticked. Example: rows 0 and 1 ticked, row 0 unticked, so row 1 keeps this true and
            // the button stays on.
            var enated = fileList.SyncFiles != null && fileList.SyncFiles.Where((item, index) => index != e.RowHandle).Any(static item => item.CheckState == CheckState.Checked);

            bool second;
            if (group == SyncMode.Maps)
                second = enated;
            else
                second = deviceFileList.SyncFiles != null && deviceFileList.SyncFiles.Any(static item => item.CheckState == CheckState.Checked);

            bool third;
            if (group == SyncMode.Schemes)
                third = enated;
            else
                third = remoteFiles.SyncFiles != null && remoteFiles.SyncFiles.Any(static item => item.CheckState == CheckState.Checked);

            bool forth;
            if (group == SyncMode.Schemes)
                forth = enated;
            else
                forth = geoFenceFileList.SyncFiles != null && geoFenceFileList.SyncFiles.Any(static item => item.CheckState == CheckState.Checked);

            bool spec;
            if (group == SyncMode.Schemes)
                spec = enated;
            else
                spec = addedFiles.SyncFiles != null && addedFiles.SyncFiles.Any(static item => item.CheckState == CheckState.Checked);

            // Non-short-circuit OR over the lists; the sync button stays on while any of them has
            // a ticked file.
            syncButton.Enabled = second | third | forth | spec;
        }

        private void StartSyncWithServer(object sender, EventArgs e)
        {
            // Clears the module choice and its items, so results from an earlier connection do not
            // mix with the new ones.
            moduleLookUp.EditValue = null;
            userItems.Clear();

            // Cancels the previous load before either path starts.
            cancellationSource?.Cancel();

            loginDropDown.Enabled = false;

            useLocalServer = includeDependenciesCheck.Checked;

            // HTTP path: posts an empty body to the combined URL with login headers, and
            // OnSchemaEnumDownloaded handles the response.
            if (includeDependenciesCheck.Checked)
            {
                var host = HttpExtenders.CombineUrl(hostEdit.Text, (int)portSpin.Value, ServerBaseUrl);

                var uploader = new WebUploader();
                HttpExtenders.AddStandardHeaders(uploader, loginEdit.Text, passwordEdit.Text);
                uploader.UploadDataCompleted += OnSchemaEnumDownloaded;
                uploader.UploadDataAsync(new Uri(host), new byte[0]);

                UpdateControlsState(true);
                // Kept off until the HTTP response arrives.
                moduleLookUp.Enabled = false;
                return;
            }

            cancellationSource = new CancellationTokenSource();

            CancellationToken cancellationToken = cancellationSource.Token;

            // The loader is wrapped by the shell's proxy provider for all proxy targets before
            // use.
            dataLoader = ((GarraTix.UI.IZennoDor)shellProvider).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.newshell, hostEdit.Text, (int)portSpin.Value, loginEdit.Text, passwordEdit.Text, false), ProxyTarget.All);

            // Three seconds, so an unreachable server fails fast.
            dataLoader.ConnectionTimeout = 3000;

            // Gets the loader, the local folders for each file kind, the module template path, or
            // empty when no module was found, and the error text, with this form passed last.
            var progressNotificator = new SchemeSyncService(dataLoader, GlobalSettings.schemesFolder, GlobalSettings.olddevicesFolder,
                                                     GlobalSettings.oldgeoFencesFolder, GlobalSettings.olddriversFolder,
                                                     GlobalSettings.oldtasksFolder, GlobalSettings.oldimplementsFolder,
                                                     string.Concat(GlobalSettings.commonDataFolder, global::ResourceStrings.Decrypt("",61046), GlobalSettings.DSC.ToString()), installedModule != null ? (installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty,
                                                     GlobalSettings.desktopsFolder, str_Error, this);

            try
            {
                // The three loads run at once; the current synchronization context makes each
                // continuation run on the UI thread, where it can touch controls.
                dataLoader.GetServerVersionAsync().ContinueWith(OnVersionChecked, TaskScheduler.FromCurrentSynchronizationContext());

                dataLoader.GetUsersAsync(cancellationToken).ContinueWith(OnUserNamesLoaded, TaskScheduler.FromCurrentSynchronizationContext());

                progressNotificator.LoadFileListAsync(null).ContinueWith(OnServerInfoLoaded, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception exception)
            {
                UpdateControlsState(true);
                loginDropDown.ToolTip = string.Empty;

                // No message box when the window handle is gone, as during close.
                if (IsHandleCreated)
                {
                    XtraMessageBox.Show(UserLookAndFeel.Default, exception.Message);
                }
            }
        }

        /// <summary>
        /// Closes the form; when sync is disabled it first sets closeSignal and calls
        /// Thread.Sleep(0), which gives up the rest of the time slice so a waiting thread can run.
        /// </summary>
        private void ReleaseAndClose(object sender, EventArgs e)
        {
            if (!syncButton.Enabled)
            {
                closeSignal.Set();
                Thread.Sleep(millisecondsTimeout: 0);
            }

            Close();
        }
    }
}
