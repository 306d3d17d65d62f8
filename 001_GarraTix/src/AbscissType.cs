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
		// the charts viewer's abscissa choices: linear (its "interpolable" button) and none asked (its button for the
		// distance, whose source the selectors are given)
		Linear,
		Null,

		// 006's names: a segment over time, and one over a run of values (the mileage)
		date = Time,
		value = RunString,
	}
}
