/*
 * Helpers for reading and writing KML XML: lookups that accept child elements with or without the
 * KML namespace, a recursive namespace rewriter, and conversions between KML text and in-memory
 * values. ToColor turns an eight-hex-digit colour string into a Color, and ToCoordinates and
 * FromCoordinates convert between coordinate text and numbers, with latitude and longitude in
 * opposite orders on the two sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace KML {
    internal static class KMLExtenders {
        internal static readonly XNamespace nsDEF = "http://www.opengis.net/kml/2.2";
        internal static readonly XNamespace nsGX = "http://www.google.com/kml/ext/2.2";
        internal static readonly XNamespace nsKML = "http://www.opengis.net/kml/2.2";
        internal static readonly XNamespace nsATOM = "http://www.w3.org/2005/Atom";
        /// <summary>
        /// Rewrites the element and all its descendants to the given namespace. Without force, only
        /// elements that have no namespace change, so elements already in another namespace such as
        /// gx keep it. Attributes are left alone.
        /// </summary>
        public static void SetDefaultXmlNamespace(this XElement xelem, XNamespace xmlns, bool force) {
            if (xelem.Name.NamespaceName == String.Empty | force) xelem.Name = xmlns + xelem.Name.LocalName;
            foreach (var e in xelem.Elements()) SetDefaultXmlNamespace(e, xmlns, force);
        }
        internal static string nodeValue(this XElement el, string nodeName, string defaultValue) {
            // The KML-namespaced child is tried first and the unqualified child second, so the
            // lookup works both before and after the namespace is rewritten.
            var node = el.Element(nsDEF + nodeName) ?? el.Element(nodeName);
            return node == null ? defaultValue : node.Value;
        }
        internal static string nodeValue(this XElement el, string nodeName) { return nodeValue(el, nodeName, ""); }
        internal static XElement nodeElement(this XElement el, XName name) { return el.Element(nsDEF + name.LocalName) ?? el.Element(name.LocalName); }

        /// <summary>
        /// Splits the first eight non-space characters into four pairs.
        /// </summary>
        private static readonly Regex rxCOLOR = new Regex(@"(\S{2})(\S{2})(\S{2})(\S{2})");

        internal static readonly CultureInfo ci = CultureInfo.InvariantCulture;

        internal static Color ToColor(this string value) {
            if (String.IsNullOrEmpty(value)) return Color.Transparent;
            Match m = rxCOLOR.Match(value);
            if (!m.Success) return Color.Transparent;
            // The pairs are read in aabbggrr order: pair 1 becomes alpha, 2 blue, 3 green and 4
            // red. For example, "ff0000ff" gives opaque red. Int32.Parse throws if a pair is not
            // hex.
            return Color.FromArgb(Int32.Parse(m.Groups[2].Value, NumberStyles.HexNumber) | Int32.Parse(m.Groups[3].Value, NumberStyles.HexNumber) << 8 | Int32.Parse(m.Groups[4].Value, NumberStyles.HexNumber) << 16 | Int32.Parse(m.Groups[1].Value, NumberStyles.HexNumber) << 24);
        }

        private static readonly char[] SPLIT_SPACE = new[] { ' ', '\n', '\r', '\t' };
        private static readonly char[] SPLIT_COMMA = new[] { ',' };
        internal static double[][] ToCoordinates(this string value) {
            var t = value.Split(SPLIT_SPACE, StringSplitOptions.RemoveEmptyEntries);
            var coords = new List<double[]>(t.Length);
            for (int i = 0; i < t.Length; i++) {
                double x, y, h = 0;
                var s = t[i].Trim().Split(SPLIT_COMMA, StringSplitOptions.RemoveEmptyEntries);
                // Each tuple is written lng,lat[,alt], but the stored array is [lat, lng, alt],
                // with an altitude of 0 when it is missing. The first malformed tuple ends parsing
                // and keeps the earlier tuples, so "10.5,45.2,100 11,46" gives
                // [[45.2,10.5,100],[46,11,0]].
                if (!(s.Length >= 2 && Double.TryParse(s[1], NumberStyles.Float, ci, out x) && Double.TryParse(s[0], NumberStyles.Float, ci, out y) && (s.Length <= 2 || Double.TryParse(s[2], NumberStyles.Float, ci, out h)))) break;
                coords.Add(new[] { x, y, h });
            }

            return coords.ToArray();
        }
        /// <summary>
        /// Writes tuples as lng,lat,alt in invariant culture, with 9 decimals for the position and
        /// 3 for the altitude, separated by single spaces. An empty list gives an empty string.
        /// </summary>
        internal static string FromCoordinates(this List<KMLSinglePoint> points) {
            var sb = new StringBuilder();
            for (var i = 0; i < points.Count; i++) {
                var coor = points[i];
                if (i > 0) sb.Append(' ');
                sb.Append(coor.Lng.ToString("F9", ci));
                sb.Append(",");
                sb.Append(coor.Lat.ToString("F9", ci));
                sb.Append(",");
                sb.Append(coor.Altitude.ToString("F3", ci));
            }

            return sb.ToString();
        }
        internal static bool IsEqual(this Color src, Color dst) {
            return (src.A == dst.A && src.R == dst.R && src.G == dst.G && src.B == dst.B);
        }
    }
}
