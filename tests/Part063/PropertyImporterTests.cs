using System;
using System.Linq;
using DBLayer;
using GarraTix;
using ImportExport;
using Tests.Common;
using Xunit;
using ZennoDor;
using Registry = ZennoDor.Modules.PropertiesRegistry;

namespace Tests.Part063
{
    /// <summary>Part 063: an imported element's registry properties written as rows of the property table (in batches).</summary>
    [Collection("PostgreSQL")]
    public class PropertyImporterTests
    {
        [PostgresFact]
        public void UpdateProperties_WritesARowPerPropertyWithItsValue()
        {
            MigratedDatabase.EnsureDatabase();
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var org = new DBOrg { Name = "properties", State = true, MobileColumns = new MobileColumns(),
                    GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
                db.Save(org);
                var uid = Guid.NewGuid();
                // more rows than one insert takes (SQL Server's parameter limit), so they go in several batches
                var registry = new Registry.GrpComSettings { properties = new[] {
                    new RegistryProperty("Insured") { type = PropType.checkbox, value = true },
                    new RegistryProperty("Plate") { type = PropType.text, value = "A123BC" },
                    new RegistryProperty("Tank") { type = PropType.number, value = "55.5" },
                }.Concat(Enumerable.Range(0, 160).Select(i => new RegistryProperty("x" + i) { type = PropType.text, value = "v" + i })).ToArray() };
                var store = new ElementStore { GUID = uid, GrpComSettings = new[] {
                    new CustomStoreModuleClass { ClassName = "PropertiesRegistry", NewSettings = new[] { new AutoGRAPHSettings(registry) } } } };

                new PropertyImporter(db, org.ID).UpdateProperties(null, new[] { store });

                Assert.Equal(163, db.Set<DBElementProperty>().Count(p => p.UID == uid));
                var rows = db.Set<DBElementProperty>().Where(p => p.UID == uid && !p.Name.StartsWith("x")).OrderBy(p => p.Name).ToArray()
                    .Select(p => (p.Name, p.IDC, p.ValueInt, p.ValueString)).ToArray();
                Assert.Equal(new (string, int, double?, string)[] {
                    ("Insured", org.ID, 1, null), ("Plate", org.ID, null, "A123BC"), ("Tank", org.ID, 55.5, "55.5") }, rows);
            }
        }
    }
}
