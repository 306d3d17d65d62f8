namespace DBLayer
{
	/// <summary>
	/// These numeric values may be stored, so existing members must keep their numbers.
	/// </summary>
	public enum ActionType
	{
		Add = 0,
		Change = 1,
		Delete = 2,
		// as 004's Cache names them
		Create = Add,
		ConfigurationChange = Change,
	}
	/// <summary>
	/// Bit flags that relax the checks made by admin operations; they can be combined.
	/// </summary>
	[System.Flags]
	public enum AdminOperationFlags
	{
		SkipCheckRings = 0x1,
		SkipCheckDuplicated = 0x2,
		DontBackup = 0x4,
		// no flag set (004's database settings combine the flags from it)
		None = 0,
	}
	public enum AppShowMode
	{
		None = 0,
		Toolbar = 1,
		Window = 2,
	}
	/// <summary>
	/// Values are stored as bit masks. Retired bits stay reserved so that old data is not read with
	/// a new meaning.
	/// </summary>
	[System.Flags]
	public enum BCFlags
	{
		/// <summary>
		/// Marked obsolete as an error, so any use fails to compile while the bit stays reserved.
		/// </summary>
		[System.Obsolete("Obsolete", true)]
		HasMonitoringRules = 0x1,
		HasPersistentCacheTrips = 0x10000,
		HasPersistentCacheTabular = 0x20000,
		DropdownStages = 0x800000,
		HideInMobileView = 0x1000000,
		HideInMobileApp = 0x2000000,
		HideNumber = 0x4000000,
		[System.Obsolete]
		MinimalClustering = 0x8000000,
		UseDTLastRecord = 0x10000000,
		HideLastPositions = 0x20000000,
		// 066's virtual device tree: a group in it stands for its own devices only, not those of its subgroups
		INNERPROCESS = 0x40000000,
		// 066's track: positions older than the organisation allows are not shown
		BlockOutdatedPositions = 0x40000,
		// 066's track: the car's properties are not shown with it
		HideProperties = 0x80000,
		// 066's multitrack: the statuses are decoded from the history
		HistoryStatusDecode = 0x100000,
	}
	public enum BillingAccessAction
	{
		State = 0,
		Plan = 1,
		SIM = 2,
		// the web service API's names (004 ServiceAPIWrapper's billing updates)
		SetPlan = Plan,
		SeState = State,
	}
	public enum BillingAccessOperation
	{
		Inherited = 0,
		Off = 1,
		On = 2,
		// no state given (a plan change; 004 ServiceAPIWrapper)
		Undefined = Inherited,
	}
	public enum BillingBalanceType
	{
		Normal = 0,
		Warning = 1,
		MaxReached = 2,
	}
	public enum BillingPaymentType
	{
		Normal = 0,
		Device = 1,
		Correct = 2,
		Promise = 3,
		Repay = 4,
		// 066's payment models: the balance carried over
		PreviousBalance = 5,
	}
	public enum BillingPercent
	{
		Owner = 0,
		Client = 1,
	}
	public enum BillingPeriod
	{
		Day = 0,
		Month = 1,
	}
	public enum BillingType
	{
		Disabled = 0,
		Builtin = 2,
		AGServerHttp = 3,
		Windows = 4,
	}
	/// <summary>
	/// NoData is 100, not 0, so a default value of 0 does not match any state.
	/// </summary>
	public enum CarLAState
	{
		NoData = 100,
		OK = 1,
		Warn = 2,
		Fail = 3,
		// the names 066's state thresholds give them: fresh data, old, very old
		New = OK,
		Old = Warn,
		VeryOld = Fail,
		// the mobile node's parked state (066's ApiMobileConverterExtenders shows the time since as a parking)
		Parking = 4,
	}
	[System.Flags]
	public enum CarListFlags
	{
		Reports = 0x1,
		MRules = 0x2,
		// 066's rule editor offers the lists that show only the cars' names or group them by the users' groups
		OnlyNameCars = 0x4,
		GroupByUserGroups = 0x8,
	}
	public enum DCStatus
	{
		InProgress = 0,
		OK = 1,
		Failed = 2,
		Timeout = 3,
		// the names 066's command manager stores them under
		Success = OK,
		Error = Failed,
		TimedOut = Timeout,
	}
	public enum ESDataType
	{
		Binary = 0,
		String = 1,
	}
	public enum EventPointType
	{
		Start = 0,
		End = 1,
	}
	public enum ExternalSourceType
	{
		GeoJSON = 0,
		KML = 1,
		KMZ = 2,
		TopoJSON = 3,
		GPX = 4,
		WKT = 5, 
		CHP = 6,
		PLT = 7,
		YandexUserMap = 8,
		ZIP = 9,
		WMS = 10,
		SHP = 11,
		OSMQuery = 100,
		// 066's SourceSaveModel
		MTSMapTilePack = 12,
	}
	public enum GeoShowMode
	{
		All = 0,
		Group = 1,
		GroupInners = 2,
	}
	/// <summary>
	/// Event codes are numbered in sequence and may be stored, so add new ones at the end.
	/// </summary>
	public enum HEvent
	{
		Login = 0,
		Logoff = 1,
		PageMain = 2,
		CarSubnodes = 3,
		RefreshInfo = 4,
		GeoSubnodes = 5,
		GeoLoad = 6,
        Find = 7,

		RoleView = 8,
		RoleUpdate = 9,
		RoleDelete = 10,
		RoleCopy = 11,

		UserView = 12,
		UserUpdate = 13,
		UserDelete = 14,
		UserViewTF = 15,
		UserUpdateTF = 16,
		UserPassChange = 17,

		OrgView = 18,
		OrgUpdate = 19,
		OrgDelete = 20,
		OrgCopy = 21,

		ReportRun = 22,

		RScheduleView = 23,
		RScheduleUpdate = 24,
		RScheduleDelete = 25,
		RScheduleCopy = 26,
		RScheduleInvoke = 27,
		RScheduleMove = 28,

		RScheduleGroupView = 29,
		RScheduleGroupUpdate = 30,
		RScheduleGroupDelete = 31,
		RScheduleGroupCopy = 32,

		BillingOnOff = 33,
		BillingPayEdit = 34,
		BillingSIMEdit = 35,
        SchemaDownload = 36,
        PaymentForm = 37,
	}
	public enum JSTreeNodeType
	{
		Organization = 0,
		Group = 1,
		Object = 2,
		// a car is an object of the tree (066's JCarInfo)
		Car = Object,
	}
	public enum MRuleActionData
	{
		Create = 0,
		Update = 1,
		Delete = 2,
	}
	public enum MRuleActionFile
	{
		Create = 0,
		Append = 1,
		Delete = 2,
	}
	public enum MRuleExecuteType
	{
		Start = 0,
		End = 1,
		Both = 2,
	}
	public enum MRuleLimitType
	{
		Day = 0,
		Month = 2,
		// 066's rule limits: no period, a limit in all
		All = 3,
	}
	public enum MRuleParameterType
	{
		Tabular = 0,
		Final = 2,
		// 066's rule editor: a device's status parameters (071 checks the tabular and final ones only)
		Status = 1,
	}
	public enum MRuleScheduleMode
	{
		Simple = 0,
		Custom = 1,
	}
	public enum MRuleType
	{
		LessThan = 0,
		Equal = 1,
		NotEqual = 2,
		MoreThan = 3,
		Range = 4,
		List = 5,
		NotList = 6,
		// 071's rules on a set of object ids: no event / no points for the ids for some minutes
		NoEventForID_minutes = 7,
		NoPointsForID_boundsID_minutes = 8,
	}
	public enum MRuleWSDataType
	{
		JSON = 0,
		XML = 1,
		SOAP = 2,
		RawJSON = 3,
		RawXML = 4,
	}
	public enum MRuleWSMethod
	{
		GET = 0,
		POST = 1,
	}
	public enum MarkerType
	{
		Icon = 0,
		Cursor = 1,
		IconAnddCursor = 2,
	}
	public enum NoteSeverity
	{
		Normal = 0,
		Warning = 1,
		Error = 2,
	}
	/// <summary>
	/// Delivery channels as bit flags; the gap at 0x80 is left unused.
	/// </summary>
	[System.Flags]
	public enum NotifyType
	{
		// no channel (071: an organisation without channel settings)
		None = 0,
		Popup = 0x1,
		Mail = 0x2,
		[System.Obsolete]
		ICQ = 0x4,
		Jabber = 0x8,
		Skype = 0x10,
		SMS = 0x20,
		Telegram = 0x40,
		WebService = 0x100,
		FileAction = 0x200,
		[System.Obsolete]
		Facebook = 0x400,
		Viber = 0x800,
		Whatsapp = 0x1000,
		Push = 0x2000,
		AppData = 0x4000,
		ViberBot = 0x8000,
		// 071's rule targets: the summary (takes no target) and Skype for Business
		Summary = 0x10000,
		SkypeBusiness = 0x20000,
		// the gateway's other targets (066's mail sender): mail to the support group, VK, Google Chat, Microsoft mail
		MailToSupportGroup = 0x40000,
		VkMessage = 0x80000,
		GoogleMessage = 0x100000,
		MSMail = 0x200000,
	}
	[System.Obsolete]
	public enum OnlinePaymentType
	{
		Disabled = 0,
		Yandex = 1,
		Liqpay = 2,
		Bank = 3,
	}
	public enum OperationPhase
	{
		Started = 0,
		Success = 1,
		Failed = 2,
	}
	/// <summary>
	/// Each flag makes the matching setting come from the org's group (see GetInherited).
	/// </summary>
	[System.Flags]
	public enum OrgInheritance
	{
		RestrictView = 0x1,
		RestrictMaps = 0x2,
		RestrictChannels = 0x4,
		Cache = 0x8,
		Flags = 0x10,
		RefreshTime = 0x20,
		RedirectHost = 0x40,
        CarStateColor = 0x80,
		// the org's flags (the cache flags among them) come from its group, as 053's cache processor names it
		StorageFromGroup = Flags,
		// 066's organisation editor: nothing from the group, everything from it
		None = 0,
		ALL = RestrictView | RestrictMaps | RestrictChannels | Cache | Flags | RefreshTime | RedirectHost | CarStateColor,
    }
	public enum OrgSyncType
	{
		Pull = 0,
		Push = 1,
	}
	public enum RDataType
	{
		Detail = 0,
		Summary = 1,
		Both = 2,
	}
	public enum ROutFormat
	{
		HTML = 0,
		PDF = 1,
		Excel2007 = 2,
		Word2007 = 3,
		RTF = 4,
		XPS = 5,
		ODS = 6,
		ODT = 7,
		JSON = 8,
		XML = 9,
		// as 004's report exporters name them
		XLSX = Excel2007,
		DOCX = Word2007,
	}
	/// <summary>
	/// The numbers are not in list order; they are fixed pelrimex, so keep them when adding periods.
	/// </summary>
	public enum RPeriodType
	{
		UserDefined = 0,
        SinceStartHour = 7,
		SinceStartDay = 1,
		SinceStartWeek = 2,
        SinceStartMonth = 3,
        LastHour = 8,
		LastDay = 4,
		LastWeek = 5,
        LastMonth = 6,
        PrevHour = 9,
        PrevDay = 10,
        PrevWeek = 11,
        PrevMonth = 12,
        SinceStartDecade = 13,
        PrevDecade = 14,
    }
	[System.Flags]
	public enum RScheduleInheritance
	{
		Period = 0x1,
		When = 0x2,
	}
	public enum RScheduleType
	{
		OneTime = 0,
		Daily = 1,
		Weekly = 2,
		Monthly = 3,
	}
	public enum RTargetType
	{
		UserList = 0,
		MailList = 1,
	}
	[System.Flags]
	public enum ReportTemplateFlags
	{
		Common = 0,
	}
	public enum ReportTemplateType
	{
		FastReport = 0,
	}
	public enum RoleRightCompare
	{
		/// <summary>
		/// Ordered comparison result: -1, 0, 1.
		/// </summary>
		Less = -1,
		Equal = 0,
		More = 1,
	}
	/// <summary>
	/// Group bases are spaced out, leaving room for new groups between them.
	/// </summary>
	public enum RoleRightGroup
	{
		Cars = 0,
		CarGroups = 100,
		Geo = 200,
		GeoGroups = 300,
		Drivers = 350,
		DriverGroups = 380,
		Implements = 390,
		ImplementGroups = 391,
		Tasks = 392,
		TaskGroups = 393,
		MRules = 400,
		Orgs = 500,
		GlobalOrgs = 600,
		Users = 700,
		Roles = 800,
		Messages = 900,
		DDDFiles = 950,
		Reports = 1000,
		ReportSchedule = 1100,
		ReportList = 1200,
		Notes = 1400,
		Billing = 1500,
		Apps = 1600,
		Other = 100000,
	}
	/// <summary>
	/// Rights are stored by number. Gaps and OBSOLETE_1 keep old numbers from being reused.
	/// </summary>
	public enum RoleRights
	{
		CarView = 0x1,
		CarChange = 0x2,
		CarDelete = 0x3,
		CarCreate = 0x4,
		CarTrackView = 0x5,
		CarLastPosition = 0x6,
		/// <summary>
		/// Obsolete
		/// </summary>
		OBSOLETE_1 = 0x7,
        CarOneTimeLink = 0x8,
		CarTripsView = 0x9,
        CarStagesView = 0xa,
        CarChartsView = 0xb,
		CarVirtualTreeManage = 0xc,
        CarGView = 0x64,
		CarGChange = 0x65,
		CarGDelete = 0x66,
		CarGCreate = 0x67,
		OrgView = 0xc8,
		OrgChange = 0xc9,
		GlobalOrgCreate = 0x12c,
		GlobalOrgChange = 0x12d,
		GlobalOrgDelete = 0x12e,
		GlobalBillingManage = 0x15e,
		GeoView = 0x190,
		GeoChange = 0x191,
		GeoDelete = 0x192,
		GeoCreate = 0x193,
		GeoVirtualTreeManage = 0x194,
		DriverView = 0x1a4,
		DriverChange = 0x1a5,
		DriverDelete = 0x1a6,
		DriverCreate = 0x1a7,
		GeoGCreate = 0x1f4,
		GeoGChange = 0x1f5,
		GeoGDelete = 0x1f6,
		GeoGView = 0x1f7,
		DriverGCreate = 0x208,
		DriverGChange = 0x209,
		DriverGDelete = 0x20a,
		DriverGView = 0x20b,
		MRuleView = 0x258,
		MRuleChange = 0x259,
		MRuleDelete = 0x25a,
		MRuleCreate = 0x25b,
		UserView = 0x2bc,
		UserChange = 0x2bd,
		UserDelete = 0x2be,
		UserCreate = 0x2bf,
		UserPassChange = 0x2c0,
		UserTFChange = 0x2c1,
		GlobalRoleView = 0x320,
		GlobalRoleChange = 0x321,
		GlobalRoleDelete = 0x322,
		GlobalRoleCreate = 0x323,
		MessageView = 0x384,
		MessageChange = 0x385,
		MessageDelete = 0x386,
		MessageCreate = 0x387,
		DDDView = 0x3b6,
		ReportView = 0x3e8,
		ReportCarListView = 0x3e9,
		ReportCarListChange = 0x3ea,
		ReportCarListDelete = 0x3eb,
		ReportCarListCreate = 0x3ec,
		ReportEdit = 0x3fc,
		ReportCreate = 0x3fd,
		ReportDelete = 0x3fe,
		ReportScheduleView = 0x44c,
		ReportScheduleChange = 0x44d,
		ReportScheduleDelete = 0x44e,
		ReportScheduleCreate = 0x44f,
		ReportScheduleLogView = 0x450,
		NoteView = 0x514,
		NoteChange = 0x515,
		NoteDelete = 0x516,
		NoteCreate = 0x517,
		ImplementView = 0x578,
		ImplementChange = 0x579,
		ImplementDelete = 0x57a,
		ImplementCreate = 0x57b,
		ImplementGView = 0x58c,
		ImplementGChange = 0x58d,
		ImplementGDelete = 0x58e,
		ImplementGCreate = 0x58f,
		TaskView = 0x5dc,
		TaskChange = 0x5dd,
		TaskDelete = 0x5de,
		TaskCreate = 0x5df,
		TaskGView = 0x5f0,
		TaskGChange = 0x5f1,
		TaskGDelete = 0x5f2,
		TaskGCreate = 0x5f3,
        AppCreate   = 0x640,
        AppChange   = 0x641,
        AppDelete   = 0x642,
		APIAccess = 0x7d1,
		MobileAccess = 0x7d2,
        SchemaUpload = 0x7d3,
        SchemaDownload = 0x7d4,
		ViewDeviceCommands = 0x7d5,
		SendDeviceCommands = 0x7d6,
		OtherSettingsUISave = 0x186a0,
		OtherSettingsLayoutManage = 0x186a1,
        OtherSettingsMapStatuses = 0x186a2,
		OtherSettingsViewModules = 0x186a3,
        BillingAccess = 0x30d41,
        BillingManageDevices =0x30d42,
		// the names 004's Cache (ChangeObjects) gives the rights on objects and their groups
		CreateDevice = CarCreate, CreateGroup = CarGCreate, ChangeDevice = CarChange, ChangeGroup = CarGChange,
		DeleteDevice = CarDelete, DeleteGroup = CarGDelete,
		CreateGF = GeoCreate, CreateGFGroup = GeoGCreate, ChangeGF = GeoChange, ChangeGFGroup = GeoGChange,
		DeleteGF = GeoDelete, DeleteGFGroup = GeoGDelete,
		CreateDriver = DriverCreate, CreateDriverGroup = DriverGCreate, ChangeDriver = DriverChange,
		ChangeDriverGroup = DriverGChange, DeleteDriver = DriverDelete, DeleteDriverGroup = DriverGDelete,
		CreateImplement = ImplementCreate, CreateImplementGroup = ImplementGCreate, ChangeImplement = ImplementChange,
		ChangeImplementGroup = ImplementGChange, DeleteImplement = ImplementDelete, DeleteImplementGroup = ImplementGDelete,
		CreateTask = TaskCreate, CreateTaskGroup = TaskGCreate, ChangeTask = TaskChange, ChangeTaskGroup = TaskGChange,
		DeleteTask = TaskDelete, DeleteTaskGroup = TaskGDelete,
		// the right on the map layers (004's Cache), which no value held before
		ChangeMaps = 0x30d43,
		// the rights on map notes (066's JMapNoteItem.Load): all notes, an organisation's notes, the owned ones
		MAPNOTES_GLOBAL_READ_WRITE = 0x30d44,
		MAPNOTES_GLOBAL_READ_WRITE_FORORG = 0x30d45,
		MAPNOTES_GLOBAL_READ_OWNED_FORORG = 0x30d46,
		// the web service API's names (004 ServiceAPIWrapper): a track, and the trips of a trip report
		View = CarTrackView,
		ExtendedTripReport = CarTripsView,
		// rights 066's models check (sources, subscribers, admin and superuser reports)
		ExternalSources = 0x30d47,
		Subscribers = 0x30d48,
		SystemAdmin_port = 0x30d49,
		SuperuserReports_port = 0x30d4a,
		// 066's organisation list: watching all organisations online
		Monitoring = 0x30d4b,
		// 066's track: deleting a car's tracks and managing its channels
		CanManageTracks = 0x30d4c,
		CanManageChannels = 0x30d4d,
		// 066's multitrack: analog values highlighted, the extended object information and check points
		AnalogHighlight = 0x30d4e,
		ExtendedObjectInfo = 0x30d4f,
		ExtendedCheckPoint = 0x30d50,
	}
	public enum RuleParamCondition
	{
		OR = 0,
		AND = 1,
	}
	/// <summary>
	/// Setting pelrimex have gaps and must stay stable, since stored settings refer to them.
	/// </summary>
	public enum SettingType
	{
		ShowTypePoint = 1,
		ShowTypeTrack = 2,
		ShowTypePolygon = 3,
		CurrentMap = 5,
		HasBorderTrack = 6,
		MarkerType = 7,
		ShowStops = 8,
		ShowOverSpeeding = 9,
		ShowTrackLine = 10,
		ShowTrackArrow = 11,
		LastOrgID = 12,
		DockLayoutState = 14,
		PlayerSpeed = 15,
		MapDisplayObjects = 16,
		LastCharts = 17,
		TripSplitterIndex = 18,
		DragDropPanel = 20,
		PanelTitleBarVisibility = 30,
		MRuleSendLimits = 32,
		TreeCarMode = 34,
		TreeTemplateMode = 36,
		CustomSources = 37,
		GeoClustering = 40,
		FooterHidden = 42,
		StageTabs = 43,
		HintType = 44,
		CarClustering = 45,
		CursorSize = 46,
        GeoShowMode = 47,
        MapShowStatuses = 48,
		HideUnavailable = 49,
        FirstColumnLocked = 50,
        ExternalServicesActive = 51,
        TrafficLayers = 52,
        HideMoreThan = 53,
        TripsTimeFix = 54,
        HideCarLabel = 55,
        TimeShowPopup = 56,
        // a user's notice limits per organisation (071 reads them; the value is a JSON MRuleLimit)
        RuleLimit = 57,
		// 066's mobile map: the graph's busy setting
		GraphBusy = 58,
		// 066's organisation list: the user's online filter
		Online = 59,
		// 066's stage modules: the public set of stage modules
		StageModulesPublic = 60,
		// 066's user settings save: the monitor's block (one value for all organisations) and its language
		MonitorBlock = 61,
		MonitorLanguage = 62,
	}
	public enum SortType
	{
		Name = 0,
		Serial = 1,
		Property = 100,
		// 066's tree and rule builders also sort by the number plate and by the user's order
		VRN = 2,
		ByUserOrderHierarchical = 3,
	}
    public enum StreetViewType
    {
        Yandex = 0,
        Google = 1
    }
    public enum SupportCacheFormat
	{
		MSSQL = 0,
		Clickhouse = 1,
        MSSQLv2 = 2,
    }
	public enum SupportedDBType
	{
		MSSQL = 0,
		Postgres = 1,
	}
	/// <summary>
	/// Parameter pelrimex are fixed. The obsolete entries keep their numbers so they are not reused.
	/// </summary>
	public enum SysParamType
	{
		UniqueDatabaseID = 1,
		DataDirectories = 2,
		CacheDirectory = 3,
		ShowDemoLogin = 4,
		ShowDemoText = 5,
		AllowRegistrations = 6,
		RegistrationOrg = 7,
		RefreshPeriod = 10,
		GoogleAnalyticsID = 13,
		MapCacheDuration = 14,
		DDDFilesDirectory = 18,
		RegistrationRole = 21,
		PhotosFileDirectory = 23,
		TollRoadMap = 24,
		AllowDeviceAuth = 25,
		BillingType = 26,
		StrictedDateTimes = 27,
		SerializationFormat = 28,
		DataSourceDirectory = 32,
		GeocoderSource = 33,
		GeorouterSource = 34,
		GeorouterKey = 35,
		[System.Obsolete]
		BillingPaymentYandexEnabled = 41,
		[System.Obsolete]
		BillingPaymentParamsYandex = 37,
		[System.Obsolete]
		BillingPaymentLiqpayEnabled = 42,
		[System.Obsolete]
		BillingPaymentParamsLiqpay = 61,
		FullReason = 39,
		DisabledChannels = 40,
		HideStageSummary = 43,
		AG5AdminUser = 44,
		AG5AdminPassword = 45,
		AG5Server = 46,
		YandexMetricaID = 47,
		ModuleAsButtons = 48,
		AlwaysShowCommands = 50,
		GoogleKeyHybrid = 51,
		StreetViewType = 52,
		WindowsDomainName = 54,
		LoginzaID = 55,
		LoginzaKey = 56,
		UnsubscribeSReports = 59,
		UnsubscribeMRules = 60,
		YandexKey = 62,
		WindowsDomainLogin = 63,
		WindowsDomainPassword = 64,
		DataDirectoriesAll = 65,
		WindowsDomainPeriod = 66,
		MigrateDBLogLevel = 67,
		// 004's SystemParams names these rows so
		UniqueDatabaseId = UniqueDatabaseID,
		LeftCategoriesIfRoot = ModuleAsButtons,
		Member_StreetViewType = StreetViewType,
		Agent_DefaultRefreshTime = RefreshPeriod,
		Notify_DisableChannels = DisabledChannels,
		TOLL_MapFiles = TollRoadMap,
		// 004's SystemParams' switches, which no row held before
		Member_HidePreviewOnScanner = 68,
		Member_HideFullscreen = 69,
		Member_DisableNightModes = 70,
		Demo_AllowStreetView = 71,
		Demo_AllowPopupAgentProperties = 72,
		Login_AllowToChangePassword = 73,
		Member_AllowToDownloadArchive = 74,
		Member_AllowMobileViewNetscan = 75,
		// the demo account the sign-in page offers (066's LoginModel), which no row held before
		DemoLogin = 76,
		DemoPassword = 77,
	}
	/// <summary>
	/// Bit flags for system switches, exposed through ISystemParams.Flags.
	/// </summary>
	[System.Flags]
	public enum SystemParamFlags
	{
		DeviceAuth = 0x1,
		UnsubscribeReports = 0x2,
		UnsubscribeMRules = 0x4,
		Registration = 0x8,
		ShortDateTime = 0x10,
		HideStageSummary = 0x20,
		AlwaysShowCommands = 0x40,
		FullDeniedReason = 0x80,
		// 066's track: the coordinates shown are checked, and their address found
		ValidateViewCoords = 0x100,
		// 066's multitrack: positions by the base stations are used
		UseBaseStation = 0x200,
	}
	public enum TControlType
	{
		Zero = 0,
	}
	public enum TokenTrackType
	{
		None = 0,
		AllDay = 1,
		SinceLastStop = 2,
		cars = 3,
		root = 4,
	}
	public enum TwoFA
	{
		Off = 0,
		Push = 1,
		SMS = 2,
        Mail = 3,
        FIDO = 4,
		// 066's user editor: the code by SMS or by push, and by both
		SMSORPush = 5,
		SMSandPush = 6,
		GoogleAuth = 5,
    }
	public enum UIType
	{
		AG4 = 0,
		AGClassic = 1,
	}
	public enum UserAuthType
	{
		Normal = 0,
		Google = 1,
		Facebook = 2,
		Yandex = 3,
		VK = 6,
		AGServer = 99,
		Windows = 100,
	}
	public enum UserEnableType
	{
		Fixed = 0,
		ByHours = 1,
	}
	[System.Flags]
	public enum UserFlags
	{
		UseOrgSelectPage = 0x1,
		RestrictionCarInverse = 0x2,
		RestrictionGFInverse = 0x4,
	}
	public enum UserInterfaceType
	{
		Normal = 0,
		Simple = 1,
	}
	public enum UserLoadType
	{
		WithoutOrg = 0,
		/// <summary>
		/// int.MinValue, far away from every org id.
		/// </summary>
		All = -2147483648,
	}
}
