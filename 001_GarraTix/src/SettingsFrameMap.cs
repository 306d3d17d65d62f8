namespace GarraTix
{
	/// <summary>What a map frame drawn for export shows, and the bounds it is scaled to.</summary>
	public class SettingsFrameMap
	{
		public bool IsDrawCar;
		public bool IsDrawTrack;
		public bool IsDrawGeoFences;
		public bool IsShowDirectionTrack;
		public TrackPoint[] externalArrayTrack;
		public TrackStatusesInfo[] externalArrayTrackStatuses;
		public BorderFrameMap autoScalingBorder;
	}
}
