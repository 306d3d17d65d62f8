/*
 * Creates ReportVirtualObject, which links reports to VirtualTreeCarItem rows. Deleting or
 * updating a report cascades to its links.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806030001, FluentMigrator.TransactionBehavior.None)]
    public class CreateReportVirtualObjectTable : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            Create.Table("ReportVirtualObject")
                .WithBaseEntity()
                .WithColumn("IDREPORT").AsInt32().NotNullable().ForeignKey("FK_ReportVirtualObject_Report", "Report", "ID").OnDeleteOrUpdate(System.Data.Rule.Cascade)
                .WithColumn("IDOBJECT").AsInt32().NotNullable().ForeignKey("FK_ReportVirtualObject_VirtualTreeCarItem", "VirtualTreeCarItem", "ID")
                ;
        }
    }
    
}
