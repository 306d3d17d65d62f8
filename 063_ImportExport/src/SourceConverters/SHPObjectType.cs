/*
 * Values follow the shape type codes of the shapefile format. The Z variants carry an elevation
 * and the M variants carry a measure.
 */
namespace ImportExport.SourceConverters {
    /// <summary>
    /// Возможные типы объектов.
    /// </summary>
    public enum SHPObjectType {
        Null = 0,
        Point = 1,
        Polyline = 3,
        Polygon = 5,
        MultiPoint = 8,
        PointZ = 11,
        PolylineZ = 13,
        PolygonZ = 15,
        MultiPointZ = 18,
        PointM = 21,
        PolylineM = 23,
        PolygonM = 25,
        MultiPointM = 28,
        MultiPatch = 31,
    }
}
