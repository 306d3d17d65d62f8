namespace GarraTix
{
	public class ReportPlatonOptions
	{
		/// <summary>Whether the streets report is made, and the vector map it is made on (019's map panel reads them).</summary>
		public bool IsReportPlaton;
		public object HandleVectorMap;
	}
}
