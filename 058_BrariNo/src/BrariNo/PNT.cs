using System;

/// <summary>
/// A geographic point in degrees (WGS84). The constructor takes latitude first; Distance holds the
/// length in metres of the hop to the next point of a route (see ProgorodResult.updateDistances).
/// </summary>
public class PNT
{
	private const double EARTH_RADIUS = 6371008.8;

	public double Lat;
	public double Lng;
	public double Distance;

	public PNT() { }

	public PNT(double lat, double lng)
	{
		Lat = lat;
		Lng = lng;
	}

	/// <summary>
	/// True when the other point has the same coordinates (e.g. the closing point of a ring).
	/// </summary>
	public bool IsSame(PNT other)
	{
		return other != null && Lat == other.Lat && Lng == other.Lng;
	}

	/// <summary>
	/// Great-circle (haversine) distance in metres.
	/// </summary>
	public double DistanceTo(PNT to)
	{
		double rad = Math.PI / 180.0;
		double dLat = (to.Lat - Lat) * rad, dLng = (to.Lng - Lng) * rad;
		double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Lat * rad) * Math.Cos(to.Lat * rad) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
		return 2 * EARTH_RADIUS * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
	}
}
