using GarraTix;
using RennoNo.Module.Form.Settings;
using RennoNo.UI.Module.Form.Settings;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version3;

namespace RennoNo.UI.Module;

// The parts of the module class that are in no file, written from its fields and members: the constructor that makes
// and joins its collaborators (each field's type and the calls the module makes on it), the controls it gives the
// host (its online panel; its settings sheets), and the old-data task OfferOldDataLoading asks for.
public partial class DeviceDataLoaderModule
{
	public DeviceDataLoaderModule()
	{
		_basicLogMessageTranslator = new BasicLogMessageTranslator();
		_attemptFailedLogMessageTranslator = new AttemptFailedLogMessageTranslator();
		_emptyFileLoadedLogMessageTranslator = new EmptyFileLoadedLogMessageTranslator();
		_taskEndedLogMessageTranslator = new TaskEndedLogMessageTranslator();
		_fileSizeLogMessageTranslator = new FileSizeLogMessageTranslator();
		_logMessageTranslator = new LogMessageTranslator(_attemptFailedLogMessageTranslator, _emptyFileLoadedLogMessageTranslator,
			_taskEndedLogMessageTranslator, _fileSizeLogMessageTranslator, _basicLogMessageTranslator);
		FileLoadingTaskNameFormats = new FileLoadingTaskNameFormats();

		// The servers' loaders: a version 3 server's devices sign in by the passwords the shell's devices give, once the
		// shell is bound (CurrentShell sets the inner provider).
		_accessTokenRepository = new AccessTokenRepository();
		_devicePasswordProvider = new DevicePasswordProvider();
		_dataLoaderCreator = new DataLoaderCreator(_accessTokenRepository, null, _devicePasswordProvider);
		_proxyDataLoaderCreator = new ProxyAwareDataLoaderCreator(_dataLoaderCreator);
		_serverSettingsProvider = new ServerSettingsProvider();
		_errorLogger = new ErrorReporter(nameof(DeviceDataLoaderModule), OnError);

		// The local stores: the devices' data files (sorted into weeks where their settings say so), photos, logs.
		var compressor = new WindowsFileCompressor();
		var sortTypeController = new SortTypeController();
		_localFileProvider = new LocalFileProvider(sortTypeController, compressor);
		_loadedFileHandler = new LoadedFileHandler(_localFileProvider);
		_directoryLocker = new DirectoryLocker2();
		_deviceCache = new DeviceDirectoryCache();
		_photoFileStore = new PhotoFileStore(_errorLogger);
		_commonFileStore = new CommonFileStore(compressor);
		_commonFileStore2 = new CommonFileStore2(compressor);
		_deviceRecordSorter = new DeviceRecordSorter(DataSubPathName.Sorted, compressor);
		_sortingFileWatcher = new SortingFileWatcher(_localFileProvider, sortTypeController, _directoryLocker, _deviceRecordSorter, new LastInfoStore());
		_snapshotStore = new FileLoadingSnapshotStore();

		// The task queue and what fills it: the servers' kits, the last data (at once and periodically), tachographs.
		var taskCollection = new FileLoadingTaskCollection();
		_taskProvider = taskCollection;
		_resourceBundle = new ResourceBundle();
		_serverDeviceProvider = new ServerDeviceProvider(_resourceBundle, _taskProvider, _proxyDataLoaderCreator);
		_parallelTaskCreator = new ParallelTaskCreator();
		_lastDataLoader = new LastDataLoader(_serverDeviceProvider, FileLoadingTaskNameFormats, _localFileProvider, _photoFileStore,
			_loadedFileHandler, _directoryLocker, _deviceCache, _taskProvider, _parallelTaskCreator);
		_periodicLastDataLoader = new PeriodicLastDataLoader(_serverDeviceProvider, _lastDataLoader);
		taskCollection.PeriodicLoader = _periodicLastDataLoader;
		_backgroundTaskRunner = new BackgroundTaskRunner(_serverDeviceProvider);
		_lastTachoLoadingStore = new LastTachoLoadingStore();
		_disabledTachoLoadingStore = new DisabledTachoLoadingStore();
		_tachoLoader = new TachoLoader(_lastTachoLoadingStore, _parallelTaskCreator, _serverDeviceProvider, _taskProvider, _commonFileStore2);
		_serviceShellBinder = new ServiceShellBinder();

		_taskProvider.LogMessageAppeared += OnLogMessage;
		_taskProvider.ReceivingArrayChanged += OnReceivingChanged;
		_taskProvider.RequestRestoreTask += OnRequestRestoreTask;
		_serverDeviceProvider.ServerListChanged += OnServerKitsChanged;
	}

