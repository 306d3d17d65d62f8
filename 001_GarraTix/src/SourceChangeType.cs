using System;

namespace GarraTix
{
	public enum SourceChangeType
	{
		ForceReloadData,
		// 1 is left free (SourceSettingAdded names DevicesInitInfo, below), so the numbers from here on stay fixed
		SourceSettingRemoved = ForceReloadData + 2,
		CollapsedUDT,
		DataSourceTableChanged,
		NewDataReceived,
		NewHistoricalDataReceived,
		// the data base module: its device access to read again, its data folder saved to or changed from outside, its
		// photo folder and the administrative elements changed; the offline (USB) provider's devices plugged or unplugged
		DbChanged,
		SavedChange,
		ExternalChange,
		Photo,
		Administrative,
		LocalDevices,
		ProcessTableChanged,
		SourceChangeByUser,
		ViewerSourceHaveChanged,
		DevicesChanged,
		DevicePropertiesChanged,
		GeoFencesChanged,
		GeoFencePropertiesChanged,
		DriversChanged,
		DriverPropertiesChanged,
		ImplementsChanged,
		ImplementPropertiesChanged,
		// the module's detail settings changed
		DetailReports,

		// what the device data handler invalidates in its sources, and what the stages viewer reloads on
		Tags,
		Graphs,
		TextTables,
		FastTables,
		RTControls,
		Values,
		Functions,
		CounterFog,
		Data,
		SelectedPeriod,
		VisibleRegion,
		// a source's state changed (008's chat refreshes its devices; no host raises it)
		SourceState,
		// a trips selector's report changed (the viewers player follows it)
		ReportChanged,
		// what the values indicator reloads on: its tree's structure, its look (no rebuild), its source list; the current,
		// temperature and trended values of the device, the active source's, its information and date
		Structure,
		Visual,
		SourcesRefresh,
		TEMPERATURE,
		ACTIVE_CURRENT_VALUES,
		ACTIVE_TEMPERATURE,
		DEVICE_INFO,
		DATE_AND_TIME,
		TRENDED_VALUES_SETTINGS,
		CURRENT_TRENDED_VALUES,
		TEMPERATURE_TRENDED_VALUES,
		TRENDED_VALUES,
		ACTIVE_TRENDED_VALUES,
		// what the data viewer reruns on: a source connected, the headers to read again, the current source or the trip
		// sharer's information changed
		Connect,
		RefreshHeaders,
		CurrentSource,
		SharerInfo,
		// what the tech control reacts to: a device added or removed, the scheme loaded or changed, a device's settings
		// changed (the mileages recalculated), its mileages invalidated and after that
		DeviceAdded,
		DeviceRemoved,
		SchemeLoaded,
		SchemeChanged,
		DeviceSettingsChanged,
		MileagesInvalidated,
		AfterMileagesInvalidated,
		// the stages of a source's loading as the charts viewer follows them: connecting, devices found, the source solved,
		// its cache uploading and done, selecting it, its entries and devices asked and the entries done
		Connecting,
		DevicesFound,
		SourceSolved,
		SourceRequestUploadingCache,
		SourceSelecting,
		SourceRequestEntries,
		SourceRequestEntriesFinished,
		SourceRequestDevices,
		// the user's pick in the geofence selector (its panel announces it so), under the name 043/045 read
		User = GeofenceSelectionChanged,
		// the time span selector's period changed: the viewers show the new one
		RefreshUserInterface = SelectedPeriod,
		// the devices the data base may read changed (036's data base provider; its 037 twin names it DbChanged)
		DeviceAccess = DbChanged,
		// the values at the current position (the values indicator refreshes them without rebuilding its tree)
		CURRENT_VALUES = Values,
		// the viewer's geofences were looked at and none changed: the other viewers check the viewer's sources again
		Rename = ViewerSourceHaveChanged,
		// the scheme's groups changed: the device data handlers read their devices' sources again (036 GlobalSettings)
		Groups = DevicesChanged,
		// the online provider's devices changed: the data base reads all its sources again
		All = ForceReloadData,
		// the data viewer's names: new data, the period, a full reload, the groups; the OLE server's new online data
		NewData = NewDataReceived,
		Interval = SelectedPeriod,
		Reset = ForceReloadData,
		GroupChange = DevicesChanged,
		DataCar = NewDataReceived,
		// what 036's element selectors invalidate and refresh on: a name, a setting, the virtual trees, the units, the current and
		// active element, the online state; each selector's filter and selection (by the user or by a client), the inheritance order,
		// both kinds, a filter added in memory (distinct values: the selectors switch on them)
		Name = 200, Setting, Virtual, Units, Current, Active, Online,
		DeviceFilterChanged, DeviceSelectionChanged, DeviceSelectionChanged_Client, DriverFilterChanged, DriverSelectionChanged, DriverSelectionChanged_Client,
		GeofenceFilterChanged, GeofenceSelectionChanged, GeofenceSelectionChanged_Client, SubjectFilterChanged, SubjectSelectionChanged, SubjectSelectionChanged_Client,
		INHERIT_ORDER, both, AddMemoryFilter,
		// the lists of each kind changed, and a device's parameter properties, as 036's selectors name them
		Devices = DevicesChanged, Drivers = DriversChanged, Geofences = GeoFencesChanged, Implements = ImplementsChanged, PrmProps = DevicePropertiesChanged,
		// what 036's trips selector tells apart when its sources change (its InvalidSources switch): the main selector's device (its selection, as the selector's panel announces it), the active module chosen or refreshed, its files or server loaders, its counters' graph, the compute settings, the devices' (full) init info, the time zone; the trips selector itself, a selection of implements
		SelectedDevice = DeviceSelectionChanged, ChangeActiveModule = 301, RefreshActiveModule, BinFiles, SrvLoaders, CountGraph, FullInitInfo, TripsSelector, Selection, Implements_Click,
		// 012's provider: the devices its signed-in servers give changed (the shell's device list is filtered again)
		DeviceDataLoader = DevicesChanged,
		// the changes 019's map module tells apart: the selected devices, a device's settings, the data source's table, the
		// grouping (as the host names them); the others no host raises yet
		SelectedDevices = SelectedDevice,
		DeviceSettings = DeviceSettingsChanged,
		DataSourceChange = DataSourceTableChanged,
		Grouping = GroupChange,
		GroupModuleSetting = 2000,
		InitTask,
		CoordsChange,
		ContainerListChange,
		SelectedGeoFences,
		// 012's module: its data folder changed
		DataFolder = DbChanged,
		ClearElement = 3000,
		CalculationSettingsChange,
		// the time span panel's period (RefreshUserInterface), as the trips selector reruns on it (the records list's Interval)
		TimeZone = SelectedPeriod,
		// the trips selector's run done with the same compute settings, as the records list reruns on it
		DevicesInitInfo = Connect,
		// the trips selector's run done with changed compute settings: the records list reruns with them changed (its Reset)
		ComputeSettings = ForceReloadData,
		// the trips selector's run done (DevicesInitInfo), as the charts viewer takes its source's data as loaded
		SourceRequestUploadingCacheFinished = DevicesInitInfo,
		// a viewer's source set (the trips selector's device) and its data computed: the charts viewer binds its parameter lists
		SourceSettingAdded = DevicesInitInfo,
		// 008's chat shows the device the main selector picked (its panel announces the pick so)
		SourceAdded = DeviceSelectionChanged,
		// the trips selector's position in its report (its panel sends TripsSelector once it has set its current and
		// reference times, which the viewers player then reads as the sender's current and zero times)
		ReportPosChanged = TripsSelector,
	}
}
