using System;

namespace GarraTix
{
	/// <summary>
	/// Why the data of an element were not computed (DataArrays.ComputeResult); 0 is a computed element.
	/// </summary>
	public enum ComputeResult
	{
		Unlaoded = 1,
		No_Track,
		NoData,
		LoadError,
		ErrorDeviceSelectorNotConnected,
		Cancelled,
		OutOfMemory,
		NotTrips,
		NotTripsTrackAreaNotPresent,
		NotTripsNoImplement,
		NotTripsImplAreaNotPresent,
	}
}
