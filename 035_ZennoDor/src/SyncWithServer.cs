using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.SyncServer;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Ionic.Zip;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs; // the file lists' event (FileList is a grid)
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
#if ZENNODOR035 // 035's members of this form (an older twin): the program builds 036's (SyncServer/SyncWithServer*.cs)
		private const string ZipExtension = ".zip";

		private const string SchemaDownloadApi = "Api/SchemaDownload";

		private RecentStorage recentStorage;

		private InstalledModule reportModule;

		private IZennoDor shell;

		private DateTime loadStartTime;

		private ServerInfo serverInfo;

		private IDataLoader dataLoader;

		private CancellationTokenSource cancellation;

		private IContainer components;

		private SimpleButton downloadButton;

		private SimpleButton closeButton;

		private FileList mapsList;

		private FileList schemesList;

		private ImageCollection tabImages;

		private FileList modulesList;

		private ProgressBarControl progressBar;

		private LayoutControl layoutControl;

		private LayoutControlGroup layoutRoot;

		private TabbedControlGroup tabGroup;

		private LayoutControlGroup schemesGroup;

		private LayoutControlItem schemesItem;

		private LayoutControlGroup mapsGroup;

		private LayoutControlItem mapsItem;

		private LayoutControlGroup modulesGroup;

		private LayoutControlItem modulesItem;

		private LabelControl statusLabel;

		private LayoutControlGroup reportsGroup;

		private FileList reportsList;

		private LayoutControlItem reportsItem;

		private TreeListLookUpEdit userLookUp;

		private TreeList userTree;

		private CheckEdit authCheck;

		private DropDownButton connectButton;

		private SpinEdit portEdit;

		private TextEdit passwordEdit;

		private MRUEdit serverEdit;

		private MRUEdit accountEdit;

		private LayoutControlItem serverItem;

		private LayoutControlItem accountItem;

		private LayoutControlItem passwordItem;

		private LayoutControlItem portItem;

		private LayoutControlItem authItem;

		private LayoutControlItem connectItem;

		private LayoutControlItem userItem;

		private EmptySpaceItem emptySpace;

		private CheckEdit saveSettingsCheck;

		private LayoutControlItem saveSettingsItem;

		[Translatable]
		public string str_FileLoading = "Выгрузка данных";

		[Translatable]
		public string str_FileUnpacking = "Распаковка данных";

		[Translatable]
		public string str_NotFound = "Не найдено";

		[Translatable]
		public string str_FileLoaded = "Обновлено";

		[Translatable]
		public string str_FileDeletedSuccess = "Удален успешно";

		[Translatable]
		public string str_FileDeletedError = "Проблема удаления";

		[Translatable]
		public string str_LoadingError = "Ошибка выгрузки";

		[Translatable]
		public string str_File = "Файл";

		[Translatable]
		public string str_PageMaps = "Карты";

		[Translatable]
		public string str_PageSchemas = "Схемы";

		[Translatable]
		public string str_PageModules = "Модули";

		[Translatable]
		public string str_Error = "Ошибка";

		[Translatable]
		public string str_ReportModuleNotFound = "Модуль для исполнения отчетов не установлен.";

		[Translatable]
		public string str_InvalidResponse = "Не удается получить список объектов.\nВозможно, сервер не настроен для обработки запросов такого типа.";

		[Translatable]
		public string str_OpenSchemeQuestion = "Для завершения установки обновлений, необходимо переоткрыть схему. Сделать это сейчас?";

		[Translatable]
		public string str_CantDeleteFile = "Удаление файла невозможно. Необходимо закрыть и перезапустить АГ.";

		[Translatable]
		public string str_FileDownloadingError = "При загрузке файла произошла ошибка. Пожалуйста, повторите операцию позже.";

		private readonly Encoding archiveEncoding = Encoding.GetEncoding(866);

		private readonly ManualResetEvent cancelEvent = new ManualResetEvent(false);

		private readonly List<UserItem> users = new List<UserItem>();

		private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();

		public SyncWithServer()
		{
			this.InitializeComponent();
		}

		private static readonly string[] ProfileEntries = new string[]
		{
			"translations.xml",
			"workflow.v1.xml",
			"reports",
			"scripts",
			"settings",
			"startup"
		};

		internal static string LinkHandlerErrorFormat = "При обработке ссылки из метода «{0}» произошла ошибка: {1}. Проверьте корректность файла обработчика.";

		public event EventHandler SchemeOpening;

		private void SetControlsEnabled(bool enabled)
		{
			EnableControlsContext context = new EnableControlsContext();
			context.Owner = this;
			context.Enabled = enabled;
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			base.Invoke(new Action(context.Apply));
		}

		private void CloseButtonClick(object sender, EventArgs e)
		{
			if (!this.downloadButton.Enabled)
			{
				this.cancelEvent.Set();
				Thread.Sleep(0);
			}
			base.Close();
		}

		private void DownloadButtonClick(object sender, EventArgs e)
		{
			if (this.schemesList.SelectedFiles == null && this.mapsList.SelectedFiles == null && this.reportsList.SelectedFiles == null)
			{
				return;
			}
			if (this.authCheck.Checked)
			{
				string url = HttpExtenders.BuildUrl(this.serverEdit.Text, Convert.ToInt32(this.portEdit.Value), SchemaDownloadApi);
				this.SetControlsEnabled(false);
				WebClient client = new WebClient();
				client.SetAuthorization(this.accountEdit.Text, this.passwordEdit.Text);
				SyncFileItem[] selectedSchemes = this.schemesList.SelectedFiles;
				string[] schemeDates = selectedSchemes == null ? null : selectedSchemes.Where(x => x.IsNew).Select(x => x.ModifyingDataUnix.ToString()).ToArray();
				if (schemeDates == null)
				{
					schemeDates = new string[0];
				}
				SyncFileItem[] selectedMaps = this.mapsList.SelectedFiles;
				string[] mapNames = selectedMaps == null ? null : selectedMaps.Where(x => x.IsNew).Select(x => x.Name).ToArray();
				if (mapNames == null)
				{
					mapNames = new string[0];
				}
				if (!schemeDates.Any() && !mapNames.Any())
				{
					this.SetControlsEnabled(true);
					return;
				}
				client.QueryString.Add("loadMapsDateFrom", schemeDates.Any() ? schemeDates.Aggregate((first, second) => string.Concat(first, "Profiles", second)) : string.Empty);
				client.QueryString.Add("loadMapsCode", "PRrgN2ApH0SXa5TikJ3Ubw==");
				client.QueryString.Add("loadSchemesDateFrom", mapNames.Any() ? mapNames.Aggregate((first, second) => string.Concat(first, "Profiles", second)) : string.Empty);
				client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.ClientDownloadProgressChanged);
				client.UploadDataCompleted += new UploadDataCompletedEventHandler(this.ClientUploadDataCompleted);
				client.UploadDataAsync(new Uri(url), new byte[0]);
				return;
			}
			DownloadContext context = new DownloadContext();
			context.Owner = this;
			IEnumerable<SyncFileItem>[] newFiles = new IEnumerable<SyncFileItem>[3];
			SyncFileItem[] schemes = this.schemesList.SelectedFiles;
			newFiles[0] = schemes == null ? null : schemes.Where(x => x.IsNew);
			SyncFileItem[] maps = this.mapsList.SelectedFiles;
			newFiles[1] = maps == null ? null : maps.Where(x => x.IsNew);
			SyncFileItem[] reports = this.reportsList.SelectedFiles;
			newFiles[2] = reports == null ? null : reports.Where(x => x.IsNew);
			SyncFileItem[] files = newFiles.Flatten().ToArray();
			if (!files.Any())
			{
				base.Close();
				return;
			}
			if (MainForm.Instance.currentScheme != null)
			{
				foreach (SyncFileItem file in files)
				{
					SchemeFiles.Release(file.Name, MainForm.Instance.currentScheme.FileName, false, true);
				}
			}
			this.SetControlsEnabled(false);
			context.Files = files.SelectMany(x => new SyncFileItem[] { x }.Union(x.UpdateObjects())).ToArray();
			this.progressBar.Position = 0;
			this.progressBar.Properties.Maximum = context.Files.Sum(x => x.FileSize ?? 0);
			this.progressBar.Visible = true;
			foreach (SyncFileItem file in context.Files)
			{
				file.ReceivingDataProgress = 0;
			}
			this.loadStartTime = DateTime.Now;
			this.cancelEvent.Reset();
			SyncFileItem[] selectedSchemeFiles = this.schemesList.SelectedFiles;
			IEnumerable<SyncFileItem> newSchemes = selectedSchemeFiles == null ? null : selectedSchemeFiles.Where(x => x.IsNew);
			foreach (SyncFileItem item in newSchemes ?? Enumerable.Empty<SyncFileItem>())
			{
				GlobalSettings.LogMessage(string.Format("Отправка метаданных объекта {0} пользователя {1}.", item.Name, item.UserName), null, null, new object[0]);
			}
			SyncFileItem[] selectedMapFiles = this.mapsList.SelectedFiles;
			IEnumerable<SyncFileItem> newMaps = selectedMapFiles == null ? null : selectedMapFiles.Where(x => x.IsNew);
			foreach (SyncFileItem item in newMaps ?? Enumerable.Empty<SyncFileItem>())
			{
				GlobalSettings.LogMessage(string.Format("Загрузка файла {0} пользователя {1}.", item.Name, item.UserName), null, null, new object[0]);
			}
			SyncFileItem[] selectedReportFiles = this.reportsList.SelectedFiles;
			IEnumerable<SyncFileItem> newReports = selectedReportFiles == null ? null : selectedReportFiles.Where(x => x.IsNew);
			foreach (SyncFileItem item in newReports ?? Enumerable.Empty<SyncFileItem>())
			{
				GlobalSettings.LogMessage(string.Format("Отправка метаданных отчетов.", item.Name, item.UserName), null, null, new object[0]);
			}
			ResponseFileItem[] requests = context.Files.Select(x => new ResponseFileItem
			{
				FileName = x.FilePath,
				User = x.Owner
			}).ToArray();
			this.dataLoader.DownloadFiles(requests, new FileProgressDelegate(context.OnProgress)).ContinueWith(new Action<Task<IEnumerable<GetFileItem>>>(context.OnCompleted));
		}

		private bool OnFileProgress(string fileName, int progress, int size, SyncFileItem[] files)
		{
			ProgressContext context = new ProgressContext();
			context.FileName = fileName;
			context.Owner = this;
			context.Files = files;
			SyncFileItem item = context.Files.FirstOrDefault(new Func<SyncFileItem, bool>(context.IsMatch));
			if (item == null)
			{
				return true;
			}
			item.ReceivingDataProgress = progress;
			try
			{
				base.Invoke(new Action(context.Refresh));
				return !this.cancelEvent.WaitOne(0);
			}
			catch
			{
				return false;
			}
		}

		private void ClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
		}

		private void ClientUploadDataCompleted(object sender, UploadDataCompletedEventArgs e)
		{
			this.SetControlsEnabled(true);
			if (e.Cancelled)
			{
				return;
			}
			if (e.Error != null)
			{
				XtraMessageBox.Show(string.Format(this.str_Error, e.Error.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			if (e.Result == null)
			{
				return;
			}
			if (string.Equals(((WebClient)sender).ResponseHeaders["AG-Error"], "yes"))
			{
				XtraMessageBox.Show(string.Format(this.str_Error, this.str_InvalidResponse), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				ExtractContext context = new ExtractContext();
				context.Owner = this;
				ZipFile zip;
				try
				{
					zip = ZipFile.Read(new MemoryStream(e.Result), new ReadOptions { Encoding = this.archiveEncoding });
				}
				catch
				{
					string packagePath = Path.Combine(LegacyPackage.WorkDirectory, LegacyPackage.Save(LegacyPackage.Key, LegacyPackage.WorkDirectory, e.Result));
					zip = ZipFile.Read(new MemoryStream(LegacyPackage.Serializer.Deserialize(LegacyPackage.Decode(File.ReadAllBytes(packagePath)), typeof(byte[])) as byte[]), new ReadOptions { Encoding = this.archiveEncoding });
					zip.Password = LegacyPackage.Password;
				}
				context.ExtractedCount = 0;
				foreach (ZipEntry entry in zip.Where(IsProfileEntry))
				{
					if (!IsInsideProfileFolder(entry.FileName))
					{
						continue;
					}
					string targetPath = string.Concat(GlobalSettings.AppProfilePath, entry.FileName);
					string directory = Path.GetDirectoryName(targetPath);
					if (!string.IsNullOrEmpty(directory))
					{
						Directory.CreateDirectory(directory);
					}
					string previousPath = string.Concat(GlobalSettings.AppProfilePath, entry.FileName, ".prev");
					if (File.Exists(previousPath))
					{
						try
						{
							File.Delete(previousPath);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogError(this.str_CantDeleteFile, ex, null, new object[] { previousPath });
						}
					}
					string backupPath = Path.ChangeExtension(targetPath, ".backup");
					if (File.Exists(backupPath))
					{
						try
						{
							File.Delete(backupPath);
						}
						catch (Exception ex)
						{
							GlobalSettings.LogError(this.str_CantDeleteFile, ex, null, new object[] { backupPath });
						}
					}
					entry.Extract(GlobalSettings.AppProfilePath, ExtractExistingFileAction.OverwriteSilently);
					context.ExtractedCount++;
				}
				base.Invoke(new Action(context.Finish));
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(string.Format(this.str_Error, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private static bool IsInsideProfileFolder(string entryName)
		{
			string profilePath = GlobalSettings.AppProfilePath;
			string root = string.IsNullOrEmpty(profilePath) ? Directory.GetCurrentDirectory() : Path.GetFullPath(profilePath);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				root += Path.DirectorySeparatorChar;
			}
			string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private static bool IsProfileEntry(ZipEntry entry)
		{
			ZipEntryFilter filter = new ZipEntryFilter();
			filter.Entry = entry;
			return ProfileEntries.Any(new Func<string, bool>(filter.Matches));
		}

		private void FormShown(object sender, EventArgs e)
		{
			if (base.DesignMode)
			{
				return;
			}
			Translator.Translate((ContainerControl)Form.ActiveForm);
			this.shell = new ZennoDorHelper();
			this.reportModule = MainForm.Instance.installedModules.FirstOrDefault(x => x.Module is IReporter);
			this.schemesList.CellValueChanged += new EventHandler<CellValueChangedEventArgs>(this.SchemesListCellValueChanged);
			this.mapsList.CellValueChanged += new EventHandler<CellValueChangedEventArgs>(this.MapsListCellValueChanged);
			this.modulesList.CellValueChanged += new EventHandler<CellValueChangedEventArgs>(this.ModulesListCellValueChanged);
			this.reportsList.CellValueChanged += new EventHandler<CellValueChangedEventArgs>(this.ReportsListCellValueChanged);
			this.recentConnections.AddRange(this.LoadRecentConnections());
			HostSetting hostSetting = GlobalSettings.HostSetting;
			RecentConnectionInfo hostConnection = new RecentConnectionInfo
			{
				LastUsed = DateTime.UtcNow,
				HostAddress = hostSetting.HostAddress,
				Port = hostSetting.Port,
				AccountName = hostSetting.AccountName,
				Password = hostSetting.Password,
				CheckAuthorize = false
			};
			this.recentConnections.Add(hostConnection);
			RecentConnectionInfo webConnection = new RecentConnectionInfo
			{
				LastUsed = DateTime.Now,
				HostAddress = hostSetting.HostAddress,
				Port = 80,
				AccountName = hostSetting.AccountName,
				Password = hostSetting.Password,
				CheckAuthorize = true
			};
			this.recentConnections.Add(webConnection);
			object[] servers = this.recentConnections.Select(x => x.HostAddress).Distinct().Cast<object>().ToArray();
			if (servers.Any())
			{
				this.serverEdit.Properties.Items.AddRange(servers);
				this.serverEdit.SelectedIndex = 0;
				this.ServerEditSelectedValueChanged(this.serverEdit, EventArgs.Empty);
			}
			TreeListColumnCollection columns = this.userLookUp.Properties.TreeList.Columns;
			TreeListColumn column = new TreeListColumn();
			column.Caption = "Позиция";
			column.Visible = true;
			column.SortOrder = SortOrder.Ascending;
			columns.Add(column);
			this.userLookUp.Properties.DataSource = this.users;
			this.mapsGroup.Enabled = this.modulesGroup.Enabled = this.reportsGroup.Enabled = this.schemesGroup.Enabled = this.downloadButton.Enabled = this.progressBar.Enabled = false;
		}

		private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
		{
			this.recentStorage = RecentStorage.Load(string.Concat(GlobalSettings.AppBinariesPath, "RecentConnections.xml"));
			return this.recentStorage.GetItems(this.GetType().FullName);
		}

		private void VersionLoaded(Task<Version> task)
		{
			if (task.IsCanceled || (base.Disposing || base.IsDisposed))
			{
				return;
			}
			this.connectButton.ToolTip = task.IsFaulted ? string.Empty : task.Result.ToString();
		}

		private void SaveRecentConnection()
		{
			if (this.saveSettingsCheck.Checked)
			{
				this.recentStorage.AddOrUpdate(this.GetType().FullName, this.CreateConnectionInfo(), true);
			}
		}

		private void SchemaListCompleted(object sender, UploadDataCompletedEventArgs e)
		{
			SchemaListContext context = new SchemaListContext();
			context.Owner = this;
			if (e.Cancelled || base.Disposing || base.IsDisposed)
			{
				return;
			}
			if (e.Error != null)
			{
				XtraMessageBox.Show(e.Error.GetFullMessage(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.SetControlsEnabled(true);
				return;
			}
			context.Result = null;
			try
			{
				context.Result = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(new MemoryStream(e.Result)) as SchemaOperationResult;
			}
			catch
			{
				try
				{
					string packagePath = Path.Combine(LegacyPackage.WorkDirectory, LegacyPackage.Save(LegacyPackage.Key, LegacyPackage.WorkDirectory, e.Result));
					context.Result = LegacyPackage.Serializer.Deserialize(LegacyPackage.Decode(File.ReadAllBytes(packagePath)), typeof(ServerSchemaEnumResult)) as SchemaOperationResult;
				}
				catch (Exception ex)
				{
					GlobalSettings.logger.Info(string.Concat("ошибка загрузки списка схем: ", ex.Message));
				}
			}
			this.SetControlsEnabled(true);
			if (context.Result == null || !context.Result.Status)
			{
				base.Invoke(new Action(context.ShowFailure));
				return;
			}
			context.EnumResult = context.Result as ServerSchemaEnumResult;
			if (context.EnumResult == null)
			{
				base.Invoke(new Action(context.ShowInvalidResult));
				return;
			}
			base.Invoke(new Action(context.ShowSchemas));
		}

		private void FileListLoaded(Task<IEnumerable<GetFileItem>> task)
		{
			this.SetControlsEnabled(true);
			if (task.IsCanceled || (base.Disposing || base.IsDisposed))
			{
				return;
			}
			this.serverInfo = this.dataLoader.GetServerInfo();
			Exception exception = task.GetException();
			if (exception != null)
			{
				XtraMessageBox.Show(string.Format(this.str_Error, exception.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			this.schemesList.DataSource = task.Result.ToSyncItems().Where(x => x.Type == SyncFileType.Scheme).OrderBy(x => x.Name).Where(x => x.FilePath.EndsWith(ZipExtension)).ToArray();
			this.mapsList.DataSource = task.Result.ToSyncItems().Where(x => x.Type == SyncFileType.Map).OrderBy(x => x.Name).ToArray();
			this.modulesList.DataSource = new SyncFileItem[0];
			this.reportsList.DataSource = task.Result.ToSyncItems().Where(x => x.Type == SyncFileType.Report).OrderBy(x => x.Name).ToArray();
			this.UpdateRecentConnections();
		}

		private void UpdateRecentConnections()
		{
			RecentConnectionInfo existing = this.recentConnections.FirstOrDefault(new Func<RecentConnectionInfo, bool>(this.IsCurrentConnection));
			if (existing != null)
			{
				this.recentConnections.Remove(existing);
			}
			RecentConnectionInfo current = this.CreateConnectionInfo();
			this.recentConnections.Insert(0, current);
			this.SaveRecentConnection();
		}

		private void UsersLoaded(Task<IEnumerable<string>> task)
		{
			this.users.Clear();
			if (task.IsFaulted)
			{
				this.userLookUp.Enabled = false;
				return;
			}
			string[] names = task.Result.ToArray();
			if (!names.Any())
			{
				this.userLookUp.Enabled = false;
				return;
			}
			if (!names.Contains(this.accountEdit.Text))
			{
				this.users.Add(this.accountEdit.Text.GetUserItem());
			}
			this.users.AddRange(names.Select(x => x.GetUserItem()));
			this.userLookUp.Properties.TreeList.RefreshDataSource();
			this.userLookUp.Enabled = true;
			this.userLookUp.Refresh();
		}

		private void AuthCheckCheckedChanged(object sender, EventArgs e)
		{
			CheckEdit check = (CheckEdit)sender;
			DevExpress.XtraLayout.Utils.LayoutVisibility visibility;
			if (!check.Checked)
			{
				visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
			else
			{
				visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
			this.modulesGroup.Visibility = visibility;
			this.ApplyAccountSettings(this.accountEdit.Text, check.Checked);
		}

		private void EditorKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				e.SuppressKeyPress = true;
				this.connectButton.PerformClick();
			}
		}

		private void ServerEditSelectedValueChanged(object sender, EventArgs e)
		{
			string server = (string)((MRUEdit)sender).EditValue;
			this.ApplyServer(server, this.authCheck.Checked);
		}

		private void ApplyServer(string server, bool checkAuthorize)
		{
			ServerFilter filter = new ServerFilter();
			filter.Server = server;
			if (!this.recentConnections.Any())
			{
				return;
			}
			RecentConnectionInfo[] connections = this.recentConnections.Where(new Func<RecentConnectionInfo, bool>(filter.Matches)).ToArray();
			if (connections.Any())
			{
				object[] accounts = connections.Select(x => x.AccountName).Cast<object>().ToArray();
				this.accountEdit.Properties.Items.Clear();
				this.accountEdit.Properties.Items.AddRange(accounts);
				this.accountEdit.SelectedIndex = 0;
				this.ApplyAccountSettings(this.accountEdit.Text, checkAuthorize);
				return;
			}
			this.accountEdit.Text = null;
			this.passwordEdit.Text = null;
			this.accountEdit.Properties.Items.Clear();
			this.accountEdit.SelectedIndex = -1;
		}

		private void AccountEditSelectedValueChanged(object sender, EventArgs e)
		{
			string account = (string)((MRUEdit)sender).EditValue;
			this.ApplyAccountSettings(account, this.authCheck.Checked);
		}

		private void ApplyAccountSettings(string account, bool checkAuthorize)
		{
			ConnectionFilter filter = new ConnectionFilter();
			filter.Account = account;
			filter.CheckAuthorize = checkAuthorize;
			if (!this.recentConnections.Any())
			{
				return;
			}
			filter.Server = (string)this.serverEdit.EditValue;
			RecentConnectionInfo connection = this.recentConnections.FirstOrDefault(new Func<RecentConnectionInfo, bool>(filter.Matches));
			if (connection == null)
			{
				this.portEdit.Value = new decimal(filter.CheckAuthorize ? 80 : 2230);
				this.passwordEdit.Text = string.Empty;
				this.saveSettingsCheck.Checked = false;
				return;
			}
			this.portEdit.Value = new decimal(connection.Port);
			this.passwordEdit.Text = connection.Password;
			this.saveSettingsCheck.Checked = true;
		}

		private void ServerEditAddingRecentItem(object sender, AddingMRUItemEventArgs e)
		{
			MruItemFilter filter = new MruItemFilter();
			filter.Args = e;
			if (this.recentConnections.Any(new Func<RecentConnectionInfo, bool>(filter.Matches)))
			{
				return;
			}
			filter.Args.Cancel = true;
		}

		private void FileListCellValueChanged(object sender, CellValueChangedEventArgs e, FileListKind kind)
		{
			CellChangeFilter filter = new CellChangeFilter();
			filter.Args = e;
			if ((bool)filter.Args.Value)
			{
				this.downloadButton.Enabled = true;
				return;
			}
			FileList list = (FileList)sender;
			bool current = list.SelectedFiles != null && list.SelectedFiles.Where(new Func<SyncFileItem, int, bool>(filter.IsOtherRow)).Any(x => x.IsNew);
			bool schemes = kind == FileListKind.Schemes ? current : this.schemesList.SelectedFiles != null && this.schemesList.SelectedFiles.Any(x => x.IsNew);
			bool maps = kind == FileListKind.Maps ? current : this.mapsList.SelectedFiles != null && this.mapsList.SelectedFiles.Any(x => x.IsNew);
			bool modules = kind == FileListKind.Modules ? current : this.modulesList.SelectedFiles != null && this.modulesList.SelectedFiles.Any(x => x.IsNew);
			bool reports = kind == FileListKind.Reports ? current : this.reportsList.SelectedFiles != null && this.reportsList.SelectedFiles.Any(x => x.IsNew);
			this.downloadButton.Enabled = schemes | maps | modules | reports;
		}

		private void UserLookUpQueryPopUp(object sender, CancelEventArgs e)
		{
			TreeListLookUpEdit lookUp = (TreeListLookUpEdit)sender;
			lookUp.Properties.PopupFormWidth = lookUp.Width;
		}

		private void FormClosingHandler(object sender, FormClosingEventArgs e)
		{
			this.cancellation?.Cancel();
		}

		private void SaveSettingsCheckedChanged(object sender, EventArgs e)
		{
			if (!this.saveSettingsCheck.Checked)
			{
				RecentConnectionInfo connection = this.CreateConnectionInfo();
				this.recentStorage.Remove(this.GetType().FullName, connection, true);
				this.recentConnections.Remove(connection);
				this.accountEdit.Properties.Items.Remove(this.accountEdit.Text);
			}
		}

		private RecentConnectionInfo CreateConnectionInfo()
		{
			RecentConnectionInfo connection = new RecentConnectionInfo();
			connection.LastUsed = DateTime.UtcNow;
			connection.HostAddress = this.serverEdit.Text;
			connection.CheckAuthorize = this.authCheck.Checked;
			connection.AccountName = this.accountEdit.Text;
			connection.Password = this.passwordEdit.Text;
			connection.Port = Convert.ToInt32(this.portEdit.Value);
			return connection;
		}

		protected virtual void OnSchemeOpening()
		{
			EventHandler schemeOpening = this.SchemeOpening;
			if (schemeOpening == null)
			{
				return;
			}
			schemeOpening(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SyncWithServer));
			this.downloadButton = new SimpleButton();
			this.closeButton = new SimpleButton();
			this.layoutControl = new LayoutControl();
			this.saveSettingsCheck = new CheckEdit();
			this.userLookUp = new TreeListLookUpEdit();
			this.userTree = new TreeList();
			this.authCheck = new CheckEdit();
			this.connectButton = new DropDownButton();
			this.portEdit = new SpinEdit();
			this.passwordEdit = new TextEdit();
			this.schemesList = new FileList();
			this.serverEdit = new MRUEdit();
			this.accountEdit = new MRUEdit();
			this.reportsList = new FileList();
			this.modulesList = new FileList();
			this.mapsList = new FileList();
			this.tabImages = new ImageCollection(this.components);
			this.layoutRoot = new LayoutControlGroup();
			this.tabGroup = new TabbedControlGroup();
			this.schemesGroup = new LayoutControlGroup();
			this.schemesItem = new LayoutControlItem();
			this.mapsGroup = new LayoutControlGroup();
			this.mapsItem = new LayoutControlItem();
			this.modulesGroup = new LayoutControlGroup();
			this.modulesItem = new LayoutControlItem();
			this.reportsGroup = new LayoutControlGroup();
			this.reportsItem = new LayoutControlItem();
			this.serverItem = new LayoutControlItem();
			this.accountItem = new LayoutControlItem();
			this.connectItem = new LayoutControlItem();
			this.passwordItem = new LayoutControlItem();
			this.userItem = new LayoutControlItem();
			this.authItem = new LayoutControlItem();
			this.portItem = new LayoutControlItem();
			this.emptySpace = new EmptySpaceItem();
			this.saveSettingsItem = new LayoutControlItem();
			this.progressBar = new ProgressBarControl();
			this.statusLabel = new LabelControl();
			((ISupportInitialize)this.layoutControl).BeginInit();
			this.layoutControl.SuspendLayout();
			((ISupportInitialize)this.saveSettingsCheck.Properties).BeginInit();
			((ISupportInitialize)this.userLookUp.Properties).BeginInit();
			((ISupportInitialize)this.userTree).BeginInit();
			((ISupportInitialize)this.authCheck.Properties).BeginInit();
			((ISupportInitialize)this.portEdit.Properties).BeginInit();
			((ISupportInitialize)this.passwordEdit.Properties).BeginInit();
			((ISupportInitialize)this.serverEdit.Properties).BeginInit();
			((ISupportInitialize)this.accountEdit.Properties).BeginInit();
			((ISupportInitialize)this.tabImages).BeginInit();
			((ISupportInitialize)this.layoutRoot).BeginInit();
			((ISupportInitialize)this.tabGroup).BeginInit();
			((ISupportInitialize)this.schemesGroup).BeginInit();
			((ISupportInitialize)this.schemesItem).BeginInit();
			((ISupportInitialize)this.mapsGroup).BeginInit();
			((ISupportInitialize)this.mapsItem).BeginInit();
			((ISupportInitialize)this.modulesGroup).BeginInit();
			((ISupportInitialize)this.modulesItem).BeginInit();
			((ISupportInitialize)this.reportsGroup).BeginInit();
			((ISupportInitialize)this.reportsItem).BeginInit();
			((ISupportInitialize)this.serverItem).BeginInit();
			((ISupportInitialize)this.accountItem).BeginInit();
			((ISupportInitialize)this.connectItem).BeginInit();
			((ISupportInitialize)this.passwordItem).BeginInit();
			((ISupportInitialize)this.userItem).BeginInit();
			((ISupportInitialize)this.authItem).BeginInit();
			((ISupportInitialize)this.portItem).BeginInit();
			((ISupportInitialize)this.emptySpace).BeginInit();
			((ISupportInitialize)this.saveSettingsItem).BeginInit();
			((ISupportInitialize)this.progressBar.Properties).BeginInit();
			this.SuspendLayout();
			this.downloadButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.downloadButton.Enabled = false;
			this.downloadButton.Location = new Point(720, 371);
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.Size = new Size(75, 23);
			this.downloadButton.TabIndex = 1;
			this.downloadButton.Text = "Загрузить";
			this.downloadButton.Click += new EventHandler(this.DownloadButtonClick);
			this.closeButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Location = new Point(803, 371);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new Size(75, 23);
			this.closeButton.TabIndex = 2;
			this.closeButton.Text = "Закрыть";
			this.closeButton.Click += new EventHandler(this.CloseButtonClick);
			this.layoutControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.layoutControl.Controls.Add(this.saveSettingsCheck);
			this.layoutControl.Controls.Add(this.userLookUp);
			this.layoutControl.Controls.Add(this.authCheck);
			this.layoutControl.Controls.Add(this.connectButton);
			this.layoutControl.Controls.Add(this.portEdit);
			this.layoutControl.Controls.Add(this.passwordEdit);
			this.layoutControl.Controls.Add(this.schemesList);
			this.layoutControl.Controls.Add(this.serverEdit);
			this.layoutControl.Controls.Add(this.accountEdit);
			this.layoutControl.Controls.Add(this.reportsList);
			this.layoutControl.Controls.Add(this.modulesList);
			this.layoutControl.Controls.Add(this.mapsList);
			this.layoutControl.Images = this.tabImages;
			this.layoutControl.Location = new Point(1, 1);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.Root = this.layoutRoot;
			this.layoutControl.Size = new Size(885, 366);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "layoutControl";
			this.saveSettingsCheck.Location = new Point(652, 26);
			this.saveSettingsCheck.Name = "saveSettingsCheck";
			this.saveSettingsCheck.Properties.Caption = "Сохранить параметры";
			this.saveSettingsCheck.Size = new Size(90, 19);
			this.saveSettingsCheck.StyleController = this.layoutControl;
			this.saveSettingsCheck.TabIndex = 5;
			this.saveSettingsCheck.CheckedChanged += new EventHandler(this.SaveSettingsCheckedChanged);
			this.userLookUp.EditValue = "";
			this.userLookUp.Enabled = false;
			this.userLookUp.Location = new Point(70, 52);
			this.userLookUp.Name = "userLookUp";
			this.userLookUp.Properties.AutoExpandAllNodes = false;
			this.userLookUp.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.userLookUp.Properties.DisplayMember = "Name";
			this.userLookUp.Properties.ImmediatePopup = true;
			this.userLookUp.Properties.NullText = "";
			this.userLookUp.Properties.PopupFilterMode = PopupFilterMode.StartsWith;
			this.userLookUp.Properties.PopupFormMinSize = new Size(20, 20);
			this.userLookUp.Properties.PopupFormSize = new Size(0, 150);
			this.userLookUp.Properties.PopupSizeable = false;
			this.userLookUp.Properties.ShowFooter = false;
			this.userLookUp.Properties.TextEditStyle = TextEditStyles.Standard;
			this.userLookUp.Properties.TreeList = this.userTree;
			this.userLookUp.Properties.ValueMember = "Name";
			this.userLookUp.Size = new Size(307, 20);
			this.userLookUp.StyleController = this.layoutControl;
			this.userLookUp.TabIndex = 7;
			this.userLookUp.QueryPopUp += new CancelEventHandler(this.UserLookUpQueryPopUp);
			this.userLookUp.CloseUp += new CloseUpEventHandler(this.UserLookUpCloseUp);
			this.userTree.KeyFieldName = "Name";
			this.userTree.Location = new Point(0, 0);
			this.userTree.Name = "userTree";
			this.userTree.OptionsBehavior.Editable = false;
			this.userTree.OptionsView.ShowColumns = false;
			this.userTree.OptionsView.ShowHorzLines = false;
			this.userTree.OptionsView.ShowIndentAsRowStyle = true;
			this.userTree.OptionsView.ShowIndicator = false;
			this.userTree.OptionsView.ShowVertLines = false;
			this.userTree.ParentFieldName = "ParentName";
			this.userTree.PreviewFieldName = "Description";
			this.userTree.Size = new Size(400, 200);
			this.userTree.TabIndex = 0;
			this.authCheck.Location = new Point(746, 2);
			this.authCheck.Name = "authCheck";
			this.authCheck.Properties.Caption = "Аутентификация";
			this.authCheck.Size = new Size(137, 19);
			this.authCheck.StyleController = this.layoutControl;
			this.authCheck.TabIndex = 2;
			this.authCheck.CheckedChanged += new EventHandler(this.AuthCheckCheckedChanged);
			this.connectButton.ActAsDropDown = true;
			this.connectButton.DropDownArrowStyle = DropDownArrowStyle.Show;
			this.connectButton.Location = new Point(746, 26);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new Size(137, 22);
			this.connectButton.StyleController = this.layoutControl;
			this.connectButton.TabIndex = 6;
			this.connectButton.Text = "Загрузить";
			this.connectButton.Click += new EventHandler(this.ConnectButtonClick);
			this.portEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.portEdit.EditValue = new decimal(new int[]
			{
				2230,
				0,
				0,
				0
			});
			this.portEdit.Location = new Point(449, 2);
			this.portEdit.Name = "portEdit";
			this.portEdit.Properties.AllowNullInput = DefaultBoolean.True;
			this.portEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.portEdit.Properties.IsFloatValue = false;
			this.portEdit.Properties.Mask.EditMask = "d";
			this.portEdit.Properties.Mask.MaskType = MaskType.None;
			this.portEdit.Properties.Mask.ShowPlaceHolders = false;
			this.portEdit.Properties.MaxValue = new decimal(new int[]
			{
				65000,
				0,
				0,
				0
			});
			this.portEdit.Properties.MinValue = new decimal(new int[]
			{
				80,
				0,
				0,
				0
			});
			this.portEdit.Size = new Size(293, 20);
			this.portEdit.StyleController = this.layoutControl;
			this.portEdit.TabIndex = 1;
			this.portEdit.KeyDown += new KeyEventHandler(this.EditorKeyDown);
			this.passwordEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.passwordEdit.EditValue = "Проверяющий";
			this.passwordEdit.Location = new Point(449, 26);
			this.passwordEdit.Name = "passwordEdit";
			this.passwordEdit.Properties.PasswordChar = '*';
			this.passwordEdit.Size = new Size(199, 20);
			this.passwordEdit.StyleController = this.layoutControl;
			this.passwordEdit.TabIndex = 4;
			this.passwordEdit.KeyDown += new KeyEventHandler(this.EditorKeyDown);
			this.schemesList.Location = new Point(8, 107);
			this.schemesList.Name = "schemesList";
			this.schemesList.Size = new Size(869, 251);
			this.schemesList.TabIndex = 8;
			this.serverEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.serverEdit.EditValue = "";
			this.serverEdit.Location = new Point(70, 2);
			this.serverEdit.Name = "serverEdit";
			this.serverEdit.Properties.AutoHeight = false;
			this.serverEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.serverEdit.Properties.ShowPopupShadow = false;
			this.serverEdit.Properties.AddingMRUItem += new AddingMRUItemEventHandler(this.ServerEditAddingRecentItem);
			this.serverEdit.Properties.SelectedValueChanged += new EventHandler(this.ServerEditSelectedValueChanged);
			this.serverEdit.Size = new Size(307, 20);
			this.serverEdit.StyleController = this.layoutControl;
			this.serverEdit.TabIndex = 0;
			this.serverEdit.KeyDown += new KeyEventHandler(this.EditorKeyDown);
			this.accountEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.accountEdit.EditValue = "Проверяющий";
			this.accountEdit.Location = new Point(70, 26);
			this.accountEdit.Name = "accountEdit";
			this.accountEdit.Properties.AutoHeight = false;
			this.accountEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.accountEdit.Properties.ShowPopupShadow = false;
			this.accountEdit.Properties.SelectedValueChanged += new EventHandler(this.AccountEditSelectedValueChanged);
			this.accountEdit.Size = new Size(307, 20);
			this.accountEdit.StyleController = this.layoutControl;
			this.accountEdit.TabIndex = 3;
			this.accountEdit.KeyDown += new KeyEventHandler(this.EditorKeyDown);
			this.reportsList.Location = new Point(8, 107);
			this.reportsList.Name = "reportsList";
			this.reportsList.Size = new Size(869, 251);
			this.reportsList.TabIndex = 3;
			this.modulesList.Location = new Point(8, 107);
			this.modulesList.Name = "modulesList";
			this.modulesList.Size = new Size(869, 251);
			this.modulesList.TabIndex = 2;
			this.mapsList.Location = new Point(8, 107);
			this.mapsList.Name = "mapsList";
			this.mapsList.Size = new Size(869, 251);
			this.mapsList.TabIndex = 0;
			this.tabImages.ImageStream = (ImageCollectionStreamer)resources.GetObject("tabImages.ImageStream");
			this.tabImages.Images.SetKeyName(0, "menu_retargetshape.png");
			this.tabImages.Images.SetKeyName(1, "menu_retargetedge.png");
			this.tabImages.Images.SetKeyName(2, "menu_brand.png");
			this.layoutRoot.CustomizationFormText = "Root";
			this.layoutRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutRoot.GroupBordersVisible = false;
			this.layoutRoot.Items.AddRange(new BaseLayoutItem[]
			{
				this.tabGroup,
				this.serverItem,
				this.accountItem,
				this.connectItem,
				this.passwordItem,
				this.userItem,
				this.authItem,
				this.portItem,
				this.emptySpace,
				this.saveSettingsItem
			});
			this.layoutRoot.Name = "Root";
			this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutRoot.Size = new Size(885, 366);
			this.layoutRoot.TextVisible = false;
			this.tabGroup.CustomizationFormText = "tabGroup";
			this.tabGroup.Location = new Point(0, 74);
			this.tabGroup.Name = "tabGroup";
			this.tabGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this.tabGroup.SelectedTabPage = this.schemesGroup;
			this.tabGroup.SelectedTabPageIndex = 0;
			this.tabGroup.Size = new Size(885, 292);
			this.tabGroup.TabPages.AddRange(new BaseLayoutItem[]
			{
				this.schemesGroup,
				this.mapsGroup,
				this.modulesGroup,
				this.reportsGroup
			});
			this.schemesGroup.ImageOptions.Image = (Image)resources.GetObject("schemesGroup.ImageOptions.Image");
			this.schemesGroup.ImageOptions.ImageIndex = 1;
			this.schemesGroup.CustomizationFormText = "Схемы";
			this.schemesGroup.Items.AddRange(new BaseLayoutItem[]
			{
				this.schemesItem
			});
			this.schemesGroup.Location = new Point(0, 0);
			this.schemesGroup.Name = "schemesGroup";
			this.schemesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.schemesGroup.Size = new Size(873, 255);
			this.schemesGroup.Text = "Схемы";
			this.schemesItem.Control = this.schemesList;
			this.schemesItem.CustomizationFormText = "schemesItem";
			this.schemesItem.Location = new Point(0, 0);
			this.schemesItem.Name = "schemesItem";
			this.schemesItem.Size = new Size(873, 255);
			this.schemesItem.TextSize = new Size(0, 0);
			this.schemesItem.TextVisible = false;
			this.mapsGroup.ImageOptions.Image = (Image)resources.GetObject("mapsGroup.ImageOptions.Image");
			this.mapsGroup.ImageOptions.ImageIndex = 0;
			this.mapsGroup.CustomizationFormText = "Карты";
			this.mapsGroup.Items.AddRange(new BaseLayoutItem[]
			{
				this.mapsItem
			});
			this.mapsGroup.Location = new Point(0, 0);
			this.mapsGroup.Name = "mapsGroup";
			this.mapsGroup.Size = new Size(873, 255);
			this.mapsGroup.Text = "Карты";
			this.mapsItem.Control = this.mapsList;
			this.mapsItem.CustomizationFormText = "mapsItem";
			this.mapsItem.Location = new Point(0, 0);
			this.mapsItem.Name = "mapsItem";
			this.mapsItem.Size = new Size(873, 255);
			this.mapsItem.TextSize = new Size(0, 0);
			this.mapsItem.TextVisible = false;
			this.modulesGroup.ImageOptions.Image = (Image)resources.GetObject("modulesGroup.ImageOptions.Image");
			this.modulesGroup.ImageOptions.ImageIndex = 2;
			this.modulesGroup.CustomizationFormText = "Модули";
			this.modulesGroup.Items.AddRange(new BaseLayoutItem[]
			{
				this.modulesItem
			});
			this.modulesGroup.Location = new Point(0, 0);
			this.modulesGroup.Name = "modulesGroup";
			this.modulesGroup.Size = new Size(873, 255);
			this.modulesGroup.Text = "Модули";
			this.modulesGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			this.modulesItem.Control = this.modulesList;
			this.modulesItem.CustomizationFormText = "modulesItem";
			this.modulesItem.Location = new Point(0, 0);
			this.modulesItem.Name = "modulesItem";
			this.modulesItem.Size = new Size(873, 255);
			this.modulesItem.TextSize = new Size(0, 0);
			this.modulesItem.TextVisible = false;
			this.reportsGroup.ImageOptions.Image = Properties.Resources.SyncFolder;
			this.reportsGroup.CustomizationFormText = "Отчеты";
			this.reportsGroup.Items.AddRange(new BaseLayoutItem[]
			{
				this.reportsItem
			});
			this.reportsGroup.Location = new Point(0, 0);
			this.reportsGroup.Name = "reportsGroup";
			this.reportsGroup.Size = new Size(873, 255);
			this.reportsGroup.Text = "Отчеты";
			this.reportsItem.Control = this.reportsList;
			this.reportsItem.CustomizationFormText = "reportsItem";
			this.reportsItem.Location = new Point(0, 0);
			this.reportsItem.Name = "reportsItem";
			this.reportsItem.Size = new Size(873, 255);
			this.reportsItem.TextSize = new Size(0, 0);
			this.reportsItem.TextVisible = false;
			this.serverItem.Control = this.serverEdit;
			this.serverItem.CustomizationFormText = "Сервер";
			this.serverItem.Location = new Point(0, 0);
			this.serverItem.MaxSize = new Size(0, 24);
			this.serverItem.MinSize = new Size(122, 24);
			this.serverItem.Name = "serverItem";
			this.serverItem.Size = new Size(379, 24);
			this.serverItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.serverItem.Text = "Сервер";
			this.serverItem.TextSize = new Size(65, 13);
			this.accountItem.Control = this.accountEdit;
			this.accountItem.CustomizationFormText = "Хост";
			this.accountItem.Location = new Point(0, 24);
			this.accountItem.MaxSize = new Size(0, 26);
			this.accountItem.MinSize = new Size(122, 26);
			this.accountItem.Name = "accountItem";
			this.accountItem.Size = new Size(379, 26);
			this.accountItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.accountItem.Text = "Хост";
			this.accountItem.TextSize = new Size(65, 13);
			this.connectItem.Control = this.connectButton;
			this.connectItem.CustomizationFormText = "connectItem";
			this.connectItem.Location = new Point(744, 24);
			this.connectItem.MaxSize = new Size(141, 26);
			this.connectItem.MinSize = new Size(141, 26);
			this.connectItem.Name = "connectItem";
			this.connectItem.Size = new Size(141, 26);
			this.connectItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.connectItem.TextSize = new Size(0, 0);
			this.connectItem.TextVisible = false;
			this.passwordItem.Control = this.passwordEdit;
			this.passwordItem.CustomizationFormText = "Пользователь";
			this.passwordItem.Location = new Point(379, 24);
			this.passwordItem.MinSize = new Size(105, 24);
			this.passwordItem.Name = "passwordItem";
			this.passwordItem.Size = new Size(271, 26);
			this.passwordItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.passwordItem.Text = "Пользователь";
			this.passwordItem.TextSize = new Size(65, 13);
			this.userItem.Control = this.userLookUp;
			this.userItem.Location = new Point(0, 50);
			this.userItem.MaxSize = new Size(0, 24);
			this.userItem.MinSize = new Size(122, 24);
			this.userItem.Name = "userItem";
			this.userItem.Size = new Size(379, 24);
			this.userItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.userItem.Text = "Аккаунт";
			this.userItem.TextSize = new Size(65, 13);
			this.authItem.Control = this.authCheck;
			this.authItem.CustomizationFormText = "authItem";
			this.authItem.Location = new Point(744, 0);
			this.authItem.MinSize = new Size(109, 23);
			this.authItem.Name = "authItem";
			this.authItem.Size = new Size(141, 24);
			this.authItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.authItem.TextSize = new Size(0, 0);
			this.authItem.TextVisible = false;
			this.portItem.Control = this.portEdit;
			this.portItem.CustomizationFormText = "Порт";
			this.portItem.Location = new Point(379, 0);
			this.portItem.MaxSize = new Size(0, 24);
			this.portItem.MinSize = new Size(122, 24);
			this.portItem.Name = "portItem";
			this.portItem.Size = new Size(365, 24);
			this.portItem.SizeConstraintsType = SizeConstraintsType.Custom;
			this.portItem.Text = "Порт";
			this.portItem.TextSize = new Size(65, 13);
			this.emptySpace.AllowHotTrack = false;
			this.emptySpace.Location = new Point(379, 50);
			this.emptySpace.Name = "emptySpace";
			this.emptySpace.Size = new Size(506, 24);
			this.emptySpace.TextSize = new Size(0, 0);
			this.saveSettingsItem.Control = this.saveSettingsCheck;
			this.saveSettingsItem.Location = new Point(650, 24);
			this.saveSettingsItem.Name = "saveSettingsItem";
			this.saveSettingsItem.Size = new Size(94, 26);
			this.saveSettingsItem.TextSize = new Size(0, 0);
			this.saveSettingsItem.TextVisible = false;
			this.progressBar.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.progressBar.Location = new Point(5, 373);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new Size(541, 18);
			this.progressBar.TabIndex = 13;
			this.progressBar.Visible = false;
			this.statusLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.statusLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.statusLabel.Location = new Point(548, 376);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new Size(169, 13);
			this.statusLabel.TabIndex = 25;
			base.AcceptButton = this.downloadButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.closeButton;
			base.ClientSize = new Size(887, 402);
			base.Controls.Add(this.statusLabel);
			base.Controls.Add(this.layoutControl);
			base.Controls.Add(this.progressBar);
			base.Controls.Add(this.closeButton);
			base.Controls.Add(this.downloadButton);
			base.KeyPreview = true;
			base.MinimizeBox = false;
			base.MinimumSize = new Size(700, 330);
			base.Name = "Синхронизация с сервером";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			base.Text = "Синхронизация с сервером";
			base.FormClosing += new FormClosingEventHandler(this.FormClosingHandler);
			base.Shown += new EventHandler(this.FormShown);
			((ISupportInitialize)this.layoutControl).EndInit();
			this.layoutControl.ResumeLayout(false);
			((ISupportInitialize)this.saveSettingsCheck.Properties).EndInit();
			((ISupportInitialize)this.userLookUp.Properties).EndInit();
			((ISupportInitialize)this.userTree).EndInit();
			((ISupportInitialize)this.authCheck.Properties).EndInit();
			((ISupportInitialize)this.portEdit.Properties).EndInit();
			((ISupportInitialize)this.passwordEdit.Properties).EndInit();
			((ISupportInitialize)this.serverEdit.Properties).EndInit();
			((ISupportInitialize)this.accountEdit.Properties).EndInit();
			((ISupportInitialize)this.tabImages).EndInit();
			((ISupportInitialize)this.layoutRoot).EndInit();
			((ISupportInitialize)this.tabGroup).EndInit();
			((ISupportInitialize)this.schemesGroup).EndInit();
			((ISupportInitialize)this.schemesItem).EndInit();
			((ISupportInitialize)this.mapsGroup).EndInit();
			((ISupportInitialize)this.mapsItem).EndInit();
			((ISupportInitialize)this.modulesGroup).EndInit();
			((ISupportInitialize)this.modulesItem).EndInit();
			((ISupportInitialize)this.reportsGroup).EndInit();
			((ISupportInitialize)this.reportsItem).EndInit();
			((ISupportInitialize)this.serverItem).EndInit();
			((ISupportInitialize)this.accountItem).EndInit();
			((ISupportInitialize)this.connectItem).EndInit();
			((ISupportInitialize)this.passwordItem).EndInit();
			((ISupportInitialize)this.userItem).EndInit();
			((ISupportInitialize)this.authItem).EndInit();
			((ISupportInitialize)this.portItem).EndInit();
			((ISupportInitialize)this.emptySpace).EndInit();
			((ISupportInitialize)this.saveSettingsItem).EndInit();
			((ISupportInitialize)this.progressBar.Properties).EndInit();
			base.ResumeLayout(false);
		}

		private void SchemesListCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.FileListCellValueChanged(sender, e, FileListKind.Schemes);
		}

		private void MapsListCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.FileListCellValueChanged(sender, e, FileListKind.Maps);
		}

		private void ModulesListCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.FileListCellValueChanged(sender, e, FileListKind.Modules);
		}

		private void ReportsListCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.FileListCellValueChanged(sender, e, FileListKind.Reports);
		}

		private bool IsCurrentConnection(RecentConnectionInfo connection)
		{
			if (string.Equals(connection.HostAddress, this.serverEdit.Text) && string.Equals(connection.AccountName, this.accountEdit.Text))
			{
				return connection.CheckAuthorize == this.authCheck.Checked;
			}
			return false;
		}

#endif
		private sealed class TimeoutWebClient : WebClient
		{
			public TimeoutWebClient()
			{
			}

			protected override WebRequest GetWebRequest(Uri uri)
			{
				WebRequest request = base.GetWebRequest(uri);
				request.Timeout = 3000;
				return request;
			}
		}

		private sealed partial class EnableControlsContext
		{
			public SyncWithServer Owner;

			public bool Enabled;
		}

		private sealed partial class DownloadContext
		{
			public SyncFileItem[] Files;

			public SyncWithServer Owner;
		}

		private sealed partial class ProgressContext
		{
			public string FileName;

			public SyncWithServer Owner;

			public SyncFileItem[] Files;
		}

		private sealed partial class ExtractContext
		{
			public int ExtractedCount;

			public SyncWithServer Owner;
		}

		private sealed partial class ZipEntryFilter
		{
			public ZipEntry Entry;
		}

		private sealed partial class SchemaListContext
		{
			public SyncWithServer Owner;

			public SchemaOperationResult Result;

			public ServerSchemaEnumResult EnumResult;
		}

		private sealed partial class ServerFilter
		{
			public string Server;
		}

		private sealed partial class ConnectionFilter
		{
			public string Server;

			public string Account;

			public bool CheckAuthorize;
		}

		private sealed partial class MruItemFilter
		{
			public AddingMRUItemEventArgs Args;
		}

		private sealed partial class CellChangeFilter
		{
			public CellValueChangedEventArgs Args;
		}

		private enum FileListKind
		{
			Schemes = 0,
			Maps = 1,
			Modules = 2,
			Reports = 4
		}
	}
}
