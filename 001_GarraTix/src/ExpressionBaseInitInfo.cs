using System;

namespace GarraTix
{
	/// <summary>
	/// The data the parameter expressions of a device start from: its time zone and the statuses of
	/// geofences and devices.
	/// </summary>
	public class ExpressionBaseInitInfo
	{
		public TimeZoneInfo timeZoneInfo;
		public DevSwitchPrmStatusInfo[] gfArray;
		public DevSwitchPrmStatusInfo[] dvArray;
		public System.Collections.Generic.Dictionary<Quadro<Guid>, int> gfStatuses;
		// the device's properties by name (a value, or a PropertyTable of values over time)
		public System.Collections.Generic.Dictionary<string, object> properties;
	}
}
