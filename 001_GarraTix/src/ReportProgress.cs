namespace GarraTix
{
	/// <summary>
	/// Told the progress (percent, or -1 when a step failed) of long work, with what it is busy with.
	/// </summary>
	public delegate void ReportProgress(int percent, object state = null);
}
