/*
 * Writes a trip as a GPX 1.0 document. Export validates the trip, then builds either one track
 * segment for the whole trip range or one segment per stage taken from the "Motion" stage set.
 * getPart turns each position range into a trkseg of trkpt elements through convertCoordinates.
 * All elements are built without a namespace and moved into the GPX namespace at the end.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ImportExport.SourceConverters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ImportExport.TrackExporters
{
    class TrackExporterGPX : TrackExporterBase, ITrackExporter
    {
        public SourceConverterResult Export(DataArrays data, int tripIndex, TimeSpan UTCOffset, bool splitToStops)
        {
            var vr = Validate(data, tripIndex);
            var tripRange = vr.Item1;
            var gei = vr.Item2;

            if (tripRange == null) return null;


            XElement[] trd;
            if (splitToStops)
            {
                // In split mode, a missing "Motion" stage set, or no stage with Status above 1,
                // makes the export return null; segments with fewer than two points are filtered
                // out.
                if (!tripRange.tripStages.TryGetValue("Motion", out var ms)) return null;
                StatusStage[] motionStops = ms.stagesInfoArray.Where(p => p.Status > 1).ToArray();
                if (!motionStops.Any()) return null;

                trd = motionStops.Select(p => getPart(data, p.index, p.startPos, p.endPos, UTCOffset, gei)).Where(p => p != null).ToArray();
            }
            else
            {
                trd = new[] { getPart(data, 0, tripRange.startPos, tripRange.endPos, UTCOffset, gei) };
            }

            // The name is the device name plus the start and end times shifted by UTCOffset,
            // formatted yyyyMMdd_HHmm; it also fills the gpx and trk name elements.
            var fileName = $"{gei.Name.FilterInvalidChars()}_{data.udt[tripRange.startPos].Add(UTCOffset):yyyyMMdd_HHmm}_{data.udt[tripRange.endPos].Add(UTCOffset):yyyyMMdd_HHmm}";

            var gpxDoc = XDocument.Parse("<gpx></gpx>");

            gpxDoc.Element("gpx").Add(new XElement("name", fileName), new XElement("trk",new XElement("name", fileName), new XElement("number",trd.Length), trd));
            XNamespace gpxNs = "http://www.topografix.com/GPX/1/0";
            // Every element, including the trkseg, trkpt and time elements added above, is renamed
            // into the GPX namespace; ToList takes a snapshot of the tree before the renaming
            // starts.
            foreach (var e in gpxDoc.Root.DescendantsAndSelf().ToList()) e.Name = gpxNs + e.Name.LocalName;
            gpxDoc.Root.SetAttributeValue("version", "1.0");
            gpxDoc.Root.SetAttributeValue("creator", nameof(TrackExporterGPX));

            using (var ms = new System.IO.MemoryStream())
            {
                gpxDoc.Save(ms, SaveOptions.DisableFormatting);
                return new SourceConverterResult(fileName + ".gpx", ms.ToArray(), "application/gpx+xml");
            }
        }

        private XElement getPart(DataArrays data, int index, int startPos, int endPos, TimeSpan UTCOffset, GroupOrElementInfo ge)
        {
            var trackPoints = convertCoordinates(data.crds, data.udt, startPos, endPos).ToArray();
            // A range that reduces to fewer than two distinct points returns null instead of a
            // one-point segment.
            if (trackPoints.Length < 2) return null;

            return new XElement("trkseg", trackPoints);
        }

        private IEnumerable<XElement> convertCoordinates(Coordinates[] coords, DateTime[] udt, int startPos, int endPos)
        {
            // Empty positions reuse the last non-empty one, and a leading gap uses the first
            // non-empty one from startPos. For example, A, Empty, Empty, B gives only the points A
            // and B, because Equals2D skips the repeated A.
            Coordinates notEmpty = coords.Skip(startPos).FirstOrDefault(p => p != Coordinates.Empty);
            Coordinates prev = default;
            for (int i = startPos; i <= endPos; i++)
            {
                Coordinates c = coords[i];
                if (c == Coordinates.Empty) c = notEmpty;
                else notEmpty = c;
                if (c.Equals2D(prev)) continue;
                prev = c;

                // Latitude and longitude are rounded to 7 decimals; time is the raw udt value in
                // round-trip format, without UTCOffset.
                yield return new XElement("trkpt", new XAttribute("lat", Math.Round(c.latitude,7)), new XAttribute("lon", Math.Round(c.longitude,7)), new XElement("time", udt[i].ToString("O")));
            }
        }

    }
}
