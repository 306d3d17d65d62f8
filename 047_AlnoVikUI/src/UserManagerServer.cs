/*
 * Lets an operator browse the user accounts held on an update server and save changes to them,
 * using DevExpress WinForms editors. LoadUsers opens a data loader for the Server host and port
 * through the shell's proxy provider. It waits for the caller's own record and the login list
 * together, then binds a UserItem array to userTree, and SelectedUser maps the focused node back
 * into that same array. Full user records then arrive in the background into usersByLogin, and the
 * tree is repainted on the UI thread. The save handler chooses between file upload and user saving
 * by the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;

using DataLoader;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AlnoVik.UI
{
    public partial class UserManagerServer : UserControl
    {
        private const string RoleNameKey = "AGNETRoleName";

        /// <summary>
        /// Supplies the proxy provider that LoadUsers wraps each new data loader with. LoadUsers
        /// dereferences it without a check, so it must be assigned before LoadUsers is called.
        /// </summary>
        public GarraTix.UI.IZennoDor shellProvider;

        private bool controlStateFlag;
        /// <summary>
        /// Tells whether loading finished. LoadUsers sets it false on entry and true only after the
        /// tree is bound, so it stays false whenever loading throws.
        /// </summary>
        public bool ControlState
        {
            set
            {
                // The value is copied to a local so the delegate below captures a fixed value
                // rather than the property argument.
                var newState = value;
                controlStateFlag = newState;
                // The flag is written directly and then again through Invoke. Invoke runs the
                // delegate synchronously on the thread that owns the control's handle, so the
                // setter needs a created handle and blocks until the UI thread runs it.
                this.Invoke(new Action(() =>
                {
                    controlStateFlag = newState;
                }));
            }

            get
            {
                return controlStateFlag;
            }
        }

        /// <summary>
        /// Host and Port of the update server. They are read each time LoadUsers creates a data
        /// loader, so changing them takes effect on the next load.
        /// </summary>
        public HostSetting Server;

        private IContainer components;
        private TreeList userTree;
        private SimpleButton closeButton;
        private SimpleButton cancelButton;
        private LayoutControl layoutControl;
        private SimpleButton weekScheduleButton;
        private TimeEdit activeToTime;
        private DateEdit activeToDate;
        private CheckEdit activeToCheck;
        private TimeEdit activeFromTime;
        private DateEdit activeFromDate;
        private CheckEdit activeFromCheck;
        private TextEdit loginEdit;
        private CheckEdit adminCheck;
        private CheckEdit rightCheckTwo;
        private CheckEdit rightCheckThree;
        private CheckEdit rightCheckFour;
        private CheckEdit noDeleteCheck;
        private TextEdit deleteNameEdit;
        private TextEdit hashEdit;
        private LayoutControlGroup detailsGroup;
        private SimpleButton addButton;
        private SimpleButton removeButton;
        private SimpleButton addAllButton;
        private SimpleButton clearButton;
        private TextEdit confirmPasswordEdit;
        private SimpleButton browseButton;
        private LayoutControlItem loginItem;
        private LayoutControlItem passwordItem;
        private TextEdit loginEdit2;
        private TextEdit passwordEdit;
        private LayoutControlGroup credentialsGroup;
        private LayoutControlItem userNameItem;
        private LayoutControlItem confirmPasswordItem;
        private DXValidationProvider validationProvider;
        private SimpleButton refreshButton;
        private LayoutControlItem refreshItem;
        private GridControl deviceGrid;
        private GridView commonFilesView;
        private GridControl assignedDeviceGrid;
        private GridView userFilesView;
        private GridColumn commonFileColumn;
        private GridColumn userFileColumn;
        private LayoutControlItem commonFilesItem;
        private LayoutControlItem userFilesItem;
        private LayoutControlItem filesButtonsItem;
        private LayoutControlItem filesItemFour;
        private LayoutControlItem filesItemFive;
        private LayoutControlItem filesItemSix;
        private LayoutControlItem filesItemSeven;
        private LayoutControlItem filesItemEight;
        private LayoutControlItem filesItemNine;
        private LayoutControlGroup filesGroup;
        private LayoutControlItem filesItemTen;
        private LayoutControlItem filesItemEleven;
        private LayoutControlItem filesItemTwelve;
        private LayoutControlItem filesItemThirteen;
        private LayoutControlItem filesItemFourteen;
        private LayoutControlItem filesItemFifteen;
        private LayoutControlItem filesItemSixteen;
        private LayoutControlItem filesItemSeventeen;
        private LayoutControlItem filesItemEighteen;
        private GridColumn selectedColumn;
        private RepositoryItemCheckEdit selectedCheckRepository;
        public LayoutControlGroup groupINFO_CAPTION;
        private SimpleButton infoButton;
        private LayoutControlItem infoItem;
        private TabbedControlGroup tabGroup;
        private LayoutControlGroup generalTabGroup;
        private LayoutControlGroup detailsPage;
        private TreeList fileTree;
        private LayoutControlItem rightsTreeItem;
        private TreeListColumn rightsNameColumn;
        private TreeListColumn rightsValueColumn;
        private TreeListColumn rightsExtraColumn;
        private TreeListColumn nameColumn;
        private RepositoryItemCheckEdit rightsCheckRepository;
        private ImageCollection imageCollection;
        private SimpleButton exportButton;
        private LayoutControlItem exportItem;
        private OpenFileDialog openFileDialog;
        private TreeListColumn importColumn;
        private GridColumn importGridColumn;
        private TreeListColumn importTreeColumn;
        private TreeListColumn importFlagColumn;
        private TextEdit domainEdit;
        private LayoutControlItem searchItem;
        private LayoutControlGroup searchGroup;
        private LayoutControlItem searchResultItem;
        private LayoutControlItem searchFilterItem;
        private LayoutControlItem searchSortItem;
        private LayoutControlItem searchCountItem;
        private LayoutControlItem searchStatusItem;
        private LayoutControlItem searchPagerItem;
        private GridColumn deviceCountColumn;
        private GridColumn gridColumnTwo;
        private GridColumn gridColumnThree;
        private EmptySpaceItem spacerItem;
        private TreeListColumn treeColumnOne;
        private ProgressBarControl progressBar;
        private LayoutControlItem progressItem;
        private CheckEdit activeCheck;
        private LayoutControlItem activeItem;
        private GridColumn gridColumnFour;
        private RepositoryItemButtonEdit browseEditRepository;
        private SaveFileDialog saveFileDialog;
        private EmptySpaceItem spacerItemTwo;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem addBarItem;
        private BarButtonItem deleteBarItem;
        private PopupMenu contextMenu;
        private BarButtonItem downloadBarItem;
        private BarButtonItem collapseBarItem;
        private BarButtonItem renameBarItem;
        private BarButtonItem deleteBarItem2;
        private BarButtonItem copyBarItem;
        private BarButtonItem pasteBarItem;
        private PopupMenu gridContextMenu;
        private TreeListColumn countColumn;
        private SimpleButton resetButton;
        private LayoutControlItem resetItem;
        private EmptySpaceItem spacerItemThree;
        private SimpleButton closeButton2;
        private LayoutControlItem closeItem;
        private LabelControl headerLabel;
        private LabelControl subHeaderLabel;
        private CheckEdit permissionCheckOne;
        private CheckEdit permissionCheckTwo;
        private CheckEdit permissionCheckThree;
        private CheckEdit permissionCheckFour;
        private CheckEdit permissionCheckFive;
        private CheckEdit permissionCheckSix;
        private CheckEdit permissionCheckSeven;
        private CheckEdit permissionCheckEight;
        private CheckEdit permissionCheckNine;
        private CheckEdit permissionCheckTen;
        private LayoutControlGroup detailsLayoutGroup;
        private LayoutControlItem permissionItemOne;
        private LayoutControlItem permissionItemTwo;
        private LayoutControlItem permissionItemThree;
        private LayoutControlItem permissionItemFour;
        private LayoutControlItem permissionItemFive;
        private LayoutControlItem permissionItemSix;
        private LayoutControlItem permissionItemSeven;
        private LayoutControlItem permissionItemEight;
        private LayoutControlItem permissionItemNine;
        private LayoutControlItem permissionItemTen;
        private LayoutControlItem permissionItemEleven;
        private LayoutControlItem permissionItemTwelve;
        private EmptySpaceItem permissionSpacer;
        private LabelControl permissionLabelOne;
        private LabelControl permissionLabelTwo;
        private LabelControl permissionLabelThree;
        private LabelControl permissionLabelFour;
        private LabelControl permissionLabelFive;
        private LayoutControlItem permissionItemThirteen;
        private LayoutControlItem permissionItemFourteen;
        private LayoutControlItem permissionItemFifteen;
        private LayoutControlItem permissionItemSixteen;
        private LayoutControlItem permissionItemSeventeen;
        private LabelControl permissionLabelSix;
        private CheckEdit adminCheck2;
        private CheckEdit guestCheck;
        private LayoutControlItem adminItem;
        private LayoutControlItem guestItem;
        private LayoutControlItem roleItem;
        private EmptySpaceItem roleSpacer;
        private LabelControl roleLabel;
        private CheckEdit roleCheckOne;
        private CheckEdit roleCheckTwo;
        private LayoutControlItem roleItemOne;
        private LayoutControlItem roleItemTwo;
        private LayoutControlItem roleItemThree;
        private EmptySpaceItem roleSpacerTwo;
        private LabelControl roleLabelTwo;
        private LayoutControlItem roleItemFour;
        private LookUpEdit fileSourceLookUp;
        private LayoutControlItem roleLookUpItem;
        private TreeListColumn actionColumn;
        private FolderBrowserDialog folderBrowserDialog;
        private GridColumn roleGridColumnOne;
        private GridColumn roleGridColumnTwo;

        /// <summary>
        /// Uses the focused node's Id as an index into the array bound as DataSource. For example,
        /// focusing the node with Id 2 returns users[2]. It returns null when no UserItem array is
        /// bound, when nothing is focused, or when the Id is negative.
        /// </summary>
        private UserItem SelectedUser
        {
            get
            {
                UserItem[] users = userTree.DataSource as UserItem[];
                if (users == null || userTree.FocusedNode == null || userTree.FocusedNode.Id < 0)
                {
                    return null;
                }

                return users[userTree.FocusedNode.Id];
            }
        }

        /// <summary>
        /// User-facing messages tagged with the Translatable attribute. StrServerError is the
        /// prefix of both error boxes in LoadUsers, followed by a newline and the exception
        /// message.
        /// </summary>
        [TranslatableAttribute]
        public string StrUserNotFound = "Пользователь с таким логином не найден.";
        [TranslatableAttribute]
        public string StrServerError = "Ошибка подключения к серверу обновлений.";
        [TranslatableAttribute]
        public string StrDeleteUserQuery = "Вы действительно хотите удалить этого пользователя?";
        [TranslatableAttribute]
        public string StrDeleteError = "Ошибка удаления пользователя.";
        [TranslatableAttribute]
        public string StrSavingError = "Ошибка сохранения данных.";
        [TranslatableAttribute]
        public string StrSavingOK = "Данные успешно сохранены.";
        [TranslatableAttribute]
        public  string StrPassMismatched = "Неправильный пароль!";
        [TranslatableAttribute]
        public  string StrCommonFiles = "Общие настройки";
        [TranslatableAttribute]
        public  string StrUserFiles = "Пользовательские настройки";
        [TranslatableAttribute]
        public string StrUsers = "Пользователи";
        [TranslatableAttribute]
        public string StrOldServer = "Данный сервер обновлений устарел.";
        [TranslatableAttribute]
        public string StrCancel = "Отмена";
        [Translatable]
        public string StrInvalidResponse = "Получен некорректный ответ сервера.";
        [Translatable]
        public string StrLoadingFile = "Загрузка файла:";
        [Translatable]
        public string StrCantReadFileList = "Невозможно разобрать список файлов:";
        [Translatable]
        public string StrSelected = "Выбрать";
        [Translatable]
        public string StrAddAll = "Включить все";
        [Translatable]
        public string StrRemoveAll = "Отключить все";
        [Translatable]
        public string StrDownloadFile = "Скачать файл...";
        [Translatable]
        public string StrDeviceMatrix = "Привязка Датчиков к Устройствам";
        [Translatable]
        public  string StrSourceUserFiles = "Пользовательские настройки";
        [Translatable]
        public string StrSourceDevOutbound = "Исходящие телеграммы Инженерной Панели (\"Команды Устройствам\")";
        [Translatable]
        public string StrSourceDevInbound = "Входящие телеграммы Инженерной Панели (\"Статусы Устройств\")";
        [Translatable]
        public string StrSourcePhoto = "Фотографии";
        [Translatable]
        public string StrSourceConf = "Конфигурация";
        private string defaultTitle = "Ответственное лицо";
        private Dictionary<CheckEdit, UserRights> rightCheckMap = new Dictionary<CheckEdit, UserRights>();
        /// <summary>
        /// Full user records keyed by login. OnUsersLoaded replaces the whole dictionary rather
        /// than filling it, so readers see either the old map or the new one, never a partly built
        /// one.
        /// </summary>
        private Dictionary<string, ResponseUser> usersByLogin = new Dictionary<string, ResponseUser>();
        private string searchText = "";
        private readonly Version clientVersion = new Version(5, 2, 5, 0);
        /// <summary>
        /// Replaced on every LoadUsers call. Each replacement is built from the current Server and
        /// credential editors.
        /// </summary>
        private DataLoader.IDataLoader dataLoader;
        private readonly ManualResetEvent readyEvent = new ManualResetEvent(false);
        /// <summary>
        /// Serials of the record returned first for the calling account in LoadUsers.
        /// </summary>
        private int[] selectedSerials;
        /// <summary>
        /// DodgerBlue at alpha 128 of 255, which is about half transparent.
        /// </summary>
        private readonly Color changedRowColor = Color.FromArgb(128, Color.DodgerBlue);

        /// <summary>
        /// Labels for the server capability summary. Unlike the texts above, they carry no
        /// Translatable attribute.
        /// </summary>
        public string StrVersion = "Версия сервера:";
        public string StrSupportCompression = "Поддержка сжатия файлов:";
        public string StrSupportProperties = "Поддержка доп. настроек анкет:";
        public string StrSupportKeepAlive = "Режим длинного соединения:";
        public string StrUnknown = "неизвестна";
        public string StrYes = "Да";
        public string StrNo = "Да";

        /// <summary>
        /// Only builds the designer controls. No server request happens until LoadUsers is called.
        /// </summary>
        public UserManagerServer()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Blocks the calling thread until the caller's record and the login list arrive, then
        /// binds the tree. The version query and the full-record fetch finish later in the
        /// background. On any error a message box is shown and ControlState stays false. An error
        /// thrown before the tree is bound also leaves the refresh button disabled.
        /// </summary>
        internal void LoadUsers()
        {
            ControlState = false;
            try
            {
                refreshButton.Enabled = false;

                // A new loader for the current server version is created from the Server host and
                // port and the texts of passwordEdit and loginEdit2. It is then wrapped by the
                // proxy provider for the update-server target.
                dataLoader = shellProvider.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.Current, Server.Host, Server.Port, passwordEdit.Text, loginEdit2.Text, false), ProxyTarget.UpdateServer);
                // The user and login requests, and the version request below, all start before any
                // wait, so they run concurrently.
                var userTask = dataLoader.GetUserAsync(new[] { passwordEdit.Text });
                Task<IEnumerable<string>> loginTask = dataLoader.GetUsersAsync(CancellationToken.None);
                // The version reply is handled in a continuation that LoadUsers never waits for,
                // so it may arrive after the tree is already bound.
                dataLoader.GetServerVersionAsync().ContinueWith(versionTask => OnServerVersionReceived(versionTask));
                // WaitAll rethrows any failure of either task as an AggregateException, which the
                // first catch reports through its inner exception.
                Task.WaitAll(userTask, loginTask);
                // First() throws when the server returns no record for the requested login. That
                // exception is not an AggregateException, so it reaches the general catch.
                selectedSerials = userTask.Result.First().Serials;
                var logins = loginTask.Result.ToArray();

                // When the caller's first record has the Admin flag, the root is the login taken
                // from resource string 20488. Otherwise the root is the passwordEdit text that was
                // used for the request.
                string rootLogin = userTask.Result.First().Rights.HasFlag(UserRights.Admin)
                    ? ResourceStrings.GetString(20488)
                    : passwordEdit.Text;

                IEnumerable<UserItem> users;
                // If the root login is absent from the server list, a root item captioned StrUsers
                // with an empty ParentLogin is added. For example, logins {a, b} with root c give
                // a, b and c. Union also drops any items that compare equal.
                if (!logins.Contains(rootLogin))
                {
                    users = (from x in logins
                             select new UserItem
                             {
                                 Login = x
                             }).Union(new[] { new UserItem(StrUsers) { Login = rootLogin, ParentLogin = "" } });
                }
                else
                {
                    users = from x in logins
                            select new UserItem
                            {
                                Login = x
                            };
                }

                // Materialised once, so node Pelrimex used by SelectedUser index a fixed array.
                UserItem[] userList = users.ToArray();

                // Clearing the source first drops the old nodes before the new array is bound, so
                // node Ids restart for the new array.
                userTree.DataSource = null;
                userTree.DataSource = userList;
                refreshButton.Enabled = true;

                // Full records for every listed login are fetched without blocking. The
                // continuation only fills usersByLogin and repaints, because the nodes already
                // exist.
                var task = dataLoader.GetUserAsync(logins);
                task.ContinueWith(tasks => OnUsersLoaded(tasks));

                // Focus moves to the first node only when the server listed at least one login.
                // With an empty list the tree still holds the added root item, but the details are
                // cleared instead of being focused.
                if (logins.Any())
                {
                    userTree.SetFocusedNode(userTree.Nodes[0]);
                }
                else
                {
                    ResetFields();
                }

                ControlState = true;
                editorLoaded = false;
            }
            catch (AggregateException ex1)
            {
                // InnerException is the first failure collected by WaitAll. Any further failures
                // are not shown.
                XtraMessageBox.Show($"{StrServerError}{Environment.NewLine}{ex1.InnerException.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show($"{StrServerError}{Environment.NewLine}{ex.Message}", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs as the continuation of the full-record fetch, off the UI thread. It swaps in the
        /// new dictionary first and only then asks the UI thread to repaint userTree, so the
        /// repaint reads the new records.
        /// </summary>
        private void OnUsersLoaded(Task<IEnumerable<ResponseUser>> task)
        {
            if (task.IsCanceled || task.IsFaulted)
            {
                // A failed or cancelled fetch leaves an empty map instead of the previous records.
                usersByLogin = new Dictionary<string, ResponseUser>();
            }
            else
            {
                // ToDictionary throws if two records share a login. The exception then ends this
                // continuation before the repaint.
                usersByLogin = task.Result.ToDictionary(x => x.Login, x => x);
            }

            // Invoke throws if the control's handle is gone by the time the records arrive. The
            // empty catch ignores that, so a closed control is simply not repainted.
            try
            {
                this.Invoke(new Action(userTree.Invalidate));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the login, password, name, date and time editors, both device grids, and the Tag
        /// values on hashEdit and weekScheduleButton. This way nothing from the previously shown
        /// user remains. LoadUsers calls it when the server lists no logins.
        /// </summary>
        private void ResetFields()
        {
            deleteNameEdit.EditValue = null;
            hashEdit.EditValue = null;
            confirmPasswordEdit.EditValue = null;
            loginEdit.EditValue = null;
            activeFromDate.EditValue = null;
            activeToDate.EditValue = null;
            activeFromTime.EditValue = null;
            activeToTime.EditValue = null;
            hashEdit.Tag = null;
            deviceGrid.DataSource = null;
            assignedDeviceGrid.DataSource = null;
            weekScheduleButton.Tag = null;
        }

        /// <summary>
        /// The save button writes to the server: on the details page it uploads and deletes files,
        /// on every other tab it saves the user record.
        /// </summary>
        void OnSaveClick(object sender, EventArgs e)
        {
            // The selected tab is compared by reference with detailsPage. A null selection or any
            // other page goes to SaveUser.
            if ((tabGroup.SelectedTabPage as LayoutControlGroup) == detailsPage)
            {
                this.UploadAndDeleteFiles();
            }
            else
            {
                this.SaveUser();
            }
        }
    }
}
