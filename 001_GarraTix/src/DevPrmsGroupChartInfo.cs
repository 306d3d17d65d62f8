namespace GarraTix
{
	public class DevPrmsGroupChartInfo
	{
	}
}
