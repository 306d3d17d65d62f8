/*
 * Runs a dialog that connects to a sync server, lists the server's users with the last scheme
 * stored for each, and uploads the current scheme with a chosen layout to the checked users.
 * Loading fills host, login, port and password from the recent-connections store and puts the
 * local scheme size in the title. The connect button builds a new data loader and starts a task
 * chain: fetch logins, build the login list on the UI thread, add rows and read file lists on the
 * thread pool, then re-enable the controls on the UI thread. OK passes the checked logins and a
 * desktop store to SchemeUploader and closes the dialog. All of these steps share the users
 * binding list, and the tree's node Ids are used as indexes into it.
 */
using GarraTix;
using GarraTix.Classes;

using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;

using DataLoader;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using System.Windows.Forms;

using FormClosingEventArgs = System.Windows.Forms.FormClosingEventArgs;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace ZennoDor.UI.SyncServer
{
    /// <summary>
    /// Dialog for uploading scheme to server
    /// </summary>
    public partial class UploadSchema : XtraForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UploadSchema()
        {
            InitializeComponent();
        }

        #region Declarations

        /// <summary>
        /// Replaced with a new instance on each connect click, after the previous one is asked to
        /// cancel.
        /// </summary>
        private IDataLoader dataLoader;
        /// <summary>
        /// Set by GetRecent during Load and reused by SetRecent, so SetRecent must not run before
        /// Load.
        /// </summary>
        private RecentStorage recent;
        /// <summary>
        /// Sum in bytes of the local scheme files that exist on disk, shown in the title in KB.
        /// </summary>
        private long dataTotalSize;
        /// <summary>
        /// Data source of treeList1; a row is added per login in GetFileList and cleared on each
        /// connect.
        /// </summary>
        private readonly System.ComponentModel.BindingList<UserItem> users = new System.ComponentModel.BindingList<UserItem>();

        private readonly GarraTix.IZennoDor shell = new UI.Classes.ShellProvider();

        /// <summary>
        /// Reset when OK is clicked and set by Cancel only if it is not already set.
        /// </summary>
        private readonly System.Threading.ManualResetEvent _splashCloseEvent = new(false);

        /// <summary>
        /// Entries read from the recent-connections store during Load; the host and login handlers
        /// look up login, port and password here.
        /// </summary>
        private readonly List<RecentConnectionInfo> recentConfig = new();

        /// <summary>
        /// upSyncCcs is created on OK; mainCcs guards the connect task chain. Both are cancelled on
        /// a new connect click and when the form closes.
        /// </summary>
        private CancellationTokenSource upSyncCcs, mainCcs;

        /// <summary>
        /// Each public string below is initialized by calling tr() on the field's own name.
        /// </summary>
        [GarraTix.Translatable]
        public string StrInvalidResponse = nameof(StrInvalidResponse).tr();

        [GarraTix.Translatable]
        public string StrKB = nameof(StrKB).tr();

        [GarraTix.Translatable]
        public string StrResponseError = nameof(StrResponseError).tr();

        [GarraTix.Translatable]
        public string StrCancel = nameof(StrCancel).tr();

        [GarraTix.Translatable]
        public string StrOk = nameof(StrOk).tr();

        [GarraTix.Translatable]
        public string StrError = nameof(StrError).tr();

        [GarraTix.Translatable]
        public string StrUploading = nameof(StrUploading).tr();

        [GarraTix.Translatable]
        public string StrImporting = nameof(StrImporting).tr();

        [GarraTix.Translatable]
        public string StrUploadingProgress = nameof(StrUploadingProgress).tr();

        [GarraTix.Translatable]
        public string StrUploadingCompleted = nameof(StrUploadingCompleted).tr();

        [GarraTix.Translatable]
        public string StrUploadingInfo = nameof(StrUploadingInfo).tr();

        [GarraTix.Translatable]
        public string StrMustBeChecked = nameof(StrMustBeChecked).tr();

        [GarraTix.Translatable]
        public string StrYouDontHaveRights = nameof(StrYouDontHaveRights).tr();

        [GarraTix.Translatable]
        public string UploadSchemeStr = nameof(UploadSchemeStr).tr();

        [GarraTix.Translatable]
        public string PleaseWaitStr = nameof(PleaseWaitStr).tr();

        [GarraTix.Translatable]
        public string UsersLoadingStr = nameof(UsersLoadingStr).tr();

        #endregion

        #region Methods

        /// <summary>
        /// Turns the connection editors, the tree, the layout item and OK on or off together.
        /// Returns early while the form is disposing, because the controls may already be gone.
        /// </summary>
        private void SetCloudSyncControls(bool enabled)
        {
            if (this.Disposing) return;

            OkButton.Enabled = enabled;

            mruHost.Enabled = this.textBoxPort.Enabled = mruLogin.Enabled = this.textBoxPassword.Enabled = enabled;

            treeList1.Enabled = enabled;

            item6.Enabled = enabled;

            // Hides the vertical scroll bar while the tree is disabled.
            treeList1.VertScrollVisibility = enabled ? DevExpress.XtraTreeList.ScrollVisibility.Auto : DevExpress.XtraTreeList.ScrollVisibility.Never;
        }

        /// <summary>
        /// Lazily yields, in a fixed order, only those of the current scheme's eight old file paths
        /// that exist on disk. Yields nothing if none exist.
        /// </summary>
        private static IEnumerable<string> GetOldFileNames()
        {
            AGScheme currentScheme = AppBootstrap.Settings.CurrentScheme;
            if (File.Exists(currentScheme.OldSchemeFileName))
                yield return currentScheme.OldSchemeFileName;
            if (File.Exists(currentScheme.OldSecurityFileName))
                yield return currentScheme.OldSecurityFileName;
            if (File.Exists(currentScheme.OldDevicesFileName))
                yield return currentScheme.OldDevicesFileName;
            if (File.Exists(currentScheme.OldGeoFencesFileName))
                yield return currentScheme.OldGeoFencesFileName;
            if (File.Exists(currentScheme.OldDriversFileName))
                yield return currentScheme.OldDriversFileName;
            if (File.Exists(currentScheme.OldImplementsFileName))
                yield return currentScheme.OldImplementsFileName;
            if (File.Exists(currentScheme.OldTasksFileName))
                yield return currentScheme.OldTasksFileName;
            if (File.Exists(currentScheme.OldDesktopFileName))
                yield return currentScheme.OldDesktopFileName;
        }

        /// <summary>
        /// Skipped in the designer. The tree, OK and layout picker stay disabled until a connect
        /// finishes and ResetMenuItem enables them.
        /// </summary>
        private void UploadSchema_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            this.treeList1.Enabled = this.OkButton.Enabled = this.item6.Enabled = false;

            users.ListChanged += Users_ListChanged;
            treeList1.DataSource = users;

            this.lookUpLayout.Properties.DataSource = AppBootstrap.Layouts;
            // Preselects the layout whose caption matches the main window's current desktop name.
            // The value is null if none matches.
            this.lookUpLayout.EditValue = AppBootstrap.Layouts.FirstOrDefault(x => x.LayoutCaption == AppBootstrap.MainWindow.CurrentDesktopName);

            recentConfig.AddRange(GetRecent());
            // Each host appears once in the MRU list even if several logins were saved for it.
            var hosts = recentConfig.Select(x => x.Host).Distinct().Cast<object>().ToArray();

            if (hosts.Any())
            {
                this.mruHost.Properties.Items.AddRange(hosts);
                this.mruHost.SelectedIndex = 0;
                // Called directly so the login list, port and password are filled from the first
                // saved host.
                this.mruHost_SelectedIndexChanged(this.mruHost, EventArgs.Empty);
            }

            var scheme = AppBootstrap.Settings.CurrentScheme;

            var files = GetOldFileNames().Select(x => new FileInfo(x).Length).ToArray();
            this.dataTotalSize = files.Any() ? files.Sum(x => x) : 0;

            // Example: scheme files totalling 3072 bytes give "3" followed by the KB label.
            this.Text = String.Format(UploadSchemeStr + " {0} ({1} ; {2:F0} {3})", scheme.Caption, scheme.Modified, this.dataTotalSize / 1024.0, StrKB);
        }

        /// <summary>
        /// The Devices column stays visible only while the list holds zero or one row.
        /// </summary>
        private void Users_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.treeList1TreeListColumn.Visible = this.users.Count <= 1;
        }

        /// <summary>
        /// Runs on the UI thread after GetUsersAsync. It returns the logins that GetFileList will
        /// show. An empty array means no rows, and GetFileList returns early.
        /// </summary>
        private string[] CreateUsersTree(Task<IEnumerable<string>> arg)
        {
            if (arg.IsFaulted)
            {
                // The wait form is closed here because ResetMenuItem may not get a chance to close
                // it on this path.
                if (this.splashScreenManager.IsSplashFormVisible)
                {
                    this.splashScreenManager.CloseWaitForm();
                }
                if (arg.TaskException() is DataLoaderException ex)
                {
                    if (ex.ErrorCode == ServerErrorCode.UserInvalid)
                    {
                        // A user-invalid error still continues with the typed login alone, but
                        // only when the loader has neither Payware nor DownUpload rights.
                        // Otherwise the method returns an empty array without a message.
                        if (this.dataLoader.Capabilities.HasFlag(UserRights.Payware) == false)
                        {
                            if (this.dataLoader.Capabilities.HasFlag(UserRights.DownUpload) == false)
                            {
                                return new[] { this.mruLogin.Text };
                            }
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    XtraMessageBox.Show(arg.TaskException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return new string[0];
            }

            string[] results = arg.Result.ToArray();

            string[] items;

            // The typed login always ends up in the list. Example: server logins {"b","c"} and
            // login "a" give {"a","b","c"}.
            if (results.Contains(this.mruLogin.Text))
            {
                items = results.ToArray();
            }
            else
            {
                items = new string[results.Length + 1];
                items[0] = this.mruLogin.Text;
                if (results.Any() && results.Length > 0)
                    results.CopyTo(items, 1);
            }

            if (items.Any())
            {
                try
                {
                    // Not awaited. UsersReceived later updates icons and device counts for rows
                    // that exist by then.
                    this.dataLoader.GetUserAsync(items).ContinueWith(UsersReceived);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(nameof(GlobalSettings.LogMessage.str_Login_failure), ex);
                }
            }

            return items;
        }

        private void UsersReceived(Task<IEnumerable<ResponseUser>> task)
        {
            Users(task.Result);
        }

        /// <summary>
        /// Updates only rows whose Login matches exactly; logins with no row are skipped.
        /// Supervisor is checked first, so a user with both flags gets icon 2, Superior alone gets
        /// 1, and others get 0. Devices becomes the number of serials.
        /// </summary>
        private void Users(IEnumerable<ResponseUser> obj)
        {
            UserItem userItem;

            using var enumerator = obj.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var responser = enumerator.Current;

                userItem = (from o in users where o.Login == responser.Login select o).FirstOrDefault();
                if (userItem == null) continue;

                if (responser.Rights.HasFlag(UserRights.Supervisor))
                {
                    userItem.Icon = 2;
                }
                else
                {
                    if (responser.Rights.HasFlag(UserRights.Superior))
                    {
                        userItem.Icon = 1;
                    }
                    else
                    {
                        userItem.Icon = 0;
                    }
                }

                userItem.Devices = responser.Serials.Length;
            }
        }

        /// <summary>
        /// Runs on the thread pool, so GetFileList's blocking wait does not hold the UI thread.
        /// </summary>
        private void UsersTreeCreated(Task<string[]> task)
        {
            GetFileList(task.Result);
        }

        /// <summary>
        /// With a single login the row is created from the typed login, checked, and given the
        /// device count from GetDeviceList. With several logins the rows are added unchecked.
        /// </summary>
        private void GetFileList(string[] logins)
        {
            if (logins.Length == 0) return;

            if (logins.Length == 1)
            {
                users.Add(new UserItem(this.mruLogin.Text) { Selected = true, Devices = this.dataLoader.GetDeviceList(null).Items.Count });
            }
            else
            {
                foreach (var login in logins)
                {
                    users.Add(new UserItem(login));
                }
            }

            try
            {
                // Blocks for up to 60000 ms on LoadUploadData, so FileListLoaded runs only after
                // the file data is shown or that wait ends.
                this.dataLoader.GetFileListAsync(logins).ContinueWith(LoadUploadData).Wait(60000);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(nameof(GlobalSettings.LogMessage.str_Unable_to_read_from_server_file), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread at the end of the chain. If mainCcs is cancelled first, this step
        /// is skipped.
        /// </summary>
        private void FileListLoaded(Task task)
        {
            ResetMenuItem();
        }

        /// <summary>
        /// For each user row matched case-insensitively to a server key, it finds the server item
        /// named like the scheme file in the temp folder. It downloads those items through GetSizes
        /// and writes the date and size text into the row's Data.
        /// </summary>
        private void LoadUploadData(Task<Dictionary<string, GetFileListResult>> file)
        {
            if (file.IsFaulted || file.IsCanceled) return;

            try
            {
                var userList = new Dictionary<UserItem, ResponseFileItem>();

                using var enumerator = file.Result.GetEnumerator();

                var filePath = System.IO.Path.Combine(GlobalSettings.tmpFolder, Path.GetFileName(AppBootstrap.Settings.CurrentScheme.OldSchemeFileName));

                while (enumerator.MoveNext())
                {
                    KeyValuePair<string, GetFileListResult> file2 = enumerator.Current;
                    var user = (from o in users where o.Login.Equals(file2.Key, StringComparison.InvariantCultureIgnoreCase) select o).FirstOrDefault();

                    if (user == null) continue;

                    var res = (from o in file2.Value.Items where String.Compare(o.FileName, filePath, true) == 0 select o).FirstOrDefault();

                    if (res != null)
                    {
                        // Overwrites the item's Length with 1024 before the item is passed to
                        // GetFile.
                        res.Length = 1024;
                        userList[user] = res;
                    }
                }

                foreach (var item in GetSizes(userList))
                {
                    var (login, fileSize) = (item.Key, item.Value);
                    // The three companion names share the scheme file's base name and differ only
                    // in the database, other and connection-info extensions.
                    var (myFileName1, myFileName2, myFileName3) = (Path.Combine(GlobalSettings.tmpFolder, Path.GetFileNameWithoutExtension(filePath) + AGSchemeFileExtensions.SchemeDatabase), Path.Combine(GlobalSettings.tmpFolder, Path.GetFileNameWithoutExtension(filePath) + AGSchemeFileExtensions.SchemeOther), Path.Combine(GlobalSettings.tmpFolder, Path.GetFileNameWithoutExtension(filePath) + AGSchemeFileExtensions.SchemeConnectionInfo));

                    ResponseFileItem[] fileItems = file.Result[login.Login].Items.Where(e => String.Compare(e.FileName, myFileName1, true) == 0 || String.Compare(e.FileName, myFileName2, true) == 0 || String.Compare(e.FileName, myFileName3, true) == 0).ToArray();

                    var modified = SchemeModified(fileSize).ToLocalTime();

                    long length = System.Linq.Enumerable.Any(fileItems) ? fileItems.Sum(e => e.Length) : 0L;
                    // The size is the scheme item's length plus the matched companion lengths.
                    // Example: 2048 + 1024 bytes shows "3" KB.
                    login.Data = String.Format("{0}  ({1:F0} {2})", modified, (fileSize.Length + length) / 1024.0, StrKB);
                }

                // The connection is saved to the recent store only after a file list was read
                // without error.
                SetRecent();
            }
            catch { }
        }

        /// <summary>
        /// Downloads all requested items in one GetFile call and pairs each result with a user by
        /// position. This relies on GetFile returning one item per request in the same order. If
        /// the download throws, an empty map is returned, so no row gets Data.
        /// </summary>
        private Dictionary<UserItem, DataLoader.GetFileItem> GetSizes(Dictionary<UserItem, ResponseFileItem> userList)
        {
            DataLoader.GetFileItem[] files;
            try
            {
                files = dataLoader.GetFile(userList.Values.ToArray(), null).ToArray();
            }
            catch (Exception)
            {
                GlobalSettings.LogError(nameof(GlobalSettings.LogMessage.str_Unable_to_read_from_server_file));
                return new Dictionary<UserItem, DataLoader.GetFileItem>(0);
            }

            var results = new Dictionary<UserItem, DataLoader.GetFileItem>();
            int index = 0;
            foreach (var item in userList)
            {
                results[item.Key] = files[index];
                index += 1;
            }

            return results;
        }

        /// <summary>
        /// Reads the modification time from the scheme content. If parsing fails for any reason, it
        /// falls back to the server item's own Modified value.
        /// </summary>
        private static DateTime SchemeModified(DataLoader.GetFileItem fileItem)
        {
            try
            {
                using var ms = new MemoryStream(fileItem.Data);
                return new AGSchemeInfo(ms, false).Modified;
            }
            catch
            {
                return fileItem.Modified;
            }
        }

        /// <summary>
        /// Needs at least one checked node and a non-empty users list. It disables the buttons,
        /// applies the selected layout to a fresh desktop store, and uploads to the checked logins.
        /// The form closes whether the upload succeeds or throws.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            _splashCloseEvent.Reset();

            if (this.treeList1.GetAllCheckedNodes().Count <= 0)
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (this.users == null || this.users.Count == 0)
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.CancelButton.Enabled = this.dropDownButton1.Enabled = false;
            this.OkButton.Enabled = false;

            Thread.Sleep(0);

            var uploader = new SchemeUploader(this.mruHost.Text, (int)this.textBoxPort.Value, this.mruLogin.Text, this.textBoxPassword.Text)
            {
                ResultPrefix = StrResponseError,
                ProgressTitle = StrCancel,
                CancelMessage = StrOk,
                PopupTitle = StrUploadingCompleted,
                PopupMessageFormat = StrUploadingInfo,
                SuccessMessage = StrUploading,
                FailureMessage = StrUploadingProgress,
                StatusText = StrInvalidResponse,
                WarningText = GlobalSettings.CommonFields.str_KBSec,
                HelpText = GlobalSettings.CommonFields.str_Remaining,
            };

            var sourceScheme = AppBootstrap.CreateDesktopStore();

            if (sourceScheme != null)
            {
                // Matches by reference against the layout picker's value; without a match the
                // store keeps its own layout settings.
                var recentLayout = AppBootstrap.Layouts.FirstOrDefault(IsSelectedLayout);
                if (recentLayout != null)
                {
                    sourceScheme.LayoutCaption = recentLayout.LayoutCaption;
                    sourceScheme.LayoutString = recentLayout.LayoutString;
                    sourceScheme.MaximizeLayoutString = recentLayout.MaximizeLayoutString;
                }
            }

            upSyncCcs = new CancellationTokenSource();

            try
            {
                uploader.Upload(this.treeList1.GetAllCheckedNodes().Select(GetLogin).ToArray(), sourceScheme, default(CancellationToken));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }

            this.Close();
        }

        private bool IsSelectedLayout(Layout layout)
        {
            return layout == (Layout)this.lookUpLayout.EditValue;
        }

        /// <summary>
        /// Uses the node Id as an index into users, so it depends on node Ids following the binding
        /// list order rather than the tree's sorted order.
        /// </summary>
        private string GetLogin(TreeListNode node)
        {
            return users[node.Id].Login;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // WaitOne(0) only tests the event without blocking, so it is set at most once.
            if (!_splashCloseEvent.WaitOne(0))
            {
                _splashCloseEvent.Set();
            }
            this.Close();
        }

        /// <summary>
        /// Cancels any earlier connect and upload, then connects with the current host, port, login
        /// and password. Rows and checks are cleared before the new chain starts, and the controls
        /// stay disabled until ResetMenuItem runs.
        /// </summary>
        private void dropDownButton_Click(object sender, EventArgs e)
        {
            this.upSyncCcs?.Cancel();
            this.mainCcs?.Cancel();

            if (this.splashScreenManager.IsSplashFormVisible)
            {
                this.splashScreenManager.CloseWaitForm();
            }

            try
            {
                // A failing cancel on the old loader is only traced, so reconnecting still
                // proceeds.
                this.dataLoader?.CancelAsync();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("DataLoader.CancelAsync:" + ex.Message);
            }

            try
            {
                this.dataLoader = ((GarraTix.UI.IZennoDor)this.shell).ProxyProvider.AttachProxy(
                    DataLoaderFactory.Create(ServerVersion.Version1, this.mruHost.Text, (int)this.textBoxPort.Value, this.mruLogin.Text, this.textBoxPassword.Text, false), ProxyTarget.All
                );

                this.dataLoader.ConnectionTimeout = 3000;

                SetCloudSyncControls(false);

                foreach (var node in this.treeList1.GetAllCheckedNodes())
                {
                    node.Checked = false;
                }

                users.Clear();

                this.splashScreenManager.ShowWaitForm();
                this.splashScreenManager.SetWaitFormCaption(UsersLoadingStr);
                this.splashScreenManager.SetWaitFormDescription(PleaseWaitStr);
                this.mainCcs = new CancellationTokenSource();
                var token = this.mainCcs.Token;

                // The chain switches threads at each step: CreateUsersTree on the UI thread,
                // UsersTreeCreated on the thread pool, FileListLoaded back on the UI thread. Each
                // step uses the mainCcs token, so cancelling skips any step that has not started
                // yet.
                this.dataLoader.GetUsersAsync(token).ContinueWith(this.CreateUsersTree, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(this.UsersTreeCreated, token, TaskContinuationOptions.None, TaskScheduler.Default).ContinueWith(this.FileListLoaded, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                // Connection setup failed before the chain started, so the wait form is closed
                // here.
                if (this.splashScreenManager.IsSplashFormVisible)
                {
                    this.splashScreenManager.CloseWaitForm();
                }
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Refreshes the tree, re-enables the controls, and auto-checks the only row when there is
        /// exactly one. OK is enabled only if something is checked.
        /// </summary>
        private void ResetMenuItem()
        {
            this.treeList1.RefreshDataSource();
            SetCloudSyncControls(true);
            if (this.users.Count == 1)
                this.treeList1.CheckAll();
            if (splashScreenManager.IsSplashFormVisible)
                splashScreenManager.CloseWaitForm();

            this.OkButton.Enabled = GetAllCheckedNodesCount() > 0;
        }

        private void treeList1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            this.OkButton.Enabled = GetAllCheckedNodesCount() > 0;
        }

        private int GetAllCheckedNodesCount()
        {
            return this.treeList1.GetAllCheckedNodes().Count;
        }

        /// <summary>
        /// Loads the store from the SyncServer folder under the user data folder. Entries are read
        /// under this form's full type name.
        /// </summary>
        private IEnumerable<RecentConnectionInfo> GetRecent()
        {
            recent = (GlobalSettings.userDataFolder + @"SyncServer\.recentConnect").Load();
            return recent.GetValues(GetType().FullName);
        }

        /// <summary>
        /// Stores host, port, login and the current UTC time under the same type-name key that
        /// GetRecent reads.
        /// </summary>
        private void SetRecent()
        {
            recent.SetValues(GetType().FullName, new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = this.mruHost.Text,
                IsWeb = false,
                Login = this.mruLogin.Text,
                Port = (int)this.textBoxPort.Value,
            }, true);
        }

        /// <summary>
        /// Does nothing when no recent entries exist. Otherwise it lists the saved logins for the
        /// chosen host and selects the first; if the host has none, it clears login, password and
        /// the login list.
        /// </summary>
        private void mruHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            var items = (string)((DevExpress.XtraEditors.MRUEdit)sender).SelectedItem;
            if (this.recentConfig.Any())
            {
                var getRecentConfigs = this.recentConfig.Where(x => x.Host == items).ToArray();
                if (getRecentConfigs.Any())
                {
                    var getLogins = getRecentConfigs.Select(x => x.Login).Cast<object>().ToArray();
                    this.mruLogin.Properties.Items.Clear();
                    this.mruLogin.Properties.Items.AddRange(getLogins);
                    this.mruLogin.SelectedIndex = 0;

                    mruLogin_SelectedIndexChanged(mruLogin, EventArgs.Empty);
                }
                else
                {
                    this.mruLogin.Text = null;
                    this.textBoxPassword.Text = null;
                    this.mruLogin.Properties.Items.Clear();
                    this.mruLogin.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Takes port and password from the entry matching both the selected host and login.
        /// Without a match it falls back to port 2230 and an empty password.
        /// </summary>
        private void mruLogin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.recentConfig.Any()) return;

            var config = this.recentConfig.FirstOrDefault(x => x.Host == (string)this.mruHost.SelectedItem && x.Login == (string)((DevExpress.XtraEditors.MRUEdit)sender).SelectedItem);
            if (config != null)
            {
                this.textBoxPort.Value = config.Port;
                this.textBoxPassword.Text = config.Password;
            }
            else
            {
                this.textBoxPort.Value = 2230;
                this.textBoxPassword.Text = string.Empty;
            }
        }

        /// <summary>
        /// Cancels adding a host that is already in the saved entries, which keeps the MRU list
        /// free of duplicates.
        /// </summary>
        private void mruHost_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
        {
            if (this.recentConfig.Any(x => x.Host == (string)e.Item)) e.Cancel = true;
        }

        /// <summary>
        /// Cancelling here stops any pending steps of the connect chain after the dialog closes.
        /// </summary>
        private void UploadSchema_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.mainCcs?.Cancel();
            this.upSyncCcs?.Cancel();
        }

        /// <summary>
        /// Makes the popup as wide as the editor and shows at most 7 rows. Example: 10 layouts give
        /// 7 rows, 3 layouts give 3.
        /// </summary>
        private void lookUpLayout_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var edit = (DevExpress.XtraEditors.LookUpEdit)sender;
            edit.Properties.PopupWidth = edit.Width;
            int count = AppBootstrap.Layouts.Count;
            edit.Properties.DropDownRows = count > 7 ? 7 : count;
        }

        #endregion
    }
}
