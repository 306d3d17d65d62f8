namespace GarraTix
{
	/// <summary>
	/// Range the viewers player plays: trip by trip (the player follows the next trip), or the
	/// truck's whole span; IntervalUTC is the default of a new player's settings.
	/// </summary>
	public enum TimeSpanType
	{
		Record,
		Truck,
		IntervalUTC,

		// the trip-by-trip range under the names 036's panel writes (Track, "by point") and 037's player reads (Trip)
		Trip = Record,
		Track = Record,
		// the whole span, as 036's trips selector names it
		full = IntervalUTC,
	}
}
