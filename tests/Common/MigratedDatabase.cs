using System;
using System.Collections.Generic;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using NLog;

namespace Tests.Common
{
    /// <summary>
    /// The PostgreSQL database of the data-layer tests, migrated as 056's PostgreSQL admin adapter migrates a new one.
    /// </summary>
    internal static class MigratedDatabase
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
        internal sealed class NoConversions : ISerializationConverterFactory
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
    }
}
