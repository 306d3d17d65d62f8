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
		PropTypeImplement,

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
		// a fractional number as the processed-area sheet names it (the implements' total width)
		Float = Double,
	}
}
