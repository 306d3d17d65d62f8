/*
 * Turns a sequence of GPS track points into marks on a field's raster. ProcessTrackPoints projects
 * each point, keeps a sliding window of the last three kept points with their implement bit masks,
 * and passes each new segment to ProcessSegmentEdges. That method builds per-unit swath outlines:
 * it calls ConnectSegmentEdges at every vertex to join neighbouring segments at a mitred corner
 * and rasterize the finished one. Angle, squared length and the edge points stored on each
 * UnitHelper carry state from one segment to the next, so points must arrive in track order. Bit
 * patterns threaded through the raster calls decide which pixels get flagged.
 */
using GarraTix;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
#nullable enable

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Returns false when there are no track points or when cancelled, otherwise true. A point
        /// is dropped while the implements keep running and IsCoveredByUnits says so. A break in
        /// the track, or a point with no implements, flushes the pending swath and restarts the
        /// window.
        /// </summary>
        private bool ProcessTrackPoints(ImplementTrackPoints param, AreaAccumulator area, int hei, bool fillGrid, double h, int wid, int imp, int im2, CancellationToken CT, 
            ReportProgress? OnProgress)
        {
            if (param.TrackPoints == null || param.TrackPoints.Length == 0) return false;
            double hHorz = wid * h;
            TrackPoint p0 = param.TrackPoints[0];
            // The low bit of each pattern decides whether a pixel is flagged. compMap has every
            // bit set; routMap has alternating bits.
            uint compMap = 0xFFFFFFFF, routMap = 0xAAAAAAAA;
            AreaPoint[] tp = new AreaPoint[3];
            int[] impN = new int[3];
            double a = 0, d = 0;
            // Six rows, each as long as the matrix height, are shared by every swath test in this
            // run.
            int[][] grid = new int[6][];
            for (int i = 0; i < 6; i++)
                grid[i] = new int[area.Transform.Height];
            AreaPoint p1, p2;
            p1 = ProjectCorner(area.ProjectionScale, ValueMapper.ProjectLatitude(p0.coordinates.latitude), p0.coordinates.longitude);
            p1.Move(area.Origin);
            p1.Coordinates = p0.coordinates;
            tp[0] = p1;
            impN[0] = p0.implements;
            // imp becomes the progress denominator, so the final report below fires only when imp
            // equals im2 + 1 + the number of points.
            imp++;
            // a0 is the travelled distance at which the next ComputeAxisPosition call is due; it
            // starts at 100.
            double a0 = 100, d1 = 0, sum = 0, start, h2, w;
            int d2 = Environment.TickCount;
            // Point 0 already sits in tp[0], so the scan starts at index 1 with one point in the
            // window.
            int num = param.TrackPoints.Length, pointN = 1, lastN = 1;
            TrackPoint point, lastPoint;
            bool add;
            for (; ; )
            {
                if (pointN >= num) break;
                point = param.TrackPoints[pointN];
                p2 = ProjectCorner(area.ProjectionScale, ValueMapper.ProjectLatitude(point.coordinates.latitude), point.coordinates.longitude);
                p2.Move(area.Origin);
                p2.Coordinates = point.coordinates;
                add = true;
                lastPoint = param.TrackPoints[pointN - 1];

                // Coverage is only tested while the previous point continues the track and has
                // some implement on; a and d hold the previous segment's angle and squared length.
                if (!lastPoint.attrs.HasFlag(TrackPointAttrs.NotContinuousTrack) && lastPoint.implements != 0)
                {
                    add = IsCoveredByUnits(hei, tp[lastN - 1], a, d, p2, param.Units);
                }
                else
                {
                    // The swath along the last segment before the break is counted as well.
                    if (lastN >= 2 && param.Units != null)
                        ContainsUnitPoint(grid, impN[lastN - 2], area.Transform, param.Units, lastN == 3 ? tp : new[] { tp[0], tp[1], null }, area.XScale, area.YScale);
                    if (lastN >= 2 && param.Units != null && fillGrid)
                    {
                        compMap = RasterizeEdge(area.Transform.Bytes, tp[lastN - 2], tp[lastN - 1], compMap);
                    }
                    // Emptying the window makes the add below place p2 in tp[0], starting a new
                    // run of segments.
                    lastN = 0;
                    // The gap from p1 to p2 is drawn with the alternating route pattern, not the
                    // solid one.
                    if (fillGrid) routMap = RasterizeEdge(area.Transform.Bytes, p1, p2, routMap);
                }
                if (add)
                {
                    lastN = AppendAreaPoint(tp, lastN, p2, impN, point.implements);
                    // The units' swaths are joined and counted on the field's matrix point by point.
                    if (param.Units != null)
                        ProcessSegmentEdges(grid, tp, impN, ref compMap, ref a, ref d, area.Transform, lastN, p2, param.Units, fillGrid, area.XScale, area.YScale);
                    // sum is the length of the track along kept points only.
                    sum += p1.GetDistance(p2);
                    if (fillGrid)
                    {
                        // For example, with a0 = 100 and sum moving from 80 to 130, start is 30.
                        // ComputeAxisPosition then gets a segment length of 50, and a0 grows by
                        // whatever it returns.
                        start = sum - a0;
                        if (start >= 0) a0 += ComputeAxisPosition(grid, area.Transform.Bytes, sum - d1, start, p1, p2);
                    }
                    p1 = p2;
                    d1 = sum;
                }
                else impN[lastN - 1] = point.implements;
                if (CT.IsCancellationRequested) return false;
                // Progress is reported at most about every 100 ms of TickCount.
                if (Environment.TickCount - d2 > 100)
                {
                    if (OnProgress != null)
                    {
                        // For example, with im2 = 10, pointN = 5 and imp = 40, h2 is 15/40 of h,
                        // added after the fixed 20 plus hHorz.
                        h2 = (double)(im2 + pointN) / imp * h;
                        w = 20 + hHorz + h2;
                        OnProgress((int)w, null);
                    }
                    d2 = Environment.TickCount;
                }
                ++pointN;
            }
            // The swath along the last open segment is counted here, because no later break will
            // flush it.
            if (lastN >= 2 && param.Units != null)
                ContainsUnitPoint(grid, impN[lastN - 2], area.Transform, param.Units, lastN == 3 ? tp : new[] { tp[0], tp[1], null }, area.XScale, area.YScale);
            if (lastN >= 2 && param.Units != null && fillGrid)
            {
                RasterizeEdge(area.Transform.Bytes, tp[lastN - 2], tp[lastN - 1], compMap);
            }
            if (OnProgress is not null && imp == im2 + 1 + num)
            {
                w = 20 + hHorz + h;
                OnProgress((int)w, null);
            }
            return true;
        }
        /// <summary>
        /// Places the start edge at the perpendicular offsets: index 0 on the right width, index 1
        /// on the left width.
        /// </summary>
        private static void ApplyStartEdgePoints(UnitHelper unit, AreaPoint point, double sinGam, double cosGam)
        {
            unit.StartEdgePointsNum = 2;
            unit.StartEdgePoints[0] = new AreaPoint(point.X + cosGam * unit.RightWidth, point.Y + sinGam * unit.RightWidth);
            unit.StartEdgePoints[1] = new AreaPoint(point.X + cosGam * unit.LeftWidth, point.Y + sinGam * unit.LeftWidth);
        }
        /// <summary>
        /// Uses the reverse order of ApplyStartEdgePoints, so start[0], start[1], end[0], end[1]
        /// run right, left, left, right around the strip.
        /// </summary>
        private static void ApplyEndEdgePoints(UnitHelper unit, AreaPoint point, double sinGam, double cosGam)
        {
            unit.EndEdgePointsNum = 2;
            unit.EndEdgePoints[0] = new AreaPoint(point.X + cosGam * unit.LeftWidth, point.Y + sinGam * unit.LeftWidth);
            unit.EndEdgePoints[1] = new AreaPoint(point.X + cosGam * unit.RightWidth, point.Y + sinGam * unit.RightWidth);
        }
        /// <summary>
        /// Returns the new count, which never exceeds 3. When full, the oldest point and mask are
        /// dropped, so [A,B,C] plus D gives [B,C,D].
        /// </summary>
        private static int AppendAreaPoint(IList<AreaPoint> tp, int lastN, AreaPoint point, IList<int> impN, int impB)
        {   // Use up to 3 points
            if (lastN < 3)
            {
                tp[lastN] = point;
                impN[lastN] = impB;
                ++lastN;
            }
            else
            {
                tp[0] = tp[1];
                tp[1] = tp[2];
                tp[2] = point;
                impN[0] = impN[1];
                impN[1] = impN[2];
                impN[2] = impB;
            }
            return lastN;
        }
        /// <summary>
        /// At vertex p1 between p0→p1 and p1→p2, fixes each unit's end edge for p0→p1 and
        /// rasterizes that segment. It then sets the start and end edges of p1→p2 and updates
        /// prevAngle and prevDist2 for the next call.
        /// </summary>
        private bool ConnectSegmentEdges(IList<int[]> grid, IList<AreaPoint> tp, IList<int> impN, ref double prevAngle, ref double prevDist2, Matrix matrix,
            AreaPoint point, IList<UnitHelper> units, double value1, double value2)
        {
            AreaPoint p0 = tp[0], p1 = tp[1], p2 = tp[2];
            double dist2 = SquaredDistance(p1, p2);
            double angle = ComputeAngle(p1, p2);
            double sinGam = Math.Sin(angle + Math.PI / 2), cosGam = Math.Cos(angle + Math.PI / 2);
            // turn is π when the direction does not change and 0 when it reverses. For example,
            // prevAngle 0 and angle π/2 give 3π/2, wrapped to −π/2; prevAngle π/2 and angle 0 give
            // π/2.
            double turn = Math.PI - (prevAngle - angle);
            if (turn > Math.PI) turn -= 2 * Math.PI;
            double half = turn / 2;
            double sinBis = Math.Sin(angle - half), cosBis = Math.Cos(angle - half);
            double minDist2 = prevDist2 < dist2 ? prevDist2 : dist2;
            bool covered = false;
            int flag = 1;
            // Unit i is governed by bit i of the implement mask.
            for (int i = 0; i < units.Count; i++, flag <<= 1)
            {
                UnitHelper unit = units[i];
                if (unit.Width.Equals(0d)) continue;
                // The mask at p0 decides whether the segment that ends at p1 is drawn.
                bool active = (impN[0] & flag) != 0;
                // Going straight on, the old end edge becomes the new start edge with its two
                // points swapped to restore right-then-left order.
                if (turn.Equals(Math.PI))
                {
                    if (active) covered = RasterizeUnitSegment(grid, matrix, unit, p0, p1, value1, value2);
                    unit.StartEdgePointsNum = unit.EndEdgePointsNum;
                    unit.StartEdgePoints[0] = unit.EndEdgePoints[1];
                    unit.StartEdgePoints[1] = unit.EndEdgePoints[0];
                }
                else if (turn.Equals(0d))
                {
                    if (active) covered = RasterizeUnitSegment(grid, matrix, unit, p0, p1, value1, value2);
                    unit.StartEdgePointsNum = unit.EndEdgePointsNum;
                    unit.StartEdgePoints[0] = unit.EndEdgePoints[0];
                    unit.StartEdgePoints[1] = unit.EndEdgePoints[1];
                }
                else
                {
                    double gam = half, w1, w2, w3;
                    // The sign of turn selects which side's widths form the inner corner; the
                    // negative branch also flips gam so sin(gam) keeps the offset on that side.
                    if (turn >= 0)
                    {
                        w1 = -unit.LeftWidth;
                        w2 = -unit.RightWidth;
                        w3 = unit.LeftWidth2;
                    }
                    else
                    {
                        w1 = unit.RightWidth;
                        w2 = unit.LeftWidth;
                        w3 = unit.RightWidth2;
                        gam = -gam;
                    }
                    AreaPoint[] arc = new AreaPoint[4];
                    // len is the distance along the bisector to where the offset line meets it.
                    // For example, turn = π/2 and w1 = −2 give −2/sin(π/4) ≈ −2.83.
                    double len = w1 / Math.Sin(gam);
                    AreaPoint corner = new AreaPoint(p1.X + len * cosBis, p1.Y + len * sinBis);
                    double abs1 = Math.Abs(w1), abs2 = Math.Abs(w2);
                    // For example, abs1 = 3 and abs2 = 1 give ratio 0.5, which places the
                    // interpolated edge point a third of the way from p1 toward the source point.
                    double ratio = abs1 > abs2 ? abs2 / Math.Abs(abs1 - abs2) : abs1 / Math.Abs(abs1 - abs2);
                    // The end edge is bent to the shared corner only when the shorter adjacent
                    // segment, squared, exceeds len² − w3. Otherwise index 2 just copies index 1.
                    bool overlap = minDist2 > len * len - w3;
                    if (overlap)
                    {
                        unit.EndEdgePointsNum = 2;
                        if (turn >= 0)
                        {
                            unit.EndEdgePoints[0] = corner;
                            unit.EndEdgePoints[2] = unit.EndEdgePoints[1];
                        }
                        else unit.EndEdgePoints[2] = unit.EndEdgePoints[1] = corner;
                        // A swath that straddles the track gets a third edge point at the vertex
                        // itself.
                        if (unit.LeftWidth < 0 && unit.RightWidth > 0)
                        {
                            unit.EndEdgePointsNum = 3;
                            unit.EndEdgePoints[1] = p1;
                        }
                        else
                        {
                            int src = 0, dst = 1;
                            if (unit.LeftWidth >= 0 && unit.RightWidth > 0) { src = 1; dst = 0; }
                            // Weighted average of p1 and the source point, using the ratio
                            // computed above.
                            unit.EndEdgePoints[dst] = new AreaPoint((p1.X + ratio * unit.EndEdgePoints[src].X) / (1 + ratio),
                                                                    (p1.Y + ratio * unit.EndEdgePoints[src].Y) / (1 + ratio));
                        }
                    }
                    else unit.EndEdgePoints[2] = unit.EndEdgePoints[1];
                    // The previous segment is drawn only after its end edge has been reshaped for
                    // this corner.
                    if (active) covered = RasterizeUnitSegment(grid, matrix, unit, p0, p1, value1, value2);
                    unit.StartEdgePointsNum = 2;
                    if (turn >= 0)
                    {
                        unit.StartEdgePoints[0] = new AreaPoint(p1.X + cosGam * unit.RightWidth, p1.Y + sinGam * unit.RightWidth);
                        unit.StartEdgePoints[2] = unit.StartEdgePoints[1] = corner;
                        arc[1] = unit.StartEdgePoints[0];
                        arc[2] = unit.EndEdgePoints[2];
                    }
                    else
                    {
                        unit.StartEdgePoints[2] = unit.StartEdgePoints[1] = new AreaPoint(p1.X + cosGam * unit.LeftWidth, p1.Y + sinGam * unit.LeftWidth);
                        unit.StartEdgePoints[0] = corner;
                        arc[1] = unit.EndEdgePoints[0];
                        arc[2] = unit.StartEdgePoints[2];
                    }
                    // The new start edge gets the same straddle or interpolation treatment as the
                    // end edge, and the arc around the corner is collected from those points.
                    if (unit.LeftWidth < 0 && unit.RightWidth > 0)
                    {
                        unit.StartEdgePointsNum = 3;
                        arc[0] = unit.StartEdgePoints[1] = p1;
                    }
                    else
                    {
                        int dst = 0, src = 1;
                        if (unit.LeftWidth >= 0 && unit.RightWidth > 0) { dst = 1; src = 0; }
                        unit.StartEdgePoints[dst] = new AreaPoint((p1.X + ratio * unit.StartEdgePoints[src].X) / (1 + ratio),
                                                                  (p1.Y + ratio * unit.StartEdgePoints[src].Y) / (1 + ratio));
                        arc[0] = unit.StartEdgePoints[0];
                        arc[1] = unit.EndEdgePoints[1];
                        arc[2] = unit.EndEdgePoints[0];
                    }
                    arc[3] = unit.StartEdgePoints[1];
                    // The arc test is skipped when the swath lies entirely on one side of the
                    // track: turn ≥ 0 with both widths non-positive (left negative), or turn < 0
                    // with both widths non-negative (right positive).
                    if (active && !(turn >= 0 && unit.LeftWidth < 0 && unit.RightWidth <= 0) && !(turn < 0 && unit.LeftWidth >= 0 && unit.RightWidth > 0))
                    {
                        if (TestArcCoverage(grid, matrix, p1, arc, prevAngle, turn, abs1, abs2, value1, value2)) covered = true;
                    }
                    // Without overlap the new segment starts from plain perpendicular offsets at
                    // p1, overriding the corner-based start edge.
                    if (!overlap) ApplyStartEdgePoints(unit, p1, sinGam, cosGam);
                }
                // The far end always gets plain offsets at the new point; the next vertex call may
                // reshape it.
                ApplyEndEdgePoints(unit, point, sinGam, cosGam);
            }
            // The next call measures its turn and overlap against this segment.
            prevAngle = angle;
            prevDist2 = dist2;
            return covered;
        }
        /// <summary>
        /// With two points, only the first segment's edges are set up; from three points on, the
        /// corner at tp[1] is joined and, if fillGrid, the segment tp[0]→tp[1] and its vertex are
        /// drawn. Fewer than two points do nothing.
        /// </summary>
        private bool ProcessSegmentEdges(IList<int[]> grid, IList<AreaPoint> tp, IList<int> impN, ref uint compMap, ref double prevAngle, ref double prevDist2, Matrix matrix,
            int lastN, AreaPoint point, IList<UnitHelper> units, bool fillGrid, double value1, double value2)
        {
            bool covered = false;
            if (lastN == 2)
            {
                InitializeSegmentEdges(tp, out prevAngle, out prevDist2, point, units);
            }
            else if (lastN > 2)
            {
                covered = ConnectSegmentEdges(grid, tp, impN, ref prevAngle, ref prevDist2, matrix, point, units, value1, value2);
                if (fillGrid)
                {
                    compMap = RasterizeEdge(matrix.Bytes, tp[0], tp[1], compMap);
                    compMap = MarkAreaPoint(matrix.Bytes, tp[1], compMap);
                }
            }
            return covered;
        }
        /// <summary>
        /// Sets bit 64 of bytes[X,Y] when the pattern's low bit is set and the point is inside the
        /// array. The pattern advances even for off-grid points, which keeps its phase.
        /// </summary>
        private static uint MarkPixelFlag(byte[,] bytes, Point point, uint map, int width, int height)
        {
            if (0 <= point.Y && point.Y < height && 0 <= point.X && point.X < width && (map & 1u) != 0)
                bytes[point.X, point.Y] |= 64;
            return ShiftRightFlag(map);
        }
        /// <summary>
        /// The first array dimension is the width and the second is the height, matching the [X,Y]
        /// indexing.
        /// </summary>
        private static uint MarkAreaPoint(byte[,] bytes, AreaPoint point, uint map)
        {
            return MarkPixelFlag(bytes, point.ToPoint(), map, bytes.GetLength(0), bytes.GetLength(1));
        }
    }
}
