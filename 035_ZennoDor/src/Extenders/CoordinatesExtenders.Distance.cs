using System;
using GarraTix;

namespace ZennoDor.Extenders;

public static partial class CoordinatesExtenders
{
    private const double EarthRadiusMeters = 6371023;

    /// <summary>
    /// The distance in metres between two points on the earth (along the great circle).
    /// </summary>
    public static double distanceToAzim(this Coordinates crds1, Coordinates crds2)
    {
        double lat1 = crds1.Latitude * Math.PI / 180, lat2 = crds2.Latitude * Math.PI / 180;
        double dLat = lat2 - lat1, dLon = (crds2.Longitude - crds1.Longitude) * Math.PI / 180;
        double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * EarthRadiusMeters * Math.Asin(Math.Min(1, Math.Sqrt(h)));
    }

    /// <summary>
    /// Where a point lies against the directed edge from point1 to point2 (longitude as x, latitude as y): to its left
    /// or right, on its line behind the start or beyond the end, on the edge, or at one of its ends.
    /// </summary>
    private static ClassifyEnum classify(Coordinates crds, AgGeoObjectPoint point1, AgGeoObjectPoint point2)
    {
        double ax = point2.Longitude - point1.Longitude, ay = point2.Latitude - point1.Latitude;
        double bx = crds.Longitude - point1.Longitude, by = crds.Latitude - point1.Latitude;
        double sa = ax * by - bx * ay;
        if (sa > 0)
            return ClassifyEnum.LEFT;
        if (sa < 0)
            return ClassifyEnum.RIGHT;
        if (ax * bx < 0 || ay * by < 0)
            return ClassifyEnum.BEHIND;
        if (ax * ax + ay * ay < bx * bx + by * by)
            return ClassifyEnum.BEYOND;
        if (bx == 0 && by == 0)
            return ClassifyEnum.ORIGIN;
        if (crds.Longitude == point2.Longitude && crds.Latitude == point2.Latitude)
            return ClassifyEnum.DESTINATION;
        return ClassifyEnum.BETWEEN;
    }
}
