/*
 * Adds a nullable AllowedIP text column to Users, using FluentMigrator's default string length.
 */
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808240000, TransactionBehavior.None)]
    public class To_20180824_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("Users")
                .AddColumn("AllowedIP").AsString().Nullable();
        }
    }
}
