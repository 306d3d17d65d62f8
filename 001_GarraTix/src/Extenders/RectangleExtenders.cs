using System.Drawing;

namespace GarraTix.Extenders
{
	public static class RectangleExtenders
	{
		/// <summary>A rectangle of the given size (not scaled) centred in bounds.</summary>
		public static Rectangle GetCenteredRectangleUnscale(this Rectangle bounds, int width, int height)
		{
			return new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
		}
	}
}
