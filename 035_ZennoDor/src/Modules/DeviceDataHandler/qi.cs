using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// How one status of a switch parameter is drawn: its name, colour and image names (labels) and
	/// where the image stands.
	/// </summary>
	internal class qi
	{
		public readonly string name;
		public readonly Color color;
		public readonly string[] labels;
		public readonly ImagePosition imagePosition;
		public readonly Alignment2D alignment;

		public qi(string name, Color color, string[] labels, ImagePosition imagePosition, Alignment2D alignment)
		{
			this.name = name;
			this.color = color;
			this.labels = labels;
			this.imagePosition = imagePosition;
			this.alignment = alignment;
		}

		public qi(string name, Color color, string imageName, ImagePosition imagePosition, Alignment2D alignment)
			: this(name, color, imageName == null ? null : new[] { imageName }, imagePosition, alignment)
		{
		}
	}
}
