namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Whether the reading at an index of the data may be checked by a rule (an extra condition on
	/// another parameter or the speed).
	/// </summary>
	public delegate bool ValidatorDelegate(GarraTix.DataArrays arrays, int index);
}
