using System;

namespace GarraTix
{
	public enum ElementType
	{
		None,
		Module,
		All,
		Calculation,
		D,
		Device,
		DevicesCollectionHost,
		Driver,
		DynamicExtensometer,
		ET_REGION,
		Element,
		Extensometer,
		GeoFence,
		GeoFenceLibrariesHost,
		// the module level, as 019, 021, 006 and 035's data handler name it (they read and answer their module's own settings there)
		Global = Module,
		Implement = GeoFenceLibrariesHost + 2,
		IndepModule,
		Indicator,
		InductiveSensor,
		Item,
		MainCollectionHost,
		MapLayer,
		Monitoring,
		RootGroup,
		Rule,
		Sample,
		SettingsTypeHost,
		Subscription,
		T_DIAGNOSTIC,
		T_NODE,
		T_NULL,
		T_OBJ,
		T_PROCESS,
		T_STATE,
		Target,
		Task,
		Thermosensor,
		TimelinePlayerHost,
		TripsCollectionHost,
		Undefined,
		// the device list under the name 056's DBStorage.GetElements and 036/037's photo loader and tech control use
		Unit = Device,
		grpCom = 41,
		Organisation,
		User,
		Host,
		Common,
		Group,
		VehicleGroup,
		Field,
		Piece,
		Zone,
		Machine,
		FieldDefinition,
		DataType,
		MAP,
		VIEWER,
		Channel,
		Axis,
		Domain,
		LED,
		Points,
		Range,
		DataHandling,
		Options,
		OwnSetup,
		Route,
		Function,
		Block,
		GeoFenceGroup,
		// the report's settings (the main form opens the options form for them; the time zone selector offers none there)
		Report,
		// the options window and the administrative window (OptionsFormViewSettings keeps a store for each); the options window
		// shows the modules' own settings: it is the module level (035's administrative form counts the levels from it)
		Form = Module,
		Administrative = Report + 2,
		// the data viewer's own settings (its common and its indication settings)
		Site,
		// no element list (the shell reads the module's own settings, and no list is in its setup mode)
		Folder,
		// a geofence drawn as a line (its own output table when the report groups by area; a parameter's statuses defined on a line)
		Line,

		// the schedule control's schedule (its site settings) and its observe settings
		Schedule,
		Observe,

		// the elements 035's device data handler, properties registry, exporters and validators name
		ActionMeasureSeries,
		BinMap,
		DataLoadingTask,
		DataSource,
		Dataset,
		Designer,
		DeviceDefinitions,
		DeviceType,
		Digitizer,
		Dispatcher,
		Equipment,
		FastReportTable,
		GpsMap,
		Graph,
		LineOfPosition,
		Map,
		Parser,
		Point,
		Polygon,
		RTControl,
		Schema,
		Selected,
		Source,
		Store,
		TaskType,
		Template,
		TextTable,
		ThematicFigure,
		Tool,
		Trip,
		calcAlgorithmConfig,
		font,
		track,
		// the fuel tanks' sensor zones and the signal levels whose elements a status can name (004's last-online items)
		SensorZone,
		SignalLevel,
		// the scheme itself (its own settings, as 004's settings service saves and refreshes them)
		Scheme,
		// the system level of the administrative window (its system options; the time zone selector's sheet is offered there)
		System,
		// the registry's groups, the report groups, the parameter report groups and the properties registry, whose lists the
		// shell refreshes in every module after a scheme loads (036 GlobalSettingsConstructor.ExtraPartLoadScheme)
		RegGroup,
		ReportGroup,
		ParameterReportGroup,
		PropertiesRegistry,
		// the elements a switch parameter's statuses may name (023's rule editor lists those of the parameter's kind)
		control,
		logicAccount,
		technologicalTerminal,
		virtualControl,
		VarConfig,

