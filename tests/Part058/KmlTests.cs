using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using KML;
using Xunit;

namespace Tests.Part058
{
    public class KmlTests
    {
        static MemoryStream writeSample(out KMLStyle style)
        {
            style = new KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 3);
            var point = new KMLPoint(style, 55.1, 61.4) { Name = "P" };
            point.Radius = 30;
            var line = new KMLPolyline(Guid.NewGuid(), "L", style, new[] { new KMLSinglePoint(55, 61), new KMLSinglePoint(55.5, 61.5) }) { Exterior = 20 };
            var poly = new KMLPolygon(Guid.NewGuid(), "Z", style, new[] { new KMLSinglePoint(0, 0), new KMLSinglePoint(0, 1), new KMLSinglePoint(1, 1), new KMLSinglePoint(0, 0) });
            poly.Holes.Add(new[] { new KMLSinglePoint(0.1, 0.2), new KMLSinglePoint(0.2, 0.3), new KMLSinglePoint(0.1, 0.2) }.ToList());
            var file = new KMLFile("doc", point, line, new KMLFolder(Guid.NewGuid(), "F", poly));

            var ms = new MemoryStream();
            file.ToXDocument().Save(ms);
            ms.Position = 0;
            return ms;
        }

        [Fact]
        public void KmlFile_WrittenAndReadBack_KeepsGeometryStylesAndMetadata()
        {
            var read = new KMLFile(writeSample(out var style), 0);

            var point = Assert.IsType<KMLPoint>(read.Items[0]);
            Assert.Equal(55.1, point.Lat);
            Assert.Equal(61.4, point.Lng);
            Assert.Equal(30, point.Radius);

            var line = Assert.IsType<KMLPolyline>(read.Items[1]);
            Assert.Equal(new[] { 55.0, 55.5 }, line.Points.Select(p => p.Lat));
            Assert.Equal(new[] { 61.0, 61.5 }, line.Points.Select(p => p.Lng));
            Assert.Equal(20, line.Exterior);

            var folder = Assert.IsType<KMLFolder>(read.Items[2]);
            var poly = Assert.IsType<KMLPolygon>(Assert.Single(folder.Items));
            Assert.Equal(4, poly.Points.Count);
            Assert.Equal(0.3, Assert.Single(poly.Holes)[1].Lng);
            Assert.Equal(folder.ID, poly.ParentGUID);

            // The three objects share one style, found again under the ID they point at.
            var readStyle = read[line.StyleID];
            Assert.Equal(style.ID, line.StyleID);
            Assert.Equal(Color.FromArgb(128, 255, 0, 0).ToArgb(), readStyle.Fill.Color.ToArgb());
            Assert.Equal(Color.Green.ToArgb(), readStyle.Line.Color.ToArgb());
            Assert.Equal(3, readStyle.Line.Width);
            Assert.True(readStyle.IsEqual(style));
        }

        [Fact]
        public void KmlFile_ReadsAFolderAndAPlacemarkWhoseExtendedDataHoldsSchemaData()
        {
            const string data = "<ExtendedData><SchemaData schemaUrl=\"#s\"><SimpleData name=\"id\">1</SimpleData></SchemaData></ExtendedData>";
            var read = new KMLFile(XDocument.Parse("<kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Folder><name>F</name>" + data
                + "<Placemark><name>P</name>" + data + "<Point><coordinates>61.4,55.1,0</coordinates></Point></Placemark></Folder></Document></kml>"), 0);

            var point = Assert.IsType<KMLPoint>(Assert.Single(Assert.IsType<KMLFolder>(Assert.Single(read.Items)).Items));
            Assert.Equal(55.1, point.Lat);
        }

        [Fact]
        public void KmlReader_ReadsTheWrittenFile_AsPointTrackAndPolygon()
        {
            var kml = new BrariNo.KML(writeSample(out var style));

            var objects = kml.Flatten().ToArray();
            Assert.Equal(new[] { BrariNo.KObjectType.Point, BrariNo.KObjectType.Track, BrariNo.KObjectType.Polygon }, objects.Select(p => p.ObjectType).ToArray());
            Assert.Equal(55.1, objects[0].Points[0].Lat);
            Assert.Equal(61.4, objects[0].Points[0].Lng);
            Assert.Equal(3, kml.Styles[objects[1].styleUri].LineWidth);
        }
    }
}
