using System;
using System.Linq;
using GarraTix;
using KML;

namespace ZennoDor
{
    /// <summary>
    /// A geofence element's shapes (the geofence of its settings) and the box they lie in (MinCoord, MaxCoord,
    /// which ElementNode sets), given back as KML when asked.
    /// </summary>
    public class GeoCache
    {
        public AgGeoFence GeoFence;
        public Coordinates MinCoord;
        public Coordinates MaxCoord;

        /// <summary>
        /// The geofence as a KML object with the given name, style and ID: its one shape, or a folder of its
        /// shapes; a polygon carries the geofence's holes. Null when it has no shape.
        /// </summary>
        public KMLBaseObject GetKMLObject(string name = null, KMLStyle style = null, Guid id = default)
        {
            var shapes = GeoFence?.GeoObjects?.Select(shape => ToKML(shape, name, style, id)).Where(shape => shape != null).ToArray();
            if (shapes == null || shapes.Length == 0)
                return null;
            return shapes.Length == 1 ? shapes[0] : new KMLFolder(id, name, shapes);
        }

        /// <summary>The geofence's first shape (null when it has none).</summary>
        public AgGeoObject GetFirstGeoObject() => GeoFence?.GeoObjects?.FirstOrDefault();

        private KMLBaseObject ToKML(AgGeoObject shape, string name, KMLStyle style, Guid id)
        {
            switch (shape)
            {
                case AgGeoObjectCircle circle when circle.Centr != null:
                    return new KMLPoint(style, id, name, circle.Centr.Latitude, circle.Centr.Longitude) { Radius = circle.Radius, Altitude = circle.Centr.Altitude };
                case AgGeoObjectPolyline polyline:
                    return new KMLPolyline(id, name, style, ToKML(polyline.Points)) { Exterior = polyline.Exterior };
                case AgGeoObjectPolygon polygon:
                    var result = new KMLPolygon(id, name, style, ToKML(polygon.Points));
                    result.Holes.AddRange(GeoFence.Holes.OfType<AgGeoObjectPolygon>().Select(hole => ToKML(hole.Points).ToList()));
                    return result;
                default:
                    return null;
            }
        }

        private static KMLSinglePoint[] ToKML(AgGeoObjectPoint[] points)
            => points?.Select(p => new KMLSinglePoint(p.Latitude, p.Longitude, p.Altitude)).ToArray() ?? new KMLSinglePoint[0];
    }
}
