using System;

namespace GarraTix
{
	public enum PropType
	{
		None,
		Integer,
		Link,
		String,
		TableRegistry,
		Text,
		Date,
		Time,
		Memo,
		Color,
		Bool,
		Group,
		Combo,
		Progress,
		Image,
		File,
		VT_DATE,
		VT_FLOAT,
		Double,
		dateTimeTable,
		// a list of geofences (the properties GlobalSettingsConstructor's group settings update)
		GeoCodeList,

		// the kinds 035's validators, exporters and data handler name (registry tables, lists, element references)
		Area,
		BinMap,
		Complex,
		Currency,
		DeviceTypes,
		Driver,
		DriverTimes,
		FileName,
		GFDepended,
		GeoZone,
		GpsMap,
		ImplementTimes,
		Level,
		List,
		Parser,
		RequestItemSettingsTimes,
		Source,
		Store,
		TareTable,
		TaskGuids,
		Tasks,
		TimeSpan,
		Trip,
		ptCODE,
		ptScript,
		// a table of the reports (their guids) an element's property lists
		Reports,
		// a folder (014's images folder setting)
		Folder,
		// the kinds 004's property formatting names that no value held: a function (its text), a set of week days, a
		// reference to a device or to an implement
		PropTypeFunc,
		PropTypeFDayOfWeek,
		PropTypeElement,
		// a reference to a device, as 036's parameter sheet names it (the kind of its value-or-registry editors)
		Device = PropTypeElement,
		PropTypeImplement,
		// whole numbers of the other widths and a media file, as the properties registry's editors name them
		Int64,
		UInt32,
		Media,
		// lists of elements (or of an enum's bits) picked in a tree, as the multi-value editors name them
		DeviceSelectTreeList,
		GeofenceSelectTreeList,
		DriversSelectTreeList,
		ImplementsSelectTreeList,
		TasksSelectTreeList,
		EnumBitsTreeList,
		// a date with its time, which the registry's editors and its multi-value display keep apart from a date
		DateTime,
		// the properties registry's kinds (036's module, its sheets and editors): the registry commands' kinds (each with
		// its own image), prices by time, an element's owner group (of each element kind), the number widths and geometry
		// kinds its descriptions show, binary data (XML, large, a blob, a picture), contacts and links
		AN, Directory, EDirectory, AreYouSureFire, AreYouSureJob, WorkingHours, TypeOfEngineHours, DeviceSMSDaySleep,
		DInputObjInObjStat, DeviceSMSEngineAbsenсeDetailed, DeviceSMSEngine, BinParamType, VeryLongBool, DeviceProtocolOptions,
		DeviceSMSGetAccessoryStatus,
		PricesByTimeValue,
		OwnerGroup, OwnerGroupGeofence, OwnerGroupDriver, OwnerGroupImplement, OwnerGroupTask,
		Byte, Int16, UInt16, UInt64, Float, Point, Segment, Polyline, Polygon, MultiPolygon,
		XML, Binary, LargeBinary, Blob, PROP_TYPE_BINARY_PICTURE,
		Phone, Email, Url,

