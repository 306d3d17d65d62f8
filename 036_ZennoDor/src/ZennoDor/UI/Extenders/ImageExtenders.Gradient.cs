using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix;

namespace ZennoDor.UI.Extenders
{
	public static partial class ImageExtenders
	{
		/// <summary>
		/// Draws the proportional colouring's preview over the image: the stops' colours from left to right, each at its
		/// value's place between the least and the greatest value; without stops, the default colour (ARGB) alone.
		/// </summary>
		public static void drawGradientPicture(this Bitmap image, object defaultColor, ColorProps[] stops)
		{
			if (image == null || image.Width == 0 || image.Height == 0)
				return;
			var rectangle = new Rectangle(0, 0, image.Width, image.Height);
			using (var graphics = Graphics.FromImage(image))
			{
				if (stops == null || stops.Length < 2)
				{
					int argb = stops?.Length == 1 ? stops[0].color : defaultColor is int value ? value : Color.Transparent.ToArgb();
					using (var brush = new SolidBrush(Color.FromArgb(argb)))
						graphics.FillRectangle(brush, rectangle);
					return;
				}
				double min = stops.Min(s => s.value), max = stops.Max(s => s.value);
				using (var brush = new LinearGradientBrush(rectangle, Color.FromArgb(stops[0].color), Color.FromArgb(stops[stops.Length - 1].color), LinearGradientMode.Horizontal))
				{
					brush.InterpolationColors = new ColorBlend
					{
						Colors = stops.Select(s => Color.FromArgb(s.color)).ToArray(),
						Positions = stops.Select(s => (float)((s.value - min) / (max - min))).ToArray(),
					};
					graphics.FillRectangle(brush, rectangle);
				}
			}
		}
	}
}
