using System.Drawing;

namespace GarraTix.UI
{
	/// <summary>
	/// One image of an element as the program's selectors hand it to the viewers: the image itself beside its key,
	/// whether it turns with the course, its opacity (percent) and its hue.
	/// </summary>
	public class ImageProperties : GarraTix.ImageProperties
	{
		public new Image image;

		public ImageProperties(Image image, string imageName, bool turn, int opaque, Color hue) : base(imageName, turn, opaque, hue)
		{
			this.image = image;
		}
	}
}
