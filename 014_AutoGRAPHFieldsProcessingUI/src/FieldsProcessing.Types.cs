/*
 * Groups a device's telemetry-log time spans by Guid and attaches matching implement track data to
 * per-key results, alongside small value types for latitude projection and field scaling.
 * BuildTimeSpanMap converts a device-local interval to UTC, reads the device's telemetry table and
 * cuts the interval into Guid-keyed sub-spans. AssignDeviceTimeSpans takes keyed spans, keeps the
 * implements with track points inside each one, and merges a DeviceImplements into a shared result
 * dictionary. TUTMVarsAndConsts must have ComputeCoefficients called before ProjectLatitude, which
 * fills a GridLevel. AreaAccumulator derives axis ratios from FieldBounds and a StateCodes extent.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix;

namespace AutoGRAPHFieldsProcessing.UI;

public partial class FieldsProcessing {

    /// <summary>
    /// For each keyed span, an implement is kept when at least one of its track points falls in the
    /// span; keys that keep no implements add nothing to result. The GeoFenceImplements for the key
    /// is reused from result or created, so several devices can build up one entry across calls.
    /// </summary>
    private static void AssignDeviceTimeSpans(IZennoDor h, IDictionary<Guid, GeoFenceImplements> result, Dictionary<Guid, ReportTimeSpan> timeSpans, ImplementTrackPoints[] pTrackPoints, Guid deviceId)
    {
        foreach (var item in timeSpans)
        {
            // Both bounds are inclusive, so a point stamped exactly at endDateTime still matches.
            var implements = pTrackPoints.Where(e => e.TrackPoints.Any(tP => item.Value.startDateTime <= tP.TimeStamp && tP.TimeStamp <= item.Value.endDateTime)).ToArray();
            if (implements.Length == 0) continue;
            //Getting geoFences impements reultes
            bool contains = result.TryGetValue(item.Key, out var geoImpl);
            if (!contains)
                geoImpl = new(item.Key);
            DeviceImplements devImpl = new(deviceId, h)
            {
                GeoFenceTime = item.Value,
                Implements = implements,
            };
            geoImpl.AddDeviceImplements(devImpl);
            // Writing back stores a newly created entry; for an existing key it reassigns the same
            // entry.
            result[item.Key] = geoImpl;
        }
    }

    /// <summary>
    /// Function searches device <b>timeSpan</b> entries
    /// </summary>
    /// <param name="item">Time interval</param>
    /// <returns>Dictionary</returns>
    private static Dictionary<Guid, List<ReportTimeSpan>> BuildTimeSpanMap(IZennoDor h, Guid deviceId, ReportTimeSpan item)
    {
        Dictionary<Guid, List<ReportTimeSpan>> result = [];
        //Поиск записей таблицы журнала телеметрии на основе временных поясов
        var registryProperty = new RegistryProperty(RegitryPropertyNames.DeviceTelemetryLog);
        // The lookup fills registryProperty.value; when it is not a PropertyTable, the empty map
        // is returned.
        h.PropertiesRegistry.GetPropsTable(ElementType.Device, deviceId, true, registryProperty, false);
        var table = registryProperty.value as PropertyTable;
        if (table is null)
            return result;
        var deviceTimeZone = h.GetDeviceTimeZone(deviceId);
        //Searching for indexes to point with
        var startUtc = TimeZoneInfo.ConvertTimeToUtc(item.startDateTime, deviceTimeZone);
        var endUtc = TimeZoneInfo.ConvertTimeToUtc(item.endDateTime, deviceTimeZone);
        // Both ends use the same lookup mode, and the loop below covers entries from the start
        // index through the end index inclusive.
        var startStructureIndex = table.GetNearestEntryIndex(startUtc, PositionType.LowerInclusive);
        var endStructureIndex = table.GetNearestEntryIndex(endUtc, PositionType.LowerInclusive);
        // An end index below the start index yields an empty map.
        if (startStructureIndex > endStructureIndex) return result;
        //If indices are the same, return the entry with the guid itself (and the implement will have same values for start and end datetimes as the device)
        if (startStructureIndex == endStructureIndex)
        {
            // With a single entry the whole UTC interval goes to its Guid without clipping to the
            // entry's own start and end; a non-Guid value gives an empty map.
            if (table.Entries[startStructureIndex].value is Guid)
                result[(Guid)table.Entries[startStructureIndex].value] = [new ReportTimeSpan(startUtc, endUtc)];
            return result;
        }
        //Adding timeSpans
        for (int i = startStructureIndex; i < endStructureIndex + 1; i++)
        {
            var entry = table.Entries[i];

            // The span starts at the later of startUtc and the entry's start, or at startUtc when
            // the entry has no start. Example: startUtc 08:00 and entry start 09:30 give 09:30.
            var targetTime = (entry.startDT == null || (startUtc.CompareTo((DateTime)entry.startDT) == 1))
                                                    ? startUtc
                                                    : (DateTime)entry.startDT;

            DateTime limitTime;
            // For every entry but the last, the span ends at the earlier of the next entry's start
            // and this entry's end; a next entry with no start drops this entry entirely. The last
            // entry ends at the earlier of endUtc and its own end.
            if (i < endStructureIndex)
            {
                var nextEntry = table.Entries[i + 1];
                if (nextEntry.startDT == null) continue;
                var nextStart = (DateTime)nextEntry.startDT;
                // Example: next start 10:00 and entry end 10:15 give 10:00; with no entry end it
                // is 10:00 as well.
                limitTime = entry.endDT == null || (nextStart.CompareTo((DateTime)entry.endDT) == -1)
                                ? nextStart
                                : (DateTime)entry.endDT;
            }
            else
                limitTime = entry.endDT == null || (endUtc.CompareTo((DateTime)entry.endDT) == -1)
                                ? endUtc
                                : (DateTime)entry.endDT;

            // Entries inside a multi-entry interval are recorded only when they hold a Guid; any
            // other value is skipped.
            if (entry.value is not Guid guId) continue;
            var timeSpan = new ReportTimeSpan(targetTime, limitTime);
            // A Guid seen in several entries gathers its spans in table order.
            if (result.TryGetValue(guId, out var value)) value.Add(timeSpan);
            else result[guId] = [timeSpan];
        }
        return result;
    }

    /// <summary>
    /// Helper to collect memory
    /// </summary>
    private static void ForceGarbageCollection()
    {
        // The second Collect reclaims objects whose finalizers ran during the wait.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.Collect();
    }

    /// <summary>
    /// Coefficient holder for a transverse-style projection; all fields stay zero until
    /// ComputeCoefficients runs, so ProjectLatitude before it gives a zero MeridianArc.
    /// </summary>
    public struct TUTMVarsAndConsts
    {
        internal double SemiMajorAxis;
        internal double LatitudeRadians;
        internal double ReferenceValue;
        internal double ReferenceRatio;
        internal double Eccentricity;
        internal double FlatteningTerm;
        internal double ConformalFactor;
        internal double ScaleFactor;
        internal double FalseEasting;
        internal double FalseNorthing;
        internal double MeridianTermA;
        internal double MeridianTermB;
        internal double MeridianTermC;
        internal double MeridianTermD;
        internal double FootpointTermA;
        internal double FootpointTermB;
        internal double FootpointTermC;
        internal double FootpointTermD;

        internal void ComputeCoefficients(double semiMajorAxis, double referenceValue)
        {
            SemiMajorAxis = semiMajorAxis;
            // LatitudeRadians is derived from the semiMajorAxis argument and is not read by
            // ProjectLatitude.
            LatitudeRadians = semiMajorAxis * Math.PI / 180;
            ReferenceValue = referenceValue;
            ScaleFactor = 0.9996;
            FalseEasting = 500000;
            FalseNorthing = 0;
            // With ratio r, FlatteningTerm = r(2−r) and ConformalFactor =
            // FlatteningTerm/(1−FlatteningTerm); r = 0.5 gives 0.75 and 3.
            ReferenceRatio = (SemiMajorAxis - ReferenceValue) / SemiMajorAxis;
            // Eccentricity is fixed here, not derived from the arguments, and is used only for
            // IsometricLatitude.
            Eccentricity = 0.0818191909289062;
            FlatteningTerm = ReferenceRatio * (2.0 - ReferenceRatio);
            ConformalFactor = FlatteningTerm / (1.0 - FlatteningTerm);

            // e4, e6 and e8 are the 2nd, 3rd and 4th powers of FlatteningTerm, feeding the
            // meridian and footpoint series below.
            double e4 = FlatteningTerm * FlatteningTerm;
            double e6 = e4 * FlatteningTerm;
            double e8 = e6 * FlatteningTerm;

            MeridianTermA = 1.0 - FlatteningTerm / 4.0 - 3.0 * e4 / 64.0 - 5.0 * e6 / 256.0;
            MeridianTermB = 3.0 * FlatteningTerm / 8.0 + 3.0 * e4 / 32.0 + 45.0 * e6 / 1024.0;
            MeridianTermC = 15.0 * e4 / 256.0 + 45.0 * e6 / 1024.0;
            MeridianTermD = 35.0 * e6 / 3072.0;
            FootpointTermA = FlatteningTerm / 2.0 + 5.0 * e4 / 24.0 + e6 / 12.0 + 13.0 * e8 / 360.0;
            FootpointTermB = 7.0 * e4 / 48.0 + 29.0 * e6 / 240.0 + 811.0 * e8 / 11520.0;
            FootpointTermC = 7.0 * e6 / 120.0 + 81.0 * e8 / 1120.0;
            FootpointTermD = 4279.0 * e8 / 161280.0;
        }

        /// <summary>
        /// Takes degrees. At ±90° the cosine is zero and the level is returned with only
        /// CosLatitude set; fields not reached stay zero.
        /// </summary>
        internal GridLevel ProjectLatitude(double latitude)
        {
            GridLevel level = new GridLevel();
            latitude *= Math.PI / 180;

            double sin = Math.Sin(latitude);
            level.CosLatitude = Math.Cos(latitude);
            if (level.CosLatitude.Equals(0d))
                return level;

            // PrimeVerticalRadius holds sin/cos, i.e. the tangent of the latitude.
            level.PrimeVerticalRadius = sin / level.CosLatitude;
            // tan(φ/2 + π/4) is 1 at the equator, so LogTan is 0 there.
            level.TanLatitude = Math.Tan(latitude / 2.0 + Math.PI / 4);
            level.MeridianArc = SemiMajorAxis * (MeridianTermA * latitude - MeridianTermB * Math.Sin(2.0 * latitude) + MeridianTermC * Math.Sin(4.0 * latitude) - MeridianTermD * Math.Sin(6.0 * latitude));

            double denominator = 1.0 - FlatteningTerm * sin * sin;
            // RadiusOfCurvature stays zero when the denominator is not positive.
            if (denominator > 0d)
                level.RadiusOfCurvature = SemiMajorAxis / Math.Sqrt(denominator);

            double eSin = sin * Eccentricity;
            if (level.TanLatitude.Equals(0d))
            {
                level.LogTan = 0d;
                level.IsometricLatitude = 0d;
                return level;
            }

            level.LogTan = Math.Log(level.TanLatitude);
            // Isometric latitude: ln of tan(π/4+φ/2) times ((1−e·sinφ)/(1+e·sinφ)) raised to e/2.
            level.IsometricLatitude = Math.Log(level.TanLatitude * Math.Pow((1.0 - eSin) / (1.0 + eSin), Eccentricity / 2.0));
            return level;
        }
    }

    public class Scale
    {
        internal double ScaleX;
        internal double ScaleY;

        /// <summary>
        /// Width and height are stored as given, with no check.
        /// </summary>
        internal Scale(double width, double height)
        {
            ScaleX = width;
            ScaleY = height;
        }
    }

    public struct Range
    {
        internal int Start;
        internal int End;

        internal Range(int left, int right)
        {
            Start = left;
            End = right;
        }

        /// <summary>
        /// Widens the range to include value. Example: (3,7) with 10 becomes (3,10).
        /// </summary>
        internal void ExpandRange(int value)
        {
            if (value < Start)
                Start = value;
            if (value > End)
                End = value;
        }

        /// <summary>
        /// This overload raises Start to left and lowers End to right, clamping into the bounds.
        /// Example: (0,20) with (5,15) becomes (5,15).
        /// </summary>
        internal void ExpandRange(int left, int right)
        {
            if (Start < left)
                Start = left;
            if (End > right)
                End = right;
        }
    }

    internal class AreaAccumulator
    {
        internal Scale ProjectionScale;
        public Matrix Transform;
        internal AreaPoint Origin;
        internal FieldBounds Bounds;
        internal StateCodes Extent;
        internal double XScale;
        internal double YScale;

        internal AreaAccumulator(Scale scale_, Matrix _tM, AreaPoint mainPoint, FieldBounds bounds, StateCodes extent)
        {
            ProjectionScale = scale_;
            Transform = _tM;
            Origin = mainPoint;
            Bounds = bounds;
            Extent = extent;
            ComputeScaleFactors();
        }

        /// <summary>
        /// XScale pairs the vertical size (Span minus Bottom) with the Y extent, and YScale pairs
        /// the horizontal size with the X extent. Example: Span 100, Bottom 20 and Y extent 0..40
        /// give XScale 2. A zero-width extent gives an infinite or NaN ratio.
        /// </summary>
        private void ComputeScaleFactors()
        {
            double height = Bounds.Span - Bounds.Bottom;
            double width = Bounds.Right - Bounds.Left;
            double extentHeight = Extent.MaxY - Extent.MinY;
            double extentWidth = Extent.MaxX - Extent.MinX;
            XScale = height / extentHeight;
            YScale = width / extentWidth;
        }
    }

    /// <summary>
    /// Plain holder for eight reference points; all start unset.
    /// </summary>
    internal class CornerPoints
    {
        internal AreaPoint TopLeft;
        internal AreaPoint TopRight;
        internal AreaPoint BottomLeft;
        internal AreaPoint BottomRight;
        internal AreaPoint MidTop;
        internal AreaPoint MidBottom;
        internal AreaPoint MidLeft;
        internal AreaPoint MidRight;

        public CornerPoints()
        {
        }
    }

    /// <summary>
    /// Coordinate extent; AreaAccumulator divides by MaxY−MinY and MaxX−MinX.
    /// </summary>
    internal class StateCodes
    {
        internal double MinX;
        internal double MaxX;
        internal double MinY;
        internal double MaxY;

        public StateCodes()
        {
        }
    }

    /// <summary>
    /// Result of ProjectLatitude; fields skipped by its early returns keep zero.
    /// </summary>
    internal class GridLevel
    {
        internal double CosLatitude;
        internal double PrimeVerticalRadius;
        internal double TanLatitude;
        internal double LogTan;
        internal double IsometricLatitude;
        internal double MeridianArc;
        internal double RadiusOfCurvature;

        public GridLevel()
        {
        }
    }

    /// <summary>
    /// ComputeScaleFactors reads Left, Right, Bottom and Span; Top and Margin are only stored here.
    /// </summary>
    internal class FieldBounds
    {
        internal double Left;
        internal double Top;
        internal double Right;
        internal double Bottom;
        internal double Margin;
        internal double Span;

        internal FieldBounds(double left, double top, double right, double bottom, double margin, double span)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
            Margin = margin;
            Span = span;
        }
    }
}