	/// <summary>
	/// The module's panels (the host asks them as panels): the online panel, whose settings button opens the servers'
	/// explorer, and the photo loader (as the host's older online provider gives both); its
	/// settings sheets: the panel's view, the loading schedule and the extra folders for the module; a device's sorting
	/// and additional loading.
	/// </summary>
	public GarraTix.ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, GarraTix.SettingsType type, GarraTix.ElementType element, GarraTix.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
	{
		switch (type)
		{
			case GarraTix.SettingsType.Panel:
				if (_onlineDeviceProviderPanel == null || _onlineDeviceProviderPanel.IsDisposed)
				{
					_onlineDeviceProviderPanel = new RennoNo.Module.Form.OnlineDeviceProviderPanel(shellProvider, _periodicLastDataLoader, _serverDeviceProvider, _serverSettingsProvider, _taskProvider, _logMessageTranslator);
					_onlineDeviceProviderPanel.SettingsRequested += OnShowExplorer;
					// its servers' layout as the module's settings select (ApplyPanelSettings takes later changes): the
					// tabbed and side-by-side containers fill the panel, the designer leaves both shown
					ModIndSettings settings = SettingsArrayExtensions.FirstOrDefaultSetting<ModIndSettings>(shellProvider.GetMySettings(GarraTix.SettingsType.LoadingIndSettings, GarraTix.ElementType.Module, default(System.Guid), GarraTix.InheritType.NotAllowed));
					_onlineDeviceProviderPanel.ViewMode = settings?.PanelViewMode ?? default;
				}
				return new GarraTix.ModuleControl[] { _onlineDeviceProviderPanel, new RennoNo.UI.Module.Form.PhotoLoaderPanel { Shell = shellProvider, DeviceProvider = _serverDeviceProvider } };
			case GarraTix.SettingsType.LoadingIndSettings:
			case GarraTix.SettingsType.IndividualSettings: // the options window's request for the module's pages, at Module
				return element == GarraTix.ElementType.Module
					? new GarraTix.ModuleControl[] { new PanelViewModeForm(), new RennoNo.Module.Form.Settings.LoadingSettingsForm(), new AdditionalPathsSettingsForm() }
					: null;
			case GarraTix.SettingsType.LoadingComSettings:
				return element == GarraTix.ElementType.Device
					? new GarraTix.ModuleControl[] { new RennoNo.Module.Form.Settings.DevDataSortSettingsForm(), new AdditionalLoadingDevSettingsForm() }
					: null;
			default:
				return null;
		}
	}

	/// <summary>
	/// The task that loads every device's data of the period the old-data limit kept out (the whole period again,
	/// Delta: only what the store has not), one server at a time; null when no server has devices.
	/// </summary>
	private IFileLoadingTask CreateOldDataLoadingTask(DateTime startTime, DateTime endTime)
	{
		IFileLoadingTask[] tasks = _parallelTaskCreator.CreateLoadingTasks(_serverDeviceProvider.ServerKits, new[] { RequestFileType.Bin },
			(fileType, dataLoader, devices) => new FileLoadingPeriodTask(LoadingMode.Delta, fileType, dataLoader, devices.ToList(), startTime, endTime,
				_localFileProvider, _loadedFileHandler, _directoryLocker)).ToArray();
		if (!tasks.Any())
			return null;
		return new FileLoadingTaskPool(1, tasks)
		{
			Name = string.Format(FileLoadingTaskNameFormats.str_LoadingPeriodAllDevicesTaskName, startTime, endTime)
		};
	}

	/// <summary>
	/// The users' menu item of a signed-in server kit (UpdateUserMenu lists one a kit): the user's name at the server,
	/// with the change-user and sign-out buttons, which find the kit by their tag.
	/// </summary>
	private GarraTix.AGBarItem CreateUserBarItem(ServerDeviceProvider.ServerKit serverKit)
	{
		var changeUser = new GarraTix.AGBarButton(str_ChangeUserButtonCaption) { Tag = serverKit };
		changeUser.ItemClick += OnChangeUser;
		var logout = new GarraTix.AGBarButton(str_LogoutButtonCaption) { Tag = serverKit };
		logout.ItemClick += OnLogout;
		return new GarraTix.AGBarMenu(serverKit.UserCredentials.Username + "@" + serverKit.Host, null, new GarraTix.AGBarItem[] { changeUser, logout })
		{
			Tag = serverKit
		};
	}
}
