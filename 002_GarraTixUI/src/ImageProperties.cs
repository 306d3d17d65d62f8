using System.Drawing;

namespace GarraTix.UI
{
	/// <summary>
	/// An element's image as the UI draws it: the image itself beside the core's properties (the image's name, turn,
	/// opacity and hue), as 036's selectors make them and the map and graphs viewers draw them.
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
