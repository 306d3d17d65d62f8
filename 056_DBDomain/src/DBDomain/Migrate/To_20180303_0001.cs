/*
 * Adds two non-nullable boolean columns to ReportSchedule, each defaulted to BOOL_FALSE so
 * existing rows get a value; a later migration in this set drops both again.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201803030001, TransactionBehavior.Default, null)]
    public class To_20180303_0001 : MigrationAbstract
    {
        public override void Up()
        {
            base.Alter.Table("ReportSchedule")
               .AddColumn("PeriodFromGroup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("WhenFromGroup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
            ;
        }
    }
}
