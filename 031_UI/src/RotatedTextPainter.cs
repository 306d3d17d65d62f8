/*
 * Draws a string rotated about its rectangle's centre, clipped to that rectangle and stretched
 * horizontally, then restores the Graphics state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

internal class RotatedTextPainter
{
    public static void DrawRotatedText(string text, Graphics gr, Font font, Brush brush, RectangleF rect, StringFormat fmt, int angle, float widthCorrectionFactor)
    {
        GraphicsState save = gr.Save();
        gr.SetClip(rect, CombineMode.Intersect);
        gr.TranslateTransform(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        gr.RotateTransform(angle);
        // Re-centres the rectangle on the new origin so rotation pivots on its middle.
        rect.X = -rect.Width / 2;
        rect.Y = -rect.Height / 2;
        // Only angles in [90,180) or [270,360) swap sides: at 90, a 100x20 box becomes 20 wide and
        // 100 high.
        if (((angle >= 90) && (angle < 180)) || ((angle >= 270) && (angle < 360)))
        {
            rect = new RectangleF(rect.Y, rect.X, rect.Height, rect.Width);
        }

        gr.ScaleTransform(widthCorrectionFactor, 1);
        // Dividing undoes the scale, so the box keeps its on-screen width.
        rect.X /= widthCorrectionFactor;
        rect.Width /= widthCorrectionFactor;
        gr.DrawString(text, font, brush, rect, fmt);
        gr.Restore(save);
    }
}
