/*
 * Client-side shape (circle, polyline or polygon) given as plain arrays with an optional drawing
 * style, which ToGeoCache turns into a GeoCache whose fence holds one shape and a list of holes.
 * Each point is an array whose first two numbers go straight into the point constructors. Only the
 * polygon case reads rings after the first, turning them into holes. JGeoObjectClientStyle carries
 * display settings, and only its weight is read here.
 */
using GarraTix;
using ZennoDor;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class JGeoObjectClient
    {
        public int id { get; set; }
        public int idc { get; set; }
        public int idg { get; set; }
        public string name { get; set; }
        public GeoObjectType type { get; set; }
        /// <summary>
        /// An array of rings, each an array of points; the polyline and polygon cases read the
        /// first ring, and the polygon case also reads any later ones.
        /// </summary>
        public double[][][] coordinates { get; set; }
        public double[] center { get; set; }
        public double radius { get; set; }
        public JGeoObjectClientStyle style { get; set; }
        public GeoCache ToGeoCache()
        {
            switch (type)
            {
                // The circle uses only center and radius; the radius is truncated toward zero, so
                // 150.9 becomes 150.
                case GeoObjectType.Circle:
                    return new GeoCache
                    {
                        GeoFence = new AgGeoFence
                        {
                            GeoObjects = new List<AgGeoObject> { new AgGeoObjectCircle(center[0], center[1], (int)radius, 0d) },
                            Holes = new List<AgGeoObject>()
                        }
                    };
                case GeoObjectType.Polyline:
                    var gps = coordinates.First().Select(p => new AgGeoObjectPoint(p[0], p[1], 0d)).ToList();
                    // A closing point that repeats the first is dropped by removing the last
                    // point, so [A,B,C,A] becomes [A,B,C]. An empty ring throws on Last.
                    if (gps.Last().IsEqual(gps.First())) { gps.RemoveAt(gps.Count - 1); }
                    // Line thickness is weight times ten, truncated: weight 2.5 gives 25, and a
                    // missing style gives 10.
                    return new GeoCache
                    {
                        GeoFence = new AgGeoFence
                        {
                            GeoObjects = new List<AgGeoObject> { new AgGeoObjectPolyline { Points = gps.ToArray(), Exterior = (int)(style == null ? 10 : style.weight * 10) } },
                            Holes = new List<AgGeoObject>()
                        }
                    };
                case GeoObjectType.Polygon:
                    var gpss = coordinates.First().Select(p => new AgGeoObjectPoint(p[0], p[1], 0d)).ToList();
                    // Here the first point is dropped instead, so [A,B,C,A] becomes [B,C,A], which
                    // traces the same ring; hole rings below keep all their points, closing point
                    // included.
                    if (gpss.Last().IsEqual(gpss.First())) { gpss.RemoveAt(0); }
                    return new GeoCache
                    {
                        GeoFence = new AgGeoFence
                        {
                            GeoObjects = new List<AgGeoObject> { new AgGeoObjectPolygon { Points = gpss.ToArray() } },
                            Holes = coordinates.Skip(1).Select(p => new AgGeoObjectPolygon { Points = p.Select(c => new AgGeoObjectPoint(c[0], c[1], 0d)).ToArray() } ).ToList<AgGeoObject>()
                        }
                    };
                // Any other type value throws NotSupportedException.
                default:
                    throw new System.NotSupportedException("Not supported: " + type.ToString());
            }
        }
    }

    public class JGeoObjectClientStyle
    {
        public string color { get; set; }
        public double opacity { get; set; }
        public double weight { get; set; }
        public string fillColor { get; set; }
        public string iconUrl { get; set; }
        public string icon { get; set; }
        public string iconColor { get; set; }
    }
}
