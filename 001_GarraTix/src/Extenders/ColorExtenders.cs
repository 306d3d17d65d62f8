using System.Drawing;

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
    }
}
