using GarraTix.Classes;

namespace GarraTix
{
	/// <summary>
	/// A parameter as the charts show it: its chart type, group, unit, colour and line, the stripes and
	/// range of its axis and the statuses its values stand for.
	/// </summary>
	public class DevPrmChartInfo : DevPrmsGroupChartInfo
	{
		public ChartType chartType;
		/// <summary>The caption of the parameter's group.</summary>
		public string group;
		public string unit;
		public string format;
		public int graphColor;
		public string ordinate;
		public int lineThickness;
		public DisplaySettingsStripe[] stripes;
		/// <summary>The display range of the axis (null: from the values).</summary>
		public double? min;
		public double? max;
		public DevSwitchPrmStatusInfo[] onStatusesInfo;
		public DevSwitchPrmStatusInfo[] offStatusInfo;
		/// <summary>The place of the parameter among all charted ones (the charts viewer orders its series by it).</summary>
		public int ThroughIndex;
	}
}
