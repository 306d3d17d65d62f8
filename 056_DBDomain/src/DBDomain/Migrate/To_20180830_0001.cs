/*
 * Adds a non-nullable Enable2FA integer column to Users; existing rows start at 0.
 */
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808300001, TransactionBehavior.None)]
    public class To_20180830_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("Users")
                .AddColumn("Enable2FA").AsInt32().NotNullable().WithDefaultValue(0)
                ;
        }
    }
}
