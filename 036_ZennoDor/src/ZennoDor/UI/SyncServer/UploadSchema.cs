/*
 * Uploads the current scheme's files to a sync server on behalf of chosen users. Host, port, login
 * and password are prefilled from a recent-connections history, and the connect button builds a
 * new data loader adapter and starts a task chain: fetch the server's logins, merge in the own
 * login on the UI thread, fill the bound user list and fetch each user's server file list on a
 * pool thread, then refresh the tree back on the UI thread. Separate requests fill each row's
 * rights icon and device count, and the server copy of the scheme fills its date and size column.
 * Upload stays disabled until a connect has loaded users; it then sends the checked logins and a
 * desktop store carrying the chosen layout through a scheme uploader and closes the form.
 */
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.SyncServer;

public partial class UploadSchema : XtraForm
{
	/// <summary>
	/// Public fields marked Translatable hold the dialog's visible texts; several are passed to the
	/// uploader as its message texts in btSaveChange_Click.
	/// </summary>
	[Translatable]
	public string StrInvalidResponse = "Неверный ответ от сервера";

	[Translatable]
	public string StrKB = "Кб";

	[Translatable]
	public string StrResponseError = "Нет ответа от сервера";

	[Translatable]
	public string StrCancel = "Отменить";

	[Translatable]
	public string StrOk = "ОК";

	[Translatable]
	public string StrError = "Ошибка";

	[Translatable]
	public string StrUploading = "Загружается:";

	[Translatable]
	public string StrImporting = "Импортируется:";

	[Translatable]
	public string StrUploadingProgress = "Выполняется передача: {0}... (скорость {1:N0} {2}{3})";

	[Translatable]
	public string StrUploadingCompleted = "Передача успешно завершена (скорость {0:N0} {1}{2})";

	[Translatable]
	public string StrUploadingInfo = "Размер файла: {0:N0} байт, время передачи: {1}";

	[Translatable]
	public string StrMustBeChecked = "Вы должны выбрать минимум пользователя";

	[Translatable]
	public string StrYouDontHaveRights = " У Вас нет прав на чтение файла проекта с сервера";

	[Translatable]
	public string UploadSchemeStr = "Выгрузка проекта ";

	[Translatable]
	public string PleaseWaitStr = "Подождите...";

	[Translatable]
	public string UsersLoadingStr = "Загрузка пользователей";

	/// <summary>
	/// Bound as the tree's data source, so GetNodeLogin can use a node's Id as an index into it;
	/// its count also decides colDevices visibility and whether all rows get checked automatically.
	/// </summary>
	private readonly BindingList<UserItem> syncUsers = new BindingList<UserItem>();

	/// <summary>
	/// Null until the first connect; each connect cancels the previous adapter and replaces it.
	/// </summary>
	private IDataLoader adapter;

	private readonly GarraTix.IZennoDor _zennoDor = new ZennoDor.UI.Classes.ShellProvider();

	/// <summary>
	/// Reset when an upload starts and set by the Cancel button, only if it is not already set.
	/// </summary>
	private readonly ManualResetEvent mreStopEvent = new ManualResetEvent(false);

	/// <summary>
	/// Filled once on Load from the history file; several entries can share a host, so hosts are
	/// de-duplicated for the host list and filtered by host for the login list.
	/// </summary>
	private readonly List<RecentConnectionInfo> recentInfoList = new List<RecentConnectionInfo>();

	private RecentStorage HistoryStorage;

	/// <summary>
	/// Total bytes of the scheme files that exist locally, shown in KB in the window title.
	/// </summary>
	private long FullLength;

	private CancellationTokenSource uploadCts;

	/// <summary>
	/// Cancels the user-loading task chain; both token sources are cancelled on reconnect and when
	/// the form closes.
	/// </summary>
	private CancellationTokenSource usersCts;

