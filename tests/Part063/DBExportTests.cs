using System;
using System.IO;
using System.Linq;
using DBLayer;
using ImportExport;
using Ionic.Zip;
using MsgPack.Serialization;
using NLog;
using Tests.Common;
using Xunit;

namespace Tests.Part063
{
    [Collection("PostgreSQL")]
    public class DBExportTests
    {
        [PostgresFact]
        public void Export_WritesEachTableAsAPackedEntryThatReadsBackToItsRows()
        {
            MigratedDatabase.EnsureDatabase();
            var item = new DBESGeo { Service = "export", Name = "Depot", Lat = 55.75, Lng = 37.62, _Updated = DateTime.UtcNow };
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                db.Save(item);

            var file = Path.Combine(Path.GetTempPath(), "dbexport_" + Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                new DBExport(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres, LogManager.GetLogger("test"), file).Export();

                using (var zf = ZipFile.Read(file))
                {
                    Assert.Contains("ConnectionString=", zf.Comment);
                    Assert.Contains(zf.Entries, e => e.FileName == "Cars.msgpack");
                    using (var ms = new MemoryStream())
                    {
                        zf.Entries.Single(e => e.FileName == "ESGeo.msgpack").Extract(ms);
                        var rows = MessagePackSerializer.Get<DBESGeo[]>().UnpackSingleObject(ms.ToArray());
                        var back = rows.Single(p => p.ID == item.ID);
                        Assert.Equal(("export", "Depot", item.UID), (back.Service, back.Name, back.UID));
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
