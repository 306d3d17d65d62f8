namespace AutoGRAPH.Extensions {
    using System.Linq;
    using System.Text;
    using GarraTix;
    using Newtonsoft.Json;

    /// <summary>
    /// The area polygons of a summary as AreaPolygonStoreDB stores them in the cache: a JSON array, each polygon with
    /// its fill colour (ARGB), area and points (longitude, latitude), UTF-8.
    /// </summary>
    public class CustomStageConverter : ICustomStageConverter {
        public byte[] ConvertArea(IUnitPolygon[] polygons) {
            var items = (polygons ?? new IUnitPolygon[0]).Select(p => new {
                Color = p.FillColor.ToArgb(),
                p.Area,
                Points = (p.PointsCoordinates ?? new Coordinates[0]).Select(c => new[] { c.longitude, c.latitude }).ToArray()
            });
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(items));
        }
    }
}
