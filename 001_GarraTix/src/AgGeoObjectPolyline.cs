using KML;

namespace GarraTix
{
	/// <summary>A line with a width: Exterior is how far (in metres) on each side of it the geofence reaches.</summary>
	public class AgGeoObjectPolyline : AgGeoObject
	{
		public AgGeoObjectPolyline()
		{
		}

		public AgGeoObjectPolyline(KMLPolyline polyline)
		{
			Points = ToPoints(polyline.Points);
			Exterior = polyline.Exterior;
		}

		public int Exterior { get; set; }
	}
}
