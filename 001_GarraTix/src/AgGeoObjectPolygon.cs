using System.Collections.Generic;
using KML;

namespace GarraTix
{
	/// <summary>A closed area: a KML polygon's outline, or one of its holes.</summary>
	public class AgGeoObjectPolygon : AgGeoObject
	{
		public AgGeoObjectPolygon()
		{
		}

		public AgGeoObjectPolygon(KMLPolygon polygon) : this(polygon.Points)
		{
		}

		public AgGeoObjectPolygon(IEnumerable<KMLSinglePoint> points)
		{
			Points = ToPoints(points);
		}
	}
}
