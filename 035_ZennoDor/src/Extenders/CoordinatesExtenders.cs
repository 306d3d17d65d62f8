using GarraTix;

using ZennoDor.Classes;
using System.Collections.Generic;
using System.Linq;

using System;
using System.Runtime.CompilerServices;

namespace ZennoDor.Extenders;

public static partial class CoordinatesExtenders
{
    #region чек пересечения сегментов
    /// <summary>
    /// Проверяет, пересекает ли отрезок (crds1, crds2) контур многоугольника.
    /// </summary>
    /// <param name="crds1">Первая точка отрезка.</param>
    /// <param name="crds2">Вторая точка отрезка.</param>
    /// <param name="polygon">Многоугольник (внешний контур).</param>
    /// <returns>true - если пересечение найдено; false - в противном случае.</returns>
    public static bool isIntersectPolygon(this Coordinates crds1, Coordinates crds2, AgGeoObjectPolygon polygon)
    {
        if (polygon is null)
            return false;

        return intersectsEdges(crds1, crds2, polygon.Points);
    }
    /// <summary>
    /// Проверяет, пересекает ли отрезок (crds1, crds2) контур хотя бы одной дырки геозоны.
    /// </summary>
    /// <param name="crds1">Первая точка отрезка.</param>
    /// <param name="crds2">Вторая точка отрезка.</param>
    /// <param name="polygon">Геозона с дырками.</param>
    /// <returns>true - если пересечение найдено; false - в противном случае.</returns>
    public static bool isInterseсtHoles(Coordinates crds1, Coordinates crds2, AgGeoFence polygon)
    {
        if (polygon == null) 
            return false;

        // Holes that are not polygons are skipped; a null hole list gives false.
        return polygon.Holes?.Any(a => a is AgGeoObjectPolygon obj && intersectsEdges(crds1, crds2, obj.Points)) == true;
    }
    #endregion

    #region чек пересечения сегментов 2
    /// <summary>
    /// Twice the signed area of the triangle in longitude/latitude units: positive on one side of
    /// the line crds1-crds2, negative on the other, zero when the three points are collinear. For
    /// (0,0), (1,0), (0,1) it gives 1.
    /// </summary>
    private static double orientation(Coordinates crds1, Coordinates crds2, Coordinates crds3)
    {
        return crds1.longitude * (crds2.latitude - crds3.latitude)
             + crds2.longitude * (crds3.latitude - crds1.latitude)
             + crds3.longitude * (crds1.latitude - crds2.latitude);
    }
    private static bool rangesOverlap(double start1, double end1, double start2, double end2)
    {
        return Math.Max(start1, end1) >= Math.Min(start2, end2) && Math.Max(start2, end2) >= Math.Min(start1, end1);
    }
    private static bool segmentsIntersect(Coordinates crds1, Coordinates crds2, Coordinates crds3, Coordinates crds4)
    {
        var answ1 = orientation(crds1, crds2, crds3);
        var answ2 = orientation(crds1, crds2, crds4);
        var answ3 = orientation(crds3, crds4, crds1);
        var answ4 = orientation(crds3, crds4, crds2);
        // All four zero means the segments lie on one line; the sign test would then report a hit
        // even for disjoint pieces, so only overlapping coordinate ranges count.
        if (answ1 == 0 && answ2 == 0 && answ3 == 0 && answ4 == 0)
            return rangesOverlap(crds1.longitude, crds2.longitude, crds3.longitude, crds4.longitude) &&
                   rangesOverlap(crds1.latitude, crds2.latitude, crds3.latitude, crds4.latitude);
        else return answ1 * answ2 <= 0 && answ3 * answ4 <= 0;
    }
    private static bool intersectsEdges(Coordinates crds1, Coordinates crds2, AgGeoObjectPoint[] points)
    {
        if (points is null)
            return false;

        int n = points.Length;

        // j % n wraps the last vertex back to the first, so the closing edge is tested without the
        // caller repeating the first point.
        for (int i = 0, j = 1; i < n; i++, j++)
        {
            var points_i = points[i];
            var points_n1 = points[j % n];
            var b1 = new Coordinates(points_i.Longitude, points_i.Latitude, points_i.Altitude);
            var b2 = new Coordinates(points_n1.Longitude, points_n1.Latitude, points_n1.Altitude);

            if (segmentsIntersect(crds1, crds2, b1, b2))
                return true;
        }
        return false;
    }
    #endregion


