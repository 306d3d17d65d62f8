// The map module's geodesy helpers (in no file): written from their callers (the car's work zone, the
// shapes' edges and radii, the track's headings and hit tests). Distances are in metres on the sphere of
// the Earth's mean radius; bearings in degrees clockwise from north; the segment distance is in squared
// screen units (its callers compare it with a squared snap distance). The polygon, line and colour helpers are in
// Mathematics.Polygons.cs.
using System;
using GeoClasses;

namespace JallaDex
{
    internal static partial class Mathematics
    {
        internal const double EarthRadius = 6371008.8;
        const double Rad = Math.PI / 180d;

        /// <summary>The great-circle distance between two points, in metres.</summary>
        internal static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            double dLat = (lat2 - lat1) * Rad, dLng = (lng2 - lng1) * Rad;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1 * Rad) * Math.Cos(lat2 * Rad) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return 2d * EarthRadius * Math.Asin(Math.Min(1d, Math.Sqrt(a)));
        }

        /// <summary>The initial bearing from the first point to the second, 0 to 360 degrees.</summary>
        internal static double GetAzimuth(double lat1, double lng1, double lat2, double lng2)
        {
            double dLng = (lng2 - lng1) * Rad;
            double y = Math.Sin(dLng) * Math.Cos(lat2 * Rad);
            double x = Math.Cos(lat1 * Rad) * Math.Sin(lat2 * Rad) - Math.Sin(lat1 * Rad) * Math.Cos(lat2 * Rad) * Math.Cos(dLng);
            return (Math.Atan2(y, x) / Rad + 360d) % 360d;
        }

        /// <summary>The point the distance (metres) away on the bearing (degrees) from the start.</summary>
        internal static void GetNewGeoPoint(double lat, double lng, double distance, double bearing, ref IntermediateCoordinates result)
        {
            Destination(lat, lng, distance, bearing, out double lat2, out double lng2);
            result.SetIntermediateCoordinates(lat2, lng2);
        }

        internal static void GetNewGeoPoint(double lat, double lng, double distance, double bearing, PointDouble result)
        {
            Destination(lat, lng, distance, bearing, out result.Latitude, out result.Longitude);
        }

        static void Destination(double lat, double lng, double distance, double bearing, out double lat2, out double lng2)
        {
            double d = distance / EarthRadius, b = bearing * Rad, f1 = lat * Rad;
            double f2 = Math.Asin(Math.Sin(f1) * Math.Cos(d) + Math.Cos(f1) * Math.Sin(d) * Math.Cos(b));
            double l2 = lng * Rad + Math.Atan2(Math.Sin(b) * Math.Sin(d) * Math.Cos(f1), Math.Cos(d) - Math.Sin(f1) * Math.Sin(f2));
            lat2 = f2 / Rad;
            lng2 = (l2 / Rad + 540d) % 360d - 180d;
        }

        /// <summary>The semi-axes, in degrees of latitude and longitude, of a circle of the radius (metres) at the point.</summary>
        internal static void AxesEllipse(double lat, double lng, double radius, ref IntermediateCoordinates axes)
        {
            double dLat = radius / (EarthRadius * Rad);
            double cos = Math.Cos(lat * Rad);
            double dLng = cos > 1e-12 ? dLat / cos : 180d;
            axes.SetIntermediateCoordinates(dLat, Math.Min(180d, dLng));
        }

        /// <summary>The squared distance from the point to the segment (x1, y1)-(x2, y2).</summary>
        internal static double DistanceFromPointToLineSegment(double x1, double y1, double x2, double y2, double x, double y)
        {
            return DistanceFromPointToLineSegment(x1, y1, x2, y2, x, y, out _, out _);
        }

        /// <summary>As above; atStart/atEnd tell that the nearest place is the segment's start or end.</summary>
        internal static double DistanceFromPointToLineSegment(double x1, double y1, double x2, double y2, double x, double y, out bool atStart, out bool atEnd)
        {
            double dx = x2 - x1, dy = y2 - y1, len = dx * dx + dy * dy;
            double t = len > 0d ? ((x - x1) * dx + (y - y1) * dy) / len : 0d;
            atStart = t <= 0d;
            atEnd = !atStart && t >= 1d;
            if (atStart) t = 0d;
            else if (atEnd) t = 1d;
            double px = x1 + t * dx - x, py = y1 + t * dy - y;
            return px * px + py * py;
        }
    }
}
