/*
 * Connects the shell to the device-data servers. It binds the shell into its collaborators once,
 * reacts to settings changes by reloading servers, server kits and module options, and queues
 * file-loading tasks for last data, old data, logs and restored snapshots. The first FireChanges
 * call binds the shell through CurrentShell. When no device nodes exist, the first Servers change
 * updates the server kits, and once that update finishes it restores saved task snapshots and
 * marks the tacho loader ready. Server edits are made on cloned copies and written back only when
 * they differ, while shell queries for servers, authentication results, receiving devices and menu
 * items are answered from the current server kits.
 */
using GarraTix;
using GarraTix.UI;
using RennoNo.Module;
using RennoNo.Module.Settings;
using RennoNo.UI.Controls;
using RennoNo.UI.Module.Form;
using RennoNo.UI.Module.Form.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading;
using RennoNo.UI.Properties;
using DevExpress.Images;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using HostEndPoint = GarraTix.HostEndPoint;
using ServerDeviceItem = GarraTix.ServerDeviceItem;

namespace RennoNo.UI.Module;

public partial class DeviceDataLoaderModule : RennoNo.Module.DeviceDataLoaderModule, GarraTix.UI.IDeviceContextMenuItemProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.UI.IContextMenuItemProvider, GarraTix.UI.IDeviceProvider, GarraTix.UI.IServerInfo, GarraTix.UI.IBarItems
{
	[Translatable]
	public string str_TranslatableModuleName;

	[Translatable]
	public string str_DownloadOldDataCaption;

	[Translatable]
	public string str_DownloadOldDataQuestion;

	[Translatable]
	public string str_DownloadAll;

	[Translatable]
	public BasicLogMessageTranslator _basicLogMessageTranslator;

	[Translatable]
	public AttemptFailedLogMessageTranslator _attemptFailedLogMessageTranslator;

	[Translatable]
	public EmptyFileLoadedLogMessageTranslator _emptyFileLoadedLogMessageTranslator;

	[Translatable]
	public TaskEndedLogMessageTranslator _taskEndedLogMessageTranslator;

	[Translatable]
	public FileSizeLogMessageTranslator _fileSizeLogMessageTranslator;

	[Translatable]
	public FileLoadingTaskNameFormats FileLoadingTaskNameFormats;

	/// <summary>
	/// Set in Initialize when the shell has no device nodes, and cleared by the first Servers
	/// settings change; while set, server kits are not updated on password or active-server
	/// changes.
	/// </summary>
	private bool _noDeviceNodes;

	/// <summary>
	/// Guard so LoadServers runs at most once, on the first individual module settings change seen
	/// while no device nodes exist.
	/// </summary>
	private bool _serversLoaded;

	/// <summary>
	/// Assigned only once, through the CurrentShell setter; read directly by OnShowExplorer and
	/// GetBarItems.
	/// </summary>
	private GarraTix.UI.IZennoDor _shell;

	private readonly ServerProtocol.Structure.IAccessTokenRepository _accessTokenRepository;

	private readonly ServerProtocol.Universal.Version3.DevicePasswordProvider _devicePasswordProvider;

	private readonly ServerProtocol.Universal.DataLoaders.IDataLoaderCreator _dataLoaderCreator;

	private readonly ProxyAwareDataLoaderCreator _proxyDataLoaderCreator;

	private readonly ServerSettingsProvider _serverSettingsProvider;

	/// <summary>
	/// Cloned copy of the server list that the explorer dialog edits; non-null only between
	/// CopyServers and an ApplyEditedServers call that finds the list changed.
	/// </summary>
	private System.Collections.Generic.List<ServerProtocol.Structure.Server> _editedServers;

	private ServerProtocol.IErrorLogger _errorLogger;

	private readonly RennoNo.UI.Module.Loading.LocalFileProvider _localFileProvider;

	private readonly PhotoFileStore _photoFileStore;

	private readonly RennoNo.UI.Module.Loading.ILoadedFileHandler _loadedFileHandler;

	private readonly DirectoryLocker2 _directoryLocker;

	private readonly DeviceCacheBase _deviceCache;

	private readonly ParallelTaskCreator _parallelTaskCreator;

	[Translatable]
	public readonly ServerDeviceProvider _serverDeviceProvider;

	private readonly PeriodicLastDataLoader _periodicLastDataLoader;

	private readonly BackgroundTaskRunner _backgroundTaskRunner;

	[Translatable]
	private readonly TachoLoader _tachoLoader;

	private readonly LastTachoLoadingStore _lastTachoLoadingStore;

	private readonly CommonFileStore2 _commonFileStore2;

	private readonly DisabledTachoLoadingStore _disabledTachoLoadingStore;

	private readonly CommonFileStore _commonFileStore;

	private readonly IFileLoadingTaskProvider _taskProvider;

	private readonly LastDataLoader _lastDataLoader;

	private readonly ResourceBundle _resourceBundle;

	private readonly FileLoadingSnapshotStore _snapshotStore;

	private readonly SortingFileWatcher _sortingFileWatcher;

	private readonly DeviceRecordSorter _deviceRecordSorter;

	private readonly ServiceShellBinder _serviceShellBinder;

	private readonly LogMessageTranslator _logMessageTranslator;

	/// <summary>
	/// Last data folder pushed to the file watcher, or null when the local file provider is
	/// unavailable; InvalidSources compares it with the shell's folder to skip needless restarts.
	/// </summary>
	private string _dataFolder;

	private RennoNo.Module.Form.OnlineDeviceProviderPanel _onlineDeviceProviderPanel;

	[Translatable]
	public string str_LogLoadingTaskName;

	[Translatable]
	public string str_ContextMenuLogs;

	[Translatable]
	public string str_ContextMenuLogsDownload;

	[Translatable]
	public string str_ContextMenuLogsOpenFolder;

	[Translatable]
	public string str_NoAvailableDevices;

	[Translatable]
	public string str_NoServersSupportingCommand;

	[Translatable]
	public string str_CommandFailed;

	private const bool EnabledByDefault = true;

	[Translatable]
	public string str_UserManagementCaption;

	[Translatable]
	public string str_LoginButtonCaption;

	[Translatable]
	public string str_ChangeUserButtonCaption;

	[Translatable]
	public string str_LogoutButtonCaption;

	[Translatable]
	public string str_DownloadTachoFilesCaption;

	private const string UserItemName = "User";

