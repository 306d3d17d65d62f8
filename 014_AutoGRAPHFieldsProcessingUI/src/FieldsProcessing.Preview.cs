/*
 * Draws a grayscale preview bitmap of a track and the widths of its units, and splits a track's
 * samples into per-implement, per-field segments. DrawTrackPreview shrinks the pixel scale until
 * the widest unit fits, then feeds each point through the edge helpers, which write x positions
 * into per-row contour arrays and set pixels in a byte matrix that becomes the bitmap.
 * RasterizeLine is the scanline step behind those contours, and IsCoveredByUnits and ComputeAngle
 * give the angle and distance tests. BuildTrackPoints walks the sample arrays in order, picks an
 * implement for each sample and groups runs into ImplementTrackPoints, recording each field's
 * first and last sample time in the caller's dictionary.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Units may be null; the bitmap is then returned right after the point loop, without the
        /// unit overlay or marker. A non-negative unitIndex must index into units.
        /// </summary>
        public System.Drawing.Bitmap DrawTrackPreview(
            AreaPoint[] points, List<UnitHelper> units, int w, int h, int unitIndex, uint penMask)
        {
            // A one-element array keeps the running maximum of LeftWidth, starting at zero, so
            // unit widths of zero or less leave it at zero.
            var widths = new double[1];
            foreach (var width in (units ?? new List<UnitHelper>()).Select(u => u.LeftWidth).Where(x => x > widths[0]))
                widths[0] = width;


            double unit_width = 10;


            // Scale example: w = 300 gives a limit of 100 - 30 = 70; a widest unit of 8 steps
            // unit_width 10 → 9.5 → 9 → 8.5, since 8 × 8.5 = 68 is the first product within 70.
            var unit_max_width = w / 3.0 - w / 10.0;
            while (widths[0] * unit_width > unit_max_width) unit_width -= 0.5;

            if (units != null)
                ApplyUnitWidths(units, unit_width);


            // Every pixel starts at 128, a mid-gray background that the drawing steps then
            // overwrite.
            var boolMatr = new Matrix(new byte[w, h]);
            for (int i = 0; i < w; i++)
                for (int j = 0; j < h; j++)
                    boolMatr.Bytes[i, j] = 128;



            // Six per-row buffers of length h; RasterizeLine writes its x values into entries 0
            // and 1 of such a buffer.
            var contour = new int[6][];
            for (int i = 0; i < 6; i++) contour[i] = new int[h];


            var areaOfField = 0.0;
            var trackLength = 0.0;
            var vector = new int[3];
            var count = 0;

            for (int p = 0; p < points.Length; p++)
            {
                var pt1 = points[p];
                // count is the running number of appended points; the later steps use points[count
                // - 2] and points[count - 1] as the last segment.
                count = AppendAreaPoint(points, count, pt1, vector, -1);
                ProcessSegmentEdges(contour, points, vector, ref penMask, ref areaOfField, ref trackLength, boolMatr, count, pt1, units ?? new List<UnitHelper>(), true, 0d, 0d);
            }

            if (units == null)
                return boolMatr.GetBmp8();

            // With fewer than two appended points there is no final segment to draw.
            if (count >= 2)
            {
                ContainsUnitPoint(contour, vector[0], boolMatr, units, new AreaPoint[3], 0d, 0d);
                RasterizeEdge(boolMatr.Bytes, points[count - 2], points[count - 1], penMask);
            }

            if (unitIndex >= 0)
                DrawUnitMarker(contour, unit_width, boolMatr.Bytes, points, units[unitIndex], h);

            return boolMatr.GetBmp8();
        }


        /// <summary>
        /// Needs at least four points, because the two marker positions come from points[0] and
        /// points[3].
        /// </summary>
        private static void DrawUnitMarker(
            IList<int[]> contour, double unit_length_2, byte[,] canBlackCarbtiridge,
            IList<AreaPoint> points, Unit unit, int h)
        {
            var off = unit.Offset * unit_length_2;

            var x1 = points[0].X + off;
            var x2 = points[3].X + off;

            // The lower triangle rests on row h with its tip 6 pixels up; the upper one rests on
            // row 0 with its tip at row 6. Both are 8 pixels wide.
            var lower = new AreaPoint[] { new AreaPoint(x1 - 4d, h), new AreaPoint(x1, h - 6), new AreaPoint(x1 + 4d, h) };
            var upper = new AreaPoint[] { new AreaPoint(x2 - 4d, 0d), new AreaPoint(x2 + 4d, 0d), new AreaPoint(x2, 6d) };

            MarkRasterBits(contour, canBlackCarbtiridge, lower, 3);
            MarkRasterBits(contour, canBlackCarbtiridge, upper, 3);
        }


        /// <summary>
        /// Returns true when any unit's test passes; inside is only ever set to true, never reset.
        /// The sign of the relative angle picks the left or the right widths.
        /// </summary>
        private static bool IsCoveredByUnits(int h, AreaPoint workingPoint, double course, double distLimit, AreaPoint point, IList<UnitHelper> units)
        {
            var distToPoint = SquaredDistance(workingPoint, point);
            var anglea = ComputeAngle(workingPoint, point);
            // The heading is turned into an angle relative to the direction from workingPoint to
            // point. Only values above π are wrapped, by subtracting 2π.
            var angle = Math.PI - (course - anglea);
            if (angle > Math.PI)
                angle -= 2 * Math.PI;

            bool inside = false;
            for (int i = 0; i < units.Count; i++)
            {
                var unit = units[i];
                double width, width2;
                if (angle >= 0)
                {
                    width = unit.LeftWidth;
                    width2 = unit.LeftWidth2;
                }
                else
                {
                    width = unit.RightWidth;
                    width2 = unit.RightWidth2;
                }

                // Both sides of the comparison are squared, because distToPoint is a squared
                // distance. For example, width 2 and h 40 give 20, squared to 400.
                var maxDist = width * h / 4.0;
                maxDist *= maxDist;

                if (distToPoint > maxDist || angle.Equals(Math.PI))
                {
                    inside = true;
                    continue;
                }

                var halfAngle = Math.Abs(angle / 2);
                // Example: angle π/2 gives a half angle of π/4, a radius of width/0.707 and a
                // squared radius of 2·width². With an angle of 0 and a positive width the radius
                // is infinite, so the test below fails.
                var radius = width / Math.Sin(halfAngle);
                if (Math.Min(distLimit, distToPoint) > radius * radius - width2)
                    inside = true;
            }

            return inside;
        }

        private static double SquaredDistance(AreaPoint a, AreaPoint b)
        {
            var dx = a.X - b.X;
            var dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Gives the direction from a to b in radians, in the range -π/2 to 3π/2. For example, a =
        /// (0,0) and b = (-1,0) gives atan(0) + π = π. Equal X values are handled apart so that
        /// atan is never given a division by zero.
        /// </summary>
        private static double ComputeAngle(AreaPoint a, AreaPoint b)
        {
            if (a.X.Equals(b.X))
                return a.Y > b.Y ? -Math.PI / 2 : Math.PI / 2;

            var angle = Math.Atan((a.Y - b.Y) / (a.X - b.X));
            if (a.X > b.X)
                angle += Math.PI;
            return angle;
        }

        /// <summary>
        /// Horizontal edges write nothing. A downward edge (Y increasing) goes into contour[1] and
        /// an upward edge into contour[0], one x per scanline. The end row is dropped by
        /// decrementing the larger Y, so an edge covers its rows up to but not including its end
        /// row. Point is a struct, so those changes stay local.
        /// </summary>
        private static void RasterizeLine(int height, IList<int[]> contour, Point p0, Point p1)
        {
            if (p0.Y == p1.Y)
                return;

            int dy, direction;
            int[] buffer;

            if (p0.Y < p1.Y)
            {
                dy = p1.Y - p0.Y;
                p1.Y--;
                buffer = contour[1];
                direction = 1;
            }
            else
            {
                dy = p0.Y - p1.Y;
                p0.Y--;
                buffer = contour[0];
                direction = -1;
            }

            int x, y, yEnd, width;

            // The walk always starts at the endpoint with the smaller X, so x only increases. When
            // that endpoint is p1, the vertical direction is flipped.
            if (p0.X < p1.X)
            {
                width = p1.X - p0.X;
                x = p0.X;
                y = p0.Y;
                yEnd = p1.Y;
            }
            else
            {
                width = p0.X - p1.X;
                x = p1.X;
                y = p1.Y;
                yEnd = p0.Y;
                direction = -direction;
            }

            // Shallow edge: x moves several pixels per row. Trace p0 = (0,0), p1 = (10,2): dy 2,
            // width 10, doubled to 20 and 4, step 5, stepError 20, d starts at 0 and x at 2. Row 0
            // gets x 2 and row 1 gets x 7, about where the line crosses each row's centre.
            if (dy < width)
            {
                var d = dy - width;
                width <<= 1;
                dy <<= 1;
                var step = width / dy;
                var stepError = width - width % dy;
                d += (step >> 1) * dy;
                x += step >> 1;
                if (d < 0)
                {
                    x++;
                    d += dy;
                }

                // Rows outside 0..height-1 are still stepped through, but nothing is written for
                // them.
                if (y >= 0 && y < height)
                    buffer[y] = x;

                while (y != yEnd)
                {
                    y += direction;
                    x += step;
                    d -= width;
                    if ((d = d + stepError) < 0)
                    {
                        x++;
                        d += dy;
                    }

                    if (y >= 0 && y < height)
                        buffer[y] = x;
                }

                return;
            }

            // Steep edge: the usual Bresenham error term with doubled values, so x grows by at
            // most 1 per row.
            var e = width - dy;
            width = width << 1;
            dy = dy << 1;

            if (y >= 0 && y < height)
                buffer[y] = x;

            while (y != yEnd)
            {
                y += direction;

                if ((e = e + width) > 0)
                {
                    x++;
                    e -= dy;
                }

                if (y >= 0 && y < height)
                    buffer[y] = x;
            }
        }


        //Вернуть ссылки на массив
        private static Guid[] GetTabularGuids(DataArrays data)
        {
            // Returns the tabular array only when the named parameter exists and returns GEOZONES.
            // Otherwise it returns null, and the as-cast also gives null if the entry is not a
            // Guid array.
            var prmInfo = DevPrmsGroupInfo.getPrmInfoByName("#ИмплементГФ", data, out var group);
            if (prmInfo != null && prmInfo.returnType == ReturnType.GEOZONES)
                return data.tabular[prmInfo.creationIndex] as Guid[];
            return null;
        }


        private KML.KMLPolygon GetKmlPolygon(Guid obj)
        {
            var info = shell.GetElementNodeInfo(ElementType.FIELD, obj);
            // Null when the shell has no field node for obj, or when the KML object is not a
            // polygon.
            return info == null ? null : ((GarraTix.UI.IZennoDor)shell).GetKMLObjectWithOutStyle(info, default(ElementType)) as KML.KMLPolygon;
        }



        internal IEnumerable<AreaInfo> EnumerateAreaInfos(Guid[] objPelrimex, Guid[] portionPelrimex, ReportTimeSpan extPeriod, SourceType type, System.Threading.CancellationToken cancellationToken)
        {
            var res = FieldsComputing(objPelrimex, portionPelrimex, extPeriod, type, ElementType.FIELD, 1, false, cancellationToken, null);

            // The Select is deferred, so BuildAreaInfo runs only as the caller enumerates.
            return res.Select(SelectorCache.Instance.BuildAreaInfo);
        }

        /// <summary>
        /// Also writes into fieldsGuidToParams: for each field guid met, the span runs from its
        /// first sample time to its latest one.
        /// </summary>
        private static ImplementTrackPoints[] BuildTrackPoints(
            IZennoDor shell, DataArrays data, Guid trackId, ReportTimeSpan extPeriod, HandlerArrays gis, IDictionary<Guid, ReportTimeSpan> fieldsGuidToParams)
        {
            var dictTime = BuildTimeSpanMap(shell, trackId, extPeriod);

            var overmap = new Dictionary<Guid, ImplementTrackPoints>();

            var tz = data.computeInfo.initInfo.timeZoneInfo;
            var implPelrimex = GetTabularGuids(data);
            var fieldPelrimex = data.gfRaw.GetLength(1);
            // Slot 0 is never filled, because new segments are stored at ++l2. Each sample
            // advances l2 at most once, so indices stay within fieldPelrimex.
            var result = new ImplementTrackPoints[fieldPelrimex + 1];
            // l2 is the index of the open segment. flag is the last index whose filtration value
            // was NoFiltration.
            for (int i = 0, l2 = 0, flag = 0; i < fieldPelrimex; i++)
            {
                var startTime = data.udt[i];
                var objTemp = data.gfRaw[0, i];

                // A sample with no field closes the open segment and moves l2 on. The end time is
                // taken from the first NoFiltration sample at or after i, if there is one.
                if (objTemp == Guid.Empty)
                {
                    var res = result[l2];

                    if (res != null)
                    {
                        var j = i;
                        if (data.llf.Length > j)
                        {
                            var indexOf = Array.IndexOf(data.llf, CrdFiltration.NoFiltration, j);
                            if (indexOf >= 0)
                                j = indexOf;
                        }

                        res.SetEndTime(data.udt[j], tz);
                        l2++;
                    }
                }
                else
                {
                    if (!fieldsGuidToParams.TryGetValue(objTemp, out var p))
                        p = new ReportTimeSpan(startTime, startTime);
                    else
                        p.endDateTime = startTime;

                    fieldsGuidToParams[objTemp] = p;

                    var implement = Guid.Empty;

                    // The first entry whose periods contain startTime, bounds included, decides
                    // the implement. If the shell has no device-parameter node for it, the result
                    // is Empty and the tabular guid is used as a fallback.
                    foreach (var pair in dictTime)
                    {
                        var contains = false;
                        foreach (var period in pair.Value)
                        {
                            if (startTime < period.startDateTime || startTime > period.endDateTime)
                                continue;
                            contains = true;
                            break;
                        }

                        if (!contains) continue;

                        implement = shell.GetElementNodeInfo(ElementType.DEVPARAM, pair.Key) == null
                            ? Guid.Empty : pair.Key;
                        break;
                    }

                    if (implement == Guid.Empty)
                        if (implPelrimex != null)
                            implement = implPelrimex[i];

                    // Samples with no implement from either source start or extend no segment.
                    if (implement == Guid.Empty)
                        continue;

                    var ss = result[l2];
                    // The same implement on the same field just extends the open segment's end
                    // time.
                    if (ss != null && ss.ImplementId == implement && ss.GeoFence == objTemp)
                    {
                        ss.SetEndTime(startTime, tz);
                    }
                    else
                    {
                        var startT = startTime;
                        if (ss != null)
                            ss.SetEndTime(startTime, tz);
                        else if (i > 0)
                            startT = data.udt[flag];

                        // Data for an implement already seen is copied from the cached segment
                        // instead of being loaded through the shell again, which is passed as null
                        // here.
                        if (overmap.TryGetValue(implement, out var implementTrackPoints))
                            result[++l2] = new ImplementTrackPoints(implement, startT, startTime, tz, objTemp, null) { Name = implementTrackPoints.Name, Id = implementTrackPoints.Id, Units = implementTrackPoints.Units, Width = implementTrackPoints.Width };
                        else
                        {
                            var overmapImplementProcessing = new ImplementTrackPoints(implement, startT, startTime, tz, objTemp, shell);

                            result[++l2] = overmapImplementProcessing;

                            overmap[implement] = overmapImplementProcessing;
                        }
                    }
                }

                if (data.llf[i] == CrdFiltration.NoFiltration)
                    flag = i;
            }

            // Drops slot 0 and the slots left empty by the l2++ in the no-field branch.
            return result.Where(x => x != null).ToArray();
        }
    }
}
