/*
 * Stores two system parameters. UniqueDatabaseID receives a GUID generated once when this
 * migration runs, so each database gets its own value.
 */
using System;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(202009010000L)]
    public class To_20200901_0000 : MigrationAbstract
    {
        public override void Up()
        {
            sysParamAdd(DBLayer.SysParamType.UniqueDatabaseID, Guid.NewGuid().ToString());

            sysParamAdd(DBLayer.SysParamType.WindowsDomainPeriod, "60");
        }
    }
}