	public UploadSchema()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Skips work while the form is disposing, because RefreshUsersView calls this from a
	/// continuation that can arrive after closing; the connect button is left alone so the user can
	/// always reconnect.
	/// </summary>
	private void SetUIState(bool state)
	{
		if (base.Disposing)
		{
			return;
		}
		btnUpload.Enabled = state;
		txtAGPassword.Enabled = (cmbAGLogin.Enabled = (spinAGPortEdit.Enabled = (cmbAGLink.Enabled = state)));
		treeList1.Enabled = state;
		layoutControlItem8.Enabled = state;
		treeList1.VertScrollVisibility = (state ? DevExpress.XtraTreeList.ScrollVisibility.Auto : DevExpress.XtraTreeList.ScrollVisibility.Never);
	}

	/// <summary>
	/// Lazily yields, in fixed order, only the scheme files that exist on disk, so the sequence can
	/// be empty.
	/// </summary>
	private static IEnumerable<string> GetFilesToUpload()
	{
		AGScheme aGScheme = AppBootstrap.AppSettings.CurrentScheme;
		if (File.Exists(aGScheme.OldSchemeFileName))
		{
			yield return aGScheme.OldSchemeFileName;
		}
		if (File.Exists(aGScheme.OldSecurityFileName))
		{
			yield return aGScheme.OldSecurityFileName;
		}
		if (File.Exists(aGScheme.OldDevicesFileName))
		{
			yield return aGScheme.OldDevicesFileName;
		}
		if (File.Exists(aGScheme.OldGeoFencesFileName))
		{
			yield return aGScheme.OldGeoFencesFileName;
		}
		if (File.Exists(aGScheme.OldDriversFileName))
		{
			yield return aGScheme.OldDriversFileName;
		}
		if (File.Exists(aGScheme.OldImplementsFileName))
		{
			yield return aGScheme.OldImplementsFileName;
		}
		if (File.Exists(aGScheme.OldTasksFileName))
		{
			yield return aGScheme.OldTasksFileName;
		}
		if (File.Exists(aGScheme.OldDesktopFileName))
		{
			yield return aGScheme.OldDesktopFileName;
		}
	}

	private void EditLoginForm_Load(object sender, EventArgs e)
	{
		if (base.DesignMode)
		{
			return;
		}
		// Upload and the layout choice stay disabled until a connection has loaded users.
		btnUpload.Enabled = layoutControlItem8.Enabled = false;
		treeList1.Enabled = false;
		this.syncUsers.ListChanged += SyncUsers_ListChanged;
		treeList1.DataSource = this.syncUsers;
		comboBox1.Properties.DataSource = AppBootstrap.Layouts;
		// Preselects the layout whose caption matches the current desktop name; with no match
		// EditValue is null and the editor shows its empty NullText.
		comboBox1.EditValue = AppBootstrap.Layouts.FirstOrDefault((Layout x) => x.LayoutCaption == AppBootstrap.MainWindow.CurrentDesktopName);
		this.recentInfoList.AddRange(GetAGRecentInformation());
		object[] array = this.recentInfoList.Select((RecentConnectionInfo x) => x.Host).Distinct().Cast<object>().ToArray();
		if (array.Any())
		{
			cmbAGLink.Properties.Items.AddRange(array);
			// Selects the first host and calls the handler directly so the login list, port and
			// password are filled for it.
			cmbAGLink.SelectedIndex = 0;
			GetSelectedMRUEditItem(cmbAGLink, EventArgs.Empty);
		}
		string caption = AppBootstrap.AppSettings.CurrentScheme.Caption;
		DateTime modified = AppBootstrap.AppSettings.CurrentScheme.Modified;
		// Example: two existing files of 2048 and 1024 bytes give FullLength 3072, shown as 3 KB;
		// with no files the title shows 0.
		long[] array2 = GetFilesToUpload().Select((string x) => new FileInfo(x).Length).ToArray();
		FullLength = (array2.Any() ? array2.Sum((long x) => x) : 0);
		this.Text = UploadSchemeStr + caption + " (" + $"{modified:HH:mm dd.MM.yyyy}" + ", " + FullLength / 1024.0 + " " + StrKB + ")";
	}

