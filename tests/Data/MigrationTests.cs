using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using NLog;
using Xunit;

namespace Tests.Data
{
    [Collection("PostgreSQL")]
    public class MigrationTests
    {
        private sealed class Paths : ISystemPaths
        {
            public string Root => "";
            public string AppData => "";
            public string Reports => "";
            public string Templates => "";
            public string Langs => "";
            public string Content => "";
            public string GetContentPath(string relative) => relative;
            public string AddressBase => "";
        }

        /// <summary>
        /// Like 066's SerializationConverterFactoryStub: no stored data to convert in a new database.
        /// </summary>
        private sealed class NoConversions : ISerializationConverterFactory
        {
            public ISerializationConverter Get(ConversionType to, string templatePath) => new SerializationConverterStub();
        }

        internal static Container Resolver()
        {
            var c = new Container();
            c.RegisterInstance<ILogger>(LogManager.GetLogger("test"));
            c.RegisterInstance<ISystemPaths>(new Paths());
            c.RegisterInstance(new TileMapStore(new Dictionary<string, string> { ["osm"] = "OpenStreetMap" }));
            c.RegisterDelegate(r => new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));
            return c;
        }

        /// <summary>
        /// Recreates the test database and migrates it, as the PostgreSQL admin adapter does.
        /// </summary>
        internal static void CreateDatabase(List<string> progress = null)
        {
            using (var admin = new AdapterPostgresAdmin(Resolver(), default(AdminOperationFlags), new NoConversions()))
                admin.WithConnectionString(PostgresFactAttribute.ConnectionString).Create(true, s => progress?.Add(s));
        }

        private static readonly Lazy<bool> created = new Lazy<bool>(() => { CreateDatabase(); return true; });

        /// <summary>
        /// A migrated test database, made once a run.
        /// </summary>
        internal static void EnsureDatabase() => _ = created.Value;

        [PostgresFact]
        public void Create_MigratesAnEmptyDatabaseToTheSchemaTheDataLayerMaps()
        {
            CreateDatabase();

            using (var admin = new AdapterPostgresAdmin(Resolver(), default(AdminOperationFlags), new NoConversions()))
                Assert.False(admin.WithConnectionString(PostgresFactAttribute.ConnectionString).IsEmptyDatabase());
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                Assert.Empty(db.Orgs.ToArray());
                Assert.Empty(db.Cars.ToArray());
                var sys = db.SysParams.ToDictionary(p => p.ID, p => p.Value);
                Assert.Equal("60", sys[(int)SysParamType.WindowsDomainPeriod]);
                Assert.True(Guid.TryParse(sys[(int)SysParamType.UniqueDatabaseID], out _));
            }
        }
    }
}
