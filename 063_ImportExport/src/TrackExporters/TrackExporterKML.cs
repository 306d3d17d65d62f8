/*
 * Writes a trip as a KML document. Export validates the trip, builds one shared blue line style,
 * and makes either one polyline for the whole trip range or one per stage with Status above 1 from
 * the "Motion" stage set. getPart turns each position range into a KMLPolyline that carries device
 * and time metadata. Export returns null for an invalid trip, a missing Motion stage set, no
 * qualifying stage, or a whole-trip polyline with fewer than two points.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ImportExport.SourceConverters;
using KML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ImportExport.TrackExporters
{
    class TrackExporterKML : TrackExporterBase, ITrackExporter
    { 
        public SourceConverterResult Export(DataArrays data, int tripIndex, TimeSpan UTCOffset, bool splitToStops)
        {

            var vr = Validate(data, tripIndex);
            var tripRange = vr.Item1;          
            var gei = vr.Item2;

            if (tripRange == null) return null;

            // One style instance with a random ID is shared by every polyline in this file.
            var style = new KMLStyle { ID = Guid.NewGuid().ToString(), Line = new KMLStyleLine { Color = System.Drawing.Color.Blue, Width = 3 } };


            // The name has no extension here; .kml is appended when the result is built.
            var fileName = $"{gei.Name.FilterInvalidChars()}_{data.udt[tripRange.startPos].Add(UTCOffset):yyyyMMdd_HHmm}_{data.udt[tripRange.endPos].Add(UTCOffset):yyyyMMdd_HHmm}";

            KMLFile kmlFile;
            if (splitToStops)
            {
                if (!tripRange.tripStages.TryGetValue("Motion", out var ms)) return null;
                StatusStage[] motionStops = ms.stagesInfoArray.Where(p => p.Status > 1).ToArray();
                if (!motionStops.Any()) return null;

                // Stages whose range has fewer than two distinct points are dropped; if all of
                // them are dropped, the file is still returned with no polylines.
                kmlFile = new KMLFile(fileName, motionStops.Select(p => getPart(data, p.index, p.startPos, p.endPos, UTCOffset, style, gei)).Where(p => p != null).ToArray());
            }
            else
            {
                var single = getPart(data, 0, tripRange.startPos, tripRange.endPos, UTCOffset, style, gei);
                // In whole-trip mode, a range that yields fewer than two points makes Export
                // return null.
                if (single == null) return null;
                kmlFile = new KMLFile(fileName, single);
            }

            using (var ms = new System.IO.MemoryStream())
            {
                // CleanupStyles runs before ToXDocument, so the saved XML comes from the cleaned
                // file.
                kmlFile.CleanupStyles();
                kmlFile.ToXDocument().Save(ms, SaveOptions.DisableFormatting);
                return new SourceConverterResult(fileName + ".kml", ms.ToArray(), "application/vnd.google-earth.kml+xml");
            }
        }

        private KMLBaseObject getPart(DataArrays data, int index, int startPos, int endPos, TimeSpan UTCOffset, KMLStyle style,GroupOrElementInfo ge)
        {
            var coords = convertCoordinates(data.crds, startPos, endPos).ToArray();
            if (coords.Length < 2) return null;
            var startPoint = data.udt[startPos].Add(UTCOffset).ToShortDateTimeString();
            var endPoint = data.udt[endPos].Add(UTCOffset).ToShortDateTimeString();
            // For example, stage 3 gets the label "Part #3, <start> - <end>" with both times
            // shifted by UTCOffset, and each polyline gets a new GUID.
            var polyline = new KMLPolyline(Guid.NewGuid(), $"Part #{index}, {startPoint} - {endPoint}", style, coords);
            // Metadata is created when the polyline has none, so the Add calls below always have a
            // target.
            if (polyline.Metadata == null)
                polyline.Metadata = new KMLMetadata();
            polyline.Metadata.Add("UID", ge.GUID.ToString());
            polyline.Metadata.Add("Name", ge.Name);
            polyline.Metadata.Add("FullName", ge.FullName);
            polyline.Metadata.Add("Index", index.ToString());
            polyline.Metadata.Add("StartPoint", startPoint);
            polyline.Metadata.Add("EndPoint", endPoint);
            polyline.Metadata.Add("UTC offset", UTCOffset.ToString());
            return polyline;
        }

        private IEnumerable<KMLSinglePoint> convertCoordinates(Coordinates[] coords, int startPos, int endPos)
        {
            Coordinates notEmpty = coords.Skip(startPos).FirstOrDefault(p => p != Coordinates.Empty);
            Coordinates prev = default;
            for (int i = startPos; i <= endPos; i++)
            {
                Coordinates c = coords[i];
                if (c == Coordinates.Empty) c = notEmpty;
                else notEmpty = c;
                if (c.Equals2D(prev)) continue;
                prev = c;
                // Each point is latitude, longitude and altitude 0, after the same empty-fill and
                // repeat-skip steps used by the other exporters.
                yield return new KMLSinglePoint(c.latitude, c.longitude, 0);
            }
        }

       


    }

}
