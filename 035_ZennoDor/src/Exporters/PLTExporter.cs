/*
 * Exports a geofence as PLT text for the first selected element that yields a KML polyline or
 * polygon. Export looks up each GUID in the set, skips groups and elements the filter rejects, and
 * asks the element's geometry cache for a KML object with its style. It hands lines and polygons
 * to the matching writer. Each writer builds an array of text lines, six header lines followed by
 * coordinates, and encodes them with code page 1251 into bytes; null means nothing was written.
 */
using GarraTix;
using ZennoDor.Classes;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace ZennoDor.Exporters
{
    internal class PLTExporter : IObjectExporter
    {
        ILogger _logger;
        public PLTExporter(ILogger logger)
        {
            _logger = logger;
        }

        public byte[] Export(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool> filter)
        {
            // A null filter lets every element through, and a filter returning true excludes the
            // element. The method returns at the first polyline or polygon, even when its writer
            // gives null, so at most one geofence reaches the output and set iteration order
            // decides which.
            if (settings != null && pelrimex != null && pelrimex.Count > 0)
                foreach (var i in pelrimex)
                    if (settings.GeoFences.TryGetElement(i, out var node) && node.Type == GroupNodeType.Element)
                        if ((filter == null) || !filter(node))
                        {
                            try
                            {
                                // Both calls are null-conditional, so a node that is not an
                                // ElementNode gives a null KML object and the loop moves on to the
                                // next GUID.
                                var kmlStyle = (node as ElementNode)?.GetKMLStyle(settings, ElementType.GeoFence);
                                var kmlObject = (node as ElementNode)?.geoCache.GetKMLObject(node.Name, kmlStyle, node.GUID);
                                if (kmlObject is KML.KMLPolyline line)
                                    return SaveLineToPlt(line, kmlStyle);
                                else if (kmlObject is KML.KMLPolygon polygon)
                                    return SavePolygonToPLT(polygon, kmlStyle);
                            }
                            catch (Exception ex)
                            {
                                // A failure on one element is logged with its name and GUID, and
                                // the loop continues with the next.
                                _logger.Error(GlobalSettings.logMessage(string.Format(Resources.ResourceHandler.GetString(45), node.Name, node.GUID), ex));
                            }
                        }
            return null;
        }

        private byte[] SaveLineToPlt(KML.KMLPolyline KmlPolyline, KML.KMLStyle KmlStyle)
        {
            if (KmlPolyline != null && KmlPolyline.Points != null && KmlPolyline.Points.Count > 1)
            {
                var points = KmlPolyline.Points;
                // Six header lines plus one line per point; the guard above demands at least two
                // points.
                var file = new string[points.Count + 6];
                file[0] = string.Empty;
                file[1] = Resources.ResourceHandler.GetString(46);
                file[2] = "0,9,255";
                file[3] = "Arial,8,-1,255,50,0,0,0,0,0";
                //            1         2         3         4         5         6
                // 0123456789012345678901234567890123456789012345678901234567890123456789
                //1. Поля;0,3,16776960,1,3,2162688,0;1#
                //      1     2      3   4  5       6 7
                // Поля; шаблон(0,3,16776960,1,3,2162688,0), слои(1), тип(3),7-colortoolinfill, ширина(3),6-colorinfillandfont, открытое(0)
                var name = KmlPolyline.Name.Replace(";", "");
                int width = 3, color = 8323298;
                if (KmlStyle != null && KmlStyle.Line != null)
                {
                    width = (int)KmlStyle.Line.Width;
                    var lcolor = KmlStyle.Line.Color;
                    // Packs the colour with red in the lowest byte and blue in the highest: R 255,
                    // G 128, B 0 gives 255 + 32768 = 33023. The width is truncated to an integer.
                    color = (lcolor.B << 16) + (lcolor.G << 8) + lcolor.R;
                }
                file[4] = "1,0,9,9,8,Map,1;1#" + width.ToString() + ";" + color.ToString() + ";" + name + ";0#";
                file[5] = points.Count.ToString();
                for (int i = 0; i < points.Count; i++)
                {
                    var point = points[i];
                    // Latitude comes first. The #.###### pattern keeps up to six decimals and
                    // drops trailing zeros, so 55.5 prints as 55.5 and 55.12345678 as 55.123457.
                    file[6 + i] = string.Format(CultureInfo.InvariantCulture, "{0:#.######},{1:#.######}", point.Lat, point.Lng);
                }
                using (var stream = new MemoryStream())
                {
                    foreach (var text in file)
                    {
                        // Every line, including the empty first one, gets Environment.NewLine
                        // appended before encoding.
                        var bytes = Encoding.GetEncoding(1251).GetBytes(text + Environment.NewLine);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    return stream.ToArray();
                }
            }
            return null;
        }

        public byte[] SavePolygonToPLT(KML.KMLPolygon KmlPolygon, KML.KMLStyle KmlStyle)
        {
            if (KmlPolygon != null && KmlPolygon.Points != null && KmlPolygon.Points.Count > 2)
            {
                var holes = KmlPolygon.Holes;
                int holesCount = 0;
                // This first pass only sizes the array. Holes with fewer than three points are
                // ignored here and again when writing, so every slot gets filled.
                if (holes != null && holes.Count > 0)
                    for (int h = 0; h < holes.Count; h++)
                        if (holes[h].Count > 2)
                            holesCount += holes[h].Count;
                var points = KmlPolygon.Points;
                var file = new string[points.Count + 6 + holesCount];
                file[0] = string.Empty;
                file[1] = Resources.ResourceHandler.GetString(46);
                file[2] = "0,9,255";
                file[3] = "Arial,8,-1,255,50,0,0,0,0,0";
                //            1         2         3         4         5         6
                // 0123456789012345678901234567890123456789012345678901234567890123456789
                //1. Поля;0,3,16776960,1,3,2162688,0;1#
                //      1     2      3   4  5       6 7
                // Поля; шаблон(0,3,16776960,1,3,2162688,0), слои(1), тип(3),7-colortoolinfill, ширина(3),6-colorinfillandfont, открытое(0)
                var name = KmlPolygon.Name.Replace(";", "");
                int width = 3, lcolor = 8323298, fcolor = 2021376;
                if (KmlStyle != null)
                {
                    if (KmlStyle.Fill != null)
                    {
                        var color = KmlStyle.Fill.Color;
                        fcolor = (color.B << 16) + (color.G << 8) + color.R;
                    }
                    if (KmlStyle.Line != null)
                    {
                        width = (int)KmlStyle.Line.Width;
                        var color = KmlStyle.Line.Color;
                        lcolor = (color.B << 16) + (color.G << 8) + color.R;
                    }
                }
                // Unlike the line descriptor, this one adds ';1;' and the fill colour before the
                // closing ';0#'.
                file[4] = "1,0,9,9,8,Map,1;1#" + width.ToString() + ";" + lcolor.ToString() + ";" + name + ";1;" + fcolor.ToString() + ";0#";
                // The count line holds only the outer ring's points; hole points follow them
                // without being counted here.
                file[5] = points.Count.ToString();
                for (int i = 0; i < points.Count; i++)
                {
                    var point = points[i];
                    file[6 + i] = string.Format(CultureInfo.InvariantCulture, "{0:#.######},{1:#.######}#", point.Lat, point.Lng);
                }
                if (holesCount > 0)
                {
                    // holesCount is reused as the next free index. With an outer ring of 4 points
                    // and one hole of 3, the hole fills indices 10 to 12 of a 13-line array: its
                    // first point has no trailing '#', the other two have one.
                    holesCount = 6 + points.Count;
                    for (int h = 0; h < holes.Count; h++)
                    {
                        points = holes[h];
                        if (points.Count > 2)
                        {
                            for (int p = 0; p < points.Count; p++)
                            {
                                var hl = p > 0 ? "#" : "";
                                var point = points[p];
                                file[holesCount + p] = string.Format(CultureInfo.InvariantCulture, "{0:#.######},{1:#.######}{2}", point.Lat, point.Lng, hl);
                            }
                            holesCount += points.Count;
                        }
                    }
                }
                using (var stream = new MemoryStream())
                {
                    foreach (var text in file)
                    {
                        var bytes = Encoding.GetEncoding(1251).GetBytes(text + Environment.NewLine);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    return stream.ToArray();
                }
            }
            return null;
        }
    }
}
