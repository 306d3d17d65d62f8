namespace GarraTix
{
	/// <summary>The shape of a geo object (geofence): the kinds that its readers, converters and views name.</summary>
	public enum GeoObjectType
	{
		Point,
		SinglePoint,
		Line,
		Polyline,
		Polygon,
		Circle,
		Rectangle
	}
}
