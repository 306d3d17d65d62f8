using System.Collections.Generic;
using System.Linq;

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
