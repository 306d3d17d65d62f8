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
		// the charts viewer's abscissa choices, the trips selector's graphs: over time (its "linear" button) and over the
		// distance (its button for the distance)
		Linear = TimeStampProgressivo,
		Null = Progressive,

		// 006's names: a segment over time, and one over a run of values (the mileage)
		date = Time,
		value = RunString,
	}
}
