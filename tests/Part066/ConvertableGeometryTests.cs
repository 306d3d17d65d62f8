using System;
using System.Linq;
using Map.Extensions.GeoTransformers;
using Xunit;

namespace Tests.Part066
{
    public class ConvertableGeometryTests
    {
        static readonly double[][] line = { new[] { 55.70, 37.60 }, new[] { 55.70, 37.61 } };

        [Fact]
        public void Buffer_of_a_line_gives_a_polygon_that_is_wider_by_the_meters_in_web_mercator()
        {
            var rings = new ConvertableGeometry(line).Buffer(100).ToPolygon();

            var outer = Assert.Single(rings);
            Assert.True(outer.Length > 4);
            // 100 Web Mercator meters are 100 / 111319.49 = 0.000898 degrees of longitude.
            Assert.Equal(37.60 - 0.000898, outer.Min(p => p[1]), 5);
            Assert.Equal(37.61 + 0.000898, outer.Max(p => p[1]), 5);
            Assert.True(outer.All(p => Math.Abs(p[0] - 55.70) < 0.000898));
        }

        [Fact]
        public void GeoJSON_rounds_the_coordinates_to_five_decimals()
        {
            var json = new ConvertableGeometry(new[] { new[] { 55.7654321, 37.1234567 }, new[] { 55.8, 37.2 } }).ToGeoJSON();

            Assert.Contains("[37.12346,55.76543]", json.Replace(" ", ""));
        }

        [Fact]
        public void A_line_of_one_point_is_refused()
        {
            Assert.Throws<ArgumentException>(() => new ConvertableGeometry(new[] { new[] { 37.6, 55.7 } }));
        }
    }
}
