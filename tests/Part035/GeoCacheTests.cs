using System;
using System.Linq;
using GarraTix;
using KML;
using ZennoDor;
using Xunit;

namespace Tests.Part035
{
    // A geofence read from KML (a polygon with a hole) is kept as the element's shapes and given back
    // as KML with the element's name and ID: the same outline, and the hole with it.
    public class GeoCacheTests
    {
        [Fact]
        public void PolygonWithHole_ComesBackAsKml()
        {
            var outline = new[] { new KMLSinglePoint(55, 37), new KMLSinglePoint(55, 38), new KMLSinglePoint(56, 38) };
            var hole = new[] { new KMLSinglePoint(55.4, 37.6), new KMLSinglePoint(55.5, 37.7), new KMLSinglePoint(55.6, 37.6) }.ToList();
            var kml = new KMLPolygon(Guid.NewGuid(), "Field", null, outline);
            kml.Holes.Add(hole);
            var geoFence = new AgGeoFence();
            geoFence.GeoObjects.Add(new AgGeoObjectPolygon(kml));
            foreach (var h in kml.Holes)
                geoFence.Holes.Add(new AgGeoObjectPolygon(h));

            var id = Guid.NewGuid();
            var back = Assert.IsType<KMLPolygon>(new GeoCache { GeoFence = geoFence }.GetKMLObject("Field 2", null, id));

            Assert.Equal("Field 2", back.Name);
            Assert.Equal(id, back.ID);
            Assert.Equal(outline.Select(p => (p.Lat, p.Lng)), back.Points.Select(p => (p.Lat, p.Lng)));
            Assert.Equal(hole.Select(p => (p.Lat, p.Lng)), Assert.Single(back.Holes).Select(p => (p.Lat, p.Lng)));
        }

        [Fact]
        public void EmptyGeofence_GivesNoKml()
        {
            Assert.Null(new GeoCache { GeoFence = new AgGeoFence() }.GetKMLObject("Field", null, Guid.NewGuid()));
        }
    }
}