		// the same property kinds under the names the property card uses (new values go above these)
		Number = Integer,
		Boolean = Bool,
		Tristate = Group,
		Choice = Combo,
		Reference = File,
		ExecutableLink = Link,
		VT_STRING = String,
		VtString = String,
		str_ = String,
		Unknown = -1,
		UNKNOWN = Unknown,
		Int32 = Integer,
		System_String = String,
		Check = Bool,
		// a tare table, as the properties registry names it
		Tare = TareTable,
		// as 004's property formatting names them
		PropTypeString = String,
		PropTypeDouble = Double,
		// a computed number (004's virtual area and perimeter properties)
		VALUE = Double,
		PropTypeDate = Date,
		PropTypeTimeSpan = TimeSpan,
		PropTypedBTimeSpan = TimeSpan,
		PropTypeColor = Color,
		PropTypeBool = Bool,
		PropTypeDriver = Driver,
		PropTypeGeofence = GeoZone,
		// a geofence node, as 036's sharer sheet names its geofence column's editor
		GFNode = GeoZone,
		// as the properties registry's value editors (036 RegistryValuePersistentRepository) name them
		Int = Integer,
		ARGB = Color,
		Table = TableRegistry,
		DayOfWeek = PropTypeFDayOfWeek,
		ElementDevice = PropTypeElement,
		ElementDriver = Driver,
		ElementGeofence = GeoZone,
		ElementImplement = PropTypeImplement,
		ElementTask = Tasks,
		// the registry property 036's element editor makes for an element's number
		PropStr = String,
		// the web service's names (004 ServiceFilterPropExtenders' allowed types, the task table)
		PROPTYPE_INT = Integer,
		PROPTYPE_FLOAT = Double,
		PROPTYPE_STRING = String,
		PROPTYPE_TIME = Time,
		PROPTYPE_TARE = TareTable,
		PROPTYPE_SELECT_W_REVEAL = Combo,
		PROPTYPE_SELECT_NO_REVEAL = List,
		PROPTYPE_DATE = Date,
		PROPTYPE_DEV = PropTypeElement,
		PROPTYPE_SCALE_FILL = Progress,
		PROPTYPE_DEVICE_MAC = Text,
		pt_task = TaskGuids,
		// a decimal value (the geofence tree's square)
		Decimal = Currency,
		// the device configuration's property kinds, each with its own image in 036's element selector (distinct values: its switch tells them apart)
		ptServerInfo = 1000, ptEnableDisableFeature, ptTriggerConfig, ptLoop, ptFeatureDevice, ptDevice, ptDeviceLink, ptDataPort, ptIOTypeInfo,
		ptJTAGPathAndChain, ptFIPROM, ptThermoConverter, ptIndexRaster, ptIndexRasterConfig, ptCtxAndMaskShifts, ptPeripheralConnection, ptIndices,
		ptStartCp, ptFinishCp, ptConformXYZ,
		unknown = Unknown,
		// the registry's names: no type (a record without one, the table editor's fallback), a whole number, a file and a
		// folder, a tare table and a table of flags (the table form's value kinds)
		NONE = Unknown,
		INT = Integer,
		file = File,
		folder = Folder,
		RegistryValueTable = TareTable,
		RegistryValueLogic = Bool,
		// as the device data handler's editors name them: a flag, a character (text), an integer, a choice, a number box, a text box
		PT_BOOL = Bool, PT_CHAR = String, prtInt = Integer, prtEnum = Combo, DigitBox = Double, TextBox = Text, number = Double, text = String,
		// as the designer wizards name them: a temperature limit (037's twin: UInt32), a level's value, the geofence lists a
		// property may hold (picked in a tree, or a list)
		Targeted = UInt32, paramGroupItem = Double, PROP_OBJ_ARRAY = GeofenceSelectTreeList, PROP_INT_ARRAY = GeoCodeList,
		// the table wizard's list of templates (the items checked in a list)
		CheckList = List,
		// a geofence (or its group) picked in the geofence tree, as the data handler's task editors name it
		GeozoneGroup = GeoZone, GeoFence = GeoZone,
		// 066's grouping and property converter: an address
		Address = 1100,
		// the web properties registry's kinds (063's PropertyImporter): a flag, a date, a text and an html text, a file and an
		// image, a number, a time, a colour or a table of colours, a choice, a progress bar, a multi-line text, a code, the
		// Modbus/Ethernet/class paths (guids) and a device's week schedule
		checkbox = Bool,
		date = Date,
		html = Text,
		image = Image,
		time = Time,
		table = TableRegistry,
		radio = Combo,
		progress = Progress,
		multitext = Memo,
		code = ptCODE,
		modbusPath = 1101,
		ethernetPath = 1102,
		classPath = 1103,
		DeviceSchedule = PropTypeFDayOfWeek,
		// the web registry's kinds 066's PropertyRegistry_GrpCom names: binary data, and the guid-valued ones (a guid, a single
		// and a multiple pick, a popup pick)
		@byte = Byte,
		guid = 1104,
		spradio = 1105,
		mpradio = 1106,
		popup = 1107,
	}
}
