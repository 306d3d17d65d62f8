using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    public partial class ProcessedAreaCalculationHybrid
    {
        /// <summary>
        /// The tracks of the devices' implements over the polygon in the period, as image points, one helper for each.
        /// </summary>
        private List<TrackPointHelper> GetPointsList(Guid polygonId, DeviceTrack[] dt, ProcessingMetadata terInfo, DateTime udtMin,
            DateTime udtMax, CancellationToken token)
        {
            var points = new List<TrackPointHelper>();
            foreach (var device in dt)
            {
                foreach (var track in device.ImplementTracks)
                {
                    if (track.AreaId == polygonId && track.TrackPoints != null)
                    {
                        TrackPoint[] trackPoints = track.TrackPoints.Where(x => x.udt >= udtMin && x.udt <= udtMax).ToArray();
                        if (trackPoints.Length > 0)
                        {
                            var helper = new TrackPointHelper(device.DeviceId, GetImplementUnits(track.ImplementId), track.ImplementId);
                            helper.TrackPointSplits.AddRange(GetTrackPointSplits(trackPoints, terInfo));
                            points.Add(helper);
                        }
                    }

                    if (token.IsCancellationRequested)
                        return points;
                }
            }

            return points;
        }

        /// <summary>
        /// The pieces of the units' track of one implement's track.
        /// </summary>
        private static IEnumerable<UnitTrackPiece> GetPointsList(Guid deviceId, ImplementTrack track, UnitHelper[] units, ProcessingMetadata terInfo,
            CancellationToken token)
        {
            return GetPointsList(deviceId, GetTrackPointSplits(track.TrackPoints, terInfo), track.ImplementId, units, false, terInfo, token);
        }

        /// <summary>
        /// The track points as points of the image (with their coordinates, implements and attributes).
        /// </summary>
        private static List<TrackPointSplit> GetTrackPointSplits(IEnumerable<TrackPoint> trackPoints, ProcessingMetadata terInfo)
        {
            var splits = new List<TrackPointSplit>();
            foreach (TrackPoint point in trackPoints)
            {
                AreaPoint areaPoint = GetScaledUTMCoords(terInfo.Scale, Vac.GetTerParams(point.coordinates.latitude), point.coordinates.longitude);
                areaPoint.Move(terInfo.centerPoint);
                areaPoint.Coordinates = point.coordinates;
                splits.Add(new TrackPointSplit { areaPoint = areaPoint, udt = point.udt, implements = point.implements, attrs = point.attrs });
            }

            return splits;
        }

        /// <summary>
        /// Whether the point is on the image.
        /// </summary>
        private static bool IsValidPoint(AreaPoint point, Size bitmapSize)
        {
            return point.X >= 0 && point.Y >= 0 && point.X < bitmapSize.Width && point.Y < bitmapSize.Height;
        }

        /// <summary>
        /// The edges of the closed outline through the points (an edge of no length is left out).
        /// </summary>
        private static List<Edge> getPoints(Point[] array)
        {
            var edges = new List<Edge>(array.Length);
            for (int i = 0; i < array.Length; i++)
            {
                Point next = array[(i + 1) % array.Length];
                if (array[i] != next)
                    edges.Add(new Edge(array[i], next));
            }

            return edges;
        }

        /// <summary>
        /// Puts into cutLine, in order, where the line of the image (at scan's Y) crosses the outline's edges: the pairs
        /// of them bound the pieces of the line inside. An edge holds its upper end and not its lower one, so a vertex
        /// is crossed once.
        /// </summary>
        private static void SetLine(ref Edge scan, List<Edge> edges, List<int> cutLine)
        {
            cutLine.Clear();
            int y = scan.StartPoint.Y;
            foreach (Edge e in edges)
            {
                int y1 = e.StartPoint.Y;
                int y2 = e.EndPoint.Y;
                if ((y1 <= y && y < y2) || (y2 <= y && y < y1))
                {
                    Edge edge = e;
                    cutLine.Add(edge.IntersectsWith(ref scan).Value);
                }
            }

            cutLine.Sort();
        }

        /// <summary>
        /// Fills the outline's inside on the image with the drawing of the object, counting into area.
        /// </summary>
        private static void FillObject(Matrix matrix, IList<AreaPoint> outline, DrawingObject drawingObject, Area area, List<int> cutLine)
        {
            if (outline == null || outline.Count < 3)
                return;

            Point[] array = outline.Select(p => p.ToPoint()).ToArray();
            List<Edge> edges = getPoints(array);
            if (edges.Count < 3)
                return;

            Action<int, int, int, Matrix, Area> drawFacet = GetDrawFacetAction(drawingObject);
            int yTop = Math.Max(array.Min(p => p.Y), 0);
            int yBottom = Math.Min(array.Max(p => p.Y), matrix.height);
            Edge scan = new Edge(array.Min(p => p.X) - 1, yTop, array.Max(p => p.X) + 1, yTop);

            for (int y = yTop; y < yBottom; y++)
            {
                scan.StartPoint.Y = y;
                scan.EndPoint.Y = y;
                SetLine(ref scan, edges, cutLine);

                for (int i = 0; i + 1 < cutLine.Count; i += 2)
                {
                    int left = Math.Max(cutLine[i], 0);
                    int right = Math.Min(cutLine[i + 1], matrix.width);
                    if (left < right)
                        drawFacet(left, right, y, matrix, area);
                }
            }
        }

        /// <summary>
        /// The image of the polygon's processing: the polygon less its holes, the earlier passes over it (pointsToRedraw),
        /// then the passes of the period, each piece given its own area. The image's area counts only the period's passes
        /// (a pixel an earlier pass covered counts as overlapped).
        /// </summary>
        private static Matrix PerformProccessing(Size bitmapSize, PolygonData polygon, UnitTrackPiece[] pointsToRedraw, UnitTrackPiece[] pointsToModify,
            CancellationToken token, ReportProgress reportProgress, List<int> cutLine)
        {
            var matrix = new Matrix(bitmapSize);
            var polygonArea = new Area();
            FillObject(matrix, polygon.Path, DrawingObject.Polygon, polygonArea, cutLine);
            foreach (AreaPoint[] hole in polygon.Holes)
                FillObject(matrix, hole, DrawingObject.Hole, polygonArea, cutLine);

            var earlierArea = new Area();
            foreach (UnitTrackPiece piece in pointsToRedraw)
            {
                if (piece.Polygons == null)
                    continue;
                foreach (IUnitPolygon unitPolygon in piece.Polygons)
                    FillObject(matrix, unitPolygon.AreaPoints, DrawingObject.Track, earlierArea, cutLine);
                if (token.IsCancellationRequested)
                    return matrix;
            }

            matrix.area.Complete = 0;
            matrix.area.Overlap = 0;
            matrix.area.FullOverlap = 0;
            matrix.area.MaxOverlapDepth = 0;

            for (int index = 0; index < pointsToModify.Length; index++)
            {
                UnitTrackPiece piece = pointsToModify[index];
                piece.Area = new Area();
                if (piece.Polygons != null)
                    foreach (IUnitPolygon unitPolygon in piece.Polygons)
                        FillObject(matrix, unitPolygon.AreaPoints, DrawingObject.Track, piece.Area, cutLine);

                reportProgress?.Invoke((index + 1) * 100 / pointsToModify.Length);
                if (token.IsCancellationRequested)
                    return matrix;
            }

            return matrix;
        }

        /// <summary>
        /// The outline the unit covers from the first point to the second: its edge at the first point (right, then left
        /// side, as the turn before left it) and at the second (left, then right side), each point given its coordinates
        /// from the track point it stands at.
        /// </summary>
        private static List<AreaPoint> GetTrackPolygon(UnitHelper unit, AreaPoint firstPoint, AreaPoint secondPoint, double cutLeft, double cutRight)
        {
            var polygon = new List<AreaPoint>(unit.StartEdgePointsNum + unit.EndEdgePointsNum);
            for (int i = 0; i < unit.StartEdgePointsNum; i++)
                polygon.Add(unit.StartEdgePoints[i].CalculatePointCoordinates(firstPoint, cutLeft, cutRight));
            for (int i = 0; i < unit.EndEdgePointsNum; i++)
                polygon.Add(unit.EndEdgePoints[i].CalculatePointCoordinates(secondPoint, cutLeft, cutRight));
            return polygon;
        }

        /// <summary>
        /// Starts the units' track on its first segment: the angle and (squared) length of the segment, and each unit's
        /// edges across it at both ends.
        /// </summary>
        private static void DrawArrow(AreaPoint firstPoint, out double angle, out double length, AreaPoint secondPoint, UnitHelper[] units)
        {
            angle = GetAngle(firstPoint, secondPoint);
            length = GetSquaredDistance(firstPoint, secondPoint);
            if (units == null)
                return;

            double sin = Math.Sin(angle);
            double cos = Math.Cos(angle);
            foreach (UnitHelper unit in units)
            {
                unit.StartEdgePointsNum = 2;
                unit.StartEdgePoints[0] = new AreaPoint(firstPoint.X - sin * unit.RightWidth, firstPoint.Y + cos * unit.RightWidth);
                unit.StartEdgePoints[1] = new AreaPoint(firstPoint.X + sin * unit.LeftWidth, firstPoint.Y - cos * unit.LeftWidth);
                SetEndEdgePoints(unit, secondPoint, sin, cos);
            }
        }

        private partial class ProcessingMetadata
        {
            /// <summary>
            /// The degrees of latitude (CutLeftValue) and of longitude (CutRightValue) a pixel of the image spans: the
            /// polygon's bounds in degrees over their size on the image (the bounds less the margin added round them).
            /// </summary>
            private void CalculateCutValues()
            {
                double margin = 2 * Math.Floor(stepFromPixels);
                double height = boundsForcoordinates.Ty - boundsForcoordinates.By - margin;
                double width = boundsForcoordinates.Rx - boundsForcoordinates.Lx - margin;
                CutLeftValue = height > 0 ? (techZone.MaxLat - techZone.MinLat) / height : 0;
                CutRightValue = width > 0 ? (techZone.MaxLng - techZone.MinLng) / width : 0;
            }
        }
    }
}
