using System.Collections.Generic;
using System.Linq;
using KML;

namespace GarraTix
{
	/// <summary>A geofence: the shapes it covers and the holes cut out of them.</summary>
	public class AgGeoFence
	{
		public List<AgGeoObject> GeoObjects { get; set; } = new List<AgGeoObject>();

		public List<AgGeoObject> Holes { get; set; } = new List<AgGeoObject>();

		/// <summary>
		/// Whether the other geofence has the same shapes and holes (of the same kinds, with the same points, and
		/// circles of the same radius), in the same order.
		/// </summary>
		public bool IsEquals(AgGeoFence other)
		{
			return other != null && SameObjects(GeoObjects, other.GeoObjects) && SameObjects(Holes, other.Holes);
		}

		/// <summary>
		/// Whether the KML object holds the same shapes: the geofence is made from it as the element node makes its own
		/// (a point is a circle, a polygon's holes are holes); no object and a folder hold none.
		/// </summary>
		public bool IsEquals(KMLBaseObject other)
		{
			if (other == null || other is KMLFolder)
				return false;
			var geoFence = new AgGeoFence();
			if (other is KMLPoint point)
				geoFence.GeoObjects.Add(new AgGeoObjectCircle(point));
			else if (other is KMLPolyline polyline)
				geoFence.GeoObjects.Add(new AgGeoObjectPolyline(polyline));
			else if (other is KMLPolygon polygon)
			{
				geoFence.GeoObjects.Add(new AgGeoObjectPolygon(polygon));
				foreach (var hole in polygon.Holes)
					geoFence.Holes.Add(new AgGeoObjectPolygon(hole));
			}
			return IsEquals(geoFence);
		}

		private static bool SameObjects(List<AgGeoObject> a, List<AgGeoObject> b)
		{
			if (a == null || b == null)
				return a == b;
			return a.Count == b.Count && a.Zip(b, SameObject).All(same => same);
		}

		private static bool SameObject(AgGeoObject a, AgGeoObject b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.GetType() != b.GetType())
				return false;
			if (a is AgGeoObjectCircle circle && (circle.Radius != ((AgGeoObjectCircle)b).Radius || !SamePoint(circle.Centr, ((AgGeoObjectCircle)b).Centr)))
				return false;
			var pa = a.Points ?? new AgGeoObjectPoint[0];
			var pb = b.Points ?? new AgGeoObjectPoint[0];
			return pa.Length == pb.Length && pa.Zip(pb, SamePoint).All(same => same);
		}

		private static bool SamePoint(AgGeoObjectPoint a, AgGeoObjectPoint b)
		{
			if (a == null || b == null)
				return a == b;
			return a.Longitude == b.Longitude && a.Latitude == b.Latitude && a.Altitude == b.Altitude;
		}
	}
}
