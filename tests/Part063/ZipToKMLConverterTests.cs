using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DBLayer;
using DryIoc;
using Ionic.Zip;
using Tests.Common;
using Xunit;

namespace Tests.Part063
{
    /// <summary>
    /// Part 063: an external source that is a ZIP of CHP, PLT and KML files, served as one KML by 066's
    /// ExternalSourcesFactory.Get (the source stored in the database).
    /// </summary>
    [Collection("PostgreSQL")]
    public class ZipToKMLConverterTests
    {
        [PostgresFact]
        public void Get_ZipSource_PutsTheObjectsOfEachFileIntoOneKml()
        {
            MigratedDatabase.EnsureDatabase();
            var plt = "OziExplorer Track Point File Version 2.1\r\nWGS 84\r\nAltitude is in Feet\r\nReserved 3\r\n"
                + "0,2,255,Morning run,0,0,2,8421376\r\n4\r\n"
                + "  53.900000,  27.500000,1, -777.0,0.0,,\r\n  53.910000,  27.510000,0, -777.0,0.0,,\r\n"
                + "  53.950000,  27.550000,1, -777.0,0.0,,\r\n  53.960000,  27.560000,0, -777.0,0.0,,\r\n";
            var source = new DBExtSource { IDT = ExternalSourceType.ZIP, Name = "Sources", Comment = "", Data = "" };
            using (var zip = new ZipFile())
            using (var ms = new MemoryStream())
            {
                zip.AddEntry("depot.chp", Encoding.GetEncoding(1251).GetBytes("Name=Depot\r\nPExt=(53.9 27.5 R100)\r\n"));
                zip.AddEntry("track.plt", Encoding.ASCII.GetBytes(plt));
                zip.Save(ms);
                source.Content = ms.ToArray();
            }
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                db.Save(source);
            var c = new Container();
            c.RegisterDelegate(r => new DBStorageReadonly(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));

            var result = new global::Map.Extensions.Services.ExternalSourcesFactory(c, NLog.LogManager.GetLogger("test"), null)
                .Get(source.ID, null, null, null, null, null).Result;

            Assert.Equal("application/vnd.google-earth.kml+xml", result.MimeType);
            var placemarks = XDocument.Parse(Encoding.UTF8.GetString(result.Data).TrimStart('\uFEFF')).Descendants()
                .Where(e => e.Name.LocalName == "Placemark").ToArray();
            Assert.Equal(new[] { "Depot", "Morning run", "Morning run" },
                placemarks.Select(p => p.Elements().First(e => e.Name.LocalName == "name").Value).ToArray());
            // the track's two segments: a code of 1 starts a new line
            Assert.Equal(2, placemarks.Count(p => p.Descendants().Any(e => e.Name.LocalName == "LineString")));
        }
    }
}
