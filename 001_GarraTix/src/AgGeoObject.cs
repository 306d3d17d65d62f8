using System.Collections.Generic;
using System.Linq;
using KML;

namespace GarraTix
{
	/// <summary>A shape of a geofence: a circle, a polyline or a polygon, with its points.</summary>
	public abstract class AgGeoObject
	{
		public AgGeoObjectPoint[] Points { get; set; }
		/// <summary>The shape, from the class (066's FilterByGeo takes polygons only).</summary>
		public GeoObjectType Type => this is AgGeoObjectPolygon ? GeoObjectType.Polygon : this is AgGeoObjectCircle ? GeoObjectType.Circle : GeoObjectType.Polyline;

		protected static AgGeoObjectPoint[] ToPoints(IEnumerable<KMLSinglePoint> points)
		{
			return points?.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat, p.Altitude)).ToArray();
		}
	}
}
