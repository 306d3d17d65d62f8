using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using GarraTix;
using KML;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// The steps of the calculation that its other files call and that are not in the code, written from their callers:
    /// the field's bounds and outline on the image, the unit's swath between its start and end edges counted on the
    /// matrix, the first edges of a track, and the loading of the devices' track points by geofence and implement.
    /// </summary>
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Longitudes (Left, Top = the middle one, Right) and latitudes (Bottom, Margin = the middle one, Span) of the
        /// field's outline; the middle longitude is the projection's central meridian.
        /// </summary>
        private static FieldBounds GetFieldBounds(KMLPolygon kmlPolygon)
        {
            double minLng = double.MaxValue, maxLng = double.MinValue, minLat = double.MaxValue, maxLat = double.MinValue;
            foreach (var point in kmlPolygon.Points)
            {
                minLng = Math.Min(minLng, point.Lng);
                maxLng = Math.Max(maxLng, point.Lng);
                minLat = Math.Min(minLat, point.Lat);
                maxLat = Math.Max(maxLat, point.Lat);
            }

            return new FieldBounds(minLng, (minLng + maxLng) / 2, maxLng, minLat, (minLat + maxLat) / 2, maxLat);
        }

        /// <summary>The points of an outline projected as the field's corners are and moved onto its image.</summary>
        private PointF[] GetRotatedPoints(Scale scale, IEnumerable<KMLSinglePoint> points, AreaPoint rotatedPoint)
        {
            return points.Select(point =>
            {
                var areaPoint = ProjectCorner(scale, ValueMapper.ProjectLatitude(point.Lat), point.Lng);
                areaPoint.Move(rotatedPoint);
                return areaPoint.ToPointF();
            }).ToArray();
        }

        /// <summary>
        /// The first two points of a track: the heading and squared length of their segment, and each unit's start
        /// edge at the first point and end edge at the second, across the heading.
        /// </summary>
        private static void InitializeSegmentEdges(IList<AreaPoint> tp, out double prevAngle, out double prevDist2, AreaPoint point, IList<UnitHelper> units)
        {
            prevAngle = ComputeAngle(tp[0], point);
            prevDist2 = SquaredDistance(tp[0], point);
            double sinGam = Math.Sin(prevAngle + Math.PI / 2), cosGam = Math.Cos(prevAngle + Math.PI / 2);
            foreach (var unit in units)
            {
                ApplyStartEdgePoints(unit, tp[0], sinGam, cosGam);
                ApplyEndEdgePoints(unit, point, sinGam, cosGam);
            }
        }

        /// <summary>
        /// Counts on the matrix the unit's swath from the segment's start to its end (its start edge points, then its
        /// end edge points); true when a cell of the field was passed.
        /// </summary>
        private bool RasterizeUnitSegment(IList<int[]> grid, Matrix matrix, UnitHelper unit, AreaPoint start, AreaPoint end, double value1, double value2)
        {
            return CoverUnitSwath(grid, matrix, unit, start, value1, value2);
        }

        /// <summary>The unit's swath along the last segment of a track, which no next point joins.</summary>
        private bool TestUnitArcCoverage(IList<int[]> grid, Matrix matrix, UnitHelper unit, AreaPoint start, AreaPoint end, double value1, double value2)
        {
            return CoverUnitSwath(grid, matrix, unit, start, value1, value2);
        }

        private static bool CoverUnitSwath(IList<int[]> grid, Matrix matrix, UnitHelper unit, AreaPoint center, double value1, double value2)
        {
            if (unit.StartEdgePointsNum == 0 || unit.EndEdgePointsNum == 0)
                return false;
            var outline = unit.StartEdgePoints.Take(unit.StartEdgePointsNum).Concat(unit.EndEdgePoints.Take(unit.EndEdgePointsNum)).ToArray();
            if (outline.Any(point => point == null))
                return false;
            if (center?.Coordinates != null)
                outline = CopyPointsWithCoordinates(outline, center, value1, value2);
            return CheckBoundsCoverage(grid, matrix, outline, outline.Length);
        }

        /// <summary>
        /// The devices' implements on each geofence over the period: the shell loads each device's data (its
        /// implement time spans come from the telemetry log, ImplementTimeSpanBuilder), and each implement's track
        /// points on the geofence are taken from the loaded records.
        /// </summary>
        private static ICollection<GeoFenceImplements> GetGeoFenceImplementsArray(IZennoDor shell, Guid[] deviceGuids, Guid[] geoFences, ReportTimeSpan period,
            SourceType source, CancellationToken cancel, ReportProgress progress)
        {
            var result = new Dictionary<Guid, GeoFenceImplements>();
            if (deviceGuids == null || deviceGuids.Length == 0)
                return result.Values;
            var context = new ProgressContext { Shell = shell, TimeSpan = period, ProgressReporter = progress, ProgressScale = 20d / deviceGuids.Length };
            for (int i = 0; i < deviceGuids.Length && !cancel.IsCancellationRequested; i++)
            {
                var builder = new ImplementTimeSpanBuilder
                {
                    ImplementId = deviceGuids[i],
                    DataArrays = new DataArrays(),
                    TimeSpansById = new Dictionary<Guid, ReportTimeSpan>(),
                    BaseProgress = i * context.ProgressScale,
                    Parent = context
                };
                shell.Viewer.GetReportInfo(Guid.Empty, deviceGuids[i], source, null, builder.DataArrays, true, period, ImagesSize.NotNecessary,
                    ImagesSize.NotNecessary, null, null, geoFences, builder.BuildImplementTimeSpans, () => cancel.IsCancellationRequested,
                    builder.ReportProgressChanged);
                if (builder.Implements == null)
                    builder.BuildImplementTimeSpans(null, Guid.Empty);
                if (builder.Implements == null)
                    continue;
                SetTrackPoints(builder.DataArrays, builder.Implements);
                foreach (var fence in builder.TimeSpansById)
                {
                    var matcher = new GeoFenceMatcher { TargetFence = fence };
                    AssignDeviceTimeSpans(shell, result, new Dictionary<Guid, ReportTimeSpan> { [fence.Key] = fence.Value },
                        builder.Implements.Where(matcher.MatchesFence).ToArray(), deviceGuids[i]);
                }
            }

            return result.Values;
        }

        /// <summary>
        /// Each implement's track points: the records on its geofence within its time (all its units working); a
        /// record that does not follow the previous one taken marks a break of the track.
        /// </summary>
        private static void SetTrackPoints(DataArrays data, ImplementTrackPoints[] implements)
        {
            var tz = data.computeInfo?.initInfo?.timeZoneInfo ?? TimeZoneInfo.Utc;
            foreach (var implement in implements)
            {
                var points = new List<TrackPoint>();
                var start = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(implement.Time.startDateTime, DateTimeKind.Unspecified), tz);
                var end = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(implement.Time.endDateTime, DateTimeKind.Unspecified), tz);
                int units = implement.Units?.Length ?? 0, previous = -2;
                for (int i = 0; i < data.udt.Length && data.crds != null; i++)
                {
                    if (data.udt[i] < start || data.udt[i] > end || data.gfRaw[0, i] != implement.GeoFence || data.crds[i] == null)
                        continue;
                    if (points.Count > 0 && previous != i - 1)
                    {
                        var last = points[points.Count - 1];
                        last.attrs |= TrackPointAttrs.NotContinuousTrack;
                        points[points.Count - 1] = last;
                    }

                    points.Add(new TrackPoint { udt = data.udt[i], coordinates = data.crds[i], index = i, implements = units >= 31 ? -1 : (1 << units) - 1 });
                    previous = i;
                }

                implement.TrackPoints = points.ToArray();
            }
        }

        private sealed partial class SelectorCache
        {
            internal static readonly SelectorCache Instance = new SelectorCache();
            internal static Func<UnitHelper, string> SensorNameSelector;
            internal static Func<ImplementTrackPoints, ImplementTimeSpan> ImplementTimeSpanSelector;
            internal static Func<DeviceImplements, IEnumerable<ImplementTrackPoints>> ImplementsByDeviceSelector;
            internal static Func<ImplementTrackPoints, IEnumerable<TrackPoint>> TrackPointsByImplementSelector;
            internal static Func<ImplementTrackPoints, Guid> ImplementKeySelector;
            internal static Func<IGrouping<Guid, ImplementTrackPoints>, ImplementTrackPoints> GroupFirstSelector;

            internal IEnumerable<ImplementTrackPoints> SelectDeviceImplements(DeviceImplements device) => GetImplements(device);

            internal IEnumerable<TrackPoint> SelectPointTracks(ImplementTrackPoints implement) => GetTrackPoints(implement);

            internal Guid GetImplementKey(ImplementTrackPoints implement) => GetImplementId2(implement);
        }
    }

    internal static class StateCodesExtensions
    {
        /// <summary>The image that holds the extent (in pixels), with a margin of the given number of pixels.</summary>
        internal static Size ToImageSize(this FieldsProcessing.StateCodes extent, double margin)
        {
            return new Size((int)Math.Ceiling(extent.MaxX - extent.MinX + margin), (int)Math.Ceiling(extent.MaxY - extent.MinY + margin));
        }
    }

    /// <summary>The names of the registry properties the calculation reads.</summary>
    internal static class RegitryPropertyNames
    {
        /// <summary>The device's telemetry log: which implement was attached from when to when.</summary>
        internal const string DeviceTelemetryLog = "DeviceTelemetryLog";
    }

    internal static class Fonts
    {
        internal const string ARIAL_FONT_NAME = "Arial";
    }
}
