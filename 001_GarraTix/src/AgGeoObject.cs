using System.Collections.Generic;
using System.Linq;
using KML;

namespace GarraTix
{
	/// <summary>A shape of a geofence: a circle, a polyline or a polygon, with its points.</summary>
	public abstract class AgGeoObject
	{
		public AgGeoObjectPoint[] Points { get; set; }

		protected static AgGeoObjectPoint[] ToPoints(IEnumerable<KMLSinglePoint> points)
		{
			return points?.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat, p.Altitude)).ToArray();
		}
	}
}
