/*
 * Creates the ReportScheduleGroup table, whose rows belong to an Org through IDC and may nest
 * under a parent group through the nullable self-referencing IDG. It then lets each ReportSchedule
 * point to a group through its own nullable IDG.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [MigrationAttribute(201802260000)]
    public class To_20180226_0000 : ForwardOnlyMigration
    {        
        public override void Up()
        {
            Create.Table("ReportScheduleGroup")
                .WithBaseEntity()
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_ReportScheduleGroup_Org", "Org", "ID")
                .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_ReportScheduleGroup_ReportScheduleGroup", "ReportScheduleGroup", "ID")
                .WithColumn("Name").AsString(200).NotNullable();

            Alter.Table("ReportSchedule")            
                .AddColumn("IDG").AsInt32().Nullable().ForeignKey("FK_ReportSchedule_ReportScheduleGroup", "ReportScheduleGroup", "ID");
        }
    }
}
