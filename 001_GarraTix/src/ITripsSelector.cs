using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module that selects trips (stages) of the devices.
	/// </summary>
	public interface ITripsSelector : IAutoGRAPHModule
	{
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);
		HashSet<string> GetPrmsNameFromTripSharer(IZennoDor shellProvider, Guid guid, int splittersIndex, bool[] splitTripsArray);
	}
}
