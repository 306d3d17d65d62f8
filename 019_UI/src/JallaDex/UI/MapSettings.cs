/*
 * Collects map drawing options in one object. The car, track and geofence flags, the external
 * track arrays, the auto-scaling border and the direction flag are read from a SettingsFrameMap.
 * The route, label, border and overlay flags come from the constructor arguments. The arrays are
 * shared by reference, so later changes to their elements show through.
 */
using GarraTix;

namespace JallaDex.UI
{
	internal class MapSettings
	{
		internal bool IsDrawRoute;

		internal bool IsDrawCar;

		internal bool IsDrawTrack;

		internal bool IsDrawGeoFences;

		internal TrackPoint[] ExternalTrackArray;

		internal TrackStatusesInfo[] ExternalTrackStatuses;

		internal BorderFrameMap AutoScalingBorder;

		internal bool IsShowDirectionTrack;

		internal bool IsDrawLabels;

		internal bool IsDrawBorder;

		internal bool IsDrawOverlay;

		/// <summary>
		/// settingsMap is dereferenced at once, so it must not be null.
		/// </summary>
		internal MapSettings(SettingsFrameMap settingsMap, bool drawLabels, bool drawBorder, bool drawOverlay, bool drawRoute)
        {
			IsDrawCar = settingsMap.IsDrawCar;
			IsDrawTrack = settingsMap.IsDrawTrack;
			IsDrawGeoFences = settingsMap.IsDrawGeoFences;
			IsDrawRoute = drawRoute;
			ExternalTrackArray = settingsMap.externalArrayTrack;
			ExternalTrackStatuses = settingsMap.externalArrayTrackStatuses;
			AutoScalingBorder = settingsMap.autoScalingBorder;
			IsShowDirectionTrack = settingsMap.IsShowDirectionTrack;
			IsDrawLabels = drawLabels;
			IsDrawBorder = drawBorder;
			IsDrawOverlay = drawOverlay;
		}
	}
}
