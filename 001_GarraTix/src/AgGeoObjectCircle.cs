using KML;

namespace GarraTix
{
	/// <summary>A circle: its centre and its radius in metres (a KML point with its radius).</summary>
	public class AgGeoObjectCircle : AgGeoObject
	{
		public AgGeoObjectCircle()
		{
		}

		public AgGeoObjectCircle(double longitude, double latitude, int radius, double altitude = 0d)
		{
			Centr = new AgGeoObjectPoint(longitude, latitude, altitude);
			Radius = radius;
		}

		public AgGeoObjectCircle(KMLPoint point) : this(point.Lng, point.Lat, point.Radius, point.Altitude)
		{
		}

		public AgGeoObjectPoint Centr { get; set; }

		public int Radius { get; set; }
	}
}
