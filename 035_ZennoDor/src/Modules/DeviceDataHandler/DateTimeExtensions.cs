namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Date and time formats of the report fields.
	/// </summary>
	internal static class DateTimeExtensions
	{
		/// <summary>The format of a date and time as entered, with milliseconds.</summary>
		public const string INPUT_DATE_TIME_FORMAT_WITH_MS = "dd.MM.yyyy HH:mm:ss.fff";
	}
}
