using System.Collections.Generic;
using GeoClasses;

namespace Maler
{
	/// <summary>
	/// A vector map a track is matched to and routes are found on (the map engine implements it).
	/// </summary>
	public interface IVectorMap
	{
		/// <summary>Moves the track's points onto the map's roads and sets each point's speed limit.</summary>
		void MapMatchingAlgorithm(TrackPointDouble[] track, double deviation, SettingsVectorMaps settingsVectorMaps, SettingsMapMatching settingsMapMatching);

		/// <summary>The streets the track runs along, each with the range of track points on it.</summary>
		List<ReportStreets> ReportStreetsAlgorithm(TrackPointDouble[] track, double deviation, SettingsVectorMaps settingsVectorMaps, SettingsMapMatching settingsMapMatching);

		/// <summary>The route between two points, each point with its distance from the start.</summary>
		RoutingPointDouble[] GetRoutingFromGraphMap(SettingsVectorMaps settingsVectorMaps, double startLng, double startLat, double endLng, double endLat, SettingsGetRoute settingsGetRoute);
	}
}
