using System;
using System.Collections.Generic;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Npgsql;
using Tests.Common;
using Xunit;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace Tests.Part055
{
    /// <summary>
    /// Part 055: a new database migrated with 066's converter factory, whose 055 converters the migrations run (some of
    /// them, TransactionBehavior.None, get no transaction from the runner); 066's own flat geofences step (SQL Server
    /// SQL) gets the stand-in converter.
    /// </summary>
    [Collection("PostgreSQL")]
    public class ConverterMigrationTests
    {
        private sealed class Factory : ISerializationConverterFactory
        {
            private readonly ISerializationConverterFactory real = new global::Map.Extensions.SerializationConverters.SerializationConverterFactory();
            public ISerializationConverter Get(ConversionType to, string templatePath) =>
                to == ConversionType.FlatGeofences ? new SerializationConverterStub() : real.Get(to, templatePath);
        }

        [PostgresFact]
        public void Create_RunsTheStoredDataConvertersOfTheMigrations()
        {
            var cs = new NpgsqlConnectionStringBuilder(PostgresFactAttribute.ConnectionString);
            cs.Database += "_conv";
            var before = GlobalSettings.Container;
            var progress = new List<string>();
            try
            {
                var c = MigratedDatabase.Resolver();
                GlobalSettings.Container = c;
                AutoGRAPH.Extensions.RegisterAGSpecific.UseAGSpecific(c);
                using (var admin = new AdapterPostgresAdmin(c, default(AdminOperationFlags), new Factory()))
                    admin.WithConnectionString(cs.ToString()).Create(true, progress.Add);
            }
            finally
            {
                GlobalSettings.Container = before;
                using (var m = PostgresFactAttribute.Maintenance())
                {
                    m.Open();
                    using (var cmd = new NpgsqlCommand($"drop database if exists \"{cs.Database}\"", m))
                        cmd.ExecuteNonQuery();
                }
            }

            // the MessagePack step (no transaction from the runner) went through its tables
            Assert.Contains("Driver: converted 0 items", progress);
        }
    }
}
