/*
 * Converts between System.Drawing.Color and HTML hex color strings: FromHtml parses six-digit or
 * three-digit forms with an optional leading '#', and ToHtml writes '#RRGGBB'.
 */
using System;
using System.Globalization;

namespace ImportExport
{
    // Copy/Paste from System.Drawing.ColorTranslator !!!
    internal static class ColorTranslator
    {
        internal static System.Drawing.Color FromHtml(string htmlColor)
        {
            // Null or empty input yields Color.Empty, which ToHtml maps back to an empty string.
            if ((htmlColor == null) || (htmlColor.Length == 0))
                return System.Drawing.Color.Empty;

            if (htmlColor.StartsWith("#"))
                htmlColor = htmlColor.Substring(1);

            if (htmlColor.Length == 6)
            {
                return System.Drawing.Color.FromArgb(Convert.ToInt32(htmlColor.Substring(0, 2), 16),
                    Convert.ToInt32(htmlColor.Substring(2, 2), 16), Convert.ToInt32(htmlColor.Substring(4, 2), 16));
            }
            else
            {
                // Any length other than six uses the first three digits, each doubled: '#0F8'
                // gives 00, FF, 88, so the color (0, 255, 136).
                string str = htmlColor[0].ToString();
                string str2 = htmlColor[1].ToString();
                string str3 = htmlColor[2].ToString();
                return System.Drawing.Color.FromArgb(Convert.ToInt32(str + str, 16), Convert.ToInt32(str2 + str2, 16), Convert.ToInt32(str3 + str3, 16));
            }
        }


        /// <summary>
        /// Alpha is dropped and the hex digits are uppercase, so (255, 0, 128) becomes '#FF0080'.
        /// </summary>
        internal static string ToHtml(System.Drawing.Color c)
        {
            if (c == System.Drawing.Color.Empty)
                return string.Empty;
            else
                return "#" + c.R.ToString("X2", CultureInfo.InvariantCulture) + c.G.ToString("X2", CultureInfo.InvariantCulture) + c.B.ToString("X2", CultureInfo.InvariantCulture);
        }



    }
}
