/*
 * Adds EnabledType to Users with a default of 0, so existing rows get a value, plus a nullable
 * EnabledSchedule text column.
 */
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808140000, TransactionBehavior.None)]
    public class To_20180814_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("Users")
                .AddColumn("EnabledType").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("EnabledSchedule").AsString(int.MaxValue).Nullable();
        }
    }
}
