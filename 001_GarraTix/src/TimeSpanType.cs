namespace GarraTix
{
	/// <summary>
	/// Range the viewers player plays: a record, a trip, a track or a truck's whole span.
	/// </summary>
	public enum TimeSpanType
	{
		Record,
		Trip,
		Track,
		Truck
	}
}