	private const string LoginItemName = "Login";

	private const string ChangeUserItemName = "ChangeUser";

	private const string LogoutItemName = "Logout";

	private GarraTix.AGBarMenu _userMenu;

	private GarraTix.AGBarButton _loginButton;

	private GarraTix.AGBarButton _downloadTachoButton;

	public static NLog.Logger Logger = NLog.LogManager.GetLogger(ResourceStrings.GetString(40820));

	/// <summary>
	/// Built once when the type is initialized, so all instances share the same four images.
	/// </summary>
	private static readonly DevExpress.Utils.ImageCollection Images = CreateImages();

	/// <summary>
	/// Gives the shell to every collaborator the first time a non-null shell is assigned; later
	/// assignments and null are ignored, so repeated FireChanges calls do not rebind.
	/// </summary>
	private GarraTix.UI.IZennoDor CurrentShell
	{
		get
		{
			return _shell;
		}
		set
		{
			if (value == null || _shell != null)
			{
				return;
			}
			_shell = value;
			_serviceShellBinder.Shell = _shell;
			_photoFileStore.Shell = _shell;
			_directoryLocker.Shell = _shell;
			_deviceCache.Shell = _shell;
			_commonFileStore.Shell = _shell;
			_lastDataLoader.ShellProvider = _shell;
			_commonFileStore2.Shell = _shell;
			_tachoLoader.Shell = _shell;
			_localFileProvider.ShellProvider = _shell;
			_lastTachoLoadingStore.Shell = _shell;
			_deviceRecordSorter.Shell = _shell;
			_resourceBundle.Shell = _shell;
			// the credential requests wait until the shell that shows their dialogs is bound
			_resourceBundle.IsSignaled = true;
			_devicePasswordProvider.InnerDevicePasswordProvider = new ZennoDorDevicePasswordProvider(_shell);
			_sortingFileWatcher.Shell = _shell;
			_serverDeviceProvider.ShellProvider = _shell;
			_parallelTaskCreator.ShellProvider = _shell;
			// The module name is copied here because the translated string is only available once
			// the shell has been set.
			_serverDeviceProvider.TranslatedModuleName = str_TranslatableModuleName;
			_disabledTachoLoadingStore.Shell = _shell;
			// Only the shell's proxy provider is handed over, not the shell itself.
			_proxyDataLoaderCreator.ProxyProvider = _shell.ProxyProvider;
			_snapshotStore.Shell = _shell;
		}
	}

	/// <summary>
	/// Loads stored passwords before giving the settings provider to the device provider, so the
	/// device provider starts from loaded credentials. The shell is cast to the UI interface to
	/// subscribe to SettingsApplied, so a shell lacking that interface makes the cast throw.
	/// </summary>
	public override void Initialize(GarraTix.IZennoDor shellProvider)
	{
		_serverSettingsProvider.ShellProvider = shellProvider;
		_serverSettingsProvider.LoadPwd();
		_serverDeviceProvider.SetServerSettingsProvider(_serverSettingsProvider);
		GroupOrElementInfo[] elementNodes = shellProvider.GetElementNodes(GarraTix.ElementType.Device, default(System.Guid), true);
		// True when the device node list is empty; this later decides whether servers are loaded
		// from module settings and whether kits update.
		_noDeviceNodes = !elementNodes.Any();
		((GarraTix.UI.IZennoDor)shellProvider).SettingsApplied += OnSettingsApplied;
	}

