using System;

namespace GarraTix
{
	/// <summary>
	/// The marks of a shared trip range (SharedTripInfo.tripState); the report looks photos up only for ranges marked isTrip.
	/// </summary>
	public class SharedTripState
	{
		public ShareTripFlags flags;
	}
}
