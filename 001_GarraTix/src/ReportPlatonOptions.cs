namespace GarraTix
{
	public class ReportPlatonOptions
	{
	}
}
