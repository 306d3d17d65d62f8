using System;
using System.IO;
using System.Linq;
using System.Text;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DryIoc;
using GarraTix;
using ImportExport;
using Ionic.Zip;
using NLog;
using Tests.Common;
using Xunit;
using ZennoDor;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace Tests.Part063
{
    /// <summary>Part 063: a scheme zip (the scheme's XML, no element files) imported as a new organisation.</summary>
    [Collection("PostgreSQL")]
    public class SchemeImportTests
    {
        [PostgresFact]
        public void Import_ASchemeZip_MakesAnOrganisationThatHoldsTheSchemeUnderItsUid()
        {
            MigratedDatabase.EnsureDatabase();
            var before = GlobalSettings.Container;
            var logger = LogManager.GetLogger("import-test");
            var c = new Container();
            GlobalSettings.Container = c;
            try
            {
                // as the converter (003) sets up its container
                c.UseAGSpecific();
                c.RegisterInstance<ILogger>(logger);
                var storage = new LocalDiskStorage(logger, GlobalSettings.serializerXmlSettings, GlobalSettings.serializerBinarySettings, 30, Path.GetTempPath());
                c.RegisterInstance<IStorage>(storage);
                c.RegisterInstance<ISystemParams>(new CLConverter.SystemParamsStub());
                c.RegisterDelegate(r => new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));
                var scheme = new SchemeStore(new AGScheme("Fleet", Guid.NewGuid()), new SchemeSettingsStore(), null, null, false, null, null, null) { Modules = new CustomStoreModule[0] };
                byte[] zipped;
                using (var xml = new MemoryStream())
                using (var zip = new ZipFile(Encoding.GetEncoding(866)))
                using (var ms = new MemoryStream())
                {
                    ((IStorage)storage).Save(xml, scheme);
                    zip.AddEntry("Fleet.xml", xml.ToArray());
                    zip.Save(ms);
                    zipped = ms.ToArray();
                }
                var uid = Guid.NewGuid();

                var result = new ImportSchemaNonQuantum(null, "test").Import(uid, new MemoryStream(zipped));

                using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                {
                    var org = db.Orgs.Single(p => p.UID == uid);
                    Assert.Equal((result.ID, "Fleet", true), (org.ID, org.Name, org.State));
                    Assert.Equal(uid, org.ConfigStore.Deserialize<SchemeStore>().GUID);
                }
            }
            finally
            {
                GlobalSettings.Container = before;
            }
        }
    }
}
