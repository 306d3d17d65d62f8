using System;

namespace GarraTix
{
	/// <summary>
	/// Ties a pixel of a processed-area image to the map coordinates shown there.
	/// </summary>
	[Serializable]
	public class BindingPoint
	{
		public BindingPoint(int x, int y, double lat, double lng)
		{
			X = x;
			Y = y;
			Lat = lat;
			Lng = lng;
		}

		public int X { get; set; }
		public int Y { get; set; }
		public double Lat { get; set; }
		public double Lng { get; set; }

		/// <summary>The hemisphere letter of the latitude.</summary>
		public char LatType => Lat < 0 ? 'S' : 'N';

		/// <summary>The hemisphere letter of the longitude.</summary>
		public char LngType => Lng < 0 ? 'W' : 'E';
	}
}
