using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor
{
    /// <summary>Bounds of a window kept within the working area of the screen it is on.</summary>
    internal static class CalcBounds
    {
        // The named sides are brought into the working area: a size no larger than it, then a position within it.
        internal static Rectangle ToScreenBounds(Rectangle bounds, BoundsSpecified specified)
        {
            Rectangle area = Screen.GetWorkingArea(bounds);
            if ((specified & BoundsSpecified.Width) != 0)
                bounds.Width = bounds.Width < 0 ? 0 : bounds.Width > area.Width ? area.Width : bounds.Width;
            if ((specified & BoundsSpecified.Height) != 0)
                bounds.Height = bounds.Height < 0 ? 0 : bounds.Height > area.Height ? area.Height : bounds.Height;
            if ((specified & BoundsSpecified.X) != 0)
            {
                if (bounds.Left < area.Left)
                    bounds.X = area.Left;
                else if (bounds.Right > area.Right)
                    bounds.X = area.Right - bounds.Width;
            }
            if ((specified & BoundsSpecified.Y) != 0)
            {
                if (bounds.Top < area.Top)
                    bounds.Y = area.Top;
                else if (bounds.Bottom > area.Bottom)
                    bounds.Y = area.Bottom - bounds.Height;
            }
            return bounds;
        }
    }
}
