/*
 * Runs a dialog that connects to a sync server, lists the accounts the current scheme can be
 * uploaded to with what each already holds there, and starts the upload for the checked accounts.
 * Connect builds a fresh data loader from the host, port, login and password fields and chains
 * four steps: fetch user names, resolve them on the UI thread (LoadSchema), add rows and fetch
 * file lists on a pool thread (AddUsers), then re-enable the controls on the UI thread. The bound
 * _userItems list is the shared state that rights, serial counts and descriptions are written
 * into. Upload hands the checked keys and chosen layout to a SchemeUploader and closes the form
 * without waiting. Recent host and login pairs are read from a per-user XML file on load and
 * written back when a file list arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace ZennoDor.SyncServer
{
    /// <summary>
    /// Form whose constructor only builds controls; all server work starts from the Connect button
    /// or from Enter in one of the connection fields.
    /// </summary>
    public class UploadSchema : XtraForm
    {
        /// <summary>
        /// Public texts marked Translatable supply captions and messages; several are copied into
        /// the SchemeUploader initializer in UploadButton_Click, so renaming one means updating
        /// that initializer as well.
        /// </summary>
        [Translatable]
        public string StrInvalidResponse = "Неверный ответ сервера!";
        [Translatable]
        public string StrKB = "КБ";
        [Translatable]
        public string StrResponseError = "Ошибка:";
        [Translatable]
        public string StrCancel = "Отмена";
        [Translatable]
        public string StrOk = "Ок";
        [Translatable]
        public string StrError = "Ошибка";
        [Translatable]
        public string StrUploading = "Выгрузка схемы на сервер";
        [Translatable]
        public string StrImporting = "Выполняется выгрузка схемы на сервер";
        /// <summary>
        /// Format string with one placeholder, passed to SchemeUploader as its progress text.
        /// </summary>
        [Translatable]
        public string StrUploadingProgress = "Схема выгружена {0} %";
        [Translatable]
        public string StrUploadingCompleted = "Схема выгружена";
        [Translatable]
        public string StrUploadingInfo = "Информация о выгрузке доступна\r\n в \'Инструменты->Лог\'";
        [Translatable]
        public string StrMustBeChecked = "Необходимо выбрать хотя бы одного пользователя!";
        [Translatable]
        public string StrYouDontHaveRights = "У вас нет прав для обновления схемы!";
        /// <summary>
        /// Prefix of the window caption built in UploadSchema_Load.
        /// </summary>
        [Translatable]
        public string UploadSchemeStr = "Загрузка схемы на сервер";
        [Translatable]
        public string PleaseWaitStr = "Подождите...";
        [Translatable]
        public string UsersLoadingStr = "Загрузка списка ЛПУ...";

        /// <summary>
        /// Replaced on every Connect after the previous one is disposed; null until the first
        /// Connect, and only the connect chain and its continuations use it.
        /// </summary>
        private IDataLoader _dataLoader;
        /// <summary>
        /// Data source of UsersTreeList; each row's Key is a user name from the server, and the
        /// continuations find rows by Key to fill Right, SerialNumbers and Description.
        /// </summary>
        private readonly BindingList<UserItem> _userItems = new BindingList<UserItem>();
        private readonly IZennoDor _shell = new IZennoDorFacade();
        /// <summary>
        /// Reset when an upload starts and set by the Cancel button if it is not already set;
        /// WaitOne(0) tests it without blocking.
        /// </summary>
        private readonly ManualResetEvent _mutexRebuildCompleted = new ManualResetEvent(false);
        /// <summary>
        /// Assigned in LoadRecentConnections during Load; SaveRecentConnections writes through it.
        /// </summary>
        private RecentStorage _recentStorage;
        /// <summary>
        /// Filled once in Load and not reloaded after saving, so the host and login lists show the
        /// stored state from when the form opened.
        /// </summary>
        private readonly List<RecentConnectionInfo> _recentConnections = new List<RecentConnectionInfo>();
        /// <summary>
        /// Sum of the byte lengths of the current scheme's files, shown in the caption.
        /// </summary>
        private long _totalFilesLength;
        /// <summary>
        /// Created for each upload and cancelled by Connect and by closing the form.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Token source for the connect chain; cancelling it cancels the continuations that have
        /// not started yet.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSourceImport;

        private IContainer components;
        private SimpleButton CancelUploadButton;
        private TreeList UsersTreeList;
        private SimpleButton UploadButton;
        private TreeListColumn KeyColumn;
        private ImageCollection imageCollection;
        private LabelControl labelControl;
        private SpinEdit PortSpinEdit;
        private TextEdit PasswordTextEdit;
        private DropDownButton ConnectButton;
        private PopupMenu popupMenu;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TreeListColumn SerialsColumn;
        private TreeListColumn DescriptionColumn;
        private ToolTipController toolTipController;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem hostLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem portLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem connectLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem usersLayoutItem;
        private MRUEdit HostComboBoxEdit;
        private MRUEdit LoginComboBoxEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private SplashScreenManager splashScreenManager;
        private DevExpress.XtraLayout.LayoutControlItem uploadLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem schemaLayoutItem;
        private LookUpEdit LayoutEditSchema;

        public UploadSchema()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Toggles the connection fields, the user list and the layout picker together; Connect and
        /// Cancel stay usable so the user can reconnect or leave while loading.
        /// </summary>
        private void SetState(bool isEnabled)
        {
            // Called from a continuation that may run after the form has closed, so a disposed
            // form is left alone.
            if (IsDisposed)
            {
                return;
            }
            UploadButton.Enabled = isEnabled;
            HostComboBoxEdit.Enabled = PortSpinEdit.Enabled = LoginComboBoxEdit.Enabled = PasswordTextEdit.Enabled = isEnabled;
            UsersTreeList.Enabled = isEnabled;
            schemaLayoutItem.Enabled = isEnabled;
            // Hiding the vertical scroll bar while disabled keeps the list from being scrolled
            // during a load.
            UsersTreeList.VertScrollVisibility = isEnabled ? ScrollVisibility.Auto : ScrollVisibility.Never;
        }

        /// <summary>
        /// Lazily yields the non-empty file paths of the current scheme, the main scheme path
        /// first; existence is not checked, so a listed path that is missing makes the
        /// FileInfo.Length call in Load throw.
        /// </summary>
        private static IEnumerable<string> YieldSchemeFiles()
        {
            AGScheme agScheme = Program.MainForm.currentScheme;
            if (!string.IsNullOrEmpty(agScheme.path))
            {
                yield return agScheme.path;
            }
            if (!string.IsNullOrEmpty(agScheme.suborg))
            {
                yield return agScheme.suborg;
            }
            if (!string.IsNullOrEmpty(agScheme.focus))
            {
                yield return agScheme.focus;
            }
            if (!string.IsNullOrEmpty(agScheme.adr))
            {
                yield return agScheme.adr;
            }
            if (!string.IsNullOrEmpty(agScheme.wpr))
            {
                yield return agScheme.wpr;
            }
            if (!string.IsNullOrEmpty(agScheme.priem))
            {
                yield return agScheme.priem;
            }
            if (!string.IsNullOrEmpty(agScheme.skfnd))
            {
                yield return agScheme.skfnd;
            }
            if (!string.IsNullOrEmpty(agScheme.person))
            {
                yield return agScheme.person;
            }
        }

        /// <summary>
        /// Returns at once in the designer because the rest reads application state from Program.
        /// </summary>
        private void UploadSchema_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // The list, Upload and the layout picker stay disabled until a connection fills the
            // list.
            UsersTreeList.Enabled = UploadButton.Enabled = schemaLayoutItem.Enabled = false;
            // Subscribed before binding so the serials column visibility follows every add and
            // clear.
            _userItems.ListChanged += _userItems_ListChanged;
            UsersTreeList.DataSource = _userItems;
            LayoutEditSchema.Properties.DataSource = Program.Layouts;
            // Preselects the layout whose Path matches the current option; EditValue stays null if
            // none matches.
            LayoutEditSchema.EditValue = Program.Layouts.FirstOrDefault(x => x.Path == Program.Options.CurrentLayoutPath);

            _recentConnections.AddRange(LoadRecentConnections());

            // Distinct hosts in stored order, so the first stored connection decides the initial
            // selection.
            var hosts = _recentConnections.Select(x => x.Host).Distinct().Cast<object>().ToArray();
            if (hosts.Any())
            {
                HostComboBoxEdit.Properties.Items.AddRange(hosts);
                HostComboBoxEdit.SelectedIndex = 0;
                // Called directly as well so the login list, port and password follow the first
                // host right after load.
                HostComboBoxEdit_SelectedIndexChanged(HostComboBoxEdit, EventArgs.Empty);
            }

            var schemeName = Program.MainForm.currentScheme.Name;
            var schemeDate = Program.MainForm.currentScheme.Modified;
            var files = YieldSchemeFiles().Select(x => new FileInfo(x).Length).ToArray();
            _totalFilesLength = files.Any() ? files.Sum(x => x) : 0;

            // Example: files totalling 1,536 bytes give 1536 / 1024 = 1.5, so the caption reads
            // "prefix: Name (date, 1.5 КБ)"; 5,120 bytes give "5 КБ".
            Text = string.Format("{0}: {1} ({2:g}, {3:0.##} {4})", UploadSchemeStr, schemeName, schemeDate, _totalFilesLength / 1024d, StrKB);
        }

        private void _userItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // The serials column is shown only while the list holds zero or one row.
            SerialsColumn.Visible = _userItems.Count <= 1;
        }

        /// <summary>
        /// Continuation of GetUsers, run on the UI thread; returns the user names AddUsers will
        /// turn into rows. An empty result makes AddUsers do nothing, and one name means the
        /// logged-in user alone.
        /// </summary>
        private string[] LoadSchema(Task<IEnumerable<string>> allTask)
        {
            if (allTask.IsFaulted)
            {
                if (splashScreenManager.IsSplashFormVisible)
                {
                    splashScreenManager.CloseWaitForm();
                }
                // The base exception decides the case: a loader error with a code, or any other
                // failure.
                var innerError = allTask.Exception.GetBaseException() as DataLoaderException;
                if (innerError != null)
                {
                    // On access denied without either schema-read right, the login alone is
                    // returned so the user can still upload to their own account; with either
                    // right the result is empty and no message is shown.
                    if (innerError.Code == ServerErrorCode.AccessDenied)
                    {
                        var rights = _dataLoader.GetRights();
                        if (!rights.HasFlag(UserRights.ReadUserSchema))
                        {
                            if (!rights.HasFlag(UserRights.ReadGlobalSchema))
                            {
                                // A one-element array sends AddUsers down its single-user branch.
                                return new[] { LoginComboBoxEdit.Text };
                            }
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(ExceptionUtility.GetMessage(innerError), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    XtraMessageBox.Show(ExceptionUtility.GetMessage(allTask.Exception), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return new string[0];
            }
            var users = allTask.Result.ToArray();
            string[] selectedUsers;
            // The login is put first when the server list lacks it. Example: server names
            // {"a","b"} with login "c" give {"c","a","b"}; login "a" keeps {"a","b"}.
            if (users.Contains(LoginComboBoxEdit.Text))
            {
                selectedUsers = users.ToArray();
            }
            else
            {
                selectedUsers = new string[users.Length + 1];
                selectedUsers[0] = LoginComboBoxEdit.Text;
                if (users.Any())
                {
                    users.CopyTo(selectedUsers, 1);
                }
            }
            if (selectedUsers.Any())
            {
                try
                {
                    // Started without waiting; rights and serial counts land on rows later through
                    // OnLoadUserSchemaCompleted, and the catch only sees failures thrown while the
                    // call starts.
                    Task task = _dataLoader.GetUsersInfo(selectedUsers)
                        .ContinueWith(usersTask => OnLoadUserSchemaCompleted(usersTask.Result));
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogException("Не удалось получить сведения о пользователях", ex, null);
                }
            }
            return selectedUsers;
        }

        /// <summary>
        /// Writes each returned user's rights and serial count into the matching row; users with no
        /// row in _userItems are skipped.
        /// </summary>
        private void OnLoadUserSchemaCompleted(IEnumerable<ResponseUser> files)
        {
            foreach (ResponseUser responseUser in files)
            {
                ResponseUser myResponseUser = responseUser;
                var findUser = _userItems.FirstOrDefault(x => x.Key == myResponseUser.Key);
                if (findUser == null)
                {
                    continue;
                }
                // The checks run from strongest to weakest so Right holds the highest right: 2 for
                // delete, 1 for update, 0 otherwise; the tree shows images 2, 1 and 0 (UserDelete,
                // UserEdit, UserNoAccess) through its Right image field.
                if (myResponseUser.Rights.HasFlag(UserRights.DeleteUserSchema))
                {
                    findUser.Right = 2;
                }
                else if (myResponseUser.Rights.HasFlag(UserRights.UpdateUserSchema))
                {
                    findUser.Right = 1;
                }
                else
                {
                    findUser.Right = 0;
                }
                // A count of 0 paints the serials cell MistyRose through the tree's format
                // condition.
                findUser.SerialNumbers = myResponseUser.Serials.Length;
            }
        }

        /// <summary>
        /// Continuation of GetFileList; for each user holding a copy of the current scheme it
        /// downloads that file and writes its upload time and the combined size of the scheme and
        /// its companion files into Description. Faulted or cancelled lists change nothing and save
        /// no recent connection.
        /// </summary>
        private void OnLoadSchemeFilesCompleted(Task<Dictionary<string, GetFileListResult>> task)
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                return;
            }
            try
            {
                // Server names are relative: for a scheme at C:\x\City.sch the name sought is
                // "Schemes\City.sch", compared exactly.
                var schemeFileName = Path.Combine("Schemes", Path.GetFileName(Program.MainForm.currentScheme.path));
                var listFiles = new Dictionary<UserItem, ResponseFileItem>();
                foreach (var allResult in task.Result)
                {
                    var keyValuePair = allResult;
                    UserItem user = _userItems.FirstOrDefault(x => x.Key == keyValuePair.Key);
                    if (user == null)
                    {
                        continue;
                    }
                    var file = keyValuePair.Value.Items.FirstOrDefault(x => x.Name == schemeFileName);
                    if (file == null)
                    {
                        continue;
                    }
                    file.Length = 1024;
                    listFiles.Add(user, file);
                }
                // Pairs come back in the same order as listFiles, each with its downloaded data.
                foreach (KeyValuePair<UserItem, GetFileItem> keyValuePair in GetSchemesFile(listFiles))
                {
                    var schemeName = Path.GetFileNameWithoutExtension(schemeFileName);
                    // Companion names for City: "Schemes\City.geo", "Schemes\City.rep" and
                    // "Settings\City.set"; only those present in the user's list add to the size.
                    var geofencesFileName = Path.Combine("Schemes", schemeName + ".geo");
                    var reportsFileName = Path.Combine("Schemes", schemeName + ".rep");
                    var settingsFileName = Path.Combine("Settings", schemeName + ".set");
                    KeyValuePair<UserItem, GetFileItem> keyValue = keyValuePair;
                    var files = task
                        .Result[keyValue.Key.Key]
                        .Items
                        .Where(x => x.Name == geofencesFileName || x.Name == reportsFileName || x.Name == settingsFileName)
                        .ToArray();
                    var fileDateTimeUpload = GetFileDateTimeUpload(keyValue.Value).ToLocalTime();
                    // Example: a 2,048-byte scheme plus 1,024 bytes of companions gives 3072 /
                    // 1024 = 3, shown as "date, 3 КБ".
                    keyValue.Key.Description = string.Format("{0:g}, {1:0.##} {2}", fileDateTimeUpload,
                        (keyValue.Value.Length + (files.Any() ? files.Sum(x => x.Length) : 0)) / 1024d, StrKB);
                }
                // Reached when the loop finishes, including when no user had the scheme or the
                // download failed; the connection is then stored as recent.
                SaveRecentConnections();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Downloads all requested files in one call and pairs each with its user by position, so
        /// it needs GetFile to return one item per request in request order; Values and the
        /// enumeration of the same dictionary share one order.
        /// </summary>
        private Dictionary<UserItem, GetFileItem> GetSchemesFile(Dictionary<UserItem, ResponseFileItem> listFiles)
        {
            GetFileItem[] fileItems;
            try
            {
                fileItems = _dataLoader.GetFile(listFiles.Values.ToArray(), null).ToArray();
            }
            catch (Exception)
            {
                GlobalSettings.LogException("Не удалось загрузить схему", null, null);
                // A failed download yields an empty result, so no description is set but the
                // caller still saves the connection.
                return new Dictionary<UserItem, GetFileItem>(0);
            }
            var dictionary = new Dictionary<UserItem, GetFileItem>();
            var num = 0;
            foreach (var pair in listFiles)
            {
                dictionary.Add(pair.Key, fileItems[num]);
                ++num;
            }
            return dictionary;
        }

        /// <summary>
        /// Reads the upload time stored inside the downloaded file content; when reading throws,
        /// for instance on null Data, the server's Modified time is used instead.
        /// </summary>
        private static DateTime GetFileDateTimeUpload(GetFileItem schemeFile)
        {
            try
            {
                using (var memoryStream = new MemoryStream(schemeFile.Data))
                {
                    return new StreamReader(memoryStream, false).GetFileDateTimeUpload();
                }
            }
            catch
            {
                return schemeFile.Modified;
            }
        }

        /// <summary>
        /// Checks that at least one row is checked, builds an uploader from the current connection
        /// fields, points the desktop store at the chosen layout, starts the upload and closes the
        /// form.
        /// </summary>
        private void UploadButton_Click(object sender, EventArgs e)
        {
            // Cleared first so a Cancel during this upload can set it again.
            _mutexRebuildCompleted.Reset();
            var nodes = UsersTreeList.GetAllCheckedNodes();
            if (!nodes.Any())
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_userItems == null || _userItems.Count == 0)
            {
                XtraMessageBox.Show(StrMustBeChecked, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Disabled so a second click, Cancel or Connect cannot run before the form closes.
                UploadButton.Enabled = CancelUploadButton.Enabled = ConnectButton.Enabled = false;
                ProgressEvents.UpdateProgress(0);
                var state = new SchemeUploader(HostComboBoxEdit.Text, Convert.ToInt32(PortSpinEdit.Value), LoginComboBoxEdit.Text, PasswordTextEdit.Text)
                {
                    errorResponse = StrResponseError,
                    cancelFormat = StrCancel,
                    okFormat = StrOk,
                    uploadingComplete = StrUploadingCompleted,
                    uploadingInfo = StrUploadingInfo,
                    title = StrUploading,
                    process = StrUploadingProgress,
                    responseInvalid = StrInvalidResponse,
                    KBSec = Program.MainForm.f.str_KBSec,
                    Remaining = Program.MainForm.f.str_Remaining
                };
                var desktopStore = Program.GetDesktopStore();
                if (desktopStore != null)
                {
                    // The layout chosen in the picker, compared by reference; with none chosen the
                    // store keeps its own path and data.
                    var myLayout = Program.Layouts.FirstOrDefault(IsSelectedLayout);
                    if (myLayout != null)
                    {
                        desktopStore.Path = myLayout.Path;
                        desktopStore.PrimarySchemeData = myLayout.PrimarySchemeData;
                        desktopStore.SecondarySchemeData = myLayout.SecondarySchemeData;
                    }
                }
                _cancellationTokenSource = new CancellationTokenSource();
                // Keys are taken from the checked nodes through GetNodeKey; the returned task is
                // not awaited, so the form closes while the upload runs.
                var task = state.UploadAsync(nodes.Select(GetNodeKey).ToArray(), desktopStore, default(CancellationToken));
                Close();
            }
        }

        /// <summary>
        /// Also bound as the form's CancelButton, so Escape runs it; the event is set only when not
        /// already set, then the form closes.
        /// </summary>
        private void CancelUploadButton_Click(object sender, EventArgs e)
        {
            if (!_mutexRebuildCompleted.WaitOne(0))
            {
                _mutexRebuildCompleted.Set();
            }
            Close();
        }

        /// <summary>
        /// Cancels any upload token and the running connect chain, disposes the previous loader,
        /// builds a new one from the fields and starts the load chain. Each continuation takes the
        /// cancel token, so a later Connect or closing the form cancels steps that have not
        /// started; with TaskContinuationOptions.None a faulted step does not stop the next one.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            CancellationTokenSource tokenSource = _cancellationTokenSource;
            if (tokenSource != null)
            {
                tokenSource.Cancel();
            }
            CancellationTokenSource cancellationTokenSourceImport = _cancellationTokenSourceImport;
            if (cancellationTokenSourceImport != null)
            {
                cancellationTokenSourceImport.Cancel();
            }
            if (splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.CloseWaitForm();
            }
            // Errors while disposing the old loader are ignored so a broken connection never
            // blocks a new one.
            try
            {
                IDataLoader dataLoader = _dataLoader;
                if (dataLoader != null)
                {
                    dataLoader.Dispose();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                _dataLoader = _shell.DataLoaderFactory.Create(
                    new ConnectionSettings(ServerVersion.AUTO, HostComboBoxEdit.Text, Convert.ToInt32(PortSpinEdit.Value), LoginComboBoxEdit.Text, PasswordTextEdit.Text, false),
                    ProxyTarget.SyncServer);
                _dataLoader.SetTimeout(3000);
                SetState(false);
                // Checks and rows are cleared before reloading so no stale key reaches an upload.
                foreach (var node in UsersTreeList.GetAllCheckedNodes())
                {
                    node.Checked = false;
                }
                _userItems.Clear();
                splashScreenManager.ShowWaitForm();
                splashScreenManager.SetWaitFormCaption(UsersLoadingStr);
                splashScreenManager.SetWaitFormDescription(PleaseWaitStr);
                _cancellationTokenSourceImport = new CancellationTokenSource();
                CancellationToken cancel = _cancellationTokenSourceImport.Token;
                // GetUsers, then LoadSchema on the UI thread, then AddUsers on a pool thread, then
                // LoadSchemeFilesCompleted on the UI thread; the last step ignores its antecedent,
                // so it re-enables the form even when AddUsers throws.
                Task task1 =
                    _dataLoader.GetUsers(cancel)
                        .ContinueWith<string[]>(LoadSchema, cancel, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext())
                        .ContinueWith(allTask => AddUsers(allTask.Result), cancel, TaskContinuationOptions.None, TaskScheduler.Default)
                        .ContinueWith(allTask => LoadSchemeFilesCompleted(), cancel, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                if (splashScreenManager.IsSplashFormVisible)
                {
                    splashScreenManager.CloseWaitForm();
                }
                XtraMessageBox.Show(ExceptionUtility.GetMessage(ex));
            }
        }

        /// <summary>
        /// Runs on a pool thread and blocks it while the file lists load. An empty array adds
        /// nothing and skips the file request.
        /// </summary>
        private void AddUsers(string[] users)
        {
            if (users.Length == 0)
            {
                return;
            }
            // A single name is always the login, because LoadSchema puts the login first or
            // returns it alone; that row is marked current and its serial count is fetched
            // synchronously.
            if (users.Length == 1)
            {
                var userItems = _userItems;
                var userItem = new UserItem(LoginComboBoxEdit.Text);
                userItem.IsCurrent = true;
                userItem.SerialNumbers = _dataLoader.GetSerials(null).Items.Length;
                userItems.Add(userItem);
            }
            else
            {
                foreach (string user in users)
                {
                    _userItems.Add(new UserItem(user));
                }
            }
            try
            {
                // Waits at most 60,000 ms for the file lists and their processing; the result is
                // unused, so after a timeout the chain moves on while OnLoadSchemeFilesCompleted
                // may still run later.
                var completed = _dataLoader.GetFileList(users).ContinueWith(OnLoadSchemeFilesCompleted).Wait(60000);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogException("Не удалось получить список файлов", ex, null);
            }
        }

        /// <summary>
        /// Last step of the connect chain, on the UI thread: redraws rows changed by earlier steps,
        /// re-enables the form, closes the wait form and enables Upload only if something is
        /// checked.
        /// </summary>
        private void LoadSchemeFilesCompleted()
        {
            UsersTreeList.RefreshDataSource();
            SetState(true);
            // A single row, the current user, is expanded so its details are shown at once.
            if (_userItems.Count == 1)
            {
                UsersTreeList.ExpandAll();
            }
            if (splashScreenManager.IsSplashFormVisible)
            {
                splashScreenManager.CloseWaitForm();
            }
            UploadButton.Enabled = IsValidToUpload();
        }

        private void UsersTreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            UploadButton.Enabled = IsValidToUpload();
        }

        /// <summary>
        /// True when at least one node is checked; Connect clears all checks, so Upload stays off
        /// until the user checks a row.
        /// </summary>
        private bool IsValidToUpload()
        {
            return UsersTreeList.GetAllCheckedNodes().Count > 0;
        }

        private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
        {
            // recent.xml lives under Application.UserAppDataPath, and entries are grouped under
            // this form's full type name.
            _recentStorage = RecentStorage.Create(Path.Combine(Application.UserAppDataPath, "recent.xml"));
            return _recentStorage.Get(GetType().FullName);
        }

        /// <summary>
        /// Stores host, login and port with the current time under the same type-name key that
        /// LoadRecentConnections reads.
        /// </summary>
        private void SaveRecentConnections()
        {
            RecentStorage recentStorage = _recentStorage;
            string str = GetType().FullName;
            var connectionInfo = new RecentConnectionInfo();
            connectionInfo.Date = DateTime.Now;
            connectionInfo.Host = HostComboBoxEdit.Text;
            connectionInfo.Sid = false;
            connectionInfo.Login = LoginComboBoxEdit.Text;
            connectionInfo.Port = Convert.ToInt32(PortSpinEdit.Value);
            recentStorage.Add(str, connectionInfo, true);
        }

        /// <summary>
        /// Fills the login list with every stored login for the chosen host and selects the first,
        /// which then sets port and password; a host with no stored logins clears login and
        /// password. Nothing happens when no connections are stored.
        /// </summary>
        private void HostComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_recentConnections.Any())
            {
                return;
            }
            var edit = (MRUEdit)sender;
            var host = (string)edit.EditValue;
            var array = _recentConnections.Where(x => x.Host == host).ToArray();
            if (array.Any())
            {
                var logins = array.Select(x => x.Login).Cast<object>().ToArray();
                LoginComboBoxEdit.Properties.Items.Clear();
                LoginComboBoxEdit.Properties.Items.AddRange(logins);
                LoginComboBoxEdit.SelectedIndex = 0;
                // Called directly so port and password follow the preselected login.
                LoginComboBoxEdit_SelectedIndexChanged(LoginComboBoxEdit, EventArgs.Empty);
                return;
            }
            LoginComboBoxEdit.Text = null;
            PasswordTextEdit.Text = null;
            LoginComboBoxEdit.Properties.Items.Clear();
            LoginComboBoxEdit.SelectedIndex = -1;
        }

        /// <summary>
        /// Looks up the stored entry for the host and login pair; without a match the port resets
        /// to 2230 and the password is cleared.
        /// </summary>
        private void LoginComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_recentConnections.Any())
            {
                return;
            }
            var edit = (MRUEdit)sender;
            var login = (string)edit.EditValue;
            var host = (string)HostComboBoxEdit.EditValue;
            var connection = _recentConnections.FirstOrDefault(x => x.Host == host && x.Login == login);
            if (connection == null)
            {
                PortSpinEdit.Value = 2230;
                PasswordTextEdit.Text = string.Empty;
                return;
            }
            PortSpinEdit.Value = Convert.ToDecimal(connection.Port);
            PasswordTextEdit.Text = connection.Password;
        }

        /// <summary>
        /// Cancels adding a host to the host list unless it already appears among the stored
        /// connections.
        /// </summary>
        private void HostComboBoxEdit_AddingMRUItem(object sender, AddingMRUItemEventArgs e)
        {
            if (_recentConnections.Any(x => x.Host == e.Item as string))
            {
                return;
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Cancels both token sources so pending connect steps do not run against a closed form.
        /// </summary>
        private void UploadSchema_FormClosing(object sender, FormClosingEventArgs e)
        {
            CancellationTokenSource cancellationTokenSource = _cancellationTokenSourceImport;
            if (cancellationTokenSource != null)
            {
                cancellationTokenSource.Cancel();
            }
            CancellationTokenSource tokenSource = _cancellationTokenSource;
            if (tokenSource == null)
            {
                return;
            }
            tokenSource.Cancel();
        }

        /// <summary>
        /// Matches the popup width to the editor and shows at most 7 rows: 10 layouts give 7, 3
        /// give 3.
        /// </summary>
        private void LayoutEditSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
            var edit = (LookUpEdit)sender;
            edit.Properties.PopupWidth = edit.Width;
            var count = Program.Layouts.Count;
            edit.Properties.DropDownRows = count > 7 ? 7 : count;
        }

        /// <summary>
        /// Shared by the host, port, login and password fields; Enter is swallowed so the editor
        /// does not handle it and Connect runs instead.
        /// </summary>
        private void HostComboBoxEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                ConnectButton.PerformClick();
            }
        }

        /// <summary>
        /// Reference comparison against the Layout object stored in EditValue, which Load set from
        /// Program.Layouts.
        /// </summary>
        private bool IsSelectedLayout(Layout layout)
        {
            return layout == (Layout)LayoutEditSchema.EditValue;
        }

        private string GetNodeKey(TreeListNode node)
        {
            // node.Id is used as an index into _userItems. This holds only while the tree's node
            // pelrimex follow the list order.
            return _userItems[node.Id].Key;
        }

        /// <summary>
        /// Disposes the designer container and the components registered in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; the tree binds Key, ParentKey, Right and the Description and
        /// SerialNumbers columns, sorts by Key ascending, shows check boxes and tints rows whose
        /// serial count is 0.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var styleFormatCondition1 = new StyleFormatCondition();
            var resources = new ComponentResourceManager(typeof(UploadSchema));
            SerialsColumn = new TreeListColumn();
            splashScreenManager = new SplashScreenManager(this, typeof(WaitForm1), true, true);
            CancelUploadButton = new SimpleButton();
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            UploadButton = new SimpleButton();
            ConnectButton = new DropDownButton();
            popupMenu = new PopupMenu(components);
            barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            UsersTreeList = new TreeList();
            KeyColumn = new TreeListColumn();
            DescriptionColumn = new TreeListColumn();
            imageCollection = new ImageCollection(components);
            PortSpinEdit = new SpinEdit();
            PasswordTextEdit = new TextEdit();
            HostComboBoxEdit = new MRUEdit();
            LoginComboBoxEdit = new MRUEdit();
            LayoutEditSchema = new LookUpEdit();
            layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            hostLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            portLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            loginLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            passwordLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            usersLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            connectLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            uploadLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            cancelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            schemaLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            labelControl = new LabelControl();
            toolTipController = new ToolTipController(components);
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)popupMenu).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)UsersTreeList).BeginInit();
            ((ISupportInitialize)imageCollection).BeginInit();
            ((ISupportInitialize)PortSpinEdit.Properties).BeginInit();
            ((ISupportInitialize)PasswordTextEdit.Properties).BeginInit();
            ((ISupportInitialize)HostComboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize)LoginComboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize)LayoutEditSchema.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup).BeginInit();
            ((ISupportInitialize)hostLayoutItem).BeginInit();
            ((ISupportInitialize)portLayoutItem).BeginInit();
            ((ISupportInitialize)loginLayoutItem).BeginInit();
            ((ISupportInitialize)passwordLayoutItem).BeginInit();
            ((ISupportInitialize)usersLayoutItem).BeginInit();
            ((ISupportInitialize)emptySpaceItem).BeginInit();
            ((ISupportInitialize)connectLayoutItem).BeginInit();
            ((ISupportInitialize)uploadLayoutItem).BeginInit();
            ((ISupportInitialize)cancelLayoutItem).BeginInit();
            ((ISupportInitialize)schemaLayoutItem).BeginInit();
            SuspendLayout();
            // 
            // SerialsColumn
            // 
            SerialsColumn.AppearanceCell.Options.UseTextOptions = true;
            SerialsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            SerialsColumn.AppearanceHeader.Options.UseTextOptions = true;
            SerialsColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            SerialsColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            SerialsColumn.Caption = "SerialNumbers";
            SerialsColumn.FieldName = "SerialNumbers";
            SerialsColumn.Name = "SerialsColumn";
            SerialsColumn.OptionsColumn.FixedWidth = true;
            SerialsColumn.OptionsFilter.AllowAutoFilter = false;
            SerialsColumn.OptionsFilter.AllowFilter = false;
            SerialsColumn.Visible = true;
            SerialsColumn.VisibleIndex = 2;
            SerialsColumn.Width = 60;
            // 
            // splashScreenManager
            // 
            splashScreenManager.ClosingDelay = 500;
            // 
            // CancelUploadButton
            // 
            CancelUploadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelUploadButton.DialogResult = DialogResult.Cancel;
            CancelUploadButton.Location = new Point(419, 293);
            CancelUploadButton.Name = "CancelUploadButton";
            CancelUploadButton.Size = new Size(98, 22);
            CancelUploadButton.StyleController = layoutControl;
            CancelUploadButton.TabIndex = 7;
            CancelUploadButton.Text = "Отмена";
            CancelUploadButton.Click += CancelUploadButton_Click;
            // 
            // layoutControl
            // 
            layoutControl.Controls.Add(CancelUploadButton);
            layoutControl.Controls.Add(UploadButton);
            layoutControl.Controls.Add(ConnectButton);
            layoutControl.Controls.Add(UsersTreeList);
            layoutControl.Controls.Add(PortSpinEdit);
            layoutControl.Controls.Add(PasswordTextEdit);
            layoutControl.Controls.Add(HostComboBoxEdit);
            layoutControl.Controls.Add(LoginComboBoxEdit);
            layoutControl.Controls.Add(LayoutEditSchema);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = layoutControlGroup;
            layoutControl.Size = new Size(519, 317);
            layoutControl.TabIndex = 44;
            layoutControl.Text = "layoutControl";
            // 
            // UploadButton
            // 
            UploadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            UploadButton.Location = new Point(313, 293);
            UploadButton.Name = "UploadButton";
            UploadButton.Size = new Size(102, 22);
            UploadButton.StyleController = layoutControl;
            UploadButton.TabIndex = 6;
            UploadButton.Text = "Ок";
            UploadButton.Click += UploadButton_Click;
            // 
            // ConnectButton
            // 
            ConnectButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ConnectButton.DropDownArrowStyle = DropDownArrowStyle.Hide;
            ConnectButton.DropDownControl = popupMenu;
            ConnectButton.Location = new Point(421, 26);
            ConnectButton.Name = "ConnectButton";
            ConnectButton.Size = new Size(96, 22);
            ConnectButton.StyleController = layoutControl;
            ConnectButton.TabIndex = 4;
            ConnectButton.Text = "Подключиться";
            ConnectButton.Click += ConnectButton_Click;
            // 
            // popupMenu
            // 
            popupMenu.Manager = barManager;
            popupMenu.Name = "popupMenu";
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(519, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 317);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(519, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 317);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(519, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 317);
            // 
            // UsersTreeList
            // 
            UsersTreeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            UsersTreeList.Columns.AddRange(new TreeListColumn[] { KeyColumn, DescriptionColumn, SerialsColumn });
            UsersTreeList.Cursor = Cursors.Default;
            UsersTreeList.DataSource = null;
            styleFormatCondition1.Appearance.BackColor = Color.MistyRose;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Column = SerialsColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            UsersTreeList.FormatConditions.AddRange(new StyleFormatCondition[] { styleFormatCondition1 });
            UsersTreeList.ImageIndexFieldName = "Right";
            UsersTreeList.KeyFieldName = "Key";
            UsersTreeList.Location = new Point(0, 50);
            UsersTreeList.Name = "UsersTreeList";
            UsersTreeList.OptionsBehavior.Editable = false;
            UsersTreeList.OptionsView.EnableAppearanceEvenRow = true;
            UsersTreeList.OptionsView.ShowCheckBoxes = true;
            UsersTreeList.OptionsView.ShowHorzLines = false;
            UsersTreeList.OptionsView.ShowIndicator = false;
            UsersTreeList.ParentFieldName = "ParentKey";
            UsersTreeList.SelectImageList = imageCollection;
            UsersTreeList.Size = new Size(519, 241);
            UsersTreeList.TabIndex = 5;
            UsersTreeList.AfterCheckNode += UsersTreeList_AfterCheckNode;
            // 
            // KeyColumn
            // 
            KeyColumn.Caption = "Key";
            KeyColumn.FieldName = "Key";
            KeyColumn.MinWidth = 52;
            KeyColumn.Name = "KeyColumn";
            KeyColumn.OptionsColumn.AllowEdit = false;
            KeyColumn.OptionsColumn.ReadOnly = true;
            KeyColumn.SortOrder = SortOrder.Ascending;
            KeyColumn.Visible = true;
            KeyColumn.VisibleIndex = 0;
            KeyColumn.Width = 91;
            // 
            // DescriptionColumn
            // 
            DescriptionColumn.Caption = "Схема на сервере";
            DescriptionColumn.FieldName = "Description";
            DescriptionColumn.Name = "DescriptionColumn";
            DescriptionColumn.Visible = true;
            DescriptionColumn.VisibleIndex = 1;
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
            imageCollection.InsertImage(Properties.Resources.UserNoAccess, "UserNoAccess", typeof(Properties.Resources), 0);
            imageCollection.Images.SetKeyName(0, "UserNoAccess");
            imageCollection.InsertImage(Properties.Resources.UserEdit, "UserEdit", typeof(Properties.Resources), 1);
            imageCollection.Images.SetKeyName(1, "UserEdit");
            imageCollection.InsertImage(Properties.Resources.UserDelete, "UserDelete", typeof(Properties.Resources), 2);
            imageCollection.Images.SetKeyName(2, "UserDelete");
            // 
            // PortSpinEdit
            // 
            PortSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PortSpinEdit.EditValue = new decimal(new int[] { 2230, 0, 0, 0 });
            PortSpinEdit.Location = new Point(279, 2);
            PortSpinEdit.Name = "PortSpinEdit";
            PortSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            PortSpinEdit.Properties.IsFloatValue = false;
            PortSpinEdit.Properties.Mask.EditMask = "N00";
            PortSpinEdit.Properties.MaxValue = new decimal(new int[] { 65000, 0, 0, 0 });
            PortSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            PortSpinEdit.Size = new Size(78, 20);
            PortSpinEdit.StyleController = layoutControl;
            PortSpinEdit.TabIndex = 1;
            PortSpinEdit.KeyDown += HostComboBoxEdit_KeyDown;
            // 
            // PasswordTextEdit
            // 
            PasswordTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PasswordTextEdit.EditValue = "user";
            PasswordTextEdit.Location = new Point(279, 26);
            PasswordTextEdit.Name = "PasswordTextEdit";
            PasswordTextEdit.Properties.PasswordChar = '*';
            PasswordTextEdit.Size = new Size(138, 20);
            PasswordTextEdit.StyleController = layoutControl;
            PasswordTextEdit.TabIndex = 3;
            PasswordTextEdit.KeyDown += HostComboBoxEdit_KeyDown;
            // 
            // HostComboBoxEdit
            // 
            HostComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            HostComboBoxEdit.EditValue = "localhost";
            HostComboBoxEdit.Location = new Point(70, 2);
            HostComboBoxEdit.Name = "HostComboBoxEdit";
            HostComboBoxEdit.Properties.AllowRemoveMRUItems = false;
            HostComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            HostComboBoxEdit.Properties.CycleOnDblClick = false;
            HostComboBoxEdit.Properties.AddingMRUItem += HostComboBoxEdit_AddingMRUItem;
            HostComboBoxEdit.Properties.SelectedIndexChanged += HostComboBoxEdit_SelectedIndexChanged;
            HostComboBoxEdit.Size = new Size(137, 20);
            HostComboBoxEdit.StyleController = layoutControl;
            HostComboBoxEdit.TabIndex = 0;
            HostComboBoxEdit.KeyDown += HostComboBoxEdit_KeyDown;
            // 
            // LoginComboBoxEdit
            // 
            LoginComboBoxEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LoginComboBoxEdit.EditValue = "user";
            LoginComboBoxEdit.Location = new Point(70, 26);
            LoginComboBoxEdit.Name = "LoginComboBoxEdit";
            LoginComboBoxEdit.Properties.AllowRemoveMRUItems = false;
            LoginComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            LoginComboBoxEdit.Properties.CycleOnDblClick = false;
            LoginComboBoxEdit.Properties.SelectedIndexChanged += LoginComboBoxEdit_SelectedIndexChanged;
            LoginComboBoxEdit.Size = new Size(137, 20);
            LoginComboBoxEdit.StyleController = layoutControl;
            LoginComboBoxEdit.TabIndex = 2;
            LoginComboBoxEdit.KeyDown += HostComboBoxEdit_KeyDown;
            // 
            // LayoutEditSchema
            // 
            LayoutEditSchema.Location = new Point(50, 293);
            LayoutEditSchema.Name = "LayoutEditSchema";
            LayoutEditSchema.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            LayoutEditSchema.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Name", "Name") });
            LayoutEditSchema.Properties.DisplayMember = "Name";
            LayoutEditSchema.Properties.NullText = "";
            LayoutEditSchema.Properties.PopupFormMinSize = new Size(10, 10);
            LayoutEditSchema.Properties.PopupSizeable = false;
            LayoutEditSchema.Properties.ShowFooter = false;
            LayoutEditSchema.Properties.ShowHeader = false;
            LayoutEditSchema.Size = new Size(259, 20);
            LayoutEditSchema.StyleController = layoutControl;
            LayoutEditSchema.TabIndex = 31;
            LayoutEditSchema.QueryPopUp += LayoutEditSchema_QueryPopUp;
            // 
            // layoutControlGroup
            // 
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                hostLayoutItem,
                portLayoutItem,
                loginLayoutItem,
                passwordLayoutItem,
                usersLayoutItem,
                emptySpaceItem,
                connectLayoutItem,
                uploadLayoutItem,
                cancelLayoutItem,
                schemaLayoutItem});
            layoutControlGroup.Name = "Root";
            layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup.Size = new Size(519, 317);
            layoutControlGroup.TextVisible = false;
            // 
            // hostLayoutItem
            // 
            hostLayoutItem.Control = HostComboBoxEdit;
            hostLayoutItem.Location = new Point(0, 0);
            hostLayoutItem.Name = "hostLayoutItem";
            hostLayoutItem.Size = new Size(209, 24);
            hostLayoutItem.Text = "Сервер:";
            hostLayoutItem.TextSize = new Size(65, 13);
            // 
            // portLayoutItem
            // 
            portLayoutItem.Control = PortSpinEdit;
            portLayoutItem.Location = new Point(209, 0);
            portLayoutItem.Name = "portLayoutItem";
            portLayoutItem.Size = new Size(150, 24);
            portLayoutItem.Text = "Порт:";
            portLayoutItem.TextSize = new Size(65, 13);
            // 
            // loginLayoutItem
            // 
            loginLayoutItem.Control = LoginComboBoxEdit;
            loginLayoutItem.Location = new Point(0, 24);
            loginLayoutItem.Name = "loginLayoutItem";
            loginLayoutItem.Size = new Size(209, 26);
            loginLayoutItem.Text = "Логин:";
            loginLayoutItem.TextSize = new Size(65, 13);
            // 
            // passwordLayoutItem
            // 
            passwordLayoutItem.Control = PasswordTextEdit;
            passwordLayoutItem.Location = new Point(209, 24);
            passwordLayoutItem.MaxSize = new Size(0, 24);
            passwordLayoutItem.MinSize = new Size(54, 24);
            passwordLayoutItem.Name = "passwordLayoutItem";
            passwordLayoutItem.Size = new Size(210, 26);
            passwordLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            passwordLayoutItem.Text = "Пароль:";
            passwordLayoutItem.TextSize = new Size(65, 13);
            // 
            // usersLayoutItem
            // 
            usersLayoutItem.Control = UsersTreeList;
            usersLayoutItem.Location = new Point(0, 50);
            usersLayoutItem.Name = "usersLayoutItem";
            usersLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            usersLayoutItem.Size = new Size(519, 241);
            usersLayoutItem.TextSize = new Size(0, 0);
            usersLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            emptySpaceItem.AllowHotTrack = false;
            emptySpaceItem.Location = new Point(359, 0);
            emptySpaceItem.Name = "emptySpaceItem";
            emptySpaceItem.Size = new Size(160, 24);
            emptySpaceItem.TextSize = new Size(0, 0);
            // 
            // connectLayoutItem
            // 
            connectLayoutItem.Control = ConnectButton;
            connectLayoutItem.Location = new Point(419, 24);
            connectLayoutItem.MaxSize = new Size(100, 26);
            connectLayoutItem.MinSize = new Size(100, 26);
            connectLayoutItem.Name = "connectLayoutItem";
            connectLayoutItem.Size = new Size(100, 26);
            connectLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            connectLayoutItem.TextSize = new Size(0, 0);
            connectLayoutItem.TextVisible = false;
            // 
            // uploadLayoutItem
            // 
            uploadLayoutItem.Control = UploadButton;
            uploadLayoutItem.Location = new Point(311, 291);
            uploadLayoutItem.MaxSize = new Size(106, 26);
            uploadLayoutItem.MinSize = new Size(106, 26);
            uploadLayoutItem.Name = "uploadLayoutItem";
            uploadLayoutItem.Size = new Size(106, 26);
            uploadLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            uploadLayoutItem.TextSize = new Size(0, 0);
            uploadLayoutItem.TextVisible = false;
            // 
            // cancelLayoutItem
            // 
            cancelLayoutItem.Control = CancelUploadButton;
            cancelLayoutItem.Location = new Point(417, 291);
            cancelLayoutItem.MaxSize = new Size(102, 26);
            cancelLayoutItem.MinSize = new Size(102, 26);
            cancelLayoutItem.Name = "cancelLayoutItem";
            cancelLayoutItem.Size = new Size(102, 26);
            cancelLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            cancelLayoutItem.TextSize = new Size(0, 0);
            cancelLayoutItem.TextVisible = false;
            // 
            // schemaLayoutItem
            // 
            schemaLayoutItem.Control = LayoutEditSchema;
            schemaLayoutItem.Location = new Point(0, 291);
            schemaLayoutItem.Name = "schemaLayoutItem";
            schemaLayoutItem.Size = new Size(311, 26);
            schemaLayoutItem.Text = "Макет:";
            schemaLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            schemaLayoutItem.TextSize = new Size(43, 13);
            schemaLayoutItem.TextToControlDistance = 5;
            // 
            // labelControl
            // 
            labelControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelControl.Location = new Point(292, 8);
            labelControl.Name = "labelControl";
            labelControl.Size = new Size(4, 13);
            labelControl.TabIndex = 18;
            labelControl.Text = ":";
            // 
            // toolTipController
            // 
            toolTipController.AllowHtmlText = true;
            // 
            // UploadSchema
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CancelUploadButton;
            ClientSize = new Size(519, 317);
            Controls.Add(layoutControl);
            Controls.Add(labelControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UploadSchema";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Загрузка схемы на сервер";
            FormClosing += UploadSchema_FormClosing;
            Load += UploadSchema_Load;
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)popupMenu).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)UsersTreeList).EndInit();
            ((ISupportInitialize)imageCollection).EndInit();
            ((ISupportInitialize)PortSpinEdit.Properties).EndInit();
            ((ISupportInitialize)PasswordTextEdit.Properties).EndInit();
            ((ISupportInitialize)HostComboBoxEdit.Properties).EndInit();
            ((ISupportInitialize)LoginComboBoxEdit.Properties).EndInit();
            ((ISupportInitialize)LayoutEditSchema.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup).EndInit();
            ((ISupportInitialize)hostLayoutItem).EndInit();
            ((ISupportInitialize)portLayoutItem).EndInit();
            ((ISupportInitialize)loginLayoutItem).EndInit();
            ((ISupportInitialize)passwordLayoutItem).EndInit();
            ((ISupportInitialize)usersLayoutItem).EndInit();
            ((ISupportInitialize)emptySpaceItem).EndInit();
            ((ISupportInitialize)connectLayoutItem).EndInit();
            ((ISupportInitialize)uploadLayoutItem).EndInit();
            ((ISupportInitialize)cancelLayoutItem).EndInit();
            ((ISupportInitialize)schemaLayoutItem).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
