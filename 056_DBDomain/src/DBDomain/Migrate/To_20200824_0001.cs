/*
 * Adds a non-null _Created column to ExtSourceOrgGroup and ExtSourceOrg. The current UTC time
 * default fills rows that already exist, so the NOT NULL constraint can hold.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202008240001)]
    public class To_20200824_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Alter
                .Table("ExtSourceOrgGroup")
                .AddColumn("_Created").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentUTCDateTime);
            
            Alter
                .Table("ExtSourceOrg")
                .AddColumn("_Created").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentUTCDateTime);
        }
    }
}
