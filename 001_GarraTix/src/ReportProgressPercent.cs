namespace GarraTix
{
	/// <summary>
	/// Reports how far (in percent) the current step of a report has got.
	/// </summary>
	public delegate void ReportProgressPercent(int percent);
}
