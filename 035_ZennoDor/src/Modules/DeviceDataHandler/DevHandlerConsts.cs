namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Keys under which the geofence properties that the data handler reads (the days of the
	/// week, the script and the marker type) are kept in its property cache.
	/// </summary>
	internal static class DevHandlerConsts
	{
		public const string DAY_PROP = "Days";
		public const string SCRIPT_PROP = "Script";
		public const string MARKER_TYPE_PROP = "MarkerType";
	}
}
