namespace GeoClasses
{
	/// <summary>A point set on the way (Latitude, Longitude, in degrees); IsReady once a point is set.</summary>
	public struct IntermediateCoordinates
	{
		public double Latitude;
		public double Longitude;
		public bool IsReady;
		public bool IsSelect;

		public void SetIntermediateCoordinates(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
			IsReady = true;
		}
	}
}
