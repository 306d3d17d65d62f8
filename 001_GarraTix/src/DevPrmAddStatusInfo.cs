namespace GarraTix
{
	/// <summary>
	/// What a final value of a parameter carries besides the value: whether it was actually read,
	/// the parameter's caption, format and unit, the range it is shown in, and how its statuses are
	/// given.
	/// </summary>
	public class DevPrmAddStatusInfo
	{
		public bool actual;
		public string caption;
		public string format;
		public string unit;
		public double min;
		public double max;
		public bool hasStatuses;
		public bool hasStatusesWithImage;
		public bool hasDynamicStatuses;
		public StatusesDefinedType onStatusesDefined;

		public DevPrmAddStatusInfo(bool actual, string caption, string format, string unit, double min, double max,
			bool hasStatuses, bool hasStatusesWithImage, bool hasDynamicStatuses, StatusesDefinedType onStatusesDefined)
		{
			this.actual = actual;
			this.caption = caption;
			this.format = format;
			this.unit = unit;
			this.min = min;
			this.max = max;
			this.hasStatuses = hasStatuses;
			this.hasStatusesWithImage = hasStatusesWithImage;
			this.hasDynamicStatuses = hasDynamicStatuses;
			this.onStatusesDefined = onStatusesDefined;
		}
	}
}
