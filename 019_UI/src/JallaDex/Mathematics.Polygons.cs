// The map module's polygon, line and colour helpers (in no file): written from their callers (the geofence shapes'
// hit tests, the editors' simplify, merge, area and circle-to-polygon commands, the corridor polygon built around a
// line, the track layer's clipping, the image tint). Geographic rings are lists of KML points (Lat, Lng); screen
// rings are PointF arrays or way points (x = longitude, y = latitude). Areas are in square metres, tolerances and
// widths in metres; the union, corridor and simplification are NetTopologySuite's, on a local metric plane.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using GarraTix;
using GeoClasses;
using KML;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Simplify;

namespace JallaDex
{
    /// <summary>A polygon built around a line: its outer ring and holes, or why none was built.</summary>
    internal class PointsPolygone
    {
        internal List<KMLSinglePoint> externalPoints;
        internal List<List<KMLSinglePoint>> internalPoints = new List<List<KMLSinglePoint>>();
        internal eErrorConstructionPolygon messageError;
        internal string strError;
    }

    internal static partial class Mathematics
    {
        /// <summary>Where a point lies against a ring (crossing count; a point on an edge is on the boundary).</summary>
        internal static ePointToPoly pointInsidePoligon(double x, double y, PointF[] ring)
        {
            return ring == null ? ePointToPoly.OUTSIDE : PointInRing(x, y, ring.Length, i => ring[i].X, i => ring[i].Y);
        }

        internal static ePointToPoly pointInsidePoligon(double x, double y, IntermediateCoordinates[] ring)
        {
            return ring == null ? ePointToPoly.OUTSIDE : PointInRing(x, y, ring.Length, i => ring[i].Longitude, i => ring[i].Latitude);
        }

        internal static ePointToPoly pointInsidePoligon(double x, double y, List<KMLSinglePoint> ring)
        {
            return ring == null ? ePointToPoly.OUTSIDE : PointInRing(x, y, ring.Count, i => ring[i].Lng, i => ring[i].Lat);
        }

        static ePointToPoly PointInRing(double x, double y, int count, Func<int, double> xs, Func<int, double> ys)
        {
            if (count < 3)
                return ePointToPoly.OUTSIDE;
            bool inside = false;
            for (int i = 0, j = count - 1; i < count; j = i++)
            {
                double xi = xs(i), yi = ys(i), xj = xs(j), yj = ys(j);
                double cross = (xj - xi) * (y - yi) - (yj - yi) * (x - xi);
                if (cross == 0d && Math.Min(xi, xj) <= x && x <= Math.Max(xi, xj) && Math.Min(yi, yj) <= y && y <= Math.Max(yi, yj))
                    return ePointToPoly.BOUNDARY;
                if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                    inside = !inside;
            }
            return inside ? ePointToPoly.INSIDE : ePointToPoly.OUTSIDE;
        }

        /// <summary>The foot of the perpendicular from (x, y) to the segment's line, clamped to the segment, into the
        /// point (Longitude = x, Latitude = y); returns the segment's squared length.</summary>
        internal static double GetPointOnSegment(double x1, double y1, double x2, double y2, double x, double y, PointDouble point)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double length = dx * dx + dy * dy;
            double t = length > 0d ? Math.Max(0d, Math.Min(1d, ((x - x1) * dx + (y - y1) * dy) / length)) : 0d;
            point.Longitude = x1 + t * dx;
            point.Latitude = y1 + t * dy;
            return length;
        }

        /// <summary>The point the distance (metres) east of the start.</summary>
        internal static void GetNewGeoPoint90(double lat, double lng, double distance, PointDouble result)
        {
            GetNewGeoPoint(lat, lng, distance, 90d, result);
        }

        /// <summary>The point the distance (metres) west of the start.</summary>
        internal static void GetNewGeoPoint270(double lat, double lng, double distance, PointDouble result)
        {
            GetNewGeoPoint(lat, lng, distance, 270d, result);
        }

