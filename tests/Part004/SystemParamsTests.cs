using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions;
using BrariNo;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Shared;
using Tests.Common;
using Xunit;

namespace Tests.Part004
{
    /// <summary>
    /// 004's system parameters read the rows 056's migrations make, under the names SystemParams gives them.
    /// </summary>
    [Collection("PostgreSQL")]
    public class SystemParamsTests
    {
        private static void Set(DBStorage db, SysParamType type, string value)
        {
            int id = (int)type;
            var row = db.SysParams.FirstOrDefault(p => p.ID == id);
            var added = row == null;
            row = row ?? new DBSysParam { ID = id };
            row.Value = value;
            row.LastUpdated = DateTime.UtcNow;
            if (added) db.SysParams.Add(row); else db.SysParams.Update(row);
            db.SaveChanges();
        }

        private static T None<T>() => Fake<T>.Create(new Dictionary<string, Func<object[], object>>());

        [PostgresFact]
        public void The_parameters_are_read_from_the_rows_the_migrations_make()
        {
            MigratedDatabase.EnsureDatabase();
            var resolver = MigratedDatabase.Resolver();
            resolver.RegisterDelegate(r => new DBStorageReadonly(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));
            string uid;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                int uidRow = (int)SysParamType.UniqueDatabaseID;
                uid = db.SysParams.First(p => p.ID == uidRow).Value;
                Set(db, SysParamType.RefreshPeriod, "45");
                Set(db, SysParamType.ModuleAsButtons, "Map;Reports");
            }
            try
            {
                var sp = new SystemParams(resolver, None<ISystemPaths>(), None<ICacheStore>(), None<ISystemSettings>(), None<IMessageBus>(), NLog.LogManager.GetLogger("test"));

                Assert.Equal(Guid.Parse(uid), sp.DatabaseUniqueID);
                Assert.Equal(45, sp.DefaultRefreshTime);
                Assert.Equal(new[] { "Map", "Reports" }, sp.ModuleAsButtons);
            }
            finally
            {
                using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                {
                    Set(db, SysParamType.RefreshPeriod, "60");
                    int modules = (int)SysParamType.ModuleAsButtons;
                    db.SysParams.RemoveRange(db.SysParams.Where(p => p.ID == modules));
                    db.SaveChanges();
                }
            }
        }
    }
}