	public void ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, GarraTix.HostSetting hostSetting, System.Guid senderGuid)
	{
	}

	/// <summary>
	/// Only a DataFolder change matters, and only when the shell now reports a folder different
	/// from the cached one; with no shell bound yet the comparison is against null.
	/// </summary>
	public override void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, System.Guid senderGuid)
	{
		if (changeType != GarraTix.SourceChangeType.DataFolder)
		{
			return;
		}
		if (_dataFolder != CurrentShell?.DevicesProvider.GetDataFolder())
		{
			UpdateDataFolder();
		}
	}

	/// <summary>
	/// Binds the shell on first call and refreshes the user menu caption, then dispatches on the
	/// element: module changes apply options, device changes refresh device lists, folders and task
	/// creators.
	/// </summary>
	public override void FireChanges(GarraTix.IZennoDor shellProvider, GarraTix.SettingsType types, GarraTix.ElementType element, GarraTix.PrevSettingsDelegates previousSettings, System.Guid senderGuid)
	{
		CurrentShell = (GarraTix.UI.IZennoDor)shellProvider;
		UpdateUserMenuCaption();
		// One-time path for a shell with no device nodes: the first Servers change refreshes
		// servers and starts the kit update whose continuation restores saved tasks.
		if (types == GarraTix.SettingsType.Servers && _noDeviceNodes)
		{
			_noDeviceNodes = false;
			_serverDeviceProvider.UpdateServers();
			_serverDeviceProvider.UpdateServerKitsAsync().ContinueWith(OnServerKitsUpdated);
		}
		switch (element)
		{
		case GarraTix.ElementType.Module:
		{
			// Module settings are read with inheritance disabled and may be null when none are
			// stored.
			ModIndSettings moduleSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(shellProvider.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, element, default(System.Guid), GarraTix.InheritType.NotAllowed));
			if (types.HasFlag(GarraTix.SettingsType.individualSettings) || types.HasFlag(GarraTix.SettingsType.IndividualSettings)) // IndividualSettings: the options window's change
			{
				// Servers are loaded from the module's ServersOnly option only once, and only when
				// there were no device nodes at Initialize.
				if (_noDeviceNodes && !_serversLoaded)
				{
					_serversLoaded = true;
					LoadServers(moduleSettings);
				}
				// The previous settings let ApplyModuleSettings detect a widened old-data window
				// or a changed loading period.
				ModIndSettings prevModuleSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(previousSettings.getMyPrevSettings(GarraTix.SettingsType.LoadingIndSettings, element, default(System.Guid), GarraTix.InheritType.NotAllowed));
				ApplyModuleSettings(moduleSettings, prevModuleSettings);
				return;
			}
			// A Common-only change touches the panel display options and nothing else.
			if (types.HasFlag(GarraTix.SettingsType.Common))
			{
				ApplyPanelSettings(CurrentShell, moduleSettings);
			}
			return;
		}
		case GarraTix.ElementType.Device:
			// Device changes other than new, online or tacho settings are ignored.
			if (!types.HasFlag(GarraTix.SettingsType.Device_New) && !types.HasFlag(GarraTix.SettingsType.Device_Online) && !types.HasFlag(GarraTix.SettingsType.Tacho))
			{
				return;
			}
			// Kits are reloaded only when some active server has the lowest bit of
			// SupportedAuthenticationTypes set and a device password changed; otherwise just the
			// selected device list is refreshed. Even in the reload case nothing happens while
			// _noDeviceNodes is set.
			if (_serverSettingsProvider.Any((ServerProtocol.Structure.Server s) => s.IsActive && ((int)s.SupportedAuthenticationTypes & 1) != 0) && HasPasswordChanges(shellProvider, previousSettings))
			{
				if (!_noDeviceNodes)
				{
					_serverDeviceProvider.UpdateServerKitsAsync();
				}
			}
			else
			{
				_serverDeviceProvider.UpdateSelectedDeviceList();
			}
			_localFileProvider.UpdateSortSettings();
			UpdateDataFolder();
			_parallelTaskCreator.UpdatePhotoDevices();
			_parallelTaskCreator.UpdateTachoDevices();
			break;
		}
	}

	/// <summary>
	/// Rebuilds queued tasks from stored snapshots, using the module's current old-data limits. A
	/// null snapshot list or a snapshot that restores to null adds nothing. It dereferences
	/// moduleSettings, so module settings must exist.
	/// </summary>
	private void RestoreTasks()
	{
		ModIndSettings moduleSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(CurrentShell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.NotAllowed));
		List<IFileLoadingTaskSnapshot> snapshots = _snapshotStore.LoadSnapshots();
		IEnumerable<IFileLoadingTask> allRestoreTasks = snapshots?.Select(snapshot => snapshot.RestoreTask(_serverDeviceProvider, _localFileProvider, _loadedFileHandler, _directoryLocker, moduleSettings.DisallowDownloadOldData, moduleSettings.AgeOfOldData)).Where(e => e != null);
		foreach (IFileLoadingTask restoredTask in allRestoreTasks ?? new IFileLoadingTask[0])
		{
			_taskProvider.Add(restoredTask);
		}
	}

	private void LoadServers(ModIndSettings moduleSettings)
	{
		_serverSettingsProvider.LoadServers(moduleSettings.ServersOnly);
	}

	/// <summary>
	/// Reports whether any device element's password differs between previous and current settings.
	/// A device whose settings vanished counts only if it is still accessible; a device with no
	/// previous settings counts only if it now has a non-blank password. Example: previous "a",
	/// current "b" returns true; previous none, current "  " is skipped.
	/// </summary>
	private static bool HasPasswordChanges(GarraTix.IZennoDor shell, GarraTix.PrevSettingsDelegates previousSettings)
	{
		// Accessible element GUIDs, used only for the case where a device's new settings are
		// missing.
		HashSet<System.Guid> accessibleGuids = new HashSet<System.Guid>(from a in shell.GetAccessibleDeviceNodes()
																		where a.Type == GroupNodeType.Element
																		select a.GUID);
		GroupOrElementInfo[] elementNodes = shell.GetElementNodes(GarraTix.ElementType.Device, default(System.Guid), true);
		foreach (GroupOrElementInfo groupOrElementInfo in (from dn in elementNodes
														   where dn.Type == GroupNodeType.Element
														   select dn).ToList())
		{
			DevIndSettings prevSettings = SettingsArrayExtensions.FirstOrDefaultSetting<DevIndSettings>(previousSettings.getMyPrevSettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Device, groupOrElementInfo.GUID, GarraTix.InheritType.NotAllowed));
			DevIndSettings newSettings = SettingsArrayExtensions.FirstOrDefaultSetting<DevIndSettings>(shell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Device, groupOrElementInfo.GUID, GarraTix.InheritType.NotAllowed));
			if (prevSettings != null)
			{
				if (newSettings == null)
				{
					if (!accessibleGuids.Contains(groupOrElementInfo.GUID))
					{
						continue;
					}
					return true;
				}
				if (prevSettings.Password == newSettings.Password)
				{
					continue;
				}
				return true;
			}
			if (string.IsNullOrWhiteSpace(newSettings?.Password))
			{
				continue;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Disposes collaborators in a fixed order with a debug log after each. The finally block makes
	/// sure the resource bundle is disposed even if an earlier Dispose throws; the remaining steps
	/// after a throw are skipped.
	/// </summary>
	public override void Close(GarraTix.IZennoDor shellProvider)
	{
		try
		{
			_sortingFileWatcher.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40411));
			_backgroundTaskRunner.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40223));
			_periodicLastDataLoader.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40445));
			_lastDataLoader.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40377));
			_taskProvider.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40247));
			(_localFileProvider as IDisposable)?.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40350));
			(_directoryLocker as IDisposable)?.Dispose();
			shellProvider.Logger.LogDebug(ResourceStrings.GetString(40059));
			_serverDeviceProvider.Dispose();
		}
		finally
		{
			_resourceBundle.Dispose();
		}
	}

	/// <summary>
	/// Pushes module options into the collaborators. CompressCompletedFiles drives four of them,
	/// including enabling the record sorter. The log folder is resolved against the user data
	/// folder, and the old-data offer runs last so it sees the new values.
	/// </summary>
	private void ApplyModuleSettings(ModIndSettings newSettings, ModIndSettings prevSettings)
	{
		ApplyPanelSettings(CurrentShell, newSettings);
		_localFileProvider.CompressCompletedFiles = newSettings.CompressCompletedFiles;
		_deviceRecordSorter.IsEnabled = newSettings.CompressCompletedFiles;
		_commonFileStore2.CompressFiles = newSettings.CompressCompletedFiles;
		_commonFileStore.CompressFiles = newSettings.CompressCompletedFiles;
		_taskProvider.RequestAttempts = newSettings.RequestAttempts;
		_parallelTaskCreator.UpdateModuleSettings(newSettings);
		// The background runner interval is fixed at 60 seconds whatever the settings say.
		_backgroundTaskRunner.IntervalSeconds = 60;
		_periodicLastDataLoader.Interval = newSettings.LoadingPeriodLength;
		_tachoLoader.LoadingSetting = newSettings.TachoLoadingSetting;
		_commonFileStore.FolderPath = CurrentShell.GetAbsoluteFileName(CurrentShell.UserDataFolder, newSettings.LogPath, true);
		OfferOldDataLoading(prevSettings, newSettings);
	}

	private void ApplyPanelSettings(GarraTix.UI.IZennoDor shell, ModIndSettings settings)
	{
		RennoNo.Module.Form.OnlineDeviceProviderPanel panel = ModuleControlArrayExtensions.FirstOrDefaultModuleControl<RennoNo.Module.Form.OnlineDeviceProviderPanel>(shell.GetMyPanels());
		if (panel != null)
		{
			panel.ViewMode = settings.PanelViewMode;
			panel.DisplayRole = settings.DisplayRole;
			panel.DisplayServerVersion = settings.DisplayServerVersion;
		}
	}

	/// <summary>
	/// Offers to download data the old settings excluded. Nothing happens when there were no
	/// previous settings. The offer is made when old data was previously limited and is now either
	/// unlimited or limited to a larger number of weeks. A changed non-zero loading period also
	/// restarts the periodic loader.
	/// </summary>
	private void OfferOldDataLoading(ModIndSettings prevSettings, ModIndSettings newSettings)
	{
		if (prevSettings == null)
		{
			return;
		}
		if (prevSettings.DisallowDownloadOldData && (!newSettings.DisallowDownloadOldData || prevSettings.AgeOfOldData < newSettings.AgeOfOldData))
		{
			// Ages are in weeks. Example: previous age 2 and new age 4 give start = today minus 28
			// days and end = today minus 14 days; with no limit now, the start is 1 Jan 2000 UTC
			// and the end is still today minus 14 days.
			DateTime startTime = ((!newSettings.DisallowDownloadOldData) ? new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc) : DateTime.Now.Date.AddDays(-newSettings.AgeOfOldData * 7));
			DateTime dateTime = DateTime.Now;
			dateTime = dateTime.Date;
			DateTime endTime = dateTime.AddDays(-prevSettings.AgeOfOldData * 7);
			int previousAge = prevSettings.AgeOfOldData;
			string text = (!newSettings.DisallowDownloadOldData ? str_DownloadAll : newSettings.AgeOfOldData.ToString());
			// The question format receives, in order, the previous age, the new age or the "all"
			// caption, the start date and the end date.
			if (DialogResult.Yes == XtraMessageBox.Show(string.Format(str_DownloadOldDataQuestion, previousAge, text, startTime, endTime), str_DownloadOldDataCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
			{
				IFileLoadingTask fileLoadingTask = CreateOldDataLoadingTask(startTime, endTime);
				// A null task means nothing is queued, even after the user agreed.
				if (fileLoadingTask != null)
				{
					_taskProvider.Add(fileLoadingTask);
				}
			}
		}
		// A zero period does not trigger a forced start.
		if (newSettings.LoadingPeriodLength != 0 && newSettings.LoadingPeriodLength != prevSettings.LoadingPeriodLength)
		{
			_periodicLastDataLoader.ForceStart();
		}
	}

	/// <summary>
	/// Translates the message in place first, then logs it at its level. Task failures are logged
	/// as errors with their exception; all the shell calls are skipped while no shell is bound.
	/// </summary>
	private void OnLogMessage(object sender, MainLogMessageEventArgsBase e)
	{
		_logMessageTranslator.Translate(e);
		if (e is TaskFailedLogMessageEventArgs taskFailedLogMessageEventArgs)
		{
			CurrentShell?.Logger.LogError(taskFailedLogMessageEventArgs.Message, taskFailedLogMessageEventArgs.Exception);
			return;
		}
		switch (e.Level)
		{
		case MessageLevel.Warning:
			CurrentShell?.Logger.LogWarn(e.Message);
			break;
		case MessageLevel.Error:
			CurrentShell?.Logger.LogError(e.Message);
			break;
		default:
			CurrentShell?.Logger.LogInfo(e.Message);
			break;
		}
	}

	/// <summary>
	/// Hops to a pool thread, which then marshals Receiving onto the shell's thread through
	/// InvokeMethod.
	/// </summary>
	private void OnReceivingChanged(object sender, System.EventArgs e)
	{
		System.Threading.Tasks.Task.Factory.StartNew<object>(InvokeReceiving);
	}

	/// <summary>
	/// A pool snapshot carrying the all-devices last-data task name is not restored; it starts a
	/// fresh last-data load instead. Other snapshots are restored with the current old-data limits
	/// and queued if they produce a task.
	/// </summary>
	private void OnRequestRestoreTask(object sender, RequestRestoreTaskEventArgs e)
	{
		if (e.Snapshot is FileLoadingTaskPoolSnapshot poolSnapshot && poolSnapshot.Name == FileLoadingTaskNameFormats.str_LoadingLastDataForAllDevicesTaskName)
		{
			_lastDataLoader.LoadLastDataAsync();
			return;
		}
		ModIndSettings moduleSettings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(CurrentShell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.NotAllowed));
		IFileLoadingTask restoredTask = e.Snapshot.RestoreTask(_serverDeviceProvider, _localFileProvider, _loadedFileHandler, _directoryLocker, moduleSettings.DisallowDownloadOldData, moduleSettings.AgeOfOldData);
		if (restoredTask != null)
		{
			_taskProvider.Add(restoredTask);
		}
	}

	private void UpdateDataFolder()
	{
		// A null folder records that local storage is unavailable; the watcher restarts in either
		// case.
		_dataFolder = (_localFileProvider.IsAvailable ? _localFileProvider.DataPath : null);
		_sortingFileWatcher.RestartWatching();
	}

	/// <summary>
	/// The dialog edits cloned servers. Passwords are saved only when the user pressed OK and the
	/// edited list differs from the current one. The form is disposed even if translating or
	/// showing it throws.
	/// </summary>
	private void OnShowExplorer(object sender, System.EventArgs e)
	{
		CopyServers();
		DialogExplorerForm dialogExplorerForm = new DialogExplorerForm(_shell, FileLoadingTaskNameFormats, _taskProvider, _localFileProvider, _loadedFileHandler, _directoryLocker, _photoFileStore, _deviceCache, _serverDeviceProvider, _editedServers, _proxyDataLoaderCreator);
		try
		{
			CurrentShell.TranslateForm(dialogExplorerForm);
			if (CurrentShell.ShowDialog(dialogExplorerForm) == DialogResult.OK && ApplyEditedServers())
			{
				_serverSettingsProvider.SavePwd();
			}
		}
		finally
		{
			dialogExplorerForm?.Dispose();
		}
	}

	/// <summary>
	/// Settings applied elsewhere in the shell also commit any pending server edits.
	/// </summary>
	private void OnSettingsApplied(object sender, System.EventArgs e)
	{
		if (ApplyEditedServers())
		{
			_serverSettingsProvider.SavePwd();
		}
	}

	/// <summary>
	/// Commits _editedServers and returns whether the server list changed. A changed list replaces
	/// the stored servers, drops the edit copy and refreshes servers. A change in the active server
	/// alone reloads kits, unless no device nodes exist, but keeps the edit copy and returns false.
	/// </summary>
	private bool ApplyEditedServers()
	{
		if (_editedServers == null)
		{
			return false;
		}
		bool flag = !_serverSettingsProvider.ListEquals(_editedServers);
		bool num = !_serverSettingsProvider.OnlyActiveServerEquals(_editedServers);
		if (flag)
		{
			_serverSettingsProvider.Clear();
			foreach (ServerProtocol.Structure.Server item in _editedServers)
			{
				_serverSettingsProvider.Add(item);
			}
			_editedServers.Clear();
			_editedServers = null;
			_serverDeviceProvider.UpdateServers();
		}
		if (num && !_noDeviceNodes)
		{
			_serverDeviceProvider.UpdateServerKitsAsync();
		}
		return flag;
	}

	/// <summary>
	/// Deep-copies each server through Clone so dialog edits do not touch the live list until
	/// applied.
	/// </summary>
	private void CopyServers()
	{
		_editedServers = new System.Collections.Generic.List<ServerProtocol.Structure.Server>(_serverSettingsProvider.Select((ServerProtocol.Structure.Server s) => (ServerProtocol.Structure.Server)s.Clone()));
	}

	/// <summary>
	/// Multi-element selections get no context items.
	/// </summary>
	public GarraTix.UI.AgContextBarItem[] GetBarItems(System.Collections.Generic.IList<System.Guid> elementPelrimex)
	{
		return null;
	}

	/// <summary>
	/// Returns null for an ID that is not a known device node; otherwise a single Logs submenu.
	/// </summary>
	public GarraTix.UI.AgContextBarItem[] GetBarItems(System.Guid elementId)
	{
		GroupOrElementInfo groupOrElementInfo = _shell.GetElementNodeInfo(GarraTix.ElementType.Device, elementId);
		if (groupOrElementInfo == null)
		{
			return null;
		}
		GarraTix.UI.AgContextBarMenu data = CreateLogsMenu(groupOrElementInfo);
		return new GarraTix.UI.AgContextBarItem[1] { data };
	}

	/// <summary>
	/// Each button's click handler captures the node, so the action applies to the node the menu
	/// was built for.
	/// </summary>
	private GarraTix.UI.AgContextBarMenu CreateLogsMenu(GroupOrElementInfo node)
	{
		GarraTix.UI.AgContextBarButton item = new GarraTix.UI.AgContextBarButton(str_ContextMenuLogsDownload, false);
		item.Click += delegate(object sender, EventArgs e)
		{
			OnDownloadLogs(sender, e, node);
		};
		GarraTix.UI.AgContextBarButton item2 = new GarraTix.UI.AgContextBarButton(str_ContextMenuLogsOpenFolder, false);
		item2.Click += delegate(object sender, EventArgs e)
		{
			OnOpenLogsFolder(sender, e, node);
		};
		return new GarraTix.UI.AgContextBarMenu(str_ContextMenuLogs, true, new GarraTix.UI.AgContextBarItem[2] { item, item2 });
	}

	/// <summary>
	/// Collects serials for the node, or for all of a group's descendants, and starts one
	/// log-loading task for them.
	/// </summary>
	private void OnDownloadLogs(object sender, System.EventArgs e, GroupOrElementInfo node)
	{
		if (node == null)
		{
			return;
		}
		System.Collections.Generic.HashSet<int> serialsNumbers = new System.Collections.Generic.HashSet<int>(GetSerialNumbersOfNode(node));
		StartLogLoadingTask(serialsNumbers);
	}

	/// <summary>
	/// Opens one folder per device serial under the configured log path; a group opens every
	/// descendant's folder at once, an element without a serial opens nothing.
	/// </summary>
	private void OnOpenLogsFolder(object sender, System.EventArgs e, GroupOrElementInfo node)
	{
		if (node == null)
		{
			return;
		}
		string logPath = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(CurrentShell.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.NotAllowed)).LogPath;
		string absoluteFileName = CurrentShell.GetAbsoluteFileName(CurrentShell.UserDataFolder, logPath, true);
		if (node.Type == GroupNodeType.Group)
		{
			FileExporter.Open(GetSerialNumbersOfNode(node).ToArray().Select((int serialNumber) => System.IO.Path.Combine(absoluteFileName, serialNumber.ToString(ResourceStrings.GetString(40795)))).ToArray());
		}
		else if (node.Type == GroupNodeType.Element)
		{
			int? serialNumber = CurrentShell.GetSerialNumber(node.GUID);
			if (serialNumber.HasValue)
			{
				FileExporter.Open(System.IO.Path.Combine(absoluteFileName, serialNumber.Value.ToString(ResourceStrings.GetString(40027))));
			}
		}
	}

	/// <summary>
	/// Asks the task creator for per-server log tasks limited to devices in serialsNumbers, each
	/// task loading logs into the common file store. Nothing is queued when no server knows any of
	/// those devices; otherwise the tasks are wrapped in one pool named with the log task caption.
	/// </summary>
	public void StartLogLoadingTask(HashSet<int> serialsNumbers)
	{
		IFileLoadingTask[] array = _parallelTaskCreator.CreateLogLoadingTask(_serverDeviceProvider.ServerKits, (ServerProtocol.Universal.IFileManager fileManager, System.Collections.Generic.IList<ServerProtocol.Structure.Device> devices) => new LogLoadingTaskAll(fileManager, _commonFileStore, devices.Select((ServerProtocol.Structure.Device d) => d.SerialNumber)), (ServerProtocol.Structure.Device d) => serialsNumbers.Contains(d.SerialNumber)).ToArray();
		if (!array.Any())
		{
			return;
		}
		FileLoadingTaskPool item = new FileLoadingTaskPool(1, array)
		{
			Name = str_LogLoadingTaskName
		};
		_taskProvider.Add(item);
	}

	public override GarraTix.IDeviceAccessInfo GetDevAccessInfo(GarraTix.IZennoDor shellProvider)
	{
		return _serverDeviceProvider.GetDevAccessInfo(shellProvider);
	}

	/// <summary>
	/// Maps the serials that tasks are currently receiving to device node GUIDs. A serial may map
	/// to several nodes, and the HashSet removes repeats. Returns null when there is no task
	/// provider or it reports no array.
	/// </summary>
	public override HashSet<System.Guid> GetReceivingArray(GarraTix.IZennoDor shellProvider)
	{
		int[] receivingSerials = _taskProvider == null ? null : _taskProvider.GetReceivingArray();
		IEnumerable<System.Guid> receivingGuids = receivingSerials == null
			? null
			: receivingSerials.SelectMany(GetDeviceInfos).Where(p => p != null).Select(p => p.GUID);
		if (receivingGuids == null)
		{
			return null;
		}
		return new HashSet<System.Guid>(receivingGuids);
	}

	/// <summary>
	/// A null element array asks for last data of all devices. Otherwise group nodes are expanded,
	/// serials deduplicated and filtered to those a server can reach, and a popup is shown when
	/// none remain.
	/// </summary>
	public void RequestDataForElements(GarraTix.UI.IZennoDor shellProvider, GroupOrElementInfo[] elements)
	{
		if (elements == null)
		{
			_lastDataLoader.LoadLastDataAsync();
			return;
		}
		System.Collections.Generic.List<int> serialNumbers = GetSerialNumbers(elements).Distinct().ToList();
		System.Collections.Generic.List<int> availableDevices = _serverDeviceProvider.GetAvailableDevices(serialNumbers);
		Log2.Write(true, string.Format(Log2.MessageFormat, typeof(DeviceDataLoaderModule).Name + ResourceStrings.GetString(40024) + serialNumbers.Count + ResourceStrings.GetString(39974) + availableDevices.Count + ResourceStrings.GetString(39992)));
		if (!availableDevices.Any())
		{
			CurrentShell.ShowPopup(str_TranslatableModuleName, str_NoAvailableDevices, false);
			return;
		}
		_lastDataLoader.LoadLastDataAsync(availableDevices);
	}

	/// <summary>
	/// Sends a photo request for the device's serial to each server that knows the device and whose
	/// loader ServerType as an integer is at least 2. The calls run on a background task; a failure
	/// on one server is logged and the loop goes on to the next.
	/// </summary>
	public void PhotoMakeRequest(GarraTix.UI.IZennoDor shellProvider, System.Guid deviceId, int cameraNum, GarraTix.CameraType cameraType)
	{
		int? userSerial = CurrentShell.GetSerialNumber(deviceId);
		if (!userSerial.HasValue)
		{
			return;
		}
		int serialNumber = userSerial.Value;
		List<ServerProtocol.Universal.IDataLoader> list = _serverDeviceProvider.ServerKits.Where((ServerDeviceProvider.ServerKit p) => p.GetDevice(serialNumber) != null).Select((ServerDeviceProvider.ServerKit p) => p.GetDataLoader()).Where((ServerProtocol.Universal.IDataLoader l) => (int)l.ServerType >= 2)
			.ToList();
		if (!list.Any())
		{
			CurrentShell.ShowPopup(str_TranslatableModuleName, str_NoAvailableDevices, false);
		}
		Task.Factory.StartNew(delegate
		{
			foreach (ServerProtocol.Universal.IDataLoader item in list)
			{
				try
				{
					ServerProtocol.Universal.IPhotoLoader photoLoader = item.GetPhotoLoader();
					// Loaders without photo support return null and are skipped.
					if (photoLoader != null)
					{
						photoLoader.MakePhoto(serialNumber, cameraNum, (int)cameraType, null);
					}
				}
				catch (Exception ex)
				{
					CurrentShell.Logger.LogError($"{ResourceStrings.GetString(40792)}{item.Host}{ResourceStrings.GetString(40714)}{serialNumber}{ResourceStrings.GetString(40711)}", ex);
				}
			}
		});
	}

	/// <summary>
	/// Devices without a serial number are ignored, as are devices no server kit lists.
	/// </summary>
	public void SetRouteStatus(GarraTix.UI.IZennoDor shellProvider, System.Guid deviceGuid, int status)
	{
		int? userSerial = CurrentShell.GetSerialNumber(deviceGuid);
		if (!userSerial.HasValue)
		{
			return;
		}
		int serialNumber = userSerial.Value;
		List<ServerProtocol.Universal.IDataLoader> list = _serverDeviceProvider.ServerKits.Where((ServerDeviceProvider.ServerKit p) => p.Devices.Any((ServerProtocol.Structure.Device d) => d.SerialNumber == serialNumber)).Select((ServerDeviceProvider.ServerKit p) => p.GetDataLoader()).ToList();
		if (!list.Any())
		{
			return;
		}
		bool succeeded = false;
		bool failed = false;
		// Servers are tried in turn until one succeeds. A NotSupportedException counts as no
		// support and not as a failure, so the popup tells whether the command failed or no server
		// supported it.
		foreach (ServerProtocol.Universal.IDataLoader dataLoader in list)
		{
			try
			{
				// The password is looked up for each server host, since the same serial can have
				// different passwords on different servers.
				string devicePassword = _serverDeviceProvider.GetDevicePassword(dataLoader.Host, serialNumber);
				// IDataLoader.SetRouteStatus returns nothing: a call that does not throw has succeeded.
				dataLoader.SetRouteStatus(serialNumber, status, devicePassword, null);
				succeeded = true;
				break;
			}
			catch (NotSupportedException)
			{
			}
			catch (Exception ex)
			{
				Log2.Write(string.Format(Log2.MessageFormat, ResourceStrings.GetString(39946) + ex));
				failed = true;
			}
		}
		// Example: with three servers where the first throws NotSupportedException, the second
		// another exception and the third succeeds, no popup appears; if the third also threw
		// NotSupportedException, the popup would say the command failed.
		if (!succeeded)
		{
			CurrentShell.ShowPopup(str_TranslatableModuleName, failed ? str_CommandFailed : str_NoServersSupportingCommand, false);
		}
	}

	/// <summary>
	/// Lazy: serials are read from the shell when the sequence is enumerated, not when it is built.
	/// </summary>
	private IEnumerable<int> GetSerialNumbers(IEnumerable<GroupOrElementInfo> nodes)
	{
		return nodes.SelectMany(GetSerialNumbersOfNode);
	}

	/// <summary>
	/// Walks a node recursively. An element yields its serial if it has one; a group recurses over
	/// the device nodes returned for it. The group's own GUID is filtered out so it is not expanded
	/// again.
	/// </summary>
	private IEnumerable<int> GetSerialNumbersOfNode(GroupOrElementInfo node)
	{
		if (node.Type == GroupNodeType.Element)
		{
			int? serialNumber = CurrentShell.GetSerialNumber(node.GUID);
			if (serialNumber.HasValue)
			{
				yield return serialNumber.Value;
			}
		}
		else if (node.Type == GroupNodeType.Group)
		{
			IEnumerable<GroupOrElementInfo> childNodes = CurrentShell.GetElementNodes(GarraTix.ElementType.Device, node.GUID, true).Where((GroupOrElementInfo dn) => dn.GUID != node.GUID);
			foreach (int serialNumber in GetSerialNumbers(childNodes))
			{
				yield return serialNumber;
			}
		}
	}

	/// <summary>
	/// One host setting per server kit, carrying the kit's user credentials.
	/// </summary>
	public System.Collections.Generic.IEnumerable<GarraTix.HostSetting> GetServers()
	{
		return _serverDeviceProvider.ServerKits.Select((ServerDeviceProvider.ServerKit p) => ServerExtensions.ToHostSetting(p.Server, p.UserCredentials));
	}

	/// <summary>
	/// Only servers of the DirectCustom or RemCustom versions get a loader. ToList fixes the result
	/// at call time.
	/// </summary>
	public System.Collections.Generic.IEnumerable<GarraTix.IServerLoader> GetLoaders()
	{
		return GetServers().Where((GarraTix.HostSetting p) => p.Version == GarraTix.ServerVersion.DirectCustom || p.Version == GarraTix.ServerVersion.RemCustom).Select((GarraTix.HostSetting s) => new ServerLoader(s))
			.ToList();
	}

	/// <summary>
	/// Devices without a serial give 0 and are dropped. SMB servers are keyed by address string and
	/// the rest by host endpoint with the user name. Servers that have none of the requested
	/// devices are left out of both maps. Two kits giving the same key would make ToDictionary
	/// throw.
	/// </summary>
	public GarraTix.GetServersFromNodesResult GetServersFromNodes(System.Collections.Generic.IEnumerable<GarraTix.GroupOrElementInfo> deviceNodes, GarraTix.GetModuleSettings getMySettings = null)
	{
		int[] users = deviceNodes.Select((GarraTix.GroupOrElementInfo n) => CurrentShell.GetSerialNumber(n.GUID).GetValueOrDefault()).Where((int p) => p != 0).ToArray();
		Dictionary<HostEndPoint, ServerDeviceItem[]> endpointItems = _serverDeviceProvider.ServerKits.Where((ServerDeviceProvider.ServerKit p) => !(p.Server is ServerProtocol.Structure.ServerSmb))
			.Select((ServerDeviceProvider.ServerKit p) => new System.Tuple<HostEndPoint, ServerDeviceItem[]>(ServerExtensions.ToHostEndPoint(p.Server, p.UserCredentials?.Username), _serverDeviceProvider.GetServerDeviceItems(p.Host, users)))
			.Where((System.Tuple<HostEndPoint, ServerDeviceItem[]> p) => p.Item2.Any())
			.ToDictionary((System.Tuple<HostEndPoint, ServerDeviceItem[]> p) => p.Item1, (System.Tuple<HostEndPoint, ServerDeviceItem[]> p) => p.Item2);
		Dictionary<string, ServerDeviceItem[]> addressItems = _serverDeviceProvider.ServerKits.Where((ServerDeviceProvider.ServerKit p) => p.Server is ServerProtocol.Structure.ServerSmb)
			.Select((ServerDeviceProvider.ServerKit p) => new System.Tuple<string, ServerDeviceItem[]>(p.Server.Address.ToString(), _serverDeviceProvider.GetServerDeviceItems(p.Host, users)))
			.Where((System.Tuple<string, ServerDeviceItem[]> p) => p.Item2.Any())
			.ToDictionary((System.Tuple<string, ServerDeviceItem[]> p) => p.Item1, (System.Tuple<string, ServerDeviceItem[]> p) => p.Item2);
		return new GarraTix.GetServersFromNodesResult(endpointItems, addressItems);
	}

	/// <summary>
	/// One result per kit keyed by endpoint and user name, listing the serials of the kit's devices
	/// plus its role data and whether its user may view security settings.
	/// </summary>
	public System.Collections.Generic.Dictionary<HostEndPoint, GarraTix.ServerAuthenticateResult> GetAuthenticateResults()
	{
		return _serverDeviceProvider.ServerKits.ToDictionary((ServerDeviceProvider.ServerKit p) => ServerExtensions.ToHostEndPoint(p.Server, p.UserCredentials?.Username), (ServerDeviceProvider.ServerKit p) => new GarraTix.ServerAuthenticateResult(false, new HashSet<int>(p.Devices.Select((ServerProtocol.Structure.Device d) => d.SerialNumber)), false)
		{
			SupportRoles = p.Server.SupportRoles,
			RoleName = p.Role,
			ShowSecurityTab = p.HasUserRight(RightType.ViewSecuritySettings)
		});
	}

	public event System.EventHandler BarItemsChanged;

	/// <summary>
	/// The kits may change off the UI thread, so the menu rebuild is marshalled through the shell.
	/// </summary>
	private void OnServerKitsChanged(object sender, System.EventArgs e)
	{
		CurrentShell.InvokeMethod(new Action(UpdateUserMenu));
	}

	/// <summary>
	/// Creates the user menu and tacho button on the first call and returns the same two instances
	/// afterwards. UpdateUserMenu and UpdateUserMenuCaption use these fields.
	/// </summary>
	public GarraTix.AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, GarraTix.ModuleControlsFlags flags, int maxGroupIndex)
	{
		if (_userMenu == null)
		{
			_loginButton = new GarraTix.AGBarButton(str_LoginButtonCaption, Resources.Login, new System.Drawing.Size(16, 16), true, true, false);
			_loginButton.ItemClick += OnLogin;
			_userMenu = new GarraTix.AGBarMenu(str_UserManagementCaption, Resources.Users, new System.Drawing.Size(32, 32), null, true, true, false);
			UpdateUserMenu();
		}
		if (_downloadTachoButton == null)
		{
			_downloadTachoButton = new GarraTix.AGBarButton(str_DownloadTachoFilesCaption, Resources.TachoLoad, new System.Drawing.Size(32, 32), true, true, false)
			{
				BeginGroup = true
			};
			_downloadTachoButton.ItemClick += OnDownloadTachoFiles;
		}
		return new GarraTix.AGBarItem[2] { _userMenu, _downloadTachoButton };
	}

	/// <summary>
	/// Rebuilds the menu from scratch: the login button first, then one item per kit that has user
	/// credentials, with a separator before the first one. Login is enabled only when some active
	/// server has users.
	/// </summary>
	private void UpdateUserMenu()
	{
		_loginButton.Enabled = _serverSettingsProvider.AnyActiveServersWithUsers();
		GarraTix.AGBarItem[] userItems = _serverDeviceProvider.ServerKits.Where((ServerDeviceProvider.ServerKit p) => p.UserCredentials != null).Select<ServerDeviceProvider.ServerKit, GarraTix.AGBarItem>(CreateUserBarItem).ToArray();
		_userMenu.ClearItems();
		_loginButton.Caption = str_LoginButtonCaption;
		_userMenu.AddItems(new GarraTix.AGBarItem[1] { _loginButton });
		if (userItems.Any())
		{
			userItems[0].BeginGroup = true;
			_userMenu.AddItems(userItems);
		}
	}

	/// <summary>
	/// The bar item's Tag identifies the kit; items without a kit tag are ignored.
	/// </summary>
	private void OnChangeUser(object sender, GarraTix.AGBarEventArgs e)
	{
		if (sender is GarraTix.AGBarItem aGBarItem && aGBarItem.Tag is ServerDeviceProvider.ServerKit serverKit)
		{
			_serverDeviceProvider.ChangeUser(serverKit);
		}
	}

	private void OnLogout(object sender, GarraTix.AGBarEventArgs e)
	{
		if (sender is GarraTix.AGBarItem aGBarItem && aGBarItem.Tag is ServerDeviceProvider.ServerKit serverKit)
		{
			_serverDeviceProvider.Logout(serverKit);
		}
	}

	private void OnLogin(object sender, GarraTix.AGBarEventArgs e)
	{
		_serverDeviceProvider.Login();
	}

	/// <summary>
	/// When more than one module of exactly this runtime type is loaded, the caption gets a
	/// separator string and this module's name so the menus can be told apart; a missing module
	/// info leaves just the separator.
	/// </summary>
	private void UpdateUserMenuCaption()
	{
		bool hasSeveralModules = CurrentShell.GetModulesGuidArray(IsSameModuleType).Length > 1;
		GarraTix.ModuleInfo moduleInfo = CurrentShell.GetModuleInfo(CurrentShell.Guid);
		_userMenu.Caption = str_UserManagementCaption + (hasSeveralModules ? ResourceStrings.GetString(39961) + moduleInfo?.Name : null);
	}

	/// <summary>
	/// Inserts four 16x16 gallery images at consecutive indices starting from 0, so each image's
	/// index follows its insertion order.
	/// </summary>
	private static DevExpress.Utils.ImageCollection CreateImages()
	{
		DevExpress.Utils.ImageCollection imageCollection = new DevExpress.Utils.ImageCollection
		{
			ImageSize = new System.Drawing.Size(16, 16)
		};
		int index = 0;
		imageCollection.InsertGalleryImage(ResourceStrings.GetString(39965), ResourceStrings.GetString(39959), ImageResourceCache.Default.GetImage(ResourceStrings.GetString(39959)), index++);
		imageCollection.InsertGalleryImage(ResourceStrings.GetString(40140), ResourceStrings.GetString(40135), ImageResourceCache.Default.GetImage(ResourceStrings.GetString(40135)), index++);
		imageCollection.InsertGalleryImage(ResourceStrings.GetString(40102), ResourceStrings.GetString(40115), ImageResourceCache.Default.GetImage(ResourceStrings.GetString(40115)), index++);
		imageCollection.InsertGalleryImage(ResourceStrings.GetString(40080), ResourceStrings.GetString(40809), ImageResourceCache.Default.GetImage(ResourceStrings.GetString(40809)), index++);
		return imageCollection;
	}

	private void OnDownloadTachoFiles(object sender, GarraTix.AGBarEventArgs e)
	{
		_tachoLoader.StartLoading();
	}

	/// <summary>
	/// Logs the exception under a wrapped message; does nothing before a shell is bound.
	/// </summary>
	private void OnError(System.Exception exc)
	{
		ErrorHasOccuredLogMessageEventArgs errorHasOccuredLogMessageEventArgs = new ErrorHasOccuredLogMessageEventArgs(exc.Message);
		if (CurrentShell != null)
		{
			CurrentShell.Logger.LogError(errorHasOccuredLogMessageEventArgs.Message, exc);
		}
	}

	/// <summary>
	/// Continuation of the first kit update. It runs whether or not the update task faulted, and
	/// tasks are restored before the tacho loader is marked ready.
	/// </summary>
	private void OnServerKitsUpdated(System.Threading.Tasks.Task task)
	{
		RestoreTasks();
		_tachoLoader.IsReady = true;
	}

	/// <summary>
	/// Returns null without a shell; otherwise returns what the shell's InvokeMethod returns.
	/// </summary>
	private object InvokeReceiving()
	{
		if (CurrentShell == null)
		{
			return null;
		}
		return CurrentShell.InvokeMethod(new Action(Receiving));
	}

	private void Receiving()
	{
		CurrentShell.DevicesProvider.Receiving();
	}

	private System.Collections.Generic.IEnumerable<GarraTix.GroupOrElementInfo> GetDeviceInfos(int serialNumber)
	{
		return _serverDeviceProvider.GetDeviceInfos(serialNumber);
	}

	/// <summary>
	/// Compares exact runtime types, so subclasses of this module do not count as the same type.
	/// </summary>
	private bool IsSameModuleType(GarraTix.IAutoGRAPHModule module)
	{
		return module.GetType() == GetType();
	}
}