        /// <summary>The distance in metres on the WGS 84 ellipsoid (Lambert's formula for long lines).</summary>
        internal static double GetDistanceEccentricity(double lat1, double lng1, double lat2, double lng2)
        {
            const double a = 6378137d, f = 1d / 298.257223563;
            if (lat1 == lat2 && lng1 == lng2)
                return 0d;
            double b1 = Math.Atan((1d - f) * Math.Tan(lat1 * Rad)), b2 = Math.Atan((1d - f) * Math.Tan(lat2 * Rad));
            double sigma = GetDistance(b1 / Rad, lng1, b2 / Rad, lng2) / EarthRadius;
            if (sigma == 0d)
                return 0d;
            double p = (b1 + b2) / 2d, q = (b2 - b1) / 2d;
            double x = (sigma - Math.Sin(sigma)) * Math.Pow(Math.Sin(p) * Math.Cos(q), 2) / Math.Pow(Math.Cos(sigma / 2d), 2);
            double y = (sigma + Math.Sin(sigma)) * Math.Pow(Math.Cos(p) * Math.Sin(q), 2) / Math.Pow(Math.Sin(sigma / 2d), 2);
            return a * (sigma - f / 2d * (x + y));
        }

        /// <summary>The corner north-east of the centre of a circle of the radius (metres): its bounding box's maximum.</summary>
        internal static void AxesEllipse(double lat, double lng, double radius, PointDouble corner)
        {
            IntermediateCoordinates axes = default;
            AxesEllipse(lat, lng, radius, ref axes);
            corner.Latitude = lat + axes.Latitude;
            corner.Longitude = lng + axes.Longitude;
        }

        /// <summary>The corner south-west of the centre: the circle's bounding box's minimum.</summary>
        internal static void AxesEllipseInvert(double lat, double lng, double radius, PointDouble corner)
        {
            IntermediateCoordinates axes = default;
            AxesEllipse(lat, lng, radius, ref axes);
            corner.Latitude = lat - axes.Latitude;
            corner.Longitude = lng - axes.Longitude;
        }

        /// <summary>The area of a ring, in square metres (on the sphere).</summary>
        internal static double GetAreaPolygone(List<KMLSinglePoint> ring)
        {
            if (ring == null || ring.Count < 3)
                return 0d;
            double sum = 0d;
            for (int i = 0; i < ring.Count; i++)
            {
                KMLSinglePoint p1 = ring[i], p2 = ring[(i + 1) % ring.Count];
                sum += (p2.Lng - p1.Lng) * Rad * (2d + Math.Sin(p1.Lat * Rad) + Math.Sin(p2.Lat * Rad));
            }
            return Math.Abs(sum * EarthRadius * EarthRadius / 2d);
        }

        /// <summary>Whether an edge of one ring crosses an edge of the other.</summary>
        internal static bool IsCrossPolygone(List<KMLSinglePoint> first, List<KMLSinglePoint> second)
        {
            for (int i = 0; i < first.Count; i++)
            {
                KMLSinglePoint a1 = first[i], a2 = first[(i + 1) % first.Count];
                for (int j = 0; j < second.Count; j++)
                {
                    KMLSinglePoint b1 = second[j], b2 = second[(j + 1) % second.Count];
                    double d1 = Side(b1, b2, a1), d2 = Side(b1, b2, a2), d3 = Side(a1, a2, b1), d4 = Side(a1, a2, b2);
                    if (((d1 > 0d && d2 < 0d) || (d1 < 0d && d2 > 0d)) && ((d3 > 0d && d4 < 0d) || (d3 < 0d && d4 > 0d)))
                        return true;
                }
            }
            return false;
        }

        static double Side(KMLSinglePoint a, KMLSinglePoint b, KMLSinglePoint p)
        {
            return (b.Lng - a.Lng) * (p.Lat - a.Lat) - (b.Lat - a.Lat) * (p.Lng - a.Lng);
        }

        /// <summary>The line with the points that lie within the tolerance (metres) of it dropped (Douglas-Peucker).</summary>
        internal static List<KMLSinglePoint> ApproximationLine(List<KMLSinglePoint> points, double tolerance)
        {
            if (points == null || points.Count < 3)
                return points;
            var plane = new Plane(points[0]);
            var line = new LineString(points.Select(plane.ToPlane).ToArray());
            return DouglasPeuckerSimplifier.Simplify(line, tolerance).Coordinates.Select(plane.ToGeo).ToList();
        }

