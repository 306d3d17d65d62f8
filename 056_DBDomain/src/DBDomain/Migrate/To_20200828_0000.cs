/*
 * Creates the Task table with name, IDC, type, flags, a binary ConfigStore and _OLDID, plus
 * single-column indexes. Because IDG references Task's own ID, a task row can point to another
 * task row.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202008280000)]
    public class To_20200828_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Create
                    .Table("Task")
                    .WithBaseLoggableEntity()
                    .WithColumn("Name").AsString(256).NotNullable()
                    .WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_Task_Org", "Org", "ID")
                    .WithColumn("Type").AsInt32().NotNullable()
                    .WithColumn("Flags").AsInt32().NotNullable()
                    .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_Task_TaskGroup", "Task", "ID")
                    .WithColumn("ConfigStore").AsBinary(int.MaxValue).NotNullable()
                    .WithColumn("_OLDID").AsInt32().Nullable()
                ;

            // _Updated and UID are not among the columns listed above; they are expected from
            // WithBaseLoggableEntity, and creating these indexes fails if those columns are
            // absent.
            Create.Index("IX_Task_Updated").OnTable("Task").OnColumn("_Updated").Ascending();

            Create.Index("IX_Task_IDC").OnTable("Task").OnColumn("IDC").Ascending();

            Create.Index("IX_Task_IDG").OnTable("Task").OnColumn("IDG").Ascending();

            Create.Index("IX_Task_UID").OnTable("Task").OnColumn("UID").Ascending();
        }

    }
}
