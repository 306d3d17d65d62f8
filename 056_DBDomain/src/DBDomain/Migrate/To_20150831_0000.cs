/*
 * Migration 201508310000 adds Severity and ActionPopup to MRule, adds state columns to MRuleLog
 * and gives its coordinates higher precision. It then links MRuleLog.IDMR to MRule.ID.
 */
namespace DBDomain.Migrate
{
    using FluentMigrator;
    using System;

    /// <summary>
    /// Description of To_20150831_0000.
    /// </summary>
    [Migration(201508310000)]
    public class To_20150831_0000 : MigrationAbstract
    {
        public override void Up()
        {
            string TBName;
            // NotNullable columns added to tables with existing rows need defaults, so those rows
            // get Severity 0 and ActionPopup false.
            TBName = "MRule";
            // Add severity column
            Alter.Table(TBName)
                .AddColumn("Severity").AsInt32().NotNullable().WithDefaultValue(0)// 0-normal, 1-warning, 2-critical/danger
                .AddColumn("ActionPopup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);
            
            TBName = "MRuleLog";
            // numeric(18,7) keeps seven decimal places, for example 55.7558261, which the earlier
            // Int32 columns could not hold.
            Alter.Table(TBName)
                .AddColumn("StateIcon").AsString(64).Nullable()
                .AddColumn("StateDefinedBy").AsInt32().NotNullable().WithDefaultValue(0)
                .AlterColumn("Lat").AsCustom("numeric(18,7)").NotNullable()
                .AlterColumn("Lng").AsCustom("numeric(18,7)").NotNullable();

            // Creating this key fails if any existing IDMR value has no matching MRule ID.
            Create.ForeignKey("FK_MRuleLog_MRule")
                .FromTable(TBName).ForeignColumn("IDMR")
                .ToTable("MRule").PrimaryColumn("ID");
        }
    }
}