        /// <summary>The line with each point that repeats the one before it dropped.</summary>
        internal static List<KMLSinglePoint> ApproximationLineOnlyDuplicate(List<KMLSinglePoint> points)
        {
            var result = new List<KMLSinglePoint>(points.Count);
            foreach (KMLSinglePoint point in points)
                if (result.Count == 0 || result[result.Count - 1].Lat != point.Lat || result[result.Count - 1].Lng != point.Lng)
                    result.Add(point);
            return result;
        }

        /// <summary>The outer ring of the two polygons' union (the first ring when they do not meet).</summary>
        internal static List<KMLSinglePoint> MergerPolygone(List<KMLSinglePoint> first, List<KMLSinglePoint> second)
        {
            var plane = new Plane(first[0]);
            Geometry union = UnaryUnionOp.Union(new Geometry[] { plane.ToPolygon(first), plane.ToPolygon(second) });
            Polygon polygon = union as Polygon;
            if (polygon == null)
                return first;
            return plane.ToRing(polygon.Shell);
        }

        /// <summary>The two lines joined end to start at their nearest ends (the second reversed where that is nearer).</summary>
        internal static List<KMLSinglePoint> MergerPolyline(List<KMLSinglePoint> first, List<KMLSinglePoint> second)
        {
            KMLSinglePoint firstStart = first[0], firstEnd = first[first.Count - 1], secondStart = second[0], secondEnd = second[second.Count - 1];
            double endStart = GetDistance(firstEnd.Lat, firstEnd.Lng, secondStart.Lat, secondStart.Lng);
            double endEnd = GetDistance(firstEnd.Lat, firstEnd.Lng, secondEnd.Lat, secondEnd.Lng);
            double startStart = GetDistance(firstStart.Lat, firstStart.Lng, secondStart.Lat, secondStart.Lng);
            double startEnd = GetDistance(firstStart.Lat, firstStart.Lng, secondEnd.Lat, secondEnd.Lng);
            double best = Math.Min(Math.Min(endStart, endEnd), Math.Min(startStart, startEnd));
            var head = new List<KMLSinglePoint>(first);
            var tail = new List<KMLSinglePoint>(second);
            if (best == startStart || best == startEnd)
                head.Reverse();
            if (best == endEnd || best == startEnd)
                tail.Reverse();
            head.AddRange(tail);
            return ApproximationLineOnlyDuplicate(head);
        }

        /// <summary>A circle of the radius (metres) around the point, as a ring of the number of segments.</summary>
        internal static List<KMLSinglePoint> ConvertPointToPolygone(double lat, double lng, double radius, int segments)
        {
            if (radius <= 0d || segments < 3)
                return null;
            var ring = new List<KMLSinglePoint>(segments);
            var point = new PointDouble();
            for (int i = 0; i < segments; i++)
            {
                GetNewGeoPoint(lat, lng, radius, 360d * i / segments, point);
                ring.Add(new KMLSinglePoint(point.Latitude, point.Longitude));
            }
            return ring;
        }

        /// <summary>The polygon around the line at the width (metres) on each side, its outline simplified by the
        /// weight (a fraction of the width); a closed line is taken as a ring.</summary>
        internal static PointsPolygone ConstructionPolygon(KMLSinglePoint[] points, double width, double weight, bool closed, ReportProgress reportProgress, CancellationPending cancellationPending)
        {
            var result = new PointsPolygone();
            if (points == null || points.Length < 2)
            {
                result.messageError = eErrorConstructionPolygon.LessTwoPolygonPoint;
                return result;
            }
            if (!(width > 0d))
            {
                result.messageError = eErrorConstructionPolygon.DivPix;
                return result;
            }
            var plane = new Plane(points[0]);
            Coordinate[] coordinates = points.Select(plane.ToPlane).ToArray();
            if (closed && !coordinates[0].Equals2D(coordinates[coordinates.Length - 1]))
                coordinates = coordinates.Concat(new[] { coordinates[0] }).ToArray();
            reportProgress?.Invoke(10);
            Geometry corridor = new LineString(coordinates).Buffer(width);
            if (cancellationPending != null && cancellationPending())
                return result;
            reportProgress?.Invoke(80);
            if (weight > 0d)
                corridor = DouglasPeuckerSimplifier.Simplify(corridor, width * weight);
            Polygon polygon = corridor as Polygon ?? (corridor as MultiPolygon)?.Geometries.OfType<Polygon>().OrderByDescending(p => p.Area).FirstOrDefault();
            if (polygon == null || polygon.IsEmpty)
            {
                result.messageError = eErrorConstructionPolygon.DivTile;
                result.strError = "no polygon";
                return result;
            }
            result.externalPoints = plane.ToRing(polygon.Shell);
            foreach (LinearRing hole in polygon.Holes)
                result.internalPoints.Add(plane.ToRing(hole));
            reportProgress?.Invoke(100);
            return result;
        }

