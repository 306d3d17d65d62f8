namespace GarraTix
{
	/// <summary>
	/// The bounds (in degrees) a map frame is scaled to show.
	/// </summary>
	public class BorderFrameMap
	{
		public double minLat;
		public double minLng;
		public double maxLat;
		public double maxLng;

		public BorderFrameMap(double minLat, double minLng, double maxLat, double maxLng)
		{
			this.minLat = minLat;
			this.minLng = minLng;
			this.maxLat = maxLat;
			this.maxLng = maxLng;
		}
	}
}
