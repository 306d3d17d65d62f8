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
		// the device's technical control: its next inspection, how that was computed, what is to be notified and the counters' values
		public DateTime nextInspDT;
		public InspectionCalcStatus inspCalcStatus;
		public InspectionNotification inspNotification;
		public System.Collections.Generic.Dictionary<string, double> techControlValues;
		// the scheme's elements
		public IElements Devices;
		public IElements GeoFences;
		public IElements Drivers;
		public IElements Implements;
		public IElements Tasks;
		// the geofences the points are found in, and the device's routes (also by GUID)
		public GeoFenceArrays geoFenceArrays;
		public ZennoDor.Modules.DeviceDataHandler.Route[] routes;
		public System.Collections.Generic.Dictionary<Guid, ZennoDor.Modules.DeviceDataHandler.CustomRoute> routeByGuidDict;
		// the processed-area calculation and its progress
		public IProcessedAreaCalculation AreaCalculation;
		public AreaProgressInfo AreaProgressInfo;
	}
}
