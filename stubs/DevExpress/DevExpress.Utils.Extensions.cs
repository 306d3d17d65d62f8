// Stand-in for DevExpress.Utils.Extensions (DevExpress is not served by NuGet here): extension methods on
// rectangles, points and graphics that the code calls when it draws grid cells. Only the members the code calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Extensions
{
	public static class RectangleExtensions
	{
		/// <summary>The rectangle less the padding on each side.</summary>
		public static Rectangle ApplyPadding(this Rectangle rect, Padding padding)
			=> new Rectangle(rect.X + padding.Left, rect.Y + padding.Top,
				rect.Width - padding.Horizontal, rect.Height - padding.Vertical);

		public static Point LeftBottom(this Rectangle rect) => new Point(rect.Left, rect.Bottom);

		public static Point RightBottom(this Rectangle rect) => new Point(rect.Right, rect.Bottom);

		public static Point LeftTop(this Rectangle rect) => new Point(rect.Left, rect.Top);

		public static Point RightTop(this Rectangle rect) => new Point(rect.Right, rect.Top);

		public static Point Center(this Rectangle rect) => new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
	}

	public static class PointExtensions
	{
		/// <summary>The point moved by the offset.</summary>
		public static Point WithOffset(this Point point, Point offset) => new Point(point.X + offset.X, point.Y + offset.Y);
	}

	public static class GraphicsExtensions
	{
		/// <summary>Draws the image at its own size in the bounds, centred vertically and placed across by the alignment.</summary>
		public static void DrawImageWithAlign(this Graphics graphics, HorzAlignment alignment, Rectangle bounds, Image image)
		{
			if (image == null)
				return;
			int x = alignment == HorzAlignment.Center ? bounds.X + (bounds.Width - image.Width) / 2
				: alignment == HorzAlignment.Far ? bounds.Right - image.Width
				: bounds.X;
			int y = bounds.Y + (bounds.Height - image.Height) / 2;
			graphics.DrawImage(image, new Rectangle(x, y, image.Width, image.Height));
		}
	}
}
