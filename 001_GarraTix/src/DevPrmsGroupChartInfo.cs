namespace GarraTix
{
	/// <summary>
	/// A group of device parameters as a chart shows it: its name, caption and parameters.
	/// </summary>
	public class DevPrmsGroupChartInfo
	{
		public string name;
		public string description;
		public DevPrmChartInfo[] devPrmInfoArray;
	}
}
