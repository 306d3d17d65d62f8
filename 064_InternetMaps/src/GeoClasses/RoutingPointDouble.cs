namespace GeoClasses
{
	/// <summary>A point of a route in degrees, with its distance in metres from the route's start.</summary>
	public class RoutingPointDouble : PointDouble
	{
		public double Distance { get; set; }
	}
}