    #region чек пересечения сегментов с разм

    private static bool intersectsEdgesFrom(Coordinates crds1, Coordinates crds2, AgGeoObjectPoint[] points, ref int offset)
    {
        if (points is null)
            return false;

        var n = points.Length - 1;

        for (var i = 0; i < n; i++)
        {
            // The scan starts at offset and wraps, so segments before offset are checked last; n
            // is the segment count, one less than the point count, so a single-point array never
            // enters the loop.
            int n1 = (i + offset) % n;
            var points_i = points[n1];
            var points_n1 = points[n1 + 1];
            var b1 = new Coordinates(points_i.Longitude, points_i.Latitude, points_i.Altitude);
            var b2 = new Coordinates(points_n1.Longitude, points_n1.Latitude, points_n1.Altitude);

            if (segmentsIntersect(crds1, crds2, b1, b2))
            {
                // Hands back the segment that hit, so the next call on the same polyline starts
                // there and a vehicle moving along the route usually matches on the first try.
                offset = n1;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Проверяет пересечение отрезка (crds1, crds2) с полилинией, начиная с сегмента lineOffset.
    /// </summary>
    /// <param name="polyline">Полилиния.</param> 
    /// <param name="lineOffset">Индекс сегмента, с которого начинается проверка; при пересечении - индекс найденного сегмента.</param> 
    /// <returns>true - если пересечение найдено; false - в противном случае.</returns>
    public static bool isIntersectPolyline(this Coordinates crds1, Coordinates crds2, AgGeoObjectPolyline polyline, ref int lineOffset)
    {
        if (polyline is null)
            return false;

        return intersectsEdgesFrom(crds1, crds2, polyline.Points, ref lineOffset);
    }
    /// <summary>
    /// Проверяет пересечение отрезка (crds1, crds2) с участком ломаной от startCrds до endCrds.
    /// </summary>
    /// <param name="points">Точки ломаной.</param>
    /// <param name="start">Индекс точки, предшествующей началу участка.</param>
    /// <param name="startCrds">Начало участка.</param>
    /// <param name="end">Индекс точки, на которой заканчивается участок.</param>
    /// <param name="endCrds">Конец участка.</param>
    /// <returns>true - если пересечение найдено; false - в противном случае.</returns>
    public static bool stageIntersectPolyline(Coordinates crds1, Coordinates crds2, Coordinates[] points, int start,
                                              Coordinates startCrds, int end, Coordinates endCrds)
    {
        // Only when the stage spans at least one whole point are the partial end pieces, startCrds
        // to the next point and the previous point to endCrds, tested separately; within one
        // segment the stage is the single piece startCrds to endCrds.
        if (start + 1 < end)
        {
            if (segmentsIntersect(crds1, crds2, startCrds, points[start + 1]))
                return true;

            if (segmentsIntersect(crds1, crds2, points[end - 1], endCrds))
                return true;
        }
        else if (start <= end)
            return segmentsIntersect(crds1, crds2, startCrds, endCrds);

        // Covers the whole segments between the partial ends; with start + 1 >= end - 1 it does
        // nothing.
        for (var i = start + 1; i + 1 < end; i++)
        {
            if (segmentsIntersect(crds1, crds2, points[i], points[i + 1]))
                return true;
        }
        return false;
    }

    #endregion

    #region чек близости сегмента к точкам ломаной

    /// <summary>
    /// Проверяет, проходит ли отрезок (crds1, crds2) на расстоянии не более exterior от точек участка ломаной.
    /// </summary>
    /// <param name="crds1">Первая точка отрезка.</param>
    /// <param name="crds2">Вторая точка отрезка.</param>
    /// <param name="points">Точки ломаной.</param>
    /// <param name="exterior">Допустимое расстояние.</param>
    /// <returns>true - если хотя бы одна точка участка лежит рядом с отрезком; false - в противном случае.</returns>
    public static bool stageInsidePolyline(Coordinates crds1, Coordinates crds2, Coordinates[] points, int start,
                                            Coordinates startCrds, int end, Coordinates endCrds, double exterior)
    {
        if (start <= end)
        {
            if (startCrds.isNearSegment(crds1, crds2, exterior))
                return true;

            if (endCrds.isNearSegment(crds1, crds2, exterior))
                return true;
        }

        // Tests the inner points start + 1 to end - 1; startCrds and endCrds stand in for the
        // points at the stage ends.
        for (var i = start + 1; i < end; i++)
        {
            if (points[i].isNearSegment(crds1, crds2, exterior))
                return true;
        }
        return false;
    }
    #endregion

    #region Проверка пересечения точки и полигона, отрезка и полигона, точки и полилинии
    private static ePointToPoly pointNearPolyline(this Coordinates crds, AgGeoObjectPoint[] points, double exterior, int start, int end, ref int lineOffset)
    {
        // An empty or reversed range gives OUTSIDE without touching the array.
        var n = end - start;

        if (n <= 0)
            return ePointToPoly.OUTSIDE;

        var i = start;
        var points_i = points[i];
        var crds1 = new Coordinates(points_i.Longitude, points_i.Latitude, points_i.Altitude);
        var dist1 = crds1.distanceToAzim(crds);

        if (dist1 <= exterior)
        {
            lineOffset = i;
            return ePointToPoly.INSIDE;
        }

        for (i++; i < end; i++)
        {
            var points_n1 = points[i];
            var crds2 = new Coordinates(points_n1.Longitude, points_n1.Latitude, points_n1.Altitude);

            var dist2 = crds2.distanceToAzim(crds);

            if (dist2 <= exterior)
            {
                // Reports the segment that ends at point i, so lineOffset names its first point.
                lineOffset = i - 1;
                return ePointToPoly.INSIDE;
            }

            var dist3 = crds1.distanceToAzim(crds2);

            // A zero-length segment would divide by zero in the height; its end has already been
            // tested by distance.
            if (dist3 > 0)
            {
                var dist1Pow = dist1 * dist1;
                var dist2Pow = dist2 * dist2;
                var dist3Pow = dist3 * dist3;

                // Both checks keep the foot of the perpendicular within the segment; otherwise the
                // nearest point is an end, already tested by the distance checks.
                if (dist3Pow + dist2Pow - dist1Pow >= 0 && dist3Pow + dist1Pow - dist2Pow >= 0)
                {
                    // Heron's formula gives the triangle area, and height = 2 * area / base. For
                    // sides 5, 5, 6: s = 8, area = 12, height to base 6 is 4.
                    var s = (dist1 + dist2 + dist3) / 2.0;
                    var formulaPart1 = s * (s - dist1) * (s - dist2) * (s - dist3);

                    // Rounding can make the product zero or slightly negative for nearly collinear
                    // points; height is then taken as 0 rather than taking a root of a negative
                    // number.
                    var h = formulaPart1 > 0 ? 2 * Math.Sqrt(formulaPart1) / dist3 : 0;

                    if (h <= exterior)
                    {
                        lineOffset = i - 1;

                        return ePointToPoly.INSIDE;
                    }
                }
            }

            // The current end becomes the next segment's start, so each distance to crds is
            // computed once.
            crds1 = crds2;
            dist1 = dist2;
        }
        return ePointToPoly.OUTSIDE;
    }

    private static bool isNearSegment(this Coordinates crds, Coordinates crds1, Coordinates crds2, double exterior)
    {
        var dist1 = crds1.distanceToAzim(crds);

        if (dist1 <= exterior)
            return true;

        var dist2 = crds2.distanceToAzim(crds);

        if (dist2 <= exterior)
            return true;

        var dist3 = crds1.distanceToAzim(crds2);

        // The negated form also rejects a NaN distance.
        if (!(dist3 > 0))
            return false;

        var dist1Pow = dist1 * dist1;
        var dist2Pow = dist2 * dist2;
        var dist3Pow = dist3 * dist3;

        if (dist3Pow + dist1Pow - dist2Pow < 0 || dist3Pow + dist2Pow - dist1Pow < 0)
            return false;

        var s = (dist1 + dist2 + dist3) / 2.0;
        var formulaPart1 = s * (s - dist1) * (s - dist2) * (s - dist3);

        var h = formulaPart1 > 0 ? 2 * Math.Sqrt(formulaPart1) / dist3 : 0;

        return h <= exterior;
    }

    /// <summary>
    /// Метод проверяет находится ли точка внутри полосы вокруг участка ломаной или нет. 
    /// </summary>
    /// <param name="crds">Координаты.</param>
    /// <param name="points">Точки ломаной.</param>
    /// <param name="exterior">Максимальная дистанция полосы точности проложенной со обоих сторон ломанной.</param>
    /// <returns>INSIDE - если точка внутри полосы; OUTSIDE - в противном случае.</returns>
    public static ePointToPoly pointInsidePolyline(this Coordinates crds, Coordinates[] points, int start,
                                  Coordinates startCrds, int end, Coordinates endCrds, double exterior)
    {
        var lastCrds = startCrds;
        var lastDist = lastCrds.distanceToAzim(crds);

        if (lastDist <= exterior)
            return ePointToPoly.INSIDE;

        for (var i = start + 1; i <= end; i++)
        {
            // The last step uses endCrds in place of points[end], so the stage ends exactly at
            // endCrds.
            var crds0 = i < end ? points[i] : endCrds;

            var dist0 = crds0.distanceToAzim(crds);

            if (dist0 <= exterior)
                return ePointToPoly.INSIDE;

            var dist1 = lastCrds.distanceToAzim(crds0);

            if (dist1 > 0)
            {
                var lastDistPow = lastDist * lastDist;
                var dist0Pow = dist0 * dist0;
                var dist1Pow = dist1 * dist1;

                if (dist1Pow + lastDistPow - dist0Pow >= 0 && dist1Pow + dist0Pow - lastDistPow >= 0)
                {
                    var s = (lastDist + dist0 + dist1) / 2.0;
                    var formulaPart1 = s * (s - lastDist) * (s - dist0) * (s - dist1);

                    var h = formulaPart1 > 0 ? 2 * Math.Sqrt(formulaPart1) / dist1 : 0;

                    if (h <= exterior)
                        return ePointToPoly.INSIDE;
                }
            }

            lastCrds = crds0;
            lastDist = dist0;
        }

        return ePointToPoly.OUTSIDE;
    }
    /// <summary>
    /// Проверяет, находится ли точка внутри полосы вокруг полилинии, начиная поиск с сегмента lineOffset.
    /// </summary>
    /// <param name="crds">Координаты.</param>
    /// <param name="polyline">Полилиния.</param>
    /// <param name="lineOffset">Индекс сегмента, с которого начинается поиск; при успехе - индекс найденного сегмента.</param>
    /// <returns>true - если точка внутри полосы; false - в противном случае.</returns>
    public static bool pointInsidePolyline(this Coordinates crds, AgGeoObjectPolyline polyline, ref int lineOffset)
    {
        if (polyline is null)
            return false;

        if (polyline.Points is null || polyline.Points.Length is 0)
            return false;

        var count = polyline.Points.Length;
        // The modulo keeps a stale or too large offset inside the array.
        var offset = lineOffset % count;

        // Searches from the remembered point to the end first, then wraps to the beginning; the
        // second range ends at offset + 1 so the segment leading into offset is covered too.
        if (crds.pointNearPolyline(polyline.Points, polyline.Exterior, offset, count, ref lineOffset) == ePointToPoly.INSIDE)
            return true;

        return crds.pointNearPolyline(polyline.Points, polyline.Exterior, 0, offset + 1, ref lineOffset) == ePointToPoly.INSIDE;
    }



    public static bool stageInsidePolyline(this Coordinates crds1, Coordinates crds2, AgGeoObjectPolyline polyline, ref int lineOffset)
    {
        if (polyline is null)
            return false;

        var exterior = polyline.Exterior;

        var points = polyline.Points;
        // A null Points array throws here, unlike the other polyline methods.
        var offset = points.Length;

        for (var i = 0; i < offset; i++)
        {
            // Starts from the remembered point and wraps, returning the first nearby point's index
            // as the new offset.
            var cCrds = (i + lineOffset) % offset;
            var points_cCrds = points[cCrds];
            var crds3 = new Coordinates(points_cCrds.Longitude, points_cCrds.Latitude, points_cCrds.Altitude);

            if (crds3.isNearSegment(crds1, crds2, exterior))
            {
                lineOffset = cCrds;
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Еще проверка точки и полигона
    /// <summary>
    /// Определяет, как ребро многоугольника, образованное двумя точками, расположено относительно точки.
    /// </summary>
    /// <param name="crds">Координаты.</param>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static edgeTypeEnum edgeType(this Coordinates crds, AgGeoObjectPoint point1, AgGeoObjectPoint point2)
    {
        // classify places crds relative to the directed edge point1 to point2.
        var result = classify(crds, point1, point2);


        switch (result)
        {
            case ClassifyEnum.LEFT:
                // Half-open latitude ranges count a vertex shared by two edges only once, so a ray
                // through a vertex does not flip parity twice.
                if (point1.Latitude < crds.latitude && crds.latitude <= (point2.Latitude))
                    return edgeTypeEnum.CROSSING;
                else
                    return edgeTypeEnum.INESSENTIAL;
            case ClassifyEnum.RIGHT:
                if (point2.Latitude < crds.latitude && crds.latitude <= (point1.Latitude))
                    return edgeTypeEnum.CROSSING;
                else
                    return edgeTypeEnum.INESSENTIAL;
            case ClassifyEnum.BETWEEN:
            case ClassifyEnum.ORIGIN:
            case ClassifyEnum.DESTINATION:
                // A point on the edge or at either end is reported as boundary, before any parity
                // counting.
                return edgeTypeEnum.TOUCHING;
            default:
                return edgeTypeEnum.INESSENTIAL;

        }
    }
    /// <summary>
    /// Метод проверяет, находится ли точка внутри многоугольника или нет. 
    /// </summary>
    /// <param name="crds">Координаты.</param>
    /// <param name="points">Точки полигона.</param>
    /// <returns>INSIDE - если точка внутри многоугольника; BOUNDARY - если на границе; OUTSIDE - в противном случае.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static ePointToPoly pointInsidePolygon(this Coordinates crds, AgGeoObjectPoint[] points)
    {
        var parity = false;

        if (points is null)
            return ePointToPoly.OUTSIDE;

        for (var (i, j) = (0, 1); i < (points.Length); (i, j) = (i + 1, j + 1))
        {
            {
                var points_i = points[i];
                var points_j = points[j % points.Length];

                var result = crds.edgeType(points_i, points_j);
                // The first touching edge ends the scan; the boundary is neither inside nor
                // outside.
                if (result == edgeTypeEnum.TOUCHING)
                    return ePointToPoly.BOUNDARY;

                if (result == edgeTypeEnum.CROSSING)
                    parity = !parity;
            }
        }

        // An odd number of crossings means inside.
        return parity ? ePointToPoly.INSIDE : ePointToPoly.OUTSIDE;
    }

    /// <summary>
    /// Метод проверяет находится ли точка внутри полигона учитывая дырки или нет.
    /// </summary>
    /// <seealso cref="pointInsidePolygon(Coordinates, AgGeoObjectPoint[])"></seealso>
    /// <param name="crds">Координаты.</param>
    /// <param name="polygon">Полигон.</param>
    /// <param name="Holes">Дырки в полигоне, внутри которых точка находиться не должна.</param>
    /// <returns>true - если точка внутри полигона; false - в противном случае.</returns>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool isInsidePolygon(this Coordinates crds, AgGeoObjectPolygon polygon, List<AgGeoObject> Holes)
    {
        {
            if (polygon is null)
                return false;

            // A point on the outer boundary counts as outside.
            if (pointInsidePolygon(crds, polygon.Points) != ePointToPoly.INSIDE)
                return false;

            // A hole that is not a polygon gives null points and so OUTSIDE, which never excludes
            // the point; a point on a hole's boundary is kept as inside the fence.
            return Holes is null || Holes.All(a => pointInsidePolygon(crds, (a as AgGeoObjectPolygon)?.Points) != ePointToPoly.INSIDE);
        }
    }
    #endregion
}
