/*
 * Adds a nullable ReportSettings string column of maximum length to ReportSchedule, so existing
 * schedules hold null in it.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201807160000, FluentMigrator.TransactionBehavior.None)]
    public class AddReportScheduleSettings : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("ReportSchedule")
                .AddColumn("ReportSettings")
                .AsString(System.Int32.MaxValue)
                .Nullable()
                ;
        }
    }
}
