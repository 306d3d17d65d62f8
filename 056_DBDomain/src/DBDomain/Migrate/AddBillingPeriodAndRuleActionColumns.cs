/*
 * Adds billing settings to organisations and payment plans and web-service action settings to
 * rules, and on MSSQL redefines UpdateBalances to return at once. Its Migration number is above
 * 201605050000 and 201606070000, so FluentMigrator applies it after AddOrgBalanceMailSettings and
 * WidenNamesAndAddRuleLogIndex.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201607050000)]
    public class AddBillingPeriodAndRuleActionColumns : MigrationAbstract
    {
        public override void Up()
        {

            // NOT NULL columns added to a table that already has rows need defaults, so existing
            // Org rows get BillingDay 1 and RefreshTime 0.
            Alter.Table("Org")
                .AddColumn("BillingDay").AsInt32().NotNullable().WithDefaultValue(1)
                .AddColumn("RefreshTime").AsInt32().NotNullable().WithDefaultValue(0);

            Alter.Table("PaymentPlan")
                .AddColumn("BillingPeriod").AsInt32().NotNullable().WithDefaultValue(0);

            IfDatabase(MSSQL).Execute.Sql(@"
ALTER procedure dbo.UpdateBalances @IDORG int, @DT datetime
as
begin
    return
	-- no code, recreated in 20171125
end");

            Alter.Table("MRule")
                .AddColumn("_OLDID").AsInt32().Nullable()
                .AddColumn("ActionWS").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("ActionWSURL").AsString().Nullable()
                .AddColumn("ActionWSMethod").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("ActionWSDataType").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("ReportSchedule")
                .AddColumn("_OLDID").AsInt32().Nullable();
        }
    }
}
