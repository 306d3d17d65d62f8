using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using NLog;
using Tests.Common;
using Xunit;

namespace Tests.Part056
{
    [Collection("PostgreSQL")]
    public class MigrationTests
    {
        [PostgresFact]
        public void Create_MigratesAnEmptyDatabaseToTheSchemaTheDataLayerMaps()
        {
            MigratedDatabase.CreateDatabase();

            using (var admin = new AdapterPostgresAdmin(MigratedDatabase.Resolver(), default(AdminOperationFlags), new MigratedDatabase.NoConversions()))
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
