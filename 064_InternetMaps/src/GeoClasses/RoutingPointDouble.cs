namespace GeoClasses
{
	/// <summary>A point of a route in degrees, with its distance in metres from the route's start.</summary>
	public class RoutingPointDouble : PointDouble
	{
		public double Distance { get; set; }

		/// <summary>The point as a way point.</summary>
		public IntermediateCoordinates intermediateCoordinates => new IntermediateCoordinates { Latitude = Latitude, Longitude = Longitude, IsReady = true };
	}
}
