using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// One image of an element as it is drawn: the image key, whether it turns with the course,
	/// its opacity (percent) and its hue (the empty colour for none).
	/// </summary>
	public class ImageProperties
	{
		public string image;
		public bool turn;
		public int opaque;
		public Color hue;

		public ImageProperties(string image, bool turn, int opaque, Color hue)
		{
			this.image = image;
			this.turn = turn;
			this.opaque = opaque;
			this.hue = hue;
		}
	}
}
