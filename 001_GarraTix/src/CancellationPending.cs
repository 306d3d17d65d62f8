namespace GarraTix
{
	/// <summary>
	/// Asked by long work between steps; true means stop.
	/// </summary>
	public delegate bool CancellationPending();
}
