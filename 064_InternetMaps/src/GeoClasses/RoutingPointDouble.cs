namespace GeoClasses
{
	/// <summary>A point of a route in degrees, with its distance in metres from the route's start.</summary>
	public class RoutingPointDouble : PointDouble
	{
		public double Distance { get; set; }

		public RoutingPointDouble()
		{
		}

		public RoutingPointDouble(double latitude, double longitude, double distance)
		{
			Latitude = latitude;
			Longitude = longitude;
			Distance = distance;
		}

		/// <summary>The point as a way point.</summary>
		public IntermediateCoordinates intermediateCoordinates => new IntermediateCoordinates { Latitude = Latitude, Longitude = Longitude, IsReady = true };
	}
}
