/*
 * Adds a required UID guid column to CacheData, defaulting to a database-generated new guid so
 * existing rows are filled.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202001100002, TransactionBehavior.None)]
    public class To_20200110_0002 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("CacheData").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
        }
    }
}
