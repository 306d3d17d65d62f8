using System;

namespace GarraTix
{
	/// <summary>
	/// Marks on a shared trip range: the range is a trip (the report looks photos up for trips only).
	/// </summary>
	[Flags]
	public enum ShareTripFlags
	{
		isTrip = 1,
	}
}
