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
	}
}