        /// <summary>The part of the segment inside the rectangle (both ends, clipped); the segment as it is when it
        /// lies wholly outside.</summary>
        internal static PointF[] TrimmingSegmentBoundaries(long left, long top, long right, long bottom, float x1, float y1, float x2, float y2)
        {
            double t0 = 0d, t1 = 1d, dx = x2 - x1, dy = y2 - y1;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { x1 - left, right - x1, y1 - top, bottom - y1 };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0d)
                {
                    if (q[i] < 0d)
                        return new[] { new PointF(x1, y1), new PointF(x2, y2) };
                    continue;
                }
                double t = q[i] / p[i];
                if (p[i] < 0d)
                    t0 = Math.Max(t0, t);
                else
                    t1 = Math.Min(t1, t);
            }
            if (t0 > t1)
                return new[] { new PointF(x1, y1), new PointF(x2, y2) };
            return new[]
            {
                new PointF((float)(x1 + t0 * dx), (float)(y1 + t0 * dy)),
                new PointF((float)(x1 + t1 * dx), (float)(y1 + t1 * dy))
            };
        }

        /// <summary>Sets the matrix to tint an image with the colour: each pixel's brightness scales the colour, its
        /// alpha the colour's alpha.</summary>
        internal static void EditColorMatrix(Color color, ColorMatrix matrix)
        {
            float r = color.R / 255f, g = color.G / 255f, b = color.B / 255f;
            for (int row = 0; row < 3; row++)
            {
                matrix[row, 0] = r / 3f;
                matrix[row, 1] = g / 3f;
                matrix[row, 2] = b / 3f;
                matrix[row, 3] = 0f;
            }
            matrix[3, 0] = matrix[3, 1] = matrix[3, 2] = 0f;
            matrix[3, 3] = color.A / 255f;
        }

        /// <summary>A local plane in metres around an origin (equirectangular), for the geometry operations.</summary>
        sealed class Plane
        {
            readonly double lat0, lng0, kx, ky;

            internal Plane(KMLSinglePoint origin)
            {
                lat0 = origin.Lat;
                lng0 = origin.Lng;
                ky = EarthRadius * Rad;
                kx = ky * Math.Cos(lat0 * Rad);
            }

            internal Coordinate ToPlane(KMLSinglePoint point) => new Coordinate((point.Lng - lng0) * kx, (point.Lat - lat0) * ky);

            internal KMLSinglePoint ToGeo(Coordinate c) => new KMLSinglePoint(lat0 + c.Y / ky, lng0 + (kx != 0d ? c.X / kx : 0d));

            internal Polygon ToPolygon(List<KMLSinglePoint> ring)
            {
                var coordinates = ring.Select(ToPlane).ToList();
                if (!coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
                    coordinates.Add(coordinates[0].Copy());
                return new Polygon(new LinearRing(coordinates.ToArray()));
            }

            /// <summary>The ring's points, without the closing repeat of the first.</summary>
            internal List<KMLSinglePoint> ToRing(LineString ring)
            {
                var points = ring.Coordinates.Select(ToGeo).ToList();
                if (points.Count > 1)
                    points.RemoveAt(points.Count - 1);
                return points;
            }
        }
    }
}
