namespace GarraTix
{
	/// <summary>
	/// Abscissa of a trip graph.
	/// </summary>
	public enum AbscissType
	{
		Time,
		RunString,
		Progressive,
		TimeStampProgressivo,

		// 006's names: a segment over time, and one over a run of values (the mileage)
		date = Time,
		value = RunString,
	}
}
