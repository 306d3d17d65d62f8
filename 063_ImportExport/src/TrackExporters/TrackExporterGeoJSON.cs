/*
 * Writes a trip as a GeoJSON FeatureCollection serialized with Json.NET. Export validates the
 * trip, then makes one LineString feature for the whole trip range or one feature per stage with
 * Status above 1 from the "Motion" stage set. getPart builds each feature from convertCoordinates
 * and attaches device and time properties. Features with fewer than two points are left out. The
 * JSON is returned as UTF-8 bytes, with a file name built from the device name and the shifted
 * start and end times.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ImportExport.SourceConverters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ImportExport.TrackExporters
{
    class TrackExporterGeoJSON : TrackExporterBase, ITrackExporter
    {
        /// <summary>
        /// Built once in the static constructor with a LimitedPrecisionJsonConverter created with
        /// 8; it is passed to the SerializeObject call in Export.
        /// </summary>
        private static readonly Newtonsoft.Json.JsonSerializerSettings limitPrecisionSettings;
        static TrackExporterGeoJSON()
        {
            limitPrecisionSettings = new Newtonsoft.Json.JsonSerializerSettings();
            limitPrecisionSettings.Converters.Add(new LimitedPrecisionJsonConverter(8));
        }

        public SourceConverterResult Export(DataArrays data, int tripIndex, TimeSpan UTCOffset, bool splitToStops)
        {
            var vr = Validate(data, tripIndex);
            var tripRange = vr.Item1;
            var gei = vr.Item2;

            if (tripRange == null) return null;


            object jobject;
            if (splitToStops)
            {
                // Split mode returns null instead of a file when the "Motion" stage set is missing
                // or none of its stages has Status above 1.
                if (!tripRange.tripStages.TryGetValue("Motion", out var ms)) return null;
                StatusStage[] motionStops = ms.stagesInfoArray.Where(p => p.Status > 1).ToArray();
                if (!motionStops.Any()) return null;

                jobject = new
                {
                    type = "FeatureCollection",
                    features = motionStops.Select(p => getPart(data, p.index, p.startPos, p.endPos, UTCOffset, gei)).Where(p => p != null).ToArray()
                };
            }
            else
            {
                jobject = new
                {
                    type = "FeatureCollection",
                    features = new[] { getPart(data, 0, tripRange.startPos, tripRange.endPos, UTCOffset, gei) }.Where(p => p != null).ToArray()
                };
            }

            var fileName = $"{gei.Name.FilterInvalidChars()}_{data.udt[tripRange.startPos].Add(UTCOffset):yyyyMMdd_HHmm}_{data.udt[tripRange.endPos].Add(UTCOffset):yyyyMMdd_HHmm}.json";

            return new SourceConverterResult(fileName, Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(jobject, limitPrecisionSettings)), "application/json");
        }


        private object getPart(DataArrays data, int index, int startPos, int endPos, TimeSpan UTCOffset, GroupOrElementInfo ge)
        {
            var coords = convertCoordinates(data.crds, startPos, endPos).ToArray();
            if (coords.Length < 2) return null;
            // The start and end labels use the range's own positions shifted by UTCOffset, so each
            // split feature carries its own time span.
            var startPoint = data.udt[startPos].Add(UTCOffset).ToShortDateTimeString();
            var endPoint = data.udt[endPos].Add(UTCOffset).ToShortDateTimeString();
            // The properties hold the device GUID and names, the index (0 for a whole-trip
            // feature, the stage index otherwise), the shifted start and end labels, and the
            // offset itself.
            return new
            {
                type = "Feature",
                geometry = new
                {
                    type = "LineString",
                    coordinates = coords
                },
                properties = new Dictionary<string, object>
                {
                    { "UID", ge.GUID }, { "Name", ge.Name }, { "FullName", ge.FullName },
                    { "Index", index },
                    { "StartPoint", startPoint },
                    {"EndPoint", endPoint },
                    { "UTC offset", UTCOffset }
                }           
            };
        }

        /// <summary>
        /// Covers startPos up to and including endPos. Empty points take the last known
        /// position, or the first non-empty one from startPos, and consecutive repeats are skipped.
        /// </summary>
        private IEnumerable<double[]> convertCoordinates(Coordinates[] coords, int startPos, int endPos)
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
                // GeoJSON puts longitude first, so each point is [lon, lat] with no altitude; for
                // example, A, Empty, B yields two points.
                yield return new double[] { c.longitude, c.latitude };
            }
        }

    }
}
