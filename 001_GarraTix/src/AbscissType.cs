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
		TimeStampProgressivo
	}
}
