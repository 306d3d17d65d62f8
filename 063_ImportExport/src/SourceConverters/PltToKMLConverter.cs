using DBLayer;
using KML;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using AutoGRAPH.Extensions.Extenders;

namespace ImportExport.SourceConverters
{
    /// <summary>
    /// Turns an OziExplorer track file (.plt) into a KML download: six header lines (the fifth names the
    /// track), then a point a line "latitude,longitude,code,altitude,..."; a code of 1 starts a new segment,
    /// and each segment becomes a polyline.
    /// </summary>
    public class PltToKMLConverter : ISourceConverter
    {
        public SourceConverterResult Convert(byte[] from, DBExtSource dbitem)
        {
            var lines = Encoding.GetEncoding(1251).GetString(from).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            var header = lines.Length > 4 ? lines[4].Split(',') : new string[0];
            string name = header.Length > 3 && header[3].Trim().Length > 0 ? header[3].Trim() : dbitem.Name;
            var segments = new List<List<KMLSinglePoint>>();
            foreach (var line in lines.Skip(6))
            {
                var f = line.Split(',');
                if (f.Length < 3 || !double.TryParse(f[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                    || !double.TryParse(f[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lng))
                    continue;
                if (segments.Count == 0 || f[2].Trim() == "1")
                    segments.Add(new List<KMLSinglePoint>());
                segments[segments.Count - 1].Add(new KMLSinglePoint(lat, lng));
            }
            var kmlFile = new KMLFile(name, segments.Select(p => (KMLBaseObject)new KMLPolyline(Guid.NewGuid(), name, null, p)).ToArray());
            using (MemoryStream ms = new MemoryStream())
            {
                kmlFile.ToXDocument().Save(ms);
                return new SourceConverterResult(dbitem.Name.FilterInvalidChars() + ".kml", ms.ToArray(), "application/vnd.google-earth.kml+xml");
            }
        }
    }
}
