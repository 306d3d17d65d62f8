/*
 * Clears both daily statistics tables, drops Org.PayType, and adds balance-mail switches and
 * addresses to Org plus a GridFilters text column to Cars. On MSSQL it first replaces
 * UpdateBalances with a body that returns at once.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{

    [Migration(201605050000)]
    public class AddOrgBalanceMailSettings : MigrationAbstract
    {
        public override void Up()
        {
            IfDatabase(MSSQL).Execute.Sql(@"
ALTER procedure [dbo].[UpdateBalances] @IDORG int, @DT datetime
as
begin
    return
    -- no code, recreated in 20171125
end");
            // AllRows deletes every row, not a filtered range, so existing daily statistics are
            // lost on upgrade.
            Delete.FromTable("DailyStatStage").AllRows();
            Delete.FromTable("DailyStatTrip").AllRows();

            Delete.Column("PayType").FromTable("Org");

            Alter.Table("Org")
               .AddColumn("MaxCreditMail").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
               .AddColumn("WarningBalanceMail").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
               .AddColumn("WBMailAddress").AsString(200).Nullable().WithDefaultValue("")
               .AddColumn("MCMailAddress").AsString(200).Nullable().WithDefaultValue("");

            Alter.Table("Cars").AddColumn("GridFilters").AsString(int.MaxValue).Nullable();
        }
    }
}
