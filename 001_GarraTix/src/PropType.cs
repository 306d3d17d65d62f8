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
	}
}
