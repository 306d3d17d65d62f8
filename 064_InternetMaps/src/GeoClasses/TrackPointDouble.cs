namespace GeoClasses
{
	/// <summary>
	/// A track point in degrees that map matching moves onto a road; SpeedLineKmH is the speed limit of
	/// that road, int.MaxValue while none is known.
	/// </summary>
	public class TrackPointDouble : PointDouble
	{
		public TrackPointDouble(double latitude, double longitude, bool isValid)
		{
			Latitude = latitude;
			Longitude = longitude;
			IsValid = isValid;
		}

		public bool IsValid { get; set; }

		public int SpeedLineKmH { get; set; } = int.MaxValue;
	}
}
