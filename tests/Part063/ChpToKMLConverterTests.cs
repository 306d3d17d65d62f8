using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DBLayer;
using ImportExport.SourceConverters;
using KML;
using Xunit;

namespace Tests.Part063
{
    public class ChpToKMLConverterTests
    {
        [Fact]
        public void Convert_TurnsEachChpBlockWithABoundaryIntoANamedPlacemark()
        {
            var chp = "Name=Depot\r\nPExt=(53.9 27.5 R100)\r\nName=Empty\r\nAddr=nowhere\r\n";
            var result = new ChpToKMLConverter().Convert(Encoding.GetEncoding(1251).GetBytes(chp), new DBExtSource { Name = "Route/1" });

            Assert.Equal("application/vnd.google-earth.kml+xml", result.ContentType);
            Assert.EndsWith(".kml", result.FileName);
            Assert.DoesNotContain("/", result.FileName);
            var names = XDocument.Parse(Encoding.UTF8.GetString(result.Data).TrimStart('\uFEFF')).Descendants()
                .Where(e => e.Name.LocalName == "Placemark")
                .Select(p => p.Elements().First(e => e.Name.LocalName == "name").Value).ToArray();
            Assert.Equal(new[] { "Depot" }, names);
        }

        [Fact]
        public void Convert_KeepsAPolygonWithNegativeCoordinates()
        {
            var chp = "Name=Harbour\r\nPExt=(40.7 -74.1,40.8 -74.1,40.8 -73.9)\r\n";
            var result = new ChpToKMLConverter().Convert(Encoding.GetEncoding(1251).GetBytes(chp), new DBExtSource { Name = "Harbour" });

            var poly = Assert.IsType<KMLPolygon>(Assert.Single(new KMLFile(new MemoryStream(result.Data), 0).Items));
            Assert.Equal(new[] { -74.1, -74.1, -73.9 }, poly.Points.Select(p => p.Lng));
        }
    }
}