		// the same elements under the names some callers use (new values go above these)
		// the module itself, no element (023's rules sheet reads its module's settings so)
		Root = None,
		Vehicle = Device,
		// the correction settings' element, as 036's parameter sheet reads them (the device's)
		CORRECTION = Device,
		Car = Device,
		device = Device,
		implement = Implement,
		Geofence = GeoFence,
		UAVC = Device,
		// "no setup mode" (the program's normal mode), as older callers name it
		ANY = None,
		NoSetup = None,
		Area = GeoFence,
		Nothing = None,
		// no element (the start path's reset of the current element type, the module-wide settings the address base reads)
		Unknown = None,
		// the element lists as the core's setup modes name them (GetElements and ResolveElementInfo take either name)
		Devices = Device,
		// a monitoring object (GlobalSettingsExtenders lists it with the geofences, drivers, implements and tasks)
		Object = Device,
		GeoFences = GeoFence,
		Drivers = Driver,
		Implements = Implement,
		Tasks = Task,
		GROUP = Group,
		undefined = Undefined,
		// the schedule control's refresh of its vehicle list and of its geofence list
		Selection = Device,
		Sites = GeoFence,
		// the map module's device page reads a task group's node under this name
		TaskElement = Task,
		// the trips selector's names: its module settings, the settings of a group (036 reads the same settings under Group),
		// the geofences it lists and the geofence levels it climbs to find a sharer's node
		ModuleElement = Module,
		GroupElement = Group,
		GeoFenceElement = GeoFence,
		TechWithGeoLevels = GeoFence,
		GF = GeoFence,
		// the geofences whose property a task's device parameter is compared with (TaskItem.GetUsedGeoFencesList)
		deviceParameter = GeoFence,
		// the names 035's GlobalSettingsConstructor uses (the geofence store, the view settings, which 036 asks with None)
		TASK = Task,
		DEVICE = Device,
		GEOCODE = GeoFence,
		module = Module,
		Geofences = GeoFence,
		SettingsVS2008 = None,
		// the element for which the viewers player offers its ModIndSettings: a module's own settings, which the shell asks
		// for at Module (ModuleConstructor, GlobalSettingsConstructor) and the other modules offer there
		Modificator = Module,
		// the time zone selector's page of a device group: the settings the shell reads back for a Device (GetDeviceTimeZone)
		GroupsDevices = Device,
		// a module's own settings (module common/individual settings read with an empty guid: StagesViewer, TripsSelectorPanel, ProcessedAreaCalculation)
		Application = Module,
		// the data viewer's own module settings (its common settings read with an empty guid)
		MySelf = Module,
		// the tracker (device) whose properties the tech control's panel clears
		Tracker = Device,
		// the properties registry's names: the monitoring objects (devices) and their controller, the general (global) user settings
		MonitoringObject = Device,
		Controller = Device,
		General = Global,
		// the names 035's device data handler, exporters and validators use
		AGDevice = Device,
		DevicePar = Device,
		CarModel = Device,
		MonitoringObjects = Device,
		COM = grpCom,
		AInter = Module,
		application = Module,
		DirectZone = GeoFence,
		area = GeoFence,
		point = Point,
		route = Route,
		DataTask = Task,
		// "no particular setup stage", as 004's settings service names it
		Empty = None,
		// the element lists as 004's module loader names them
		MODULES = Module,
		DEVICES = Device,
		GEOFENCES = GeoFence,
		DRIVERS = Driver,
		IMPLEMENTS = Implement,
		TASKS = Task,
		// the names 014's fields processing uses: the field (element and whole-field divider), the implement, and the
		// dividers of its panel (the whole field; each device, also the device list its settings editor opens on; each
		// implement's pieces)
		FIELD = Field,
		DEVPARAM = Implement,
		Re = Field,
		Dg = Device,
		Wr = Piece,
		// the module's own settings, as 036's data base and offline provider modules name them (their 035/037 twins read
		// the same settings at Module)
		Local = Module,
		LocalServer = Module,
		// the main image selector's image sets, in the order it hands them to its sheet (devices, geofences, drivers,
		// implements, tasks)
		COMMAND = GeoFence,
		N_CONTROLLER = Driver,
		RELAY = Implement,
		SERVER = Task,
		// the element editor's lists as 036's ElementsForm names them (devices, geofences, drivers, implements, tasks; the
		// monitoring object and the geofence zone in its captions; the device list whose serial numbers it checks and the
		// geofence list whose shapes it caches), and the partial scheme export's lists after its devices list, in its
		// event's order (geofences, drivers, implements, tasks)
		SchemeDevice = Device,
		SchemeGeoFence = GeoFence,
		SchemeObject = Driver,
		SchemeImplement = Implement,
		SchemeTask = Task,
		MonitObject = Device,
		GeoZone = GeoFence,
		MonitTask = Task,
		ModuleOperation = Device,
		SchemeInstance = GeoFence,
		ExpInstances = GeoFence,
		Messages = Driver,
		Locations = Implement,
		Passengers = Task,
		// 036's main window: the setup items of its elements menu (the options window, the five element lists in the
		// element editor's order with the current element of each, the administrative window after the login check), the
		// cases of ShowElementForm that open them, and the classic view's options button
		SchemeCreate = Form,
		SchemeSave = Device,
		SchemeRename = GeoFence,
		SchemeLoad = Driver,
		OperationDelete = Implement,
		ExportProcessGroup = Task,
		LogIn = Administrative,
		Detectors = Form,
		ControlSchedule = Task,
		Administration = Administrative,
		OptionsView = Form,
		// the element lists 036's constructor opens the elements form for (its keys Ctrl+D, G, R, I and O, and the
		// module's own settings)
		EM_ProjectSettings = Device,
		BrotherElement = Device,
		EM_GraphModule = GeoFence,
		ChildrenElement = GeoFence,
		EM_CaptureUpdateCountModule = Driver,
		ParentElement = Driver,
		EM_UpdateTimeDataModule = Implement,
		InfoElement = Implement,
		ThisElement = Form,
		EM_ProjectProperty = Module,
		// the names 036's constructor (a package, a module's properties) and translator (the module's setup levels)
		// give and no other name here stands for
		AGPacket = 1000,
		prop_IsEnabled,
		module_name,
		module_description,
		module_note,
		module_documentation,
		Option,
		Inner,
		Collection,
		Sequencer,
		Composite,
		Leaf,
		// the processed-area module's own element: its settings are the application's (GetSettingsObject), and the sheet
		// stores the implements' total width as a property of it
		IndexFile = Module,
		// the stages viewer's column presets: a device (as Object), and all elements
		OBJECT = Device,
		etAll = All,
		// a module control's view settings on the desktop (036 StoreExtensions; the view settings are asked with None)
		CanvasElement = None,
		// the web service's names (004 ServiceAPIWrapper, ServiceFilterPropExtenders)
		NDevice = Device,
		Null = None,
		ET_UNKNOWN = Undefined,
		GeoObject = GeoFence,
		// the online device provider's names: its module's common settings (the server list's view), a device's own
		// source settings (037's twin reads them at Module and Device)
		Server = Module,
		OverarchingContainerElement = Device,
		// as 036's element selectors and device data handler name them
		DeviceInstance = Device, impl = Implement, element = Element, etDevice = Device, Aplication = Application, ModuleByElement = Module,
		Units = Unit, Data = DataSource, Settings = Options, Table = TextTable, Subject = Implement, Navigation = Map, ETypeElement = Element,
		TasksElements = Task, AVSTasksElements = Task, AvsElements = Device, AVSPoints = Points, DRIVER = Driver,
		// kinds the selectors' switches tell apart from a device and a driver: a test method, a chain and an autosampler; a trailer and a passenger
		TestMethod = 2000, Chain, AUTOSAMPLER, TRAILER, PASSENGER,
		// the devices whose serials 047's user manager assigns to users
		AUTOGRAPH = Device,
		// as 036's designer wizards and panel name a device's settings and registry (its calculation and correction settings, its properties)
		IsAxis = Device, DataProcessing = Device, DevicesConfig = Device, PROPERTY = Device, Sensor = Device, GetIScheme = Device,
		// the data handler's type sheet's lists: the geofence types, the status (route) types, the implement types
		slave = GeoFence, channel = Device, moduleCom = Implement,
		// the data handler's own settings (its module settings, as the task condition editor reads them)
		DeviceDataHandler = Module,
		// a device whose photos 036's photo loader lists (its node info and registry properties)
		DosimetrRadiometr = Unit, DataModule = Unit,
		// as 036's trips selector and stages viewer name them: their module's own settings and images, the track's images, the area detectors (geofences)
		Other = Module, TripsSelectorElement = Module, Track = track, Detector = GeoFence,
		// 019's map: the program's global element, the administrative element, an edited map object's setup (a geofence)
		AtGRAPH = Global,
		Admin = Administrative,
		Annotation = GeoFence,
		// 012's task creator's name for a device
		enDevice = Device,
		// 012's photo tab reads the device tree's nodes
		DevicesGroupTree = Device,
		// 041's server download form: the tachograph element type
		Tacho = 3000,
		// as 035's online track sheet names a group of units
		UnitGroup = Group,
		// the third image set the device data handler asks for (its status images: devices, geofences, this, implements,
		// tasks), the drivers' in the main image selector's order of the same lists (Route has none: three nulls)
		RouteGroup = Driver,
	}
}
