/*
 * Computes how much of a field polygon the devices' implements have covered by rasterising their
 * swaths into a byte matrix and counting the pixels. CalculateArea sets a time window from the
 * tracks and builds a ProcessingMetadata (scale, bitmap size, centre offset) with
 * GetTerritoryInfo. It turns the tracks into UnitTrackPiece polygons through the GetPointsList
 * overloads, and when several devices are present CompressPointsList first splits their
 * overlapping segments at shared timestamps. GetProcessedAreaInternal rasterises the pieces,
 * scales pixel counts to area and builds per-device and per-implement summaries, optionally
 * drawing centre lines and arrows into a bitmap. DrawImplement keeps per-unit edge points between
 * calls, so points must arrive in track order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    public partial class ProcessedAreaCalculationHybrid : ProcessedAreaCalculation
    {
        /// <summary>
        /// Preview bitmap cached across calls and instances; DrawTrackPreview redraws and returns
        /// this same object while the requested width and height match.
        /// </summary>
        private static Bitmap bmp;
        private static readonly Pen blackPen;
        private static readonly SolidBrush singleColorBrush;
        /// <summary>
        /// Angular step in radians used by GetSectorPoints and GetRingPoints to split an arc; a
        /// sweep of s radians becomes ceil(|s| / ArcStep) steps.
        /// </summary>
        private const double ArcStep = 0.17453292519943295;
        /// <summary>
        /// Target area of the scaled bounding box: GetTerritoryInfo chooses scale =
        /// sqrt(MaxBoundsArea / boundsArea), so the scaled box covers about this many square
        /// pixels.
        /// </summary>
        private const double MaxBoundsArea = 5e7;
        /// <summary>
        /// Upper limit on width × height of the raster; a larger or non-positive size makes
        /// GetTerritoryInfo rescale to a smaller target of 25,000,000.
        /// </summary>
        private const double MaxBitmapPixels = 1e8;
        private static object syncObject;

        public ProcessedAreaCalculationHybrid(IZennoDor shell) : base(shell) { }

        /// <summary>
        /// Returns AreaInfo.Empty when no polygon matches id or when the token is cancelled before
        /// the area is computed. deviceTrackList must hold at least one device, and the first
        /// device needs at least one implement track, because both are indexed at 0. bBitmap only
        /// selects how the time window is chosen; whether a bitmap is drawn depends on imageFormat
        /// being non-null.
        /// </summary>
        internal override AreaInfo CalculateArea(Guid id, DeviceTrack[] deviceTrackList, bool bBitmap, ImageFormat imageFormat = null, 
            CancellationToken token = default, ReportProgress reportProgress = null, bool compressPoints = true)
        {
            KML.KMLPolygon kmlPoly = GetPolygon(id);
            if (kmlPoly == null)
                return AreaInfo.Empty;

            // Widest work width among the first device's implement tracks; GetTerritoryInfo uses
            // it to size the pixel step of the raster.
            double maxBuffer = deviceTrackList[0].ImplementTracks.Max(tr => ImplementHelper.GetWorkWidth(GetImplementUnits(tr.ImplementId), false));
            var territoryInfo = GetTerritoryInfo(kmlPoly, maxBuffer);

            DateTime minBuffer, maxBufferTime;
            // Without bBitmap the window starts at the first point of the trailing run of tracks
            // that belong to this area. For areas [X, A, A] and id A, the loop goes from index 2
            // to 1 and stops at index 0, so the window starts at track 1.
            if (!bBitmap)
            {
                int currentIndex = deviceTrackList[0].ImplementTracks.Length - 1;
                while (currentIndex > 0 && deviceTrackList[0].ImplementTracks[currentIndex - 1].AreaId == id)
                    currentIndex--;
                // A track with null TrackPoints gives DateTime.MinValue, which makes the history
                // overload of GetPointsList return an empty list.
                minBuffer = deviceTrackList[0].ImplementTracks[currentIndex].TrackPoints?[0].udt ?? DateTime.MinValue;
                maxBufferTime = deviceTrackList[0].ImplementTracks[deviceTrackList[0].ImplementTracks.Length - 1].TrackPoints?[
                                    deviceTrackList[0].ImplementTracks[deviceTrackList[0].ImplementTracks.Length - 1].TrackPoints.Length - 1].udt ?? DateTime.MinValue;
            }
            else
            {
                // With bBitmap the window spans every device, from the earliest first point to the
                // latest last point; each device needs a first and a last track with at least one
                // point.
                minBuffer = deviceTrackList.Min(tr => tr.ImplementTracks[0].TrackPoints[0].udt);
                maxBufferTime = deviceTrackList.Max(tr => tr.ImplementTracks[tr.ImplementTracks.Length - 1].TrackPoints[tr.ImplementTracks[tr.ImplementTracks.Length - 1].TrackPoints.Length - 1].udt);
            }

            Guid deviceId = deviceTrackList[0].DeviceId;
            // Pieces built from points earlier than the window start; they are drawn as already
            // processed history.
            List<UnitTrackPiece> pointsToRedraw = GetPointsList(id, deviceTrackList, territoryInfo, minBuffer, token);
            // Points inside the window, grouped as TrackPointHelper entries that each carry a
            // device, an implement and a list of TrackPointSplit.
            List<TrackPointHelper> points = GetPointsList(id, deviceTrackList, territoryInfo, minBuffer, maxBufferTime, token);
            // Compression only pairs tracks of different devices, so a single device has nothing
            // to split.
            if (deviceTrackList.Length > 1)
                CompressPointsList(ref points, territoryInfo.Scale.ScaleFactor);
            // Pieces to count, built from the window points; after Sort they follow
            // UnitTrackPiece's own ordering.
            List<UnitTrackPiece> pointsToModify = GetPointsList(points, territoryInfo, token);
            pointsToModify.Sort();

            bool drawBitmap = imageFormat != null;
            if (token.IsCancellationRequested)
                return AreaInfo.Empty;

            GlobalSettings.LogDebug("{0} - {1}, {2}", minBuffer, maxBufferTime, id);

            // Only the first device's points are passed on for line and arrow drawing, while
            // pieces from all devices go into the area calculation.
            return GetProcessedAreaInternal(territoryInfo, points.Where(x => x.DeviceId == deviceId).ToArray(), 
                pointsToRedraw.ToArray(), pointsToModify.ToArray(), drawBitmap, token, 
                reportProgress, compressPoints);
        }


        /// <summary>
        /// Builds history pieces for every track of polygonId using only points strictly earlier
        /// than udtMin. A MinValue bound returns an empty list, and a null bound keeps no points,
        /// since a lifted comparison with null is false. On cancellation the pieces built so far
        /// are returned.
        /// </summary>
        private List<UnitTrackPiece> GetPointsList(Guid polygonId, DeviceTrack[] dt, ProcessingMetadata terInfo, DateTime? udtMin, 
            CancellationToken token)
        {
            var points = new List<UnitTrackPiece>();
            if (udtMin == DateTime.MinValue)
                return points;

            foreach (var device in dt)
            {
                foreach (var track in device.ImplementTracks)
                {
                    if (track.AreaId == polygonId)
                    {
                        // A new ImplementTrack holds the filtered points, so the caller's track
                        // keeps its full point array.
                        var trackTest = new ImplementTrack(track.ImplementId, track.AreaId,
                            track.TrackPoints.Where(x => x.udt < udtMin).ToArray(), track.IsNotEmpty);
                        var units = GetImplementUnits(track.ImplementId);
                        points.AddRange(GetPointsList(device.DeviceId, trackTest, units, terInfo, token));
                    }

                    // Cancellation is checked after each track, so a partial list can come back.
                    if (token.IsCancellationRequested)
                        return points;
                }
            }

            return points;
        }

        /// <summary>
        /// Converts each window helper into pieces with isPreview set to false, keeping the input
        /// order; on cancellation the pieces built so far are returned.
        /// </summary>
        private List<UnitTrackPiece> GetPointsList(List<TrackPointHelper> points, ProcessingMetadata terInfo, CancellationToken token)
        {
            var res = new List<UnitTrackPiece>();
            foreach (var dataPoint in points)
            {
                res.AddRange(GetPointsList(dataPoint.DeviceId, dataPoint.TrackPointSplits, dataPoint.ImplementId,
                    dataPoint.Unit, false, terInfo, token));

                if (token.IsCancellationRequested)
                    return res;
            }

            return res;
        }

        /// <summary>
        /// Splits overlapping segments so that tracks of different devices share timestamps where
        /// they may overlap. For each pair of helpers from different devices it walks the segments
        /// of the first, finds the segments of the second that overlap in time and whose buffered
        /// bounding boxes touch, and inserts interpolated points at the overlap ends and at its
        /// midpoint. Both TrackPointSplits lists are changed in place, and each list must be sorted
        /// by udt. Any exception is rethrown as OutOfMemoryException.
        /// </summary>
        private void CompressPointsList(ref List<TrackPointHelper> points, double scale)
        {
            try
            {
                for (int i = 0; i < points.Count; i++)
                {
                    List<TrackPointSplit> pointslist = points[i].TrackPointSplits;
                    // Work width in pixels, rounded to the nearest integer: width 6.3 at scale 2
                    // gives (int)(0.5 + 12.6) = 13.
                    int buffer1 = (int)(0.5 + scale * ImplementHelper.GetWorkWidth(GetImplementUnits(points[i].ImplementId), true));

                    for (int j = i + 1; j < points.Count; j++)
                    {
                        if (points[i].DeviceId == points[j].DeviceId)
                            continue;

                        List<TrackPointSplit> pointslist2 = points[j].TrackPointSplits;
                        int buffer2 = (int)(0.5 + scale * ImplementHelper.GetWorkWidth(GetImplementUnits(points[j].ImplementId), true));

                        for (int q = 0; q < pointslist.Count - 1; q++)
                        {
                            DateTime startUDT = pointslist[q].udt;
                            DateTime startUDT2 = pointslist[q + 1].udt;

                            // Drain segments are not split.
                            if (pointslist[q].attrs.HasFlag(TrackPointAttrs.Drain))
                                continue;

                            // Segments shorter than 2 seconds are left alone, matching the
                            // 2-second cut-off on the overlap below.
                            if (startUDT2.Subtract(startUDT).TotalSeconds < 2)
                                continue;

                            // Type 1 returns the last index whose udt is not later than startUDT,
                            // so the search starts at the segment of the second track that
                            // contains the start time.
                            int index = getIndexByDateTime(pointslist2, startUDT, 1);
                            // The last index has no following point to form a segment, and -1
                            // means the list is empty.
                            if (index >= pointslist2.Count - 1 || index < 0)
                                continue;

                            // Walks the second track's segments while they overlap the window
                            // [startUDT, startUDT2].
                            do
                            {
                                DateTime udt = pointslist2[index].udt;
                                DateTime udt2 = pointslist2[index + 1].udt;

                                // Stops at a drain segment, at segments outside the window, and at
                                // zero-length segments on either track.
                                if (pointslist2[index].attrs.HasFlag(TrackPointAttrs.Drain)) break;
                                if (udt >= startUDT2) break;
                                if (udt2 <= startUDT) break;
                                if (pointslist2[index].areaPoint.Equals(pointslist2[index + 1].areaPoint)) break;
                                if (pointslist[q].areaPoint.Equals(pointslist[q + 1].areaPoint)) break;

                                if (IntersectLinesMaybe(pointslist[q].areaPoint, pointslist[q + 1].areaPoint, pointslist2[index].areaPoint, pointslist2[index + 1].areaPoint,
                                    buffer1, buffer2))
                                {
                                    // The second segment starts before the window: it is split at
                                    // startUDT and index moves to the new piece that begins there.
                                    if (udt < startUDT)
                                    {
                                        pointslist2.Insert(index + 1, Get_PointBetween(pointslist2[index], pointslist2[index + 1], startUDT));
                                        index++;
                                    }
                                    // The second segment runs past the window end: it is split at
                                    // startUDT2 so the current piece ends there.
                                    if (udt2 > startUDT2)
                                        pointslist2.Insert(index + 1, Get_PointBetween(pointslist2[index], pointslist2[index + 1], startUDT2));

                                    // The second segment starts inside the window: the first
                                    // segment is split at udt and the window start moves to udt.
                                    // After the split above, udt still holds the earlier time, so
                                    // this branch is then skipped.
                                    if (udt > startUDT && udt < startUDT2)
                                    {
                                        pointslist.Insert(q + 1, Get_PointBetween(pointslist[q], pointslist[q + 1], udt));
                                        q++;
                                        startUDT = udt;
                                    }
                                    // The second segment ends inside the window: the first segment
                                    // is split at udt2 and the window end moves there.
                                    if (udt2 < startUDT2)
                                    {
                                        pointslist.Insert(q + 1, Get_PointBetween(pointslist[q], pointslist[q + 1], udt2));
                                        startUDT2 = udt2;
                                    }

                                    // Truncated to whole seconds.
                                    int overlapTime = (int)startUDT2.Subtract(startUDT).TotalSeconds; //overlap time of the tracks
                                    if (overlapTime < 2)
                                        break;

                                    // Integer division: a 7-second overlap starting at 10:00:00
                                    // places the shared point at 10:00:03 on both tracks.
                                    DateTime newTimePoint = startUDT.AddSeconds(overlapTime / 2);
                                    pointslist.Insert(q + 1, Get_PointBetween(pointslist[q], pointslist[q + 1], newTimePoint));
                                    pointslist2.Insert(index + 1, Get_PointBetween(pointslist2[index], pointslist2[index + 1], newTimePoint));
                                    // After q-- the outer loop revisits index q, whose segment now
                                    // ends at the midpoint; each pass roughly halves the span
                                    // until the 2-second checks stop it.
                                    q--;
                                    break;
                                }

                                // The second segment reaches beyond the window end, so later
                                // segments of that track cannot overlap it.
                                if (udt2 > startUDT2)
                                    break;

                                index++;
                            } while (index < pointslist2.Count - 1);
                        }
                    }
                }
            }
            catch
            {
                throw new System.OutOfMemoryException();
            }
        }

        /// <summary>
        /// Interpolates linearly in time between two points; nextPoint must be later than
        /// firstPoint, or the fraction is not finite. Coordinates use the exact difference, while X
        /// and Y use the rounded difference: X 10 at t=0, X 20.4 at t=10 s and utime 5 s give 10 +
        /// 5 × 10 / 10 = 15. implements and attrs are copied from firstPoint.
        /// </summary>
        private static TrackPointSplit Get_PointBetween(TrackPointSplit firstPoint, TrackPointSplit nextPoint, DateTime utime)
        {
            TimeSpan timeSpan = (nextPoint.udt.Subtract(firstPoint.udt));
            double alldeltaT = timeSpan.TotalSeconds;
            double deltaT = (utime.Subtract(firstPoint.udt)).TotalSeconds;

            TrackPointSplit pointBetween = new TrackPointSplit();
            AreaPoint newLatLng = new AreaPoint();

            newLatLng.Coordinates = firstPoint.areaPoint.Coordinates + (nextPoint.areaPoint.Coordinates - firstPoint.areaPoint.Coordinates) * 
                deltaT / alldeltaT;
            newLatLng.X = firstPoint.areaPoint.X + deltaT * Math.Round((nextPoint.areaPoint.X - firstPoint.areaPoint.X)) / alldeltaT;
            newLatLng.Y = firstPoint.areaPoint.Y + deltaT * Math.Round((nextPoint.areaPoint.Y - firstPoint.areaPoint.Y)) / alldeltaT;

            pointBetween.implements = firstPoint.implements;
            pointBetween.attrs = firstPoint.attrs;
            pointBetween.areaPoint = newLatLng;
            pointBetween.udt = utime;

            return pointBetween;
        }

        /// <summary>
        /// Cheap overlap test: it builds the bounding boxes of AB and CD, widens their low sides by
        /// bufferAB and their high sides by bufferCD, and returns true when the boxes intersect
        /// with positive area. With AB x 0..10, CD x 20..30 and buffers 2 and 3, the boxes are
        /// -2..13 and 18..33, so the result is false. It does not prove that the segments cross.
        /// </summary>
        private static bool IntersectLinesMaybe(AreaPoint A, AreaPoint B, AreaPoint C, AreaPoint D, int bufferAB = 10, int bufferCD = 10)
        {
            double lcAx, lcBx, lcAy, lcBy, lcCx, lcCy, lcDx, lcDy;

            if (A.X > B.X)
            {
                lcAx = B.X - bufferAB;
                lcBx = A.X + bufferCD;
            }
            else
            {
                lcAx = A.X - bufferAB;
                lcBx = B.X + bufferCD;
            }

            if (A.Y > B.Y)
            {
                lcAy = B.Y - bufferAB;
                lcBy = A.Y + bufferCD;
            }
            else
            {
                lcAy = A.Y - bufferAB;
                lcBy = B.Y + bufferCD;
            }

            if (C.X > D.X)
            {
                lcCx = D.X - bufferAB;
                lcDx = C.X + bufferCD;
            }
            else
            {
                lcCx = C.X - bufferAB;
                lcDx = D.X + bufferCD;
            }

            if (C.Y > D.Y)
            {
                lcCy = D.Y - bufferAB;
                lcDy = C.Y + bufferCD;
            }
            else
            {
                lcCy = C.Y - bufferAB;
                lcDy = D.Y + bufferCD;
            }

            double lcMin_x = Math.Max(lcAx, lcCx);
            double lcMax_x = Math.Min(lcBx, lcDx);
            double lcMin_y = Math.Max(lcAy, lcCy);
            double lcMax_y = Math.Min(lcBy, lcDy);

            return Math.Max(lcMax_y - lcMin_y, 0) * Math.Max(lcMax_x - lcMin_x, 0) > 0;
        }

        /// <summary>
        /// Binary search over a list sorted by ascending udt; an empty list gives -1. Type 0
        /// returns the first index with udt at or after the target, or the last index if none. Type
        /// 1 returns the last index with udt at or before the target, or 0 if all are later. Any
        /// other type returns 0. For times 1, 3, 5, 7 and target 4, type 0 gives 2 and type 1 gives
        /// 1.
        /// </summary>
        public static int getIndexByDateTime(List<TrackPointSplit> udtArray, DateTime udt, int type = 0)
        {

            if (udtArray.Count == 0)
                return -1;

            int first = 0;
            int last = udtArray.Count - 1;

            if (type == 0)
            {
                while (first < last)
                {
                    int middle = (first + last) / 2;
                    if (udt > udtArray[middle].udt)
                        first = middle + 1;
                    else
                        last = middle;
                }
                return first;
            }
            else if (type == 1)
            {
                while (first < last)
                {
                    // The midpoint rounds up so that first = mid always moves forward; rounding
                    // down would loop forever when last = first + 1.
                    int mid = (first + last + 1) / 2;
                    if (udt < udtArray[mid].udt)
                        last = mid - 1;
                    else
                        first = mid;
                }
                return first;
            }
            return first;
        }

        /// <summary>
        /// Draws each helper's centre line into the matrix, with implement segments and drain or
        /// idle segments using separate pens. Every 100 units of accumulated length it draws a
        /// direction arrow and marks its pixels with bit 64 through InformationDrawn. The pen value
        /// DrawPenLine returns is passed into its next call for the same kind of line.
        /// </summary>
        private static void PerformProcessingForHybrid(TrackPointHelper[] pointsMas, Matrix bitArray, ProcessingMetadata oldParams, List<int> cutLine)
        {
            foreach (TrackPointHelper trackPoints in pointsMas)
            {
                uint implementPen = uint.MaxValue;
                uint drainPen = 2863311530u;
                double trackLength = 0;
                // Segments shorter than a sixth of the work width in pixels are merged: width 12
                // at scale 2 gives 4.
                double minLength = ImplementHelper.GetWorkWidth(trackPoints.Unit, true) / 6 * oldParams.Scale.ScaleFactor;

                if (trackPoints.TrackPointSplits.Count < 2)
                    continue;

                TrackPointSplit previousPoint = trackPoints.TrackPointSplits[0];

                for (int index = 1; index < trackPoints.TrackPointSplits.Count; index++)
                {
                    TrackPointSplit currentPoint = trackPoints.TrackPointSplits[index];

                    // A segment with both ends outside the bitmap is skipped, and the walk moves
                    // on from its end point.
                    if (!IsValidPoint(previousPoint.areaPoint, oldParams.bitmapSize) && !IsValidPoint(currentPoint.areaPoint, oldParams.bitmapSize))
                    {
                        previousPoint = currentPoint;
                        continue;
                    }

                    double deltaX = currentPoint.areaPoint.X - previousPoint.areaPoint.X;
                    double deltaY = currentPoint.areaPoint.Y - previousPoint.areaPoint.Y;
                    double lengthInMeters = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

                    // A short segment keeps previousPoint as the start of the next one, taking on
                    // the current point's attributes.
                    if (lengthInMeters < minLength)
                    {
                        if (previousPoint.attrs != currentPoint.attrs)
                            previousPoint.attrs = currentPoint.attrs;
                        continue;
                    }

                    if (!previousPoint.attrs.HasFlag(TrackPointAttrs.Drain) && previousPoint.implements != 0)
                        implementPen = DrawPenLine(bitArray.matrix, previousPoint.areaPoint, currentPoint.areaPoint, implementPen);
                    else
                        drainPen = DrawPenLine(bitArray.matrix, previousPoint.areaPoint, currentPoint.areaPoint, drainPen);

                    trackLength += lengthInMeters;
                    // One arrow for each full 100 units: 70 carried over plus a 150-long segment
                    // gives 220, arrows at offsets 120 and 20, and 20 carried forward.
                    for (double rest = trackLength - 100; rest >= 0; rest = trackLength - 100)
                    {
                        Point[] arrow = GetTrackArrow(bitArray.matrix, lengthInMeters, rest, previousPoint.areaPoint, currentPoint.areaPoint, drainPen);
                        InformationDrawn(bitArray, arrow, cutLine);
                        trackLength = rest;
                    }

                    previousPoint = currentPoint;
                }
            }
        }

        /// <summary>
        /// PerformProccessing rasterises the field polygon, the history pieces and the counted
        /// pieces into a byte matrix with pixel counts. cutLine is scratch storage for the
        /// scan-line spans and is shared with the arrow fill. Returns AreaInfo.Empty if cancelled
        /// after rasterising, returns the area data without an image when bBitmap is false, and
        /// otherwise adds lines, binding points and a bitmap.
        /// </summary>
        private AreaInfo GetProcessedAreaInternal(ProcessingMetadata territoryInfo, TrackPointHelper[] points, 
            UnitTrackPiece[] pointsToRedraw, UnitTrackPiece[] pointsToModify, bool bBitmap = false, 
            CancellationToken token = default, ReportProgress reportProgress = null, bool compressPoints = true)
        {
            List<int> cutLine = new List<int>();
            Matrix bitArray = PerformProccessing(territoryInfo.bitmapSize, territoryInfo.ConvertedKmlPoints, pointsToRedraw, pointsToModify, token, reportProgress, cutLine);

            // Pixels holding exactly 128 are counted as incomplete.
            int incomplete = 0;
            foreach (byte[] line in bitArray.matrix)
            {
                foreach (byte pixel in line)
                {
                    if (pixel == 128)
                        incomplete++;
                }
            }
            bitArray.area.Incomplete = incomplete;

            if (token.IsCancellationRequested)
                return AreaInfo.Empty;

            // Area of one pixel: with scale 2, each pixel counts as 1 / (2 × 2) = 0.25.
            double microS = 1.0 / (territoryInfo.Scale.ScaleFactor * territoryInfo.Scale.ScaleFactor);

            Area commonArea = bitArray.area;
            commonArea.Scale(microS);

            AreaInfo res = new AreaInfo();
            res.TrackPolygons = pointsToModify.SelectMany(x => x.Polygons).ToArray();
            res.CommomArea = commonArea;
            // Device summaries are given the already scaled Total and Incomplete of the common
            // area.
            res.DeviceAreas = CalculateAreasByDevice(pointsToModify, microS, commonArea.Total, commonArea.Incomplete);

            if (!bBitmap)
                return res;

            // compressPoints only decides whether track lines and arrows are drawn; the points
            // were already compressed.
            if (compressPoints)
                PerformProcessingForHybrid(points, bitArray, territoryInfo, cutLine);

            res.BindingPoints = DrawAddInfoToField(bitArray.matrix, territoryInfo.techZone, territoryInfo.Scale, 
                territoryInfo.centerPoint);
            try
            {
                res.BmpImage = bitArray.GetBitmap();
            }
            catch
            {
                throw new OutOfMemoryException();
            }
            // Drops the matrix reference once the bitmap is built, so the large buffer can be
            // collected.
            bitArray.matrix = null;

            return res;
        }

        /// <summary>
        /// Groups pieces by device and then by implement. Each implement's areas are summed and
        /// scaled by microS. The device summary adds up those scaled implement values without
        /// scaling again. Every entry's Total and Incomplete are replaced by the common values
        /// passed in.
        /// </summary>
        private static DeviceArea[] CalculateAreasByDevice(UnitTrackPiece[] pointsToModify, double microS, int common, int commonD)
        {
            List<DeviceArea> devArea = new List<DeviceArea>();
            var groups = pointsToModify.GroupBy(x => x.DeviceId);
            foreach (var group in groups)
            {
                List<ImplementArea> implArea = new List<ImplementArea>();
                var imlGroups = group.GroupBy(x => x.ImplementId);
                foreach (var impl in imlGroups)
                {
                    var devAr = GetSummaryAreaInfo(impl.Select(y => y.Area));
                    devAr.Scale(microS);

                    devAr.Total = common;
                    devAr.Incomplete = commonD;

                    implArea.Add(new ImplementArea(impl.Key, devAr));
                }

                var implData = GetSummaryAreaInfo(implArea.Select(x => x.Area));
                implData.Total = common;
                implData.Incomplete = commonD;
                devArea.Add(new DeviceArea(group.Key, implData, implArea.ToArray()));
            }

            return devArea.ToArray();
        }

        /// <summary>
        /// Adds Overlap, FullOverlap and Complete and keeps the largest MaxOverlapDepth; Total and
        /// Incomplete stay at their defaults, and an empty sequence gives a fresh Area.
        /// </summary>
        private static Area GetSummaryAreaInfo(IEnumerable<Area> list)
        {
            var res = new Area();
            foreach (var area in list)
            {
                res.Overlap += area.Overlap;
                res.FullOverlap += area.FullOverlap;
                res.Complete += area.Complete;
                if (res.MaxOverlapDepth < area.MaxOverlapDepth)
                    res.MaxOverlapDepth = area.MaxOverlapDepth;
            }

            return res;
        }

        /// <summary>
        /// Scan-line fill of the polygon given by array that ORs 64 into each covered pixel, so the
        /// lower bits of the pixel keep their value. Rows run from minY, clamped to 0, up to but
        /// not including maxY, clamped to the height. SetLine fills cutLine with left/right x pairs
        /// for each row, and each span is clipped to the row width.
        /// </summary>
        private static void InformationDrawn(Matrix bitArray, Point[] array, List<int> cutLine)
        {
            int minY = array.Min(p => p.Y);
            if (minY < 0)
                minY = 0;

            int maxY = array.Max(p => p.Y);
            if (maxY > bitArray.height)
                maxY = bitArray.height;

            int minX = array.Min(p => p.X) - 1;
            int maxX = array.Max(p => p.X) + 1;

            List<Edge> tArray = getPoints(array);
            // Fewer than three edges enclose no area.
            if (tArray.Count < 3)
                return;

            Edge qArray = new Edge(minX, minY, maxX, minY);

            for (int nLine = minY; nLine < maxY; nLine++)
            {
                qArray.StartPoint.Y = nLine;
                qArray.EndPoint.Y = nLine;
                SetLine(ref qArray, tArray, cutLine);

                for (int i = 0; i < cutLine.Count; i += 2)
                {
                    int left = cutLine[i];
                    int right = cutLine[i + 1];
                    if (left < 0)
                    {
                        if (right < 0)
                            continue;
                        left = 0;
                    }

                    // break rather than continue: spans are expected in ascending x order, so once
                    // one starts past the width, none of the later spans can fall inside the row.
                    if (left >= bitArray.width)
                        break;

                    if (right > bitArray.width)
                        right = bitArray.width;

                    byte[] line = bitArray.matrix[nLine];
                    for (int j = left; j < right; j++)
                        line[j] |= 64;
                }
            }
        }

        /// <summary>
        /// Same scan-line fill as InformationDrawn, but it increments each covered pixel, so a
        /// pixel's byte counts how many polygons cover it; past 255 the byte wraps to 0.
        /// </summary>
        private static void CalculateOverlap(Matrix bitArray, Point[] array, DrawingObject drawingObject, List<int> cutLine)
        {
            int y_top = int.MaxValue;
            int y_bottom = 0;
            int x_left = int.MaxValue;
            int x_right = 0;

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].Y < y_top)
                    y_top = array[i].Y;

                if (array[i].Y > y_bottom)
                    y_bottom = array[i].Y;

                if (array[i].X < x_left)
                    x_left = array[i].X;

                if (array[i].X > x_right)
                    x_right = array[i].X;
            }

            if (y_top < 0)
                y_top = 0;

            if (y_bottom > bitArray.height)
                y_bottom = bitArray.height;

            x_left--;
            x_right++;

            List<Edge> tArray = getPoints(array);
            if (tArray.Count < 3)
                return;

            Edge qArray = new Edge(x_left, y_top, x_right, y_top);

            for (int nLine = y_top; nLine < y_bottom; nLine++)
            {
                qArray.StartPoint.Y = nLine;
                qArray.EndPoint.Y = nLine;
                SetLine(ref qArray, tArray, cutLine);

                for (int j = 0; j < cutLine.Count; j += 2)
                {
                    int a = cutLine[j];
                    int b = cutLine[j + 1];
                    if (a < 0)
                    {
                        if (b < 0)
                            continue;
                        a = 0;
                    }

                    if (a >= bitArray.width)
                        break;

                    if (b > bitArray.width)
                        b = bitArray.width;

                    byte[] line = bitArray.matrix[nLine];
                    for (int i = a; i < b; i++)
                        line[i]++;
                }
            }
        }

        /// <summary>
        /// Chooses the raster scale and size for the polygon. Bounds are first computed at scale 1,
        /// and the scale is then set so the bounds cover about MaxBoundsArea pixels: bounds of
        /// 200,000 give sqrt(50,000,000 / 200,000) ≈ 15.8. The pixel step is buffer × scale unless
        /// that exceeds a tenth of the bounds width or height, in which case it becomes 5 × scale.
        /// An invalid or oversized bitmap triggers a second pass with a 25,000,000 target. Outer
        /// ring and holes are then converted with the final scale and centre offset.
        /// </summary>
        private static ProcessingMetadata GetTerritoryInfo(KML.KMLPolygon kmlPoly, double buffer = 5)
        {
            var techZone = GetBasicPoints(kmlPoly);
            PolygonData polyData;

            #region bitmap size calculation
            TerritoryParameters utm_min = Vac.GetTerParams(techZone.MinLat);
            TerritoryParameters utm_mid = Vac.GetTerParams(techZone.MidLat);
            TerritoryParameters utm_max = Vac.GetTerParams(techZone.MaxLat);

            // The second Scale argument is the middle longitude converted to radians.
            Scale scale = new Scale(1, techZone.MidLng * Math.PI / 180);
            var boundCoords = CreateBoundsCoordinates(CreateServiceCoordinates(scale, utm_min, utm_mid, utm_max, techZone));
            double boundsArea = (boundCoords.Rx - boundCoords.Lx) * (boundCoords.Ty - boundCoords.By);

            scale = new Scale(Math.Sqrt(MaxBoundsArea / boundsArea), techZone.MidLng * Math.PI / 180);
            var boundCoordsforsize = CreateBoundsCoordinates(CreateServiceCoordinates(scale, utm_min, utm_mid, utm_max, techZone));

            double stepFromPixels = buffer * scale.ScaleFactor;
            if (stepFromPixels > (boundCoordsforsize.Rx - boundCoordsforsize.Lx) / 10 || stepFromPixels > (boundCoordsforsize.Ty - boundCoordsforsize.By) / 10)
                stepFromPixels = 5 * scale.ScaleFactor;

            var bitmapSize = boundCoordsforsize.GetSize(stepFromPixels);

            if (bitmapSize.Height <= 0 || bitmapSize.Width <= 0 || bitmapSize.Width * bitmapSize.Height > MaxBitmapPixels)
            {
                scale = new Scale(Math.Sqrt(25000000 / boundsArea), techZone.MidLng * Math.PI / 180);
                boundCoordsforsize = CreateBoundsCoordinates(CreateServiceCoordinates(scale, utm_min, utm_mid, utm_max, techZone));

                stepFromPixels = 5 * scale.ScaleFactor;

                // A negative step is replaced by 100 before sizing.
                bitmapSize = boundCoordsforsize.GetSize((stepFromPixels < 0.0 ? 100 : stepFromPixels));
            }
            #endregion


            // Offset that moves the centre of the bounds to the centre of the bitmap: width 1000
            // with Lx 100 and Rx 300 gives 500 − 200 = 300. Y adds the vertical centre instead of
            // subtracting it.
            AreaPoint centerPoint = new AreaPoint(bitmapSize.Width / 2 - ((boundCoordsforsize.Lx + boundCoordsforsize.Rx) / 2), bitmapSize.Height / 2 + ((boundCoordsforsize.By + boundCoordsforsize.Ty) / 2));
            AreaPoint[] kmlpoints = CreateField(scale, kmlPoly.Points, centerPoint);

            polyData = new PolygonData
            {
                Path = kmlpoints,
                Holes = kmlPoly.Holes.Select(innerpoly => CreateField(scale, innerpoly, centerPoint)).ToArray()
            };

            return new ProcessingMetadata(scale, bitmapSize, centerPoint, techZone, boundCoordsforsize, stepFromPixels)
            {
                ConvertedKmlPoints = polyData
            };
        }

        /// <summary>
        /// Turns one track into swath pieces. SetUnitsInfo first prepares the units for the current
        /// scale. A window of up to three points slides along the track: points closer than
        /// minLength are merged, three points let DrawImplement build the middle segment's swath
        /// and turn, and a drain point, an idle point or a segment outside the bitmap flushes the
        /// window as straight pieces and resets it. Null or empty input gives an empty array, and
        /// cancellation returns the pieces built so far.
        /// </summary>
        private static IEnumerable<UnitTrackPiece> GetPointsList(Guid deviceId, List<TrackPointSplit> trackPoints, Guid implementId, UnitHelper[] units,
            bool isPreview, ProcessingMetadata terInfo, CancellationToken token)
        {
            SetUnitsInfo(units, terInfo.Scale.ScaleFactor);
            if (trackPoints == null || trackPoints.Count == 0)
                return new UnitTrackPiece[0];

            double minLength = ImplementHelper.GetWorkWidth(units, true) / 6 * terInfo.Scale.ScaleFactor;

            var pieces = new List<UnitTrackPiece>();
            TrackPointSplit previousPoint = trackPoints[0];
            double prevAngle = 0;
            double prevLength = 0;
            int[] implements = new int[3];
            AreaPoint[] points = new AreaPoint[3];
            AreaPoint prevAreaPoint = previousPoint.areaPoint;
            DateTime startTime = previousPoint.udt;
            points[0] = prevAreaPoint;
            implements[0] = previousPoint.implements;
            int count = 1;

            for (int index = 1; index < trackPoints.Count; index++)
            {
                TrackPointSplit currentPoint = trackPoints[index];
                AreaPoint currentAreaPoint = currentPoint.areaPoint;
                bool farEnough = true;

                // A segment counts when at least one end lies inside the bitmap.
                bool anyValid = IsValidPoint(prevAreaPoint, terInfo.bitmapSize) || IsValidPoint(currentAreaPoint, terInfo.bitmapSize);
                if (!previousPoint.attrs.HasFlag(TrackPointAttrs.Drain) && anyValid && previousPoint.implements != 0)
                {
                    // IntersectLine returns true for a drain point or when the squared distance
                    // reaches minLength; a false result means the point is merged into the
                    // window's last slot below.
                    farEnough = IntersectLine(minLength, 1, points[count - 1], prevAngle, prevLength, currentAreaPoint, units, currentPoint.attrs);
                }
                else
                {
                    // The working run has ended: pending points become straight pieces. With
                    // exactly two points the piece spans previousPoint to currentPoint; otherwise
                    // it runs from startTime to previousPoint.
                    if (count >= 2 && units != null)
                    {
                        UnitPolygon[] polygons = DrawTracks(implements[0], units, points, terInfo.CutLeftValue, terInfo.CutRightValue);
                        if (count == 2)
                            pieces.Add(new UnitTrackPiece(deviceId, implementId, prevAreaPoint, currentAreaPoint, previousPoint.udt, currentPoint.udt, polygons));
                        else
                            pieces.Add(new UnitTrackPiece(deviceId, implementId, prevAreaPoint, currentAreaPoint, startTime, previousPoint.udt, polygons));
                    }
                    count = 0;
                }

                if (farEnough)
                {
                    double deltaX = currentAreaPoint.X - prevAreaPoint.X;
                    double deltaY = currentAreaPoint.Y - prevAreaPoint.Y;
                    // A point still too close while working is skipped; its attributes are ORed
                    // into previousPoint so a drain flag is not lost.
                    if (Math.Sqrt(deltaX * deltaX + deltaY * deltaY) < minLength
                        && !previousPoint.attrs.HasFlag(TrackPointAttrs.Drain)
                        && (IsValidPoint(prevAreaPoint, terInfo.bitmapSize) || IsValidPoint(currentAreaPoint, terInfo.bitmapSize))
                        && previousPoint.implements != 0)
                    {
                        if (previousPoint.attrs != currentPoint.attrs)
                            previousPoint.attrs |= currentPoint.attrs;
                        continue;
                    }

                    count = Rebuild_Points(points, count, currentAreaPoint, implements, currentPoint.implements);
                    if (count > 2)
                    {
                        UnitPolygon[] polygons = DrawImplement(points, implements[0], ref prevAngle, ref prevLength, currentAreaPoint, units, terInfo.CutLeftValue, terInfo.CutRightValue);
                        if (polygons.Length != 0)
                            pieces.Add(new UnitTrackPiece(deviceId, implementId, prevAreaPoint, currentAreaPoint, startTime, previousPoint.udt, polygons));
                    }
                    else if (count == 2)
                    {
                        // With only two points DrawArrow sets prevAngle and prevLength from the
                        // first segment, so the next DrawImplement call can measure the turn.
                        DrawArrow(points[0], out prevAngle, out prevLength, currentAreaPoint, units);
                    }

                    prevAreaPoint = currentAreaPoint;
                    // startTime takes the time of the point being left, so the next piece starts
                    // at the beginning of the middle segment.
                    startTime = previousPoint.udt;
                    previousPoint = currentPoint;
                }
                else
                {
                    // Reached only from the working branch, where count is at least 1, so the
                    // merged point's implement mask overwrites the window's last slot.
                    implements[count - 1] = currentPoint.implements;
                }

                if (token.IsCancellationRequested)
                    return pieces;
            }

            // Flushes the last window as straight pieces, timed by the track's final two input
            // points.
            if (count >= 2 && units != null)
            {
                UnitPolygon[] polygons = DrawTracks(implements[0], units, points, terInfo.CutLeftValue, terInfo.CutRightValue);
                pieces.Add(new UnitTrackPiece(deviceId, implementId, points[count - 2], points[count - 1],
                    trackPoints[trackPoints.Count - 2].udt, trackPoints[trackPoints.Count - 1].udt, polygons));
            }

            return pieces;
        }

        /// <summary>
        /// Places the two end edge points perpendicular to the heading: at point (10, 10) with
        /// heading 0 (sin 0, cos 1), LeftWidth 3 and RightWidth 2 give (10, 7) and (10, 12).
        /// </summary>
        private static void SetEndEdgePoints(UnitHelper unit, AreaPoint point, double sin, double cos)
        {
            unit.EndEdgePointsNum = 2;
            unit.EndEdgePoints[0] = new AreaPoint(point.X + sin * unit.LeftWidth, point.Y - cos * unit.LeftWidth);
            unit.EndEdgePoints[1] = new AreaPoint(point.X - sin * unit.RightWidth, point.Y + cos * unit.RightWidth);
        }

        /// <summary>
        /// Adds a point to the window of three: with count below 3 it fills the next slot and
        /// returns count + 1; at 3 it shifts both arrays left, puts the new values last and returns
        /// 3.
        /// </summary>
        private static int Rebuild_Points(AreaPoint[] points, int count, AreaPoint point, int[] implements, int implement)
        {
            if (count >= 3)
            {
                points[0] = points[1];
                points[1] = points[2];
                points[2] = point;
                implements[0] = implements[1];
                implements[1] = implements[2];
                implements[2] = implement;
                return count;
            }

            points[count] = point;
            implements[count] = implement;
            count++;
            return count;
        }

        /// <summary>
        /// Builds polygons for the middle vertex of three points. For each unit with non-zero width
        /// it adds the straight swath of the first segment (first to middle) and a fill for the
        /// turn at middle, built by GetSectorPoints or GetRingPoints. Start and end edge points
        /// stored on each unit carry the swath's edges from one call to the next, so units must be
        /// the same array across a track. Unit i is active when bit i of implements is set;
        /// implements 5 (binary 101) activates units 0 and 2. Inactive units only update their edge
        /// points. prevAngle and prevLength move to the new segment before returning.
        /// </summary>
        private static UnitPolygon[] DrawImplement(AreaPoint[] points, int implements, ref double prevAngle, ref double prevLength, AreaPoint currentPoint,
            UnitHelper[] units, double cutLeft, double cutRight)
        {
            AreaPoint firstPoint = points[0];
            AreaPoint middlePoint = points[1];
            AreaPoint lastPoint = points[2];

            // Squared length, matching prevLength from earlier calls.
            double length = GetSquaredDistance(middlePoint, lastPoint);
            double angle = GetAngle(middlePoint, lastPoint);
            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            // Straight travel gives turn = π and reversing gives 0. Going from heading 0 to π/2
            // gives π + π/2, which is above π and is therefore wrapped to −π/2.
            double turn = Math.PI - (prevAngle - angle);
            if (turn > Math.PI)
                turn -= 2 * Math.PI;

            List<UnitPolygon> result = new List<UnitPolygon>();
            for (int index = 0, mask = 1; index < units.Length; index++, mask <<= 1)
            {
                List<AreaPoint> linePoints = null;
                List<AreaPoint> turnPoints = null;
                UnitHelper unit = units[index];
                if (unit.Width.Equals(0.0))
                    continue;

                bool isActive = (implements & mask) != 0;
                // Nearly straight within 5e-5 radians: the start edge takes the previous end edge
                // with its two points swapped.
                if (Math.Abs(Math.Abs(turn) - Math.PI) < 5e-5)
                {
                    if (isActive)
                        linePoints = GetTrackPolygon(unit, firstPoint, middlePoint, cutLeft, cutRight);
                    unit.StartEdgePointsNum = unit.EndEdgePointsNum;
                    unit.StartEdgePoints[0] = unit.EndEdgePoints[1];
                    unit.StartEdgePoints[1] = unit.EndEdgePoints[0];
                }
                else if (Math.Abs(turn) < 5e-5)
                {
                    if (isActive)
                        linePoints = GetTrackPolygon(unit, firstPoint, middlePoint, cutLeft, cutRight);
                    unit.StartEdgePointsNum = unit.EndEdgePointsNum;
                    unit.StartEdgePoints[0] = unit.EndEdgePoints[0];
                    unit.StartEdgePoints[1] = unit.EndEdgePoints[1];
                }
                else
                {
                    double halfTurn = turn / 2;
                    double bisector = angle - halfTurn;
                    double innerWidth, outerWidth, innerOffset;
                    if (turn >= 0)
                    {
                        innerWidth = unit.LeftWidth;
                        outerWidth = unit.RightWidth;
                        innerOffset = unit.LeftWidth;
                    }
                    else
                    {
                        innerWidth = unit.RightWidth;
                        outerWidth = unit.LeftWidth;
                        innerOffset = unit.RightWidth;
                        halfTurn = -halfTurn;
                    }

                    // Distance from the vertex to the inner corner along the bisector: inner width
                    // 3 with a half turn of π/6 gives 3 / 0.5 = 6.
                    double cornerDistance = innerWidth / Math.Sin(halfTurn);
                    double minLength = prevLength < length ? prevLength : length;
                    double bisectorSin = Math.Sin(bisector);
                    double bisectorCos = Math.Cos(bisector);
                    AreaPoint cornerPoint = new AreaPoint(middlePoint.X + cornerDistance * bisectorCos, middlePoint.Y + cornerDistance * bisectorSin);
                    AreaPoint innerPoint = new AreaPoint(middlePoint.X, middlePoint.Y);
                    // prevLength and length are squared, so the shorter neighbouring segment is
                    // compared with cornerDistance² − innerOffset. A short segment or a half turn
                    // of at least π/4 counts as a sharp corner.
                    bool isShort = minLength > cornerDistance * cornerDistance - innerOffset;
                    bool sharpCorner = isShort || halfTurn >= Math.PI / 4;

                    // For a sharp corner the comparisons of Width / 2 and LeftWidth2 or
                    // RightWidth2 with ±Offset decide whether the inner point moves off the vertex
                    // and whether the end edge keeps three points (corner, inner, outer) or two.
                    if (sharpCorner)
                    {
                        if (turn >= 0)
                        {
                            if (unit.LeftWidth2 / 2 < -unit.Offset)
                            {
                                double distance = unit.RightWidth / Math.Sin(halfTurn);
                                innerPoint = new AreaPoint(middlePoint.X - distance * bisectorCos, middlePoint.Y - distance * bisectorSin);
                            }
                            if (unit.Width / 2 > unit.Offset)
                            {
                                unit.EndEdgePointsNum = 3;
                                unit.EndEdgePoints[0] = cornerPoint;
                                unit.EndEdgePoints[2] = unit.EndEdgePoints[1];
                                unit.EndEdgePoints[1] = innerPoint;
                                if (unit.Width / 2 < -unit.Offset)
                                    unit.EndEdgePointsNum = 2;
                            }
                        }
                        else
                        {
                            if (unit.RightWidth2 / 2 < unit.Offset)
                            {
                                double distance = unit.LeftWidth / Math.Sin(halfTurn);
                                innerPoint = new AreaPoint(middlePoint.X - distance * bisectorCos, middlePoint.Y - distance * bisectorSin);
                            }
                            if (unit.Width / 2 > -unit.Offset)
                            {
                                unit.EndEdgePointsNum = 3;
                                unit.EndEdgePoints[2] = cornerPoint;
                                unit.EndEdgePoints[1] = innerPoint;
                                if (unit.Width / 2 < unit.Offset)
                                {
                                    unit.StartEdgePointsNum = 2;
                                    unit.EndEdgePoints[1] = unit.EndEdgePoints[2];
                                    unit.EndEdgePoints[0] = innerPoint;
                                }
                            }
                        }
                    }

                    // Order matters: GetTrackPolygon gets the unit after the sharp-corner branch
                    // has rewritten EndEdgePoints.
                    if (isActive)
                        linePoints = GetTrackPolygon(unit, firstPoint, middlePoint, cutLeft, cutRight);

                    // corner[0] is the pivot or inner point; corner[1] and corner[2] bound the
                    // fill; corner[3] is used only by the ring fill.
                    AreaPoint[] corner = new AreaPoint[4];
                    corner[0] = innerPoint;
                    if (sharpCorner)
                    {
                        unit.StartEdgePointsNum = 3;
                        if (turn >= 0)
                        {
                            if (unit.Width / 2 > unit.Offset)
                            {
                                unit.StartEdgePoints[0] = new AreaPoint(middlePoint.X - sin * unit.RightWidth, middlePoint.Y + cos * unit.RightWidth);
                                unit.StartEdgePoints[2] = cornerPoint;
                                corner[1] = unit.StartEdgePoints[0];
                                corner[2] = unit.EndEdgePoints[2];
                                unit.StartEdgePoints[1] = innerPoint;
                                if (unit.Width / 2 < -unit.Offset)
                                {
                                    unit.StartEdgePointsNum = 2;
                                    unit.StartEdgePoints[1] = cornerPoint;
                                    unit.StartEdgePoints[0] = innerPoint;
                                }
                                else
                                {
                                    turnPoints = GetSectorPoints(corner, middlePoint, prevAngle, turn, outerWidth, outerWidth, unit, cutLeft, cutRight);
                                }
                            }
                            else
                            {
                                unit.StartEdgePointsNum = 2;
                                unit.StartEdgePoints[1] = new AreaPoint(middlePoint.X + sin * unit.LeftWidth, middlePoint.Y - cos * unit.LeftWidth);
                                unit.StartEdgePoints[0] = new AreaPoint(middlePoint.X - sin * unit.RightWidth, middlePoint.Y + cos * unit.RightWidth);
                                corner[0] = unit.EndEdgePoints[0];
                                corner[1] = unit.EndEdgePoints[1];
                                corner[2] = unit.StartEdgePoints[1];
                                corner[3] = unit.StartEdgePoints[0];
                                turnPoints = GetRingPoints(middlePoint, corner, prevAngle, turn, -innerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                        }
                        else
                        {
                            if (unit.Width / 2 > -unit.Offset)
                            {
                                unit.StartEdgePoints[0] = cornerPoint;
                                unit.StartEdgePoints[2] = new AreaPoint(middlePoint.X + sin * unit.LeftWidth, middlePoint.Y - cos * unit.LeftWidth);
                                corner[1] = unit.EndEdgePoints[0];
                                corner[2] = unit.StartEdgePoints[2];
                                unit.StartEdgePoints[1] = innerPoint;
                                if (unit.Width / 2 < unit.Offset)
                                {
                                    unit.StartEdgePointsNum = 2;
                                    unit.StartEdgePoints[0] = cornerPoint;
                                    unit.StartEdgePoints[1] = unit.EndEdgePoints[0];
                                }
                                else
                                {
                                    turnPoints = GetSectorPoints(corner, middlePoint, prevAngle, turn, outerWidth, outerWidth, unit, cutLeft, cutRight);
                                }
                            }
                            else
                            {
                                unit.StartEdgePointsNum = 2;
                                unit.StartEdgePoints[1] = new AreaPoint(middlePoint.X + sin * unit.LeftWidth, middlePoint.Y - cos * unit.LeftWidth);
                                unit.StartEdgePoints[0] = new AreaPoint(middlePoint.X - sin * unit.RightWidth, middlePoint.Y + cos * unit.RightWidth);
                                corner[0] = unit.EndEdgePoints[0];
                                corner[1] = unit.EndEdgePoints[1];
                                corner[2] = unit.StartEdgePoints[1];
                                corner[3] = unit.StartEdgePoints[0];
                                turnPoints = GetRingPoints(middlePoint, corner, prevAngle, turn, innerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                        }
                    }
                    else
                    {
                        // Gentle corner: the new start edge is perpendicular to the new heading at
                        // the middle point, and the fill joins the old end edge to it.
                        unit.StartEdgePointsNum = 2;
                        unit.StartEdgePoints[1] = new AreaPoint(middlePoint.X + sin * unit.LeftWidth, middlePoint.Y - cos * unit.LeftWidth);
                        unit.StartEdgePoints[0] = new AreaPoint(middlePoint.X - sin * unit.RightWidth, middlePoint.Y + cos * unit.RightWidth);
                        // Turns of at least π/2 in either direction use a sector of inner-width
                        // radius, starting half a circle from prevAngle.
                        if (turn >= Math.PI / 2)
                        {
                            corner[1] = unit.StartEdgePoints[1];
                            corner[2] = unit.EndEdgePoints[0];
                            turnPoints = GetSectorPoints(corner, middlePoint, prevAngle + Math.PI, turn, innerWidth, innerWidth, unit, cutLeft, cutRight);
                        }
                        else if (turn <= -Math.PI / 2)
                        {
                            corner[1] = unit.EndEdgePoints[1];
                            corner[2] = unit.StartEdgePoints[0];
                            turnPoints = GetSectorPoints(corner, middlePoint, prevAngle + Math.PI, turn, innerWidth, innerWidth, unit, cutLeft, cutRight);
                        }
                        else if (turn > 0)
                        {
                            corner[0] = unit.EndEdgePoints[0];
                            corner[1] = unit.EndEdgePoints[1];
                            corner[2] = unit.StartEdgePoints[1];
                            corner[3] = unit.StartEdgePoints[0];
                            if (unit.Width / 2 < unit.Offset)
                            {
                                turnPoints = GetRingPoints(middlePoint, corner, prevAngle, turn, innerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                            else if (unit.Width / 2 > -unit.Offset)
                            {
                                corner[0] = innerPoint;
                                corner[1] = unit.StartEdgePoints[0];
                                corner[2] = unit.EndEdgePoints[1];
                                turnPoints = GetSectorPoints(corner, middlePoint, prevAngle, turn, outerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                        }
                        else
                        {
                            corner[0] = unit.EndEdgePoints[0];
                            corner[1] = unit.EndEdgePoints[1];
                            corner[2] = unit.StartEdgePoints[1];
                            corner[3] = unit.StartEdgePoints[0];
                            if (unit.Width / 2 < -unit.Offset)
                            {
                                turnPoints = GetRingPoints(middlePoint, corner, prevAngle, turn, innerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                            else if (unit.Width / 2 > unit.Offset)
                            {
                                corner[0] = innerPoint;
                                corner[1] = unit.EndEdgePoints[0];
                                turnPoints = GetSectorPoints(corner, middlePoint, prevAngle, turn, outerWidth, outerWidth, unit, cutLeft, cutRight);
                            }
                        }
                    }
                }

                // Inactive units produce no polygons, but their edge points are still carried
                // forward above.
                if (linePoints != null && isActive)
                    result.Add(new UnitPolygon(linePoints, unit.GetColor()));
                if (turnPoints != null && isActive)
                    result.Add(new UnitPolygon(turnPoints, unit.GetColor()));

                // End edge at currentPoint along the new heading, ready as the previous edge for
                // the next call.
                SetEndEdgePoints(unit, currentPoint, sin, cos);
            }

            prevAngle = angle;
            prevLength = length;
            return result.ToArray();
        }

        /// <summary>
        /// Fan polygon around corner[0]: the pivot, one boundary point, the interior arc points at
        /// radius, then the other boundary point. The turn becomes a sweep: π − turn for a positive
        /// turn and −π − turn for a negative one. A turn of 2.5 gives a sweep of about 0.642,
        /// ceil(0.642 / ArcStep) = 4 steps and 3 interior arc points. The sign of the sweep selects
        /// which of corner[1] and corner[2] comes first. Every point goes through
        /// CalculatePointCoordinates with the cut values.
        /// </summary>
        private static List<AreaPoint> GetSectorPoints(AreaPoint[] corner, AreaPoint center, double startAngle, double turn, double radius,
            double radius2, Unit unit, double cutLeft, double cutRight)
        {
            List<AreaPoint> result = new List<AreaPoint>();
            if (turn >= 0)
            {
                startAngle += Math.PI / 2;
                turn = Math.PI - turn;
            }
            else
            {
                startAngle -= Math.PI / 2;
                turn = -Math.PI - turn;
            }

            double steps = turn / ArcStep;
            if (steps < 0)
                steps = -steps;
            int stepCount = Convert.ToInt32(Math.Ceiling(steps));

            int from = turn >= 0 ? 2 : 1;
            int to = turn >= 0 ? 1 : 2;

            result.Add(corner[0].CalculatePointCoordinates(center, cutLeft, cutRight));
            result.Add(corner[from].CalculatePointCoordinates(center, cutLeft, cutRight));
            for (int step = 1; step < stepCount; step++)
            {
                double stepAngle = startAngle - turn * step / stepCount;
                double sin = Math.Sin(stepAngle + Math.PI / 2);
                double cos = Math.Cos(stepAngle + Math.PI / 2);
                AreaPoint arcPoint = new AreaPoint(corner[0].X + sin * radius, corner[0].Y - cos * radius);
                result.Add(arcPoint.CalculatePointCoordinates(center, cutLeft, cutRight));
            }
            result.Add(corner[to].CalculatePointCoordinates(center, cutLeft, cutRight));

            return result;
        }

        /// <summary>
        /// Ring segment around center between two radii. Outer arc points are appended and inner
        /// arc points prepended, so the list runs backwards along the inner arc and forwards along
        /// the outer one and closes into one polygon. A negative sweep swaps the corner indices.
        /// Because the inner radius is taken as an absolute value, a negative innerRadius gives the
        /// same ring.
        /// </summary>
        private static List<AreaPoint> GetRingPoints(AreaPoint center, AreaPoint[] corner, double startAngle, double turn, double innerRadius,
            double outerRadius, Unit unit, double cutLeft, double cutRight)
        {
            List<AreaPoint> result = new List<AreaPoint>();
            if (turn >= 0)
            {
                startAngle += Math.PI / 2;
                turn = Math.PI - turn;
            }
            else
            {
                startAngle -= Math.PI / 2;
                turn = -Math.PI - turn;
            }

            double steps = turn / ArcStep;
            if (steps < 0)
                steps = -steps;
            int stepCount = Convert.ToInt32(Math.Ceiling(steps));

            int first = 0;
            int second = 1;
            int third = 2;
            int fourth = 3;
            if (turn < 0)
            {
                first = 1;
                second = 0;
                third = 3;
                fourth = 2;
            }

            result.Add(corner[first].CalculatePointCoordinates(center, cutLeft, cutRight));
            result.Add(corner[second].CalculatePointCoordinates(center, cutLeft, cutRight));
            for (int step = 1; step < stepCount; step++)
            {
                double stepAngle = startAngle - turn * step / stepCount;
                double sin = Math.Sin(stepAngle + Math.PI / 2);
                double cos = Math.Cos(stepAngle + Math.PI / 2);
                AreaPoint innerPoint = new AreaPoint(center.X + sin * Math.Abs(innerRadius), center.Y - cos * Math.Abs(innerRadius));
                result.Insert(0, innerPoint.CalculatePointCoordinates(center, cutLeft, cutRight));
                AreaPoint outerPoint = new AreaPoint(center.X + sin * outerRadius, center.Y - cos * outerRadius);
                result.Add(outerPoint.CalculatePointCoordinates(center, cutLeft, cutRight));
            }
            result.Insert(0, corner[third].CalculatePointCoordinates(center, cutLeft, cutRight));
            result.Add(corner[fourth].CalculatePointCoordinates(center, cutLeft, cutRight));

            return result;
        }

        /// <summary>
        /// Straight swath polygons for the window's last segment: points 0 to 1 when the third slot
        /// is null, otherwise points 1 to 2, for every unit whose bit is set in implements.
        /// </summary>
        private static UnitPolygon[] DrawTracks(int implements, UnitHelper[] units, AreaPoint[] points, double cutLeft, double cutRight)
        {
            List<UnitPolygon> result = new List<UnitPolygon>();
            int startIndex, endIndex;
            if (points[2] is null)
            {
                startIndex = 0;
                endIndex = 1;
            }
            else
            {
                startIndex = 1;
                endIndex = 2;
            }

            for (int index = 0, mask = 1; index < units.Length; index++, mask <<= 1)
            {
                UnitHelper unit = units[index];
                if ((implements & mask) != 0)
                {
                    List<AreaPoint> polygon = GetTrackPolygon(unit, points[startIndex], points[endIndex], cutLeft, cutRight);
                    result.Add(new UnitPolygon(polygon, unit.GetColor()));
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Converts KML points to scaled UTM coordinates and shifts them by Point; the HashSet
        /// keeps only one of any points equal under AreaPoint's equality.
        /// </summary>
        private static AreaPoint[] CreateField(Scale scale, IEnumerable<KML.KMLSinglePoint> field, AreaPoint Point)
        {
            var arrofkml = new HashSet<AreaPoint>();
            foreach (KML.KMLSinglePoint kml in field)
            {
                AreaPoint p = GetScaledUTMCoords(scale, Vac.GetTerParams(kml.Lat), kml.Lng);
                p.Move(Point);

                arrofkml.Add(p);
            }
            return arrofkml.ToArray();
        }

        #region Строительство треугольников

        /// <summary>
        /// Returns true for a drain point or when the squared distance from A to B reaches search.
        /// </summary>
        private static bool IntersectLine(double search, int buffer, AreaPoint A, double angle, double length, AreaPoint B, Unit[] units, TrackPointAttrs attrs)
        {
            bool isDrain = attrs.HasFlag(TrackPointAttrs.Drain);
            if (isDrain)
                return true;

            if (GetSquaredDistance(A, B) >= search)
                return true;

            return false;
        }

        private static double GetSquaredDistance(AreaPoint A, AreaPoint B)
        {
            double deltaX = A.X - B.X;
            double deltaY = A.Y - B.Y;
            return deltaX * deltaX + deltaY * deltaY;
        }

        /// <summary>
        /// Range runs from −π/2 to 3π/2: atan of the slope, plus π when the segment points towards
        /// smaller X. (0, 0) to (−1, 0) gives 0 + π = π, and a vertical segment gives ±π/2.
        /// </summary>
        private static double GetAngle(AreaPoint firstPoint, AreaPoint lastPoint) //slope angle of the segment
        {
            double angle = (firstPoint.X == lastPoint.X) ? ((firstPoint.Y > lastPoint.Y) ? -Math.PI / 2 : Math.PI / 2) : Math.Atan((firstPoint.Y - lastPoint.Y) / (firstPoint.X - lastPoint.X));
            if (firstPoint.X > lastPoint.X)
                angle += Math.PI;

            return angle;
        }

        /// <summary>
        /// Renders a preview of the swath for a polyline. KOEFF drops from 10 in steps of 0.5 until
        /// the work width fits in w/3 − w/10: w 300 and width 9 stop at 7.5, since 9 × 7.5 = 67.5 ≤
        /// 70. The units are rescaled by KOEFF, and every unit is active because the implement mask
        /// is −1. On allocation failure null is returned; otherwise the shared cached bitmap is
        /// returned.
        /// </summary>
        public static Bitmap DrawTrackPreview(AreaPoint[] pointsSource, UnitHelper[] units, int w, int h, int unitIndex)
        {
            AreaPoint[] tempPoints = pointsSource.ToArray();

            double workWidth = ImplementHelper.GetWorkWidth(units, false);
            double KOEFF = 10;
            double maxWidth = w / 3.0 - w / 10.0;
            while (workWidth * KOEFF > maxWidth)
                KOEFF -= 0.5;
            SetUnitsInfo(units, KOEFF);

            List<UnitPolygon> unitPolys = new List<UnitPolygon>();
            double leftWidth = 0;
            double rightWidth = 0;
            int[] Number = new int[3];
            int cnt = 0;
            AreaPoint[] points = new AreaPoint[3];
            // Seeded for safety; the first Rebuild_Points call writes the same point into slot 0.
            points[0] = tempPoints[0];

            foreach (var p in tempPoints)
            {
                cnt = Rebuild_Points(points, cnt, p, Number, -1);
                if (cnt > 2)
                    unitPolys.AddRange(DrawImplement(points, Number[0], ref leftWidth, ref rightWidth, p, units, 0, 0));
                else if (cnt == 2)
                    DrawArrow(points[0], out leftWidth, out rightWidth, p, units);
            }

            if (cnt >= 2)
                unitPolys.AddRange(DrawTracks(Number[0], units, points, 0, 0));

            // The bitmap is reallocated only when the size changes; otherwise the earlier instance
            // is cleared and redrawn.
            if (bmp == null || bmp.Width != w || bmp.Height != h)
                try
                {
                    bmp = new System.Drawing.Bitmap(w, h);
                }
                catch (Exception)
                {
                    return null;
                }

            Graphics graph = System.Drawing.Graphics.FromImage(bmp);
            try
            {
                graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graph.Clear(Color.White);

                var filledPolygons = unitPolys.Where(poly => poly.AreaPoints.Count > 0);
                DrawUnitPolygons(filledPolygons, graph);

                DrawPointsWithoutDrawer(pointsSource, graph);

                // The marker arrow is drawn only for a valid unit index.
                if (unitIndex >= 0 && units != null && unitIndex < units.Length)
                    DrawCurrentUnitArrow(KOEFF, graph, tempPoints, units[unitIndex], h);
            }
            finally
            {
                if (graph != null)
                {
                    graph.Dispose();
                }
            }

            return bmp;
        }


        /// <summary>
        /// Draws small triangles at the top and bottom edges, shifted sideways by the unit's Offset
        /// × KOEFF: the bottom one at points[0].X and the top one at points[3].X, so at least four
        /// points are required.
        /// </summary>
        private static void DrawCurrentUnitArrow(double KOEFF, Graphics graph, AreaPoint[] points, Unit unit, int height)
        {
            double localWidth = unit.Offset * KOEFF;

            double bottomX = points[0].X + localWidth;
            double topX = points[3].X + localWidth;

            AreaPoint[] topArrow = { new AreaPoint(topX - 4, 0), new AreaPoint(topX + 4, 0), new AreaPoint(topX, 6) };
            AreaPoint[] bottomArrow = { new AreaPoint(bottomX - 4, height - 2), new AreaPoint(bottomX, height - 8), new AreaPoint(bottomX + 4, height - 2) };

            graph.FillPolygon(System.Drawing.Brushes.Black, bottomArrow.Select(p => p.ToPointF()).ToArray());
            graph.FillPolygon(System.Drawing.Brushes.Black, topArrow.Select(p => p.ToPointF()).ToArray());
        }

        private static void DrawPointsWithoutDrawer(AreaPoint[] pointsSource, Graphics graph)
        {
            PointF[] pointsToDraw = pointsSource.Select(p => p.ToPointF()).ToArray();
            graph.DrawLines(blackPen, pointsToDraw);
        }

        /// <summary>
        /// One shared brush is recoloured before each polygon fill.
        /// </summary>
        private static void DrawUnitPolygons(IEnumerable<UnitPolygon> filledPolygons, Graphics graph)
        {
            foreach (var poly in filledPolygons)
            {
                singleColorBrush.Color = poly.FillColor;
                graph.FillPolygon(singleColorBrush, poly.GetPointsF());
            }
        }

        #endregion

        /// <summary>
        /// Returns (area, perimeter). A point is treated as a circle: radius 10 gives 314.16 and
        /// 62.83. A polygon's area and perimeter come from UnitPolygon in unscaled UTM units, with
        /// hole areas subtracted and hole perimeters left out. Any other multipoint object gives
        /// (0, line length), and every other object gives (0, 0).
        /// </summary>
        public static Tuple<double, double> CalculateSquarePerimeter(KML.KMLBaseObject kmlObject)
        {
            double length, rad;
            bool bNoPolyline = false;

            KML.KMLPolygon polygon = null;
            KML.KMLPoint point = kmlObject as KML.KMLPoint;

            if (point != null)
            {
                length = 0;
                rad = 0;

                length = Math.PI * point.Radius * point.Radius;
                rad = 2 * Math.PI * point.Radius;

                return new Tuple<double, double>(length, rad);
            }

            if (kmlObject is KML.KMLPolygon)
                polygon = kmlObject as KML.KMLPolygon;
            else if (kmlObject is KML.KMLMultipointObject)
                bNoPolyline = true;
            else
                return new Tuple<double, double>(0, 0);

            var point_info = GetBasicPoints(polygon ?? (KML.KMLMultipointObject)kmlObject);

            // Scale factor 1 keeps the coordinates in plain UTM units.
            Scale scale = new Scale(1, point_info.MidLng * Math.PI / 180);
            if (polygon == null && bNoPolyline)
                return new Tuple<double, double>(0, UnitPolygon.CalculatePerimeterForLine(((KML.KMLMultipointObject)kmlObject).Points.Select(p => GetScaledUTMCoords(scale, Vac.GetTerParams(p.Lat), p.Lng)).ToArray()));

            PolygonData polyData = new PolygonData
            {
                Path = polygon.Points.Select(p => GetScaledUTMCoords(scale, Vac.GetTerParams(p.Lat), p.Lng)).ToArray(),
                Holes = polygon.Holes.Select(hole => hole.Select(p => GetScaledUTMCoords(scale, Vac.GetTerParams(p.Lat), p.Lng)).ToArray()).ToArray()
            };

            var perimeter = UnitPolygon.CalculateSquarePerimeter(polyData.Path);
            length = perimeter.Item1;
            rad = perimeter.Item2;

            AreaPoint[][] holesList = polyData.Holes;
            for (int i = 0; i < holesList.Count(); i++)
            {
                var holePoints = holesList[i];
                length -= UnitPolygon.CalculateArea(holePoints);
            }

            return new Tuple<double, double>(length, rad);
        }

        private partial class ProcessingMetadata
        {
            /// <summary>
            /// Holds the raster parameters computed by GetTerritoryInfo and passed to every later
            /// step; CalculateCutValues runs once all fields are assigned.
            /// </summary>
            public ProcessingMetadata(Scale _scale, Size _bitmapSize, AreaPoint _centerPoint, BasicPoints _techZone,
                BoundsCoordinates _boundsForcoordinates, double _steps)
            {
                Scale = _scale;
                bitmapSize = _bitmapSize;
                centerPoint = _centerPoint;
                techZone = _techZone;
                boundsForcoordinates = _boundsForcoordinates;
                stepFromPixels = _steps;
                CalculateCutValues();
            }

            public Scale Scale { get; private set; }
            public Size bitmapSize { get; private set; }
            public AreaPoint centerPoint { get; private set; }
            public BasicPoints techZone { get; private set; }
            public double stepFromPixels { get; private set; }

            private BoundsCoordinates boundsForcoordinates;

            /// <summary>
            /// Set after construction, once the outer ring and holes have been converted.
            /// </summary>
            public PolygonData ConvertedKmlPoints { get; set; }
            /// <summary>
            /// Passed as cutLeft and cutRight to every polygon builder, which hands them to
            /// CalculatePointCoordinates for each point.
            /// </summary>
            public double CutLeftValue { get; private set; }
            public double CutRightValue { get; private set; }
        }
    }
}
