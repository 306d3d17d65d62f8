namespace GarraTix
{
	/// <summary>
	/// How the computing of a device's data for a report ended, when it gave no data.
	/// </summary>
	public enum ComputeResult
	{
		Unlaoded,
		No_Track,
		NoData,
		LoadError,
		Cancelled,
		OutOfMemory,
		NotTrips,
		NotTripsNoImplement,
		NotTripsImplAreaNotPresent,
		NotTripsTrackAreaNotPresent,
		ErrorDeviceSelectorNotConnected,
	}
}
