using System.Drawing;
using System.Drawing.Imaging;

namespace GarraTix.Extenders
{
    /// <summary>
    /// Colour helpers of the skinned controls.
    /// </summary>
    public static class ColorExtenders
    {
        /// <summary>
        /// The hue of an image that is shown untinted.
        /// </summary>
        public static readonly Color noHue = Color.Empty;

        /// <summary>
        /// The colour as a plain ARGB value (a system or named colour loses its name, keeping its value).
        /// </summary>
        public static Color normalizedColor(this Color color)
        {
            return Color.FromArgb(color.ToArgb());
        }

        /// <summary>
        /// The colour with <paramref name="percent"/> per cent of <paramref name="other"/> mixed in (0 keeps it, 100 gives other).
        /// </summary>
        public static Color mixedColor(this Color color, Color other, int percent)
        {
            int Mix(int a, int b) => a + (b - a) * percent / 100;
            return Color.FromArgb(Mix(color.A, other.A), Mix(color.R, other.R), Mix(color.G, other.G), Mix(color.B, other.B));
        }

        /// <summary>
        /// The colour with its red, green and blue each scaled by <paramref name="darkerRatio"/> (0.5 is half as
        /// bright); its alpha stays unless <paramref name="newAlpha"/> gives another.
        /// </summary>
        public static Color darker(this Color color, double darkerRatio, int? newAlpha = null)
        {
            int Scale(int c) => (int)(c * darkerRatio);
            return Color.FromArgb(newAlpha ?? color.A, Scale(color.R), Scale(color.G), Scale(color.B));
        }

        /// <summary>
        /// The inverse colour (each of red, green and blue taken from 255; the alpha stays): 006 draws titles
        /// and axis text on a series or background colour with it.
        /// </summary>
        public static Color getInverted(this Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>
        /// The colour matrix that tints an image with the hue: each pixel's brightness (0.299 R + 0.587 G + 0.114 B)
        /// times the hue's red, green and blue; the alpha stays (callers keep images of noHue untinted).
        /// </summary>
        public static ColorMatrix getColorMatrix(this Color hue)
        {
            float r = hue.R / 255f, g = hue.G / 255f, b = hue.B / 255f;
            return new ColorMatrix(new[]
            {
                new[] { 0.299f * r, 0.299f * g, 0.299f * b, 0, 0 },
                new[] { 0.587f * r, 0.587f * g, 0.587f * b, 0, 0 },
                new[] { 0.114f * r, 0.114f * g, 0.114f * b, 0, 0 },
                new[] { 0f, 0, 0, 1, 0 },
                new[] { 0f, 0, 0, 0, 1 },
            });
        }
    }
}
