/*
 * Manages user accounts and per-user files on a remote server through an IDataLoader, shown as a
 * WinForms control. BindHost builds the loader from hostSetting and the server credentials, then
 * fetches the logged-in user and the user list in parallel and fills usersTree. After that it
 * loads every user's properties in the background, and ResponseRead binds them on the UI thread.
 * The Save and Connect handlers branch on the selected tab: on the files tab they upload, delete
 * or list files, otherwise they save user properties or reconnect. Background continuations reach
 * the UI through Invoke, and transferEvent gates the upload progress callback. shell and
 * hostSetting must be assigned before BindHost runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using GarraTix.Classes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using GarraTix;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AlnoVik
{
  public partial class UserManagerServer : UserControl
  {
    #region General
    public UserManagerServer()
    {
      InitializeComponent();
    }
    #endregion

    #region Const
    /// <summary>
    /// Column field passed to FindNodeByFieldValue with a login. SaveUserProps decides between
    /// update and insert by whether some node holds that login in this field.
    /// </summary>
    private const string RoleNameField = "AGNETRoleName";
    #endregion

    #region Controls
    private IContainer components;
    private TreeList usersTree;
    private SimpleButton simpleButton1;
    private SimpleButton simpleButton2;
    private LayoutControl layoutControl1;
    private SimpleButton simpleButton3;
    private TimeEdit timeEdit1;
    private DateEdit dateEdit1;
    private CheckEdit checkEdit1;
    private TimeEdit timeEdit2;
    private DateEdit dateEdit2;
    private CheckEdit checkEdit2;
    private TextEdit nameEdit;
    private CheckEdit checkEdit3;
    private CheckEdit checkEdit4;
    private CheckEdit checkEdit5;
    private CheckEdit checkEdit6;
    private CheckEdit checkEdit7;
    private TextEdit loginEdit;
    private TextEdit passwordEdit;
    private LayoutControlGroup layoutControlGroup1;
    private SimpleButton simpleButton4;
    private SimpleButton simpleButton5;
    private SimpleButton simpleButton6;
    private SimpleButton simpleButton7;
    private TextEdit passwordConfirmEdit;
    private SimpleButton simpleButton8;
    private LayoutControlItem layoutControlItem1;
    private LayoutControlItem layoutControlItem2;
    private TextEdit serverPasswordEdit;
    private TextEdit serverLoginEdit;
    private LayoutControlGroup layoutControlGroup2;
    private LayoutControlItem layoutControlItem3;
    private LayoutControlItem layoutControlItem4;
    private DXValidationProvider validationProvider;
    private SimpleButton simpleButton9;
    private LayoutControlItem layoutControlItem5;
    private GridControl gridControl1;
    private GridView gridView1;
    private GridControl gridControl2;
    private GridView gridView2;
    private GridColumn gridColumn1;
    private GridColumn gridColumn2;
    private LayoutControlItem layoutControlItem6;
    private LayoutControlItem layoutControlItem7;
    private LayoutControlItem layoutControlItem8;
    private LayoutControlItem layoutControlItem9;
    private LayoutControlItem layoutControlItem10;
    private LayoutControlItem layoutControlItem11;
    private LayoutControlItem layoutControlItem12;
    private LayoutControlItem layoutControlItem13;
    private LayoutControlItem layoutControlItem14;
    private LayoutControlGroup layoutControlGroup3;
    private LayoutControlItem layoutControlItem15;
    private LayoutControlItem layoutControlItem16;
    private LayoutControlItem layoutControlItem17;
    private LayoutControlItem layoutControlItem18;
    private LayoutControlItem layoutControlItem19;
    private LayoutControlItem layoutControlItem20;
    private LayoutControlItem layoutControlItem21;
    private LayoutControlItem layoutControlItem22;
    private LayoutControlItem layoutControlItem23;
    private GridColumn gridColumn3;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    public LayoutControlGroup groupINFO_CAPTION;
    private SimpleButton simpleButton10;
    private LayoutControlItem layoutControlItem24;
    private TabbedControlGroup tabbedControlGroup1;
    private LayoutControlGroup layoutControlGroup4;
    private LayoutControlGroup filesGroup;
    private TreeList filesTree;
    private LayoutControlItem layoutControlItem25;
    private TreeListColumn treeListColumn1;
    private TreeListColumn treeListColumn2;
    private TreeListColumn treeListColumn3;
    private TreeListColumn treeListColumn4;
    private RepositoryItemCheckEdit repositoryItemCheckEdit2;
    private ImageCollection imageCollection1;
    private SimpleButton simpleButton11;
    private LayoutControlItem layoutControlItem26;
    private OpenFileDialog openFileDialog1;
    private TreeListColumn treeListColumn5;
    private GridColumn gridColumn4;
    private TreeListColumn treeListColumn6;
    private TreeListColumn treeListColumn7;
    private TextEdit textEdit1;
    private LayoutControlItem layoutControlItem27;
    private LayoutControlGroup layoutControlGroup5;
    private LayoutControlItem layoutControlItem28;
    private LayoutControlItem layoutControlItem29;
    private LayoutControlItem layoutControlItem30;
    private LayoutControlItem layoutControlItem31;
    private LayoutControlItem layoutControlItem32;
    private LayoutControlItem layoutControlItem33;
    private GridColumn gridColumn5;
    private GridColumn gridColumn6;
    private GridColumn gridColumn7;
    private EmptySpaceItem emptySpaceItem1;
    private TreeListColumn treeListColumn8;
    private ProgressBarControl progressBar;
    private LayoutControlItem layoutControlItem34;
    private CheckEdit checkEdit8;
    private LayoutControlItem layoutControlItem35;
    private GridColumn gridColumn8;
    private RepositoryItemButtonEdit repositoryItemButtonEdit1;
    private SaveFileDialog saveFileDialog1;
    private EmptySpaceItem emptySpaceItem2;
    private BarManager barManager1;
    private BarDockControl barDockControl1;
    private BarDockControl barDockControl2;
    private BarDockControl barDockControl3;
    private BarDockControl barDockControl4;
    private BarButtonItem barButtonItem1;
    private BarButtonItem barButtonItem2;
    private PopupMenu popupMenu1;
    private BarButtonItem barButtonItem3;
    private BarButtonItem barButtonItem4;
    private BarButtonItem barButtonItem5;
    private BarButtonItem barButtonItem6;
    private BarButtonItem barButtonItem7;
    private BarButtonItem barButtonItem8;
    private PopupMenu popupMenu2;
    private TreeListColumn treeListColumn9;
    private SimpleButton simpleButton12;
    private LayoutControlItem layoutControlItem36;
    private EmptySpaceItem emptySpaceItem3;
    private SimpleButton simpleButton13;
    private LayoutControlItem layoutControlItem37;
    private LabelControl labelControl1;
    private LabelControl labelControl2;
    private CheckEdit checkEdit9;
    private CheckEdit checkEdit10;
    private CheckEdit checkEdit11;
    private CheckEdit checkEdit12;
    private CheckEdit checkEdit13;
    private CheckEdit checkEdit14;
    private CheckEdit checkEdit15;
    private CheckEdit checkEdit16;
    private CheckEdit checkEdit17;
    private CheckEdit checkEdit18;
    private LayoutControlGroup layoutControlGroup6;
    private LayoutControlItem layoutControlItem38;
    private LayoutControlItem layoutControlItem39;
    private LayoutControlItem layoutControlItem40;
    private LayoutControlItem layoutControlItem41;
    private LayoutControlItem layoutControlItem42;
    private LayoutControlItem layoutControlItem43;
    private LayoutControlItem layoutControlItem44;
    private LayoutControlItem layoutControlItem45;
    private LayoutControlItem layoutControlItem46;
    private LayoutControlItem layoutControlItem47;
    private LayoutControlItem layoutControlItem48;
    private LayoutControlItem layoutControlItem49;
    private EmptySpaceItem emptySpaceItem4;
    private LabelControl labelControl3;
    private LabelControl labelControl4;
    private LabelControl labelControl5;
    private LabelControl labelControl6;
    private LabelControl labelControl7;
    private LayoutControlItem layoutControlItem50;
    private LayoutControlItem layoutControlItem51;
    private LayoutControlItem layoutControlItem52;
    private LayoutControlItem layoutControlItem53;
    private LayoutControlItem layoutControlItem54;
    private LabelControl labelControl8;
    private CheckEdit checkEdit19;
    private CheckEdit checkEdit20;
    private LayoutControlItem layoutControlItem55;
    private LayoutControlItem layoutControlItem56;
    private LayoutControlItem layoutControlItem57;
    private EmptySpaceItem emptySpaceItem5;
    private LabelControl labelControl9;
    private CheckEdit checkEdit21;
    private CheckEdit checkEdit22;
    private LayoutControlItem layoutControlItem58;
    private LayoutControlItem layoutControlItem59;
    private LayoutControlItem layoutControlItem60;
    private EmptySpaceItem emptySpaceItem6;
    private LabelControl labelControl10;
    private LayoutControlItem layoutControlItem61;
    private LookUpEdit lookUpEdit1;
    private LayoutControlItem layoutControlItem62;
    private TreeListColumn treeListColumn10;
    private FolderBrowserDialog folderBrowserDialog1;
    private GridColumn gridColumn9;
    private GridColumn gridColumn10;
    #endregion

    #region private
    /// <summary>
    /// When a file item's Extension equals this value, the server name is the bare user name. For
    /// example, Name "u1" with Extension "cfg" gives "u1.cfg", but with "*" gives "u1".
    /// </summary>
    private string anyExtension = "*";
    private DataLoader.IDataLoader dataLoader;

    /// <summary>
    /// Set in BindHost from the Serials of the first record returned for the server login.
    /// </summary>
    private int[] serials;
    private System.Collections.Generic.Dictionary<DevExpress.XtraEditors.CheckEdit, DataLoader.UserRights> rightsChecks = new System.Collections.Generic.Dictionary<DevExpress.XtraEditors.CheckEdit, DataLoader.UserRights>();

    /// <summary>
    /// Keyed by login and replaced as a whole by ResponseRead; it is empty after a failed or
    /// cancelled property load.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, DataLoader.ResponseUser> userProps = new System.Collections.Generic.Dictionary<string, DataLoader.ResponseUser>();
    /// <summary>
    /// Holds layoutControlItem1's caption while that item shows StrCancel, so that setting
    /// LoginEnabled to true can put it back.
    /// </summary>
    private string savedCaption = "";

    private readonly System.Version minServerVersion = new System.Version(5, 2, 5, 0);

    /// <summary>
    /// Created unsignalled. SaveFiles resets it before an upload, LoadFileList sets it, and each
    /// upload progress callback waits up to 100 ms on it, returning false to PutFileAsync while it
    /// is unset.
    /// </summary>
    private readonly ManualResetEvent transferEvent = new ManualResetEvent(false);
    /// <summary>
    /// DodgerBlue at alpha 128, so the colour is half transparent.
    /// </summary>
    private readonly Color highlightColor = System.Drawing.Color.FromArgb(128, System.Drawing.Color.DodgerBlue);

    /// <summary>
    /// User-facing texts with default Russian wording, marked [Translatable]. The texts with {0}
    /// are format strings: StrDeleteUserQuery takes the user, StrLoadingFile and StrDownloadFile
    /// take a file.
    /// </summary>
    [Translatable]
    public string StrUserNotFound = "Не найден пользователь";

    [Translatable]
    public string StrServerError = "Ошибка при обращении к серверу";
    [Translatable]
    public string StrDeleteUserQuery = "Вы действительно хотите удалить пользователя " + Environment.NewLine + "{0}?";

    [Translatable]
    public string StrDeleteError = "Ошибка при удалении";

    [Translatable]
    public string StrSavingError = "Ошибка сохранения";

    [Translatable]
    public string StrSavingOK = "Параметры успешно сохранены";

    [Translatable]
    public string StrPassMismatched = "Пароли не совпадают";

    [Translatable]
    public string StrCommonFiles = "Общие файлы";

    [Translatable]
    public string StrUserFiles = "Файлы пользователя";

    [Translatable]
    public string StrUsers = "Пользователи";

    [Translatable]
    public string StrOldServer = "Работает более старая версия сервера";

    [Translatable]
    public string StrCancel = "Отмена";

    [Translatable]
    public string StrInvalidResponse = "Невалидный ответ от сервера";

    [Translatable]
    public string StrLoadingFile = "Загрузка {0}";

    [Translatable]
    public string StrCantReadFileList = "Не удалось получить список доступных файлов с сервера.";

    [Translatable]
    public string StrSelected = "Выбрано";

    [Translatable]
    public string StrAddAll = "Выбрать все";

    [Translatable]
    public string StrRemoveAll = "Отменить выбор";

    [Translatable]
    public string StrDownloadFile = "Загрузить {0} из сервера";

    [Translatable]
    public string StrDeviceMatrix = "Матрица устройств";

    [Translatable] public string StrSourceUserFiles = "Файлы пользователя";

    [Translatable] public string StrSourceDevOutbound = "Устройства по умолчанию";

    [Translatable] public string StrSourceDevInbound = "Устройства автоматического поиска по умолчанию";

    [Translatable] public string StrSourcePhoto = "Фото";

    [Translatable] public string StrSourceConf = "Конфигурация";

    public string StrVersion = "Версия";
    public string StrSupportCompression = "Поддержка компресси";
    public string StrSupportProperties = "Поддержка атрибутов";
    public string StrSupportKeepAlive = "Поддержка постоянных соединений";
    public string StrUnknown = "Неизвестно";
    public string StrYes = "Да";
    public string StrNo = "Нет";

    #endregion

    #region Privates
    /// <summary>
    /// Write-only. Invoke runs the body on the UI thread and blocks the caller until it finishes.
    /// Disabling stores the current caption and shows StrCancel; enabling restores the stored
    /// caption.
    /// </summary>
    private bool LoginEnabled
    {
      set
      {
        Invoke(new Action(() =>
        {
          layoutControlGroup1.Enabled = value;
          if(value)
          {
            layoutControlItem1.Text = savedCaption;
          }
          else
          {
            savedCaption = layoutControlItem1.Text;
            layoutControlItem1.Text = StrCancel;
          }
        }));
      }
    }

    /// <summary>
    /// The backing field is set before the UI update. When connected, the server login and password
    /// items (layoutControlItem3/4) become visible, simpleButton8 is hidden, and
    /// layoutControlGroup2 and the tabs are enabled; disconnecting reverses each of these.
    /// </summary>
    internal bool Connected
    {
      get
      {
        return connected;
      }
      set
      {
        connected = value;
        Invoke(new Action(() => {
          var visibility = value ? LayoutVisibility.Always : LayoutVisibility.Never;
          layoutControlItem3.Visibility = layoutControlItem4.Visibility = visibility;
          simpleButton8.Visible = !value;
          layoutControlGroup2.Enabled = value;
          tabbedControlGroup1.Enabled = value;
        }));
      }
    }

    /// <summary>
    /// Indexes the bound UserItem array by the focused node's Id, so it relies on Id matching the
    /// item's position in that array. It returns null when the data source is not a UserItem[], no
    /// node is focused, or the Id is negative.
    /// </summary>
    UserItem SelectedUser { get {
        var x = usersTree.DataSource as UserItem[];
        return (x == null || usersTree.FocusedNode == null || usersTree.FocusedNode.Id < 0)? null : x[usersTree.FocusedNode.Id];
      } }

    /// <summary>
    /// Supplies ProxyProvider, which BindHost uses to wrap the new data loader.
    /// </summary>
    internal IZennoDor shell;

    bool flag;

    bool connected;

    /// <summary>
    /// Supplies Host and Port for the connection made in BindHost.
    /// </summary>
    internal HostSetting hostSetting;
    #endregion

    /// <summary>
    /// Runs on the UI thread and blocks it in Task.WaitAll until both user requests finish.
    /// Connected is cleared first, so the tabs and layoutControlGroup2 stay disabled unless every
    /// step succeeds. Any failure leaves the control disconnected and shows StrServerError.
    /// </summary>
    internal void BindHost()
    {
      Connected = false;
      try
      {
        simpleButton9.Enabled = false;
        // The loader authenticates with serverLoginEdit/serverPasswordEdit, not with the user
        // being edited, and is routed through the shell proxy with target UMRA.
        dataLoader = shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.AutoGRAPH, hostSetting.Host, hostSetting.Port, serverLoginEdit.Text, serverPasswordEdit.Text, false), GarraTix.ProxyTarget.UMRA);
        // Both requests start before either is awaited, so they run concurrently.
        var userTask = dataLoader.GetUserAsync(new[] { serverLoginEdit.Text });
        var usersTask = dataLoader.GetUsersAsync(System.Threading.CancellationToken.None);

        // Not included in the wait: the version reply is handled later by ResponseReadVersion.
        var getversionTask = dataLoader.GetServerVersionAsync().ContinueWith(ResponseReadVersion);

        Task.WaitAll(userTask, usersTask);
        // First() assumes the server returned at least one record for the server login. Faults
        // from the wait arrive as AggregateException and land in the first catch.
        serials = userTask.Result.First().Serials;
        var users = usersTask.Result.ToArray();
        string serveradmin;
        // A non-administrator sees themselves as the root login, and an administrator gets "*".
        if (!userTask.Result.First().Rights.HasFlag(UserRights.Administrator))
          serveradmin = serverLoginEdit.Text;
        else
          serveradmin = "*";

        // When the list lacks serveradmin, one extra item captioned StrUsers with that login is
        // appended. For example, non-admin "op1" with users ["a","b"] yields three items, the last
        // with Login "op1". Every item gets ParentLogin "".
        UserItem[] users2 = users.Contains(serveradmin) ? users.Select(_ => new UserItem(_) { ParentLogin = "" }).ToArray() : users.Select(_ => new UserItem(_) { ParentLogin = "" }).Union(new[] { new UserItem(StrUsers) { Login = serveradmin, ParentLogin = "" } }).ToArray();
        // Clearing the source first drops the old nodes before the new array is bound.
        usersTree.DataSource = null;
        usersTree.DataSource = users2;
        simpleButton9.Enabled = true;
        
        // Properties for all listed users load in the background; ResponseRead handles the reply
        // on a pool thread.
        var loadprops = dataLoader.GetUserAsync(users).ContinueWith(ResponseRead);

        // This tests the server list, not users2, so an empty list clears the editors even though
        // the extra StrUsers item is still bound.
        if (users.Any())
        {
          usersTree.SetFocusedNode(usersTree.Nodes[0]);
        }
        else
          unbind();
        // On success the connection UI is enabled, and LoginEnabled = false disables
        // layoutControlGroup1 and turns layoutControlItem1's caption into StrCancel.
        Connected = true;
        LoginEnabled = false;
      }
      catch (AggregateException ex)
      {
        // WaitAll wraps faults in AggregateException, so only the first inner exception's message
        // is shown.
        var result = XtraMessageBox.Show(StrServerError + Environment.NewLine + ex.InnerException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception ex)
      {
        var result = XtraMessageBox.Show(StrServerError + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Continuation of the bulk property request, running off the UI thread. A cancelled or faulted
    /// request leaves an empty map and skips LateBind.
    /// </summary>
    private void ResponseRead(Task<IEnumerable<ResponseUser>> task)
    {
      if (task.IsCanceled || task.IsFaulted)
      {
        userProps = new Dictionary<string, ResponseUser>();
        return;
      }

      // ToDictionary throws on a duplicate login; that exception faults this continuation's task
      // rather than reaching any handler here.
      userProps = task.Result.ToDictionary(response => response.Login, response => response);
      try
      {
        // LateBind runs on the UI thread. The empty catch ignores any Invoke failure, such as when
        // the control's handle no longer exists.
        Invoke(new Action(LateBind));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Clears every user editor and both grids. A null passwordEdit.Tag makes the next
    /// SaveUserProps require the password and confirmation fields to validate.
    /// </summary>
    private void unbind()
    {
      var temp1 = loginEdit.EditValue =
      passwordEdit.EditValue = passwordConfirmEdit.EditValue = nameEdit.EditValue =
        dateEdit2.EditValue =
          dateEdit1.EditValue =
            timeEdit2.EditValue =
              timeEdit1.EditValue = null;
      gridControl1.DataSource =
        gridControl2.DataSource =
          null;
      passwordEdit.Tag = null;
      simpleButton3.Tag = null;
      
    }

    /// <summary>
    /// Save acts on files when the files tab is selected and on user properties otherwise.
    /// </summary>
    private void Save_Click(object sender, EventArgs e)
    {
      if ((tabbedControlGroup1).SelectedTabPage == filesGroup)
        SaveFiles();
      else
        SaveUserProps();
    }

    #region Save Props

    /// <summary>
    /// The login must always validate. Password and confirmation are validated only when
    /// passwordEdit.Tag is null.
    /// </summary>
    private void SaveUserProps()
    {
      if (!validationProvider.Validate(this.loginEdit)) return;
      if (passwordEdit.Tag == null)
      {
        if (!validationProvider.Validate(passwordEdit) || !validationProvider.Validate(passwordConfirmEdit)) return;
      }
      if (!string.IsNullOrEmpty(passwordEdit.Text))
      {

        // Case-sensitive comparison, so "Abc" and "abc" are reported as mismatched. The check is
        // skipped entirely when the password is empty.
        if (string.Compare(passwordEdit.Text, passwordConfirmEdit.Text, false) != 0)
        {
          var result2 = XtraMessageBox.Show(StrPassMismatched, Application.ProductName,
            MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }
      var props = ReadUserProps();
      Dictionary<string, bool> result;
      // A login already present in the tree is updated; any other login is added. Both calls send
      // a one-element array and return a map of login to success.
      if (usersTree.FindNodeByFieldValue(RoleNameField, props.Login) != null)
        // обновление данных
        result = dataLoader.UpdateUser(new[] { props });
      else
        // вставление новых
        result = dataLoader.AddUser(new[] { props });

      // The display name is sent as attribute "PropName" only while nameEdit is enabled. Its
      // failure is ignored and does not affect the message shown below.
      if (nameEdit.Enabled)
      {
        try
        {
          var temp = dataLoader.SetAttrValues(props.Login, new Dictionary<string, string> { { "PropName", nameEdit.Text } });
        }
        catch
        {
        }
      }
      // A single false entry in the result map produces StrSavingError.
      if (result.Any(kvp => !kvp.Value))
        XtraMessageBox.Show(StrSavingError);
      else
        XtraMessageBox.Show(StrSavingOK);
      
      // Reconnecting rebuilds the tree, so the saved login's node is looked up again afterwards to
      // restore focus.
      BindHost();
      var node = usersTree.SetFocusedNode(usersTree.FindNodeByFieldValue(RoleNameField, props.Login));
    }

    /// <summary>
    /// Only items in the Add or Delete state are sent. With no selected user, no file list, or no
    /// pending changes, it returns before disabling any button.
    /// </summary>
    private void SaveFiles()
    {
      var files = filesTree.DataSource as List<FilesItem>;
      if (files == null || SelectedUser == null)
        return;

      var user = SelectedUser;

      var tasks = new List<Task>();

      // обработка добавленных
      var added = files.Where(f => f.state == FilesItemState.Add).ToArray();
      var deleted = files.Where(f => f.state == FilesItemState.Delete).ToArray();
      if (!added.Any() && !deleted.Any())
      {
        return;
      }

      // simpleButton1 and simpleButton11 are disabled while the transfer runs; this method does
      // not re-enable them.
      simpleButton1.Enabled = simpleButton11.Enabled = false;
      if (added.Any())
      {
        // After the reset, progress callbacks return false until LoadFileList sets the event
        // again.
        var old = transferEvent.Reset();

        // The remote name is the user's Name plus the item's extension and the local path is
        // FileName; for example, Name "u1" with "cfg" uploads to "u1.cfg".
        var files_put = added.Select(f => new DataLoader.RequestPutFile(user.Login, user.Name + (f.Extension == anyExtension ? "" : ("." + f.Extension)), f.FileName)).ToArray();

        progressBar.Position = 0;
        // The bar's range is the total byte size of all added files, so the position is the
        // cumulative count across every file.
        progressBar.Properties.Maximum = added.Sum(_ => _.Filesize).Value;
        progressBar.Visible = true;
        // Running byte total shared by the progress callbacks. It is updated with Interlocked.Add
        // because the callback runs off the UI thread, and only the position write is marshalled
        // through Invoke.
        var hshsumm = 0;
        var put = dataLoader.PutFileAsync(files_put, (s) =>
                                             {
                                               if (!transferEvent.WaitOne(100))
                                                 return false;
                                               progressBar.Invoke(new Action(() => {
                                                 progressBar.Position = (int)Interlocked.Add(ref hshsumm, (int)s.Count);
                                               }));
                                               // отмена запроса
                                               if (s.State == DataLoader.FileTransfer.State.Wait)
                                               {
                                                 // Any transfer reported in the Wait state is
                                                 // switched to Cancel before the callback returns
                                                 // true.
                                                 s.State = DataLoader.FileTransfer.State.Cancel;
                                               }
                                               return true;
                                             });
        // The list holds the upload task itself, not this continuation, so the final wait does not
        // cover ResponseWrite.
        var put_res = put.ContinueWith(ResponseWrite);
        tasks.Add(put);
      }
      
      if (deleted.Any())
      {
        // Deletions use the same name rule as uploads, and ResponseDelete handles their reply.
        tasks.Add(dataLoader.DeleteFileAsync(deleted.Select(f =>
                                                      new DataLoader.RequestDeleteFile(user.Login, user.Name + (f.Extension == anyExtension ? "" : ("." + f.Extension)))).ToArray()).ContinueWith(ResponseDelete));
      }
      // Nothing waits on this task, so SaveFiles returns at once and all results are handled by
      // the continuations.
      var taskAll = Task.Factory.StartNew(() => Task.WaitAll(tasks.ToArray()));
    }

    /// <summary>
    /// task.Result rethrows an upload failure, and the error box is then shown from the
    /// continuation's own thread. On success FilesWritten runs on the UI thread.
    /// </summary>
    private void ResponseWrite(Task<IEnumerable<ResponsePutFile>> task)
    {
      try
      {
        var futuresResult = task.Result.ToArray();
        Invoke(new Action(FilesWritten));
      }
      catch (Exception ex)
      {
        var result = XtraMessageBox.Show(ex.Message, StrSavingError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Mirrors ResponseWrite: FilesDeleted runs on the UI thread on success, and any failure is
    /// shown with the StrDeleteError caption.
    /// </summary>
    private void ResponseDelete(Task<IEnumerable<ResponseDeleteFile>> task)
    {
      try
      {
        var result = task.Result.ToArray();
        Invoke(new Action(FilesDeleted));
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message, StrDeleteError, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    #endregion

    /// <summary>
    /// Connect reloads the file list on the files tab and reconnects otherwise.
    /// </summary>
    private void Connect_Click(object sender, EventArgs e)
    {
      if ((tabbedControlGroup1).SelectedTabPage == filesGroup)
        LoadFileList();
      else
        click();
    }

    /// <summary>
    /// Requires a non-empty loginEdit, even though BindHost authenticates with serverLoginEdit.
    /// </summary>
    private void click()
    {
      if (string.IsNullOrEmpty(loginEdit.Text))
        return;
      BindHost();
    }

    #region  US
    
    /// <summary>
    /// Does nothing, including not setting transferEvent, when no user is focused.
    /// </summary>
    private void LoadFileList()
    {
      if (SelectedUser != null)
      {
        // Setting the event releases any upload progress callbacks that are waiting in SaveFiles;
        // Sleep(0) then yields the rest of this thread's time slice before the list request is
        // made.
        var x = transferEvent.Set();
        Thread.Sleep(0);
        // The list for the focused user is requested asynchronously, and ResponseListObtained
        // handles the reply.
        var xx = dataLoader.GetFileListAsync(SelectedUser.Login).ContinueWith(ResponseListObtained);
      }
    }
    #endregion
  }
}
