namespace GarraTix
{
	/// <summary>
	/// What a map frame (a picture of the map cut for a report) shows: the track with its statuses,
	/// the device, the geofences, and the area or centre the frame covers.
	/// </summary>
	public class SettingsFrameMap
	{
		public bool IsDrawCar;
		public bool IsDrawTrack;
		public bool IsDrawGeoFences;
		public bool IsShowDirectionTrack;
		public TrackPoint[] externalArrayTrack;
		public TrackStatusesInfo[] externalArrayTrackStatuses;
		public BorderFrameMap autoScalingBorder;
		public double cLat;
		public double cLng;
		public double widthMeter;
	}
}
