namespace GarraTix
{
	/// <summary>A point of a geofence shape, in degrees (and its altitude).</summary>
	public class AgGeoObjectPoint
	{
		public AgGeoObjectPoint()
		{
		}

		public AgGeoObjectPoint(double longitude, double latitude, double altitude = 0d)
		{
			Longitude = longitude;
			Latitude = latitude;
			Altitude = altitude;
		}

		public double Longitude { get; set; }

		public double Latitude { get; set; }

		public double Altitude { get; set; }

		/// <summary>The same place: equal longitude, latitude and altitude (004's web service API closing a ring).</summary>
		public bool IsEqual(AgGeoObjectPoint other) => other != null && Longitude == other.Longitude && Latitude == other.Latitude && Altitude == other.Altitude;
	}
}
