namespace JallaDex.UI
{
	/// <summary>
	/// Shows a point on the map at the given zoom (the geofence check list jumps to an error's point through it).
	/// </summary>
	internal delegate void MapControl(double x, double y, double zoomLevel);
}
