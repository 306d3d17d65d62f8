namespace GarraTix
{
	public class ReportTimeSpanAndZone
	{
	}
}
