namespace GarraTix
{
	public class ReportStreetsMap
	{
	}
}
