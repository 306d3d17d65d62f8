// Stand-in for the map engine (not in the code): the kinds its callers in 019 name — the projection a
// map is drawn in, the vector map's save formats and geo-object kinds.
namespace GeoClasses
{
    /// <summary>The projection a map is drawn in; the map panel shows a caption indexed by its number.</summary>
    public enum MapProjection
    {
        File,
        WGS84,
        MERC_1SHORT
    }
}

namespace Maler
{
    /// <summary>The file a vector map is converted to.</summary>
    public enum TypeSaveMap
    {
        agm,
        agvp,
        agvp_key
    }

    /// <summary>The kind of a map object (Polygone is the engine's other name for Polygon).</summary>
    public enum TypeGeoObject
    {
        Point,
        Pointer,
        Polyline,
        Polygon,
        Polygone = Polygon
    }
}
