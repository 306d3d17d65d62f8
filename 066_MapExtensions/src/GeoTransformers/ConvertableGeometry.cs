/*
 * Holds a planar geometry built from coordinate arrays and offers buffering and simplification
 * measured in Web Mercator units. It then exports the result as GeoJSON or as nested coordinate
 * arrays. The input becomes a GeometryCollection of LineStrings. Buffer and Simplify each project
 * the coordinates from WGS84 to Web Mercator in place with MathTransformer, run the operation,
 * replace the stored geometry and project it back. Both return the same instance, so they can be
 * chained before ToGeoJSON or ToPolygon. GeoJSON output swaps the library's coordinate converter
 * for one that rounds to five decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using ICoordinateSystem = ProjNet.CoordinateSystems.CoordinateSystem;
using ICoordinateTransformationFactory = ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory;
using IMathTransform = ProjNet.CoordinateSystems.Transformations.MathTransform;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.IO;
using NetTopologySuite.IO.Converters;
using Newtonsoft.Json;

namespace Map.Extensions.GeoTransformers
{
    public class ConvertableGeometry
    {
        private static readonly CoordinateSystemFactory coordSystemFactory = new CoordinateSystemFactory();

        /// <summary>
        /// The static source and target coordinate systems are shared by all instances; csFrom is
        /// geographic WGS84 and csTo is Web Mercator.
        /// </summary>
        private static readonly ICoordinateSystem csFrom = coordSystemFactory.CreateFromWkt(GeographicCoordinateSystem.WGS84.WKT);
        private static readonly ICoordinateSystem csTo = coordSystemFactory.CreateFromWkt(ProjectedCoordinateSystem.WebMercator.WKT);
        private static readonly ICoordinateTransformationFactory coordTransformFactory = new CoordinateTransformationFactory();

        Geometry geometry;
        /// <summary>
        /// mtFrom projects WGS84 into Web Mercator and mtTo projects back; each instance creates
        /// its own pair of filters.
        /// </summary>
        readonly ICoordinateSequenceFilter mtFrom = new MathTransformer(coordTransformFactory.CreateFromCoordinateSystems(csFrom, csTo).MathTransform);
        readonly ICoordinateSequenceFilter mtTo = new MathTransformer(coordTransformFactory.CreateFromCoordinateSystems(csTo, csFrom).MathTransform);

        public ConvertableGeometry(double[][] coords, bool latFirst = true)
        {
            // A single line needs at least two points.
            if (coords == null || coords.Length < 2) throw new ArgumentException("ctor: Empty or NULL", nameof(coords));

            geometry = new GeometryCollection(new Geometry[] { new LineString(fromCoords(coords, latFirst)) });
        }

        public ConvertableGeometry(double[][][] coords, bool latFirst = true)
        {
            // Each ring needs at least three points. The rings are still stored as LineStrings,
            // not polygon rings, so buffering produces the area.
            if (coords == null || coords.Length == 0 || coords.Any(c => c == null || c.Length < 3)) throw new ArgumentException("ctor: Empty or NULL", nameof(coords));

            geometry = new GeometryCollection(coords.Select(p => (Geometry)new LineString(fromCoords(p, latFirst))).ToArray());
        }

        public ConvertableGeometry Buffer(double meters)
        {
            // Apply changes the coordinates in place, so the stored geometry is in Web Mercator
            // when Buffer runs and the distance is in projected units. Buffer returns a new
            // geometry, and only that geometry is projected back.
            geometry.Apply(mtFrom);
            geometry = geometry.Buffer(meters);
            geometry.Apply(mtTo);
            return this;
        }

        public ConvertableGeometry Simplify(double meters)
        {
            geometry.Apply(mtFrom);
            // Douglas-Peucker runs on the projected coordinates, so the tolerance is in the same
            // Web Mercator units as the buffer distance.
            geometry = new NetTopologySuite.Simplify.DouglasPeuckerSimplifier(geometry)
            {
                DistanceTolerance = meters
            }.GetResultGeometry();
            geometry.Apply(mtTo);
            return this;
        }

        public string ToGeoJSON()
        {
            StringBuilder res = new StringBuilder();
            using (StringWriter sw = new StringWriter(res))
            {
                // The writer fills res, and res is read only after the writer is disposed.
                createGeoJSONConverter().Serialize(sw, geometry);
            }
            return res.ToString();
        }

        /// <summary>
        /// Convert to polygon. Take care of result, coordinates may be absent or incorrect!!!
        /// </summary>
        public double[][][] ToPolygon(bool latFirst = true)
        {
            // Only a valid single Polygon takes this path. It returns the exterior ring first,
            // followed by any holes, in the requested axis order.
            if (geometry is Polygon p && p.IsValid && p.ExteriorRing != null)
            {
                var holes = p.Holes?.Select(h => toCoords(h.Coordinates, latFirst)).ToArray() ?? new double[0][][];
                return new double[][][] { toCoords(p.ExteriorRing.Coordinates, latFirst) } // neend only exterior ring
                    .Concat(holes).ToArray(); // and all visible holes (very rare)
            }
            // For a collection this is the first part only, so later lines from a multi-line input
            // are dropped. Other geometry types whose first part is not a valid line fall through
            // to the empty result.
            if (this.geometry.GetGeometryN(0) is LineString l && l.IsValid && !l.IsEmpty)
            {
                return new double[][][] { toCoords(l.Coordinates, latFirst) };
            }
            // Callers receive an empty array instead of null when no usable shape is found.
            return new double[0][][];
        }

        JsonSerializer createGeoJSONConverter()
        {
            // The default CoordinateConverter is removed before the rounding converter is added,
            // so only one converter handles Coordinate values.
            JsonSerializer ser = GeoJsonSerializer.Create();
            var converter = ser.Converters.OfType<CoordinateConverter>().FirstOrDefault();
            if (converter != null) ser.Converters.Remove(converter);
            ser.Converters.Add(new CoordinateConverterLimitPrecision());
            return ser;
        }

        double[][] toCoords(Coordinate[] coords, bool latFirst)
        {
            // An empty sequence returns early because First and Last below would throw on it.
            if (coords.Length == 0) return new double[0][];

            // The latFirst flag puts Y first. fromCoords with the same flag reads p[0] into Y, so
            // the two calls round-trip.
            var toCoord = latFirst ?
                new Func<Coordinate, double[]>(p => new double[] { p.Y, p.X }) :
                new Func<Coordinate, double[]>(p => new double[] { p.X, p.Y });

            // A repeated closing point is dropped when the first and last points match in 2D.
            // Example: a ring A,B,C,A comes back as A,B,C.
            var lineCoords = coords.First().Equals2D(coords.Last()) ? coords.Take(coords.Length - 1) : coords;

            return lineCoords.Select(toCoord).ToArray();
        }
        Coordinate[] fromCoords(double[][] coords, bool latFirst)
        {
            if (coords == null || coords.Length < 2) throw new ArgumentException(nameof(fromCoords) + ": Empty or NULL", nameof(coords));

            // With latFirst, an input pair [lat, lon] becomes Coordinate(x = lon, y = lat);
            // otherwise p[0] is x.
            var toCoord = latFirst ?
                new Func<double[], Coordinate>(p => new Coordinate(p[1], p[0])) :
                new Func<double[], Coordinate>(p => new Coordinate(p[0], p[1]));
            return coords.Select(toCoord).ToArray();
        }
    }

    /// <summary>
    /// Adapts a ProjNet math transform to the filter interface that NetTopologySuite uses to visit
    /// each coordinate in place.
    /// </summary>
    sealed class MathTransformer : ICoordinateSequenceFilter
    {
        private readonly IMathTransform _mathTransform;

        public MathTransformer(IMathTransform mathTransform)
        {
            _mathTransform = mathTransform;
        }

        /// <summary>
        /// Returning false makes the filter visit every coordinate in the sequence.
        /// </summary>
        public bool Done => false;

        /// <summary>
        /// Reporting a change makes the geometry refresh its cached state, such as its envelope,
        /// after the coordinates are rewritten.
        /// </summary>
        public bool GeometryChanged => true;

        public void Filter(CoordinateSequence seq, int i)
        {
            var x = seq.GetX(i);
            var y = seq.GetY(i);
            // Only X and Y are passed to the transform and written back; any Z value in the
            // sequence is left unchanged.
            var point = _mathTransform.Transform(new double[] { x, y });
            seq.SetX(i, point[0]);
            seq.SetY(i, point[1]);
        }
    }

    class CoordinateConverterLimitPrecision : JsonConverter<Coordinate>
    {
        public override void WriteJson(JsonWriter writer, Coordinate value, JsonSerializer serializer)
        {
            writer.WriteToken(JsonToken.StartArray);
            // After Buffer or Simplify the geometry is back in degrees, so five decimals is about
            // 1.1 m at the equator. The GeoJSON order is X then Y, which is longitude then
            // latitude.
            writer.WriteValue(Math.Round(value.X, 5));
            writer.WriteValue(Math.Round(value.Y, 5));
            writer.WriteToken(JsonToken.EndArray);
        }

        public override Coordinate ReadJson(JsonReader reader, Type objectType, Coordinate existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // The converter only writes; reading GeoJSON coordinates through this serializer
            // throws.
            throw new NotSupportedException();
        }
    }
}
