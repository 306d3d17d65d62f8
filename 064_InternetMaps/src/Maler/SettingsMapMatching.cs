namespace Maler
{
	/// <summary>The area (the track's bounding box, in degrees) whose roads a track is matched to.</summary>
	public class SettingsMapMatching
	{
		public SettingsMapMatching(double minLat, double minLon, double maxLat, double maxLon)
		{
			MinLat = minLat;
			MinLon = minLon;
			MaxLat = maxLat;
			MaxLon = maxLon;
		}

		public double MinLat { get; }
		public double MinLon { get; }
		public double MaxLat { get; }
		public double MaxLon { get; }
	}
}