	/// <summary>
	/// The device column is shown only for zero or one user, the single-user case whose count
	/// LoadUserFiles fills in.
	/// </summary>
	private void SyncUsers_ListChanged(object sender, ListChangedEventArgs e)
	{
		if (this.syncUsers.Count <= 1)
		{
			this.colDevices.Visible = true;
		}
		else
		{
			this.colDevices.Visible = false;
		}
	}

	/// <summary>
	/// First continuation, run on the UI thread. On a fault it closes the splash; an AccessDenied
	/// error for an account lacking both AllowAllDevices and AllowCreateUser silently yields just
	/// the own login, any other error shows a message, and an empty array makes LoadUserFiles do
	/// nothing.
	/// </summary>
	private string[] GetUserListSync(Task<IEnumerable<string>> obj)
	{
		if (obj.IsFaulted)
		{
			if (splashScreenManager1.IsSplashFormVisible)
			{
				splashScreenManager1.CloseWaitForm();
			}
			DataLoaderException ex2 = obj.TaskException() as DataLoaderException;
			if (ex2 == null)
			{
				XtraMessageBox.Show(obj.TaskException().Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else if (ex2.ErrorCode == ServerErrorCode.AccessDenied)
			{
				if (!adapter.Capabilities.HasFlag(UserRights.AllowAllDevices) && !adapter.Capabilities.HasFlag(UserRights.AllowCreateUser))
				{
					return new string[1] { cmbAGLogin.Text };
				}
			}
			else
			{
				XtraMessageBox.Show(ex2.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return new string[0];
		}
		string[] array = obj.Result.ToArray();
		string[] array2;
		// Ensures the own login is present, first when it was missing: a server list of "a","b"
		// for login "me" becomes "me","a","b".
		if (array.Contains(cmbAGLogin.Text))
		{
			array2 = array.ToArray();
		}
		else
		{
			array2 = new string[array.Length + 1];
			array2[0] = cmbAGLogin.Text;
			if (array.Any())
			{
				array.CopyTo(array2, 1);
			}
		}
		if (array2.Any())
		{
			try
			{
				// The rights request is not awaited here; its result reaches the rows later
				// through ResponseUsersTaskCompleted.
				adapter.GetUserAsync(array2).ContinueWith(ResponseUsersTaskCompleted);
			}
			catch (Exception ex3)
			{
				GlobalSettings.LogError(StrResponseError, ex3, null);
			}
		}
		return array2;
	}

	private void ResponseUsersTaskCompleted(Task<IEnumerable<ResponseUser>> task)
	{
		// Reading Result of a faulted task throws an AggregateException here.
		ResponseUsersResult(task.Result);
	}

	private void ResponseUsersResult(IEnumerable<ResponseUser> response)
	{
		foreach (ResponseUser responseUser in response)
		{
			// Responses are matched to rows by exact login; logins with no row are skipped.
			UserItem userItem = this.syncUsers.FirstOrDefault((UserItem e) => e.Login == responseUser.Login);
			if (userItem == null)
			{
				continue;
			}
			// The icon value indexes imgListTree: ServerAdmin gives 2, AllowCreateUser gives 1,
			// others 0; ServerAdmin is tested first, so it wins when both rights are set.
			if (responseUser.Rights.HasFlag(UserRights.ServerAdmin))
			{
				userItem.Icon = 2;
			}
			else if (responseUser.Rights.HasFlag(UserRights.AllowCreateUser))
			{
				userItem.Icon = 1;
			}
			else
			{
				userItem.Icon = 0;
			}
			// A count of 0 is drawn in silver by the tree's format condition on the device column.
			userItem.Devices = responseUser.Serials.Length;
		}
	}

	/// <summary>
	/// Runs on a pool thread, as the chain schedules it with TaskScheduler.Default.
	/// </summary>
	private void LoadUsersTaskCompleted(Task<string[]> task)
	{
		LoadUserFiles(task.Result);
	}

	private void LoadUserFiles(string[] logins)
	{
		if (logins.Length == 0)
		{
			return;
		}
		// A single entry is always the own login, because GetUserListSync puts it first whenever
		// it returns any; that row is pre-checked and its device count is fetched synchronously.
		if (logins.Length == 1)
		{
			this.syncUsers.Add(new UserItem(cmbAGLogin.Text)
			{
				Selected = true,
				Devices = adapter.GetDeviceList(null).Items.Count
			});
		}
		else
		{
			foreach (string login in logins)
			{
				this.syncUsers.Add(new UserItem(login));
			}
		}
		try
		{
			// Blocks this pool thread up to 60 s for the file list and its continuation, so
			// RefreshUsersView normally runs after the size column is filled.
			adapter.GetFileListAsync(logins).ContinueWith(ResponseFileDownloaded).Wait(60000);
		}
		catch (Exception ex)
		{
			GlobalSettings.LogError("LoadUserFiles", ex, null);
		}
	}

	/// <summary>
	/// Fills each user's Data cell with the server copy's modified time and total size; a faulted
	/// or cancelled listing leaves the cells empty.
	/// </summary>
	private void ResponseFileDownloaded(Task<Dictionary<string, GetFileListResult>> obj)
	{
		if (obj.IsFaulted || obj.IsCanceled)
		{
			return;
		}
		try
		{
			// The server file to look for is the local scheme file name placed under the user data
			// folder, compared case-insensitively.
			string fileName = Path.Combine(GlobalSettings.userDataFolder, Path.GetFileName(AppBootstrap.AppSettings.CurrentScheme.OldSchemeFileName));
			Dictionary<UserItem, ResponseFileItem> dictionary = new Dictionary<UserItem, ResponseFileItem>();
			foreach (KeyValuePair<string, GetFileListResult> item2 in obj.Result)
			{
				UserItem userItem = this.syncUsers.FirstOrDefault((UserItem i) => i.Login.Equals(item2.Key, StringComparison.InvariantCultureIgnoreCase));
				if (userItem == null)
				{
					continue;
				}
				ResponseFileItem val = item2.Value.Items.FirstOrDefault((ResponseFileItem i) => string.Compare(i.FileName, fileName, true) == 0);
				if (val != null)
				{
					val.Length = 1024;
					dictionary[userItem] = val;
				}
			}
			// Downloads the matched scheme files for all users in one call and handles them per
			// user.
			foreach (KeyValuePair<UserItem, GetFileItem> item in GetFileFromDictionary(dictionary))
			{
				// Companion files share the scheme's base name with fixed suffixes under
				// "Projects"; their listed sizes are added to the scheme file's length.
				string schemeFileName = Path.Combine("Projects", Path.GetFileNameWithoutExtension(fileName) + " -десктоп");
				string devicesFileName = Path.Combine("Projects", Path.GetFileNameWithoutExtension(fileName) + " -приборы");
				string securityFileName = Path.Combine("Projects", Path.GetFileNameWithoutExtension(fileName) + " -геозоны");
				UserItem key = item.Key;
				GetFileItem getFileItemValue = item.Value;
				ResponseFileItem[] source = obj.Result[key.Login].Items.Where((ResponseFileItem i) => string.Compare(i.FileName, schemeFileName, true) == 0 || string.Compare(i.FileName, securityFileName, true) == 0 || string.Compare(i.FileName, devicesFileName, true) == 0).ToArray();
				DateTime dateTime = GetResponseModified(getFileItemValue).ToLocalTime();
				// Example: a 2048-byte scheme with two 1024-byte companions gives 4096 / 1024.0,
				// shown as "4 Кб" after the date.
				key.Data = $"{dateTime:HH:mm dd.MM.yyyy}, " + (getFileItemValue.Length + (source.Any() ? source.Sum((ResponseFileItem i) => i.Length) : 0)) / 1024.0 + " " + StrKB + "";
			}
			// History is saved only after a file listing was processed; any exception in this
			// block is swallowed, leaving cells and history as they were.
			SetAGLResult();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Pairs downloaded items with users by position, which relies on GetFile returning items in
	/// the order of the values passed and on the dictionary enumerating keys in that same order; a
	/// failed download gives an empty result.
	/// </summary>
	private Dictionary<UserItem, GetFileItem> GetFileFromDictionary(Dictionary<UserItem, ResponseFileItem> endItems)
	{
		GetFileItem[] array;
		try
		{
			array = this.adapter.GetFile(endItems.Values.ToArray(), null).ToArray();
		}
		catch (Exception)
		{
			GlobalSettings.LogError("GetFileFromDictionary");
			return new Dictionary<UserItem, GetFileItem>(0);
		}
		Dictionary<UserItem, GetFileItem> dictionary = new Dictionary<UserItem, GetFileItem>();
		int num = 0;
		foreach (KeyValuePair<UserItem, ResponseFileItem> endItem in endItems)
		{
			dictionary[endItem.Key] = array[num];
			num++;
		}
		return dictionary;
	}

	/// <summary>
	/// Reads the modified time stored inside the downloaded scheme bytes; if parsing fails for any
	/// reason, the server's reported time is used instead.
	/// </summary>
	private static DateTime GetResponseModified(GetFileItem gfi)
	{
		try
		{
			using (MemoryStream svr = new MemoryStream(gfi.Data))
			{
				return new AGSchemeInfo(svr, false).Modified;
			}
		}
		catch
		{
			return gfi.Modified;
		}
	}

	private void btSaveChange_Click(object sender, EventArgs e)
	{
		this.mreStopEvent.Reset();
		List<TreeListNode> checkedNodes = this.treeList1.GetAllCheckedNodes();
		// Both checks show the same message; the second also covers checked nodes left over from
		// an emptied list.
		if (!checkedNodes.Any())
		{
			XtraMessageBox.Show(StrMustBeChecked, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		if (this.syncUsers == null || this.syncUsers.Count == 0)
		{
			XtraMessageBox.Show(StrMustBeChecked, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// Upload, Cancel and connect are disabled for the rest of the upload, as the form closes
		// afterwards.
		this.btnUpload.Enabled = (this.btnCancel.Enabled = (this.btnAGConnectParam.Enabled = false));
		Thread.Sleep(0);
		SchemeUploader uploader = new SchemeUploader(this.cmbAGLink.Text, (int)this.spinAGPortEdit.Value, this.cmbAGLogin.Text, this.txtAGPassword.Text)
		{
			RequestUrl = StrResponseError,
			RequestMethod = StrCancel,
			SchemeFileName = StrOk,
			PopupTitle = StrUploadingCompleted,
			SuccessMessageFormat = StrUploadingInfo,
			ContentType = StrUploading,
			SchemaName = StrUploadingProgress,
			ErrorMessagePrefix = StrInvalidResponse,
			SchemaVersion = GlobalSettings.CommonFields.str_KBSec,
			ResponseText = GlobalSettings.CommonFields.str_Remaining
		};
		DesktopStore desktopStore = AppBootstrap.BuildDesktopStore();
		if (desktopStore != null)
		{
			// IsSelectedLayout compares by reference with the combo's EditValue; with no selection
			// the store keeps the layout it was built with.
			Layout layout = AppBootstrap.Layouts.FirstOrDefault(IsSelectedLayout);
			if (layout != null)
			{
				desktopStore.LayoutCaption = layout.LayoutCaption;
				desktopStore.LayoutString = layout.LayoutString;
				desktopStore.MaximizeLayoutString = layout.MaximizeLayoutString;
			}
		}
		this.uploadCts = new CancellationTokenSource();
		try
		{
			// Each checked node is turned into a login through its index in syncUsers.
			uploader.ExecuteAsync(checkedNodes.Select(GetNodeLogin).ToArray(), desktopStore, default(CancellationToken));
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(ex.Message);
		}
		this.Close();
	}

	private bool IsSelectedLayout(Layout layout)
	{
		return layout == this.comboBox1.EditValue;
	}

	private string GetNodeLogin(TreeListNode node)
	{
		return this.syncUsers[node.Id].Login;
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		// Sets the stop event only once, then closes; FormClosing cancels both token sources.
		if (!this.mreStopEvent.WaitOne(0))
		{
			this.mreStopEvent.Set();
		}
		this.Close();
	}

	// Enter in a connection field connects, as the connect button
	private void EditLoginForm_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter)
			btnAGConnectParam_Click(sender, e);
	}

	/// <summary>
	/// Cancels any running upload, user loading and the old adapter before building a new adapter
	/// from the current fields; a failure while cancelling the old adapter is only traced.
	/// </summary>
	private void btnAGConnectParam_Click(object sender, EventArgs e)
	{
		if (this.uploadCts != null)
		{
			this.uploadCts.Cancel();
		}
		if (this.usersCts != null)
		{
			this.usersCts.Cancel();
		}
		if (this.splashScreenManager1.IsSplashFormVisible)
		{
			this.splashScreenManager1.CloseWaitForm();
		}
		try
		{
			if (this.adapter != null)
			{
				this.adapter.CancelAsync();
			}
		}
		catch (Exception ex)
		{
			Trace.WriteLine("cmbLinkResult_Validating: " + ex.Message);
		}
		try
		{
			this.adapter = ((GarraTix.UI.IZennoDor)this._zennoDor).ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.New, this.cmbAGLink.Text, (int)this.spinAGPortEdit.Value, this.cmbAGLogin.Text, this.txtAGPassword.Text, false), ProxyTarget.Server);
			this.adapter.ConnectionTimeout = 3000;
			this.SetUIState(state: false);
			// Old checks and rows are cleared before loading, so node Ids again match positions in
			// syncUsers.
			foreach (TreeListNode node in this.treeList1.GetAllCheckedNodes())
			{
				node.Checked = false;
			}
			this.syncUsers.Clear();
			this.splashScreenManager1.ShowWaitForm();
			this.splashScreenManager1.SetWaitFormCaption(this.UsersLoadingStr);
			this.splashScreenManager1.SetWaitFormDescription(this.PleaseWaitStr);
			this.usersCts = new CancellationTokenSource();
			CancellationToken token = this.usersCts.Token;
			// All three continuations share the token, so a reconnect or closing skips any that
			// have not started; the first and last run on the UI thread because they touch
			// controls, the middle one on the thread pool.
			this.adapter.GetUsersAsync(token).ContinueWith(GetUserListSync, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()).ContinueWith(LoadUsersTaskCompleted, token, TaskContinuationOptions.None, TaskScheduler.Default)
				.ContinueWith(delegate
				{
					RefreshUsersView();
				}, token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
		}
		catch (Exception ex2)
		{
			if (this.splashScreenManager1.IsSplashFormVisible)
			{
				this.splashScreenManager1.CloseWaitForm();
			}
			XtraMessageBox.Show(ex2.Message);
		}
	}

	private void RefreshUsersView()
	{
		this.treeList1.RefreshDataSource();
		this.SetUIState(state: true);
		// A lone user is checked automatically, so Upload can be enabled without a click.
		if (this.syncUsers.Count == 1)
		{
			this.treeList1.CheckAll();
		}
		if (this.splashScreenManager1.IsSplashFormVisible)
		{
			this.splashScreenManager1.CloseWaitForm();
		}
		this.btnUpload.Enabled = HasCheckedNodes();
	}

	private void treeList1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
	{
		this.btnUpload.Enabled = HasCheckedNodes();
	}

	private bool HasCheckedNodes()
	{
		return this.treeList1.GetAllCheckedNodes().Count > 0;
	}

	private IEnumerable<RecentConnectionInfo> GetAGRecentInformation()
	{
		// The history file is UploadSchema.xml in the user data folder, with entries keyed by this
		// form's type name.
		this.HistoryStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "\\UploadSchema.xml");
		return this.HistoryStorage.GetValues(this.GetType().FullName);
	}

	private void SetAGLResult()
	{
		// Records host, login and port with a UTC time stamp; no password is set on this entry.
		this.HistoryStorage.SetValues(this.GetType().FullName, new RecentConnectionInfo
		{
			Created = DateTime.UtcNow,
			Host = this.cmbAGLink.Text,
			IsWeb = false,
			Login = this.cmbAGLogin.Text,
			Port = (int)this.spinAGPortEdit.Value
		}, true);
	}

	/// <summary>
	/// Lists the logins stored for the selected host and loads the first; an unknown host clears
	/// login, password and the login list.
	/// </summary>
	private void GetSelectedMRUEditItem(object sender, EventArgs e)
	{
		if (!this.recentInfoList.Any())
		{
			return;
		}
		DevExpress.XtraEditors.MRUEdit mRUEdit = (DevExpress.XtraEditors.MRUEdit)sender;
		string hostName = (string)mRUEdit.SelectedItem;
		RecentConnectionInfo[] array = (from a in this.recentInfoList
			where a.Host == hostName
			select a).ToArray();
		if (array.Any())
		{
			object[] array2 = array.Select((RecentConnectionInfo x) => x.Login).Cast<object>().ToArray();
			this.cmbAGLogin.Properties.Items.Clear();
			this.cmbAGLogin.Properties.Items.AddRange(array2);
			this.cmbAGLogin.SelectedIndex = 0;
			GetSelectedLogin(this.cmbAGLogin, EventArgs.Empty);
		}
		else
		{
			this.cmbAGLogin.Text = null;
			this.txtAGPassword.Text = null;
			this.cmbAGLogin.Properties.Items.Clear();
			this.cmbAGLogin.SelectedIndex = -1;
		}
	}

	private void GetSelectedLogin(object sender, EventArgs e)
	{
		if (!this.recentInfoList.Any())
		{
			return;
		}
		DevExpress.XtraEditors.MRUEdit mRUEdit = (DevExpress.XtraEditors.MRUEdit)sender;
		string hostFilter = (string)this.cmbAGLink.SelectedItem;
		string loginFilter = (string)mRUEdit.SelectedItem;
		// Port and password come from the entry matching both host and login; otherwise port 2230
		// and an empty password are used, the same port the designer sets.
		RecentConnectionInfo aGRecentInfo = this.recentInfoList.FirstOrDefault((RecentConnectionInfo a) => a.Host == hostFilter && a.Login == loginFilter);
		if (aGRecentInfo != null)
		{
			this.spinAGPortEdit.Value = aGRecentInfo.Port;
			this.txtAGPassword.Text = aGRecentInfo.Password;
		}
		else
		{
			this.spinAGPortEdit.Value = 2230M;
			this.txtAGPassword.Text = string.Empty;
		}
	}

	private void EditLoginForm_Properties_AddingMRUItem(object sender, DevExpress.XtraEditors.Controls.AddingMRUItemEventArgs e)
	{
		// Stops the MRU editor from adding a host already in the history, so the host list keeps
		// one item per host.
		if (this.recentInfoList.Any((RecentConnectionInfo a) => a.Host == (string)e.Item))
		{
			e.Cancel = true;
		}
	}

	private void UploadSchema_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (this.usersCts != null)
		{
			this.usersCts.Cancel();
		}
		if (this.uploadCts != null)
		{
			this.uploadCts.Cancel();
		}
	}

	private void comboBox1_QueryPopUp(object sender, CancelEventArgs e)
	{
		DevExpress.XtraEditors.LookUpEdit lookUpEdit = (DevExpress.XtraEditors.LookUpEdit)sender;
		lookUpEdit.Properties.PopupWidth = lookUpEdit.Width;
		int count = AppBootstrap.Layouts.Count;
		// The popup is as wide as the editor and shows at most 7 rows: 3 layouts give 3 rows, 12
		// give 7.
		lookUpEdit.Properties.DropDownRows = ((count > 7) ? 7 : count);
	}
}
