/*
 * Adds a nullable integer _OLDID column to the Report, ReportObject and ReportVirtualObject tables
 * as one forward-only step with no wrapping transaction.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806040001, FluentMigrator.TransactionBehavior.None)]
    public class AddOldIdToReportTables : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            // Keeps earlier pelrimex on all three report tables; rows created afterwards leave them
            // null.
            Alter.Table("Report")
                .AddColumn("_OLDID")
                .AsInt32()
                .Nullable()
                ;

            Alter.Table("ReportObject")
                .AddColumn("_OLDID")
                .AsInt32()
                .Nullable()
                ;

            // ReportVirtualObject is created by migration 201806030001, which sorts before this
            // one, so the table already exists here.
            Alter.Table("ReportVirtualObject")
                .AddColumn("_OLDID")
                .AsInt32()
                .Nullable()
                ;
        }
    }
}
