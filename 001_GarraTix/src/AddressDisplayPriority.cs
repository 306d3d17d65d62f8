using System;

namespace GarraTix
{
	public enum AddressDisplayPriority
	{
		None,
		// how an address and the geofences a point is in are shown: regions first, geofences first, geofences alone
		RegionFirst,
		GeoFencesFirst,
		GeoFencesOnly,
		// the default of DeviceDataHandler's ModComSettings
		SecondEveryTime,
		// the nearest of them
		Near,
		// the first four as 036's address base sheet names its four choices, in the order it shows them
		ByName = RegionFirst,
		ByModel = GeoFencesFirst,
		ByAddress = GeoFencesOnly,
		ByProtocol = SecondEveryTime,
		// as 036's trips selector names them: the addresses of a trip's start and finish (the default), the address first
		StartFinish = None, Address = RegionFirst,
	}
}
