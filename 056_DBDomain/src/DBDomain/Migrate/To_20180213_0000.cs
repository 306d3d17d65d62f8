/*
 * Adds the integer columns DataPeriodFrom and DataPeriodTo to ReportSchedule, both defaulting to 0
 * so existing rows get a value.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [MigrationAttribute(201802130000)]
    public class To_20180213_0000 : ForwardOnlyMigration
    {        
        public override void Up()
        {
            Alter.Table("ReportSchedule")
                .AddColumn("DataPeriodFrom").AsInt32().WithDefaultValue(0)
                .AddColumn("DataPeriodTo").AsInt32().WithDefaultValue(0);
        }
    }
}
