/*
 * FluentMigrator migration that, when applied upward, adds columns to ReportSchedule and Org,
 * changes column sizes in Org, MRuleLog and SysParam, empties two daily statistics tables with
 * engine-specific statements, and creates the Source table linked to Org. Only Up is overridden
 * here; the number in the Migration attribute sets its order among other migrations.
 */
using System.Data;
using FluentMigrator;


namespace DBDomain.Migrate
{
    [Migration(201608010000)]
    public class SourceTableMigration20160801 : MigrationAbstract
    {
        public override void Up()
        {
            // NotNullable plus a default lets the column be added to a table that already has
            // rows, which receive the BOOL_FALSE default.
            Alter.Table("ReportSchedule")
                .AddColumn("StoreInDB").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);

            Alter.Table("Org")
                .AddColumn("DefaultLayoutState").AsString(int.MaxValue).Nullable()
                .AlterColumn("VisibileMaps").AsString(2048).Nullable();

            IfDatabase(MSSQL).Execute.Sql("truncate table DailyStatStage");
            // SQL Server deletes DailyStatTrip in batches of 10000 rows, looping until a delete
            // affects no rows, then resets rowcount to 0 so later statements in the session are
            // not capped.
            IfDatabase(MSSQL).Execute.Sql("set rowcount 10000 while 1 = 1 begin delete from DailyStatTrip if @@rowcount = 0 break end set rowcount 0");
            IfDatabase(POSTGRES).Delete.FromTable("DailyStatStage").AllRows();
            IfDatabase(POSTGRES).Delete.FromTable("DailyStatTrip").AllRows();

            Alter.Table("MRuleLog")
                .AlterColumn("Message").AsString(int.MaxValue).NotNullable()
                .AlterColumn("Subject").AsString(1024).Nullable();

            // Deleting an Org row cascades to its Source rows; IDC is nullable, so a Source need
            // not belong to any Org.
            Create.Table("Source").WithBaseLoggableEntity()
                .WithColumn("IDC").AsInt32().Nullable().ForeignKey("FK_Source_Org", "Org", "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDT").AsInt32().NotNullable()
                .WithColumn("State").AsBoolean().NotNullable()
                .WithColumn("Name").AsString(128).NotNullable()
                .WithColumn("Url").AsString(1024).NotNullable()
                .WithColumn("UpdatePeriod").AsInt32().NotNullable()
                .WithColumn("ShowHint").AsBoolean().NotNullable()
                .WithColumn("DefaultStyle").AsString(4096).Nullable()
                .WithColumn("Content").AsBinary(int.MaxValue).Nullable()
                .WithColumn("LastUpdated").AsDateTime().Nullable()
                .WithColumn("Comment").AsString(int.MaxValue).NotNullable()
                .WithColumn("ForceStyle").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .WithColumn("NonExistStyle").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .WithColumn("Opacity").AsInt32().NotNullable().WithDefaultValue(0);

            Alter.Table("SysParam")
                .AlterColumn("Value").AsString(2048).Nullable()
                ;
        }
    }
}
