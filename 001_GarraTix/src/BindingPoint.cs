namespace GarraTix
{
	/// <summary>
	/// Ties a pixel of a processed-area picture to the map: its position in the picture and the
	/// latitude and longitude there, with their hemispheres (N/S, E/W).
	/// </summary>
	public class BindingPoint
	{
		public float X;
		public float Y;
		public double Lat;
		public double Lng;

		public BindingPoint(float x, float y, double lat, double lng)
		{
			X = x;
			Y = y;
			Lat = lat;
			Lng = lng;
		}

		public char LatType
		{
			get { return Lat < 0 ? 'S' : 'N'; }
		}

		public char LngType
		{
			get { return Lng < 0 ? 'W' : 'E'; }
		}
	}
}
