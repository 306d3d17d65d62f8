using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// How one status of a switch parameter is drawn: its caption, colour and image and where the
	/// image stands.
	/// </summary>
	internal class qi
	{
		public readonly string caption;
		public readonly Color color;
		public readonly string[] imageNames;
		public readonly ImagePosition imagePosition;
		public readonly Alignment2D imageAlignment;

		public qi(string caption, Color color, string[] imageNames, ImagePosition imagePosition, Alignment2D imageAlignment)
		{
			this.caption = caption;
			this.color = color;
			this.imageNames = imageNames;
			this.imagePosition = imagePosition;
			this.imageAlignment = imageAlignment;
		}

		public qi(string caption, Color color, string imageName, ImagePosition imagePosition, Alignment2D imageAlignment)
			: this(caption, color, imageName == null ? null : new[] { imageName }, imagePosition, imageAlignment)
		{
		}
	}
}
