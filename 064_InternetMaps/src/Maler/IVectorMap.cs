using System.Collections.Generic;
using System.Drawing;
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

		/// <summary>The map file's name.</summary>
		string lpMapName { get; }

		double MinLat { get; }
		double MaxLat { get; }
		double MinLng { get; }
		double MaxLng { get; }

		/// <summary>The map's width in metres (along its lower edge).</summary>
		double MapLengthInMeters { get; }

		/// <summary>The projection the map is drawn in.</summary>
		GeoClasses.MapProjection TypeFormatProjection { get; }

		/// <summary>The coarsest and finest levels of detail the map holds, and the zoom below which the map is drawn with no offset.</summary>
		int MinMpZoom { get; }
		int MaxMpZoom { get; }
		double MaxZoomNonPositiveOffset { get; }

		/// <summary>The road graph made from the map (null when none was made).</summary>
		Graph InsideMapGraph { get; }

		void SetParameters(SettingsVectorMaps settings);
		bool InsideCard(double latitude, double longitude);
		bool InsideCard(IntermediateCoordinates coordinates);
		/// <summary>Whether the point lies on the map at the settings' level of detail (non-zero: it does).</summary>
		int InsideCard(double latitude, double longitude, SettingsVectorMaps settings);
		int InsideCard(IntermediateCoordinates coordinates, SettingsVectorMaps settings);
		void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsVectorMaps settings);
		void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsVectorMaps settings);
		void ScreenToGeo(PointDouble point, double x, double y, SettingsVectorMaps settings);
		/// <summary>The zoom for a span in degrees per pixel, or for a latitude range shown on a height in pixels.</summary>
		double ZoomConverter(double degreesPerPixel);
		double ZoomConverter(double minLat, double maxLat, double height);
		double GetDegreePerPixel(SettingsVectorMaps settings);
		bool DrawMap(Bitmap bitmap, int offsetX, int offsetY, SettingsVectorMaps settings);
		/// <summary>The description of the objects under a screen point, if there are any.</summary>
		bool FunctionSelectingObjects(int width, int height, int x, int y, out string description, SettingsVectorMaps settings);
		/// <summary>The map's objects of a kind whose types are listed.</summary>
		ExtractGeoObject[] ExtractGeoObjectByType(TypeGeoObject type, int[] types, SettingsVectorMaps settings);
		Graph CreateGraphFromMap(SettingsVectorMaps settings, GetRoutingMode mode);
		bool ChangeProjection(GeoClasses.MapProjection projection);
		bool ChangePriority();
	}
}
