/*
 * Renames IDREPORT to IDCL in CarListItem, CarListVItem and ReportSchedule, and runs after the
 * table renames of version 201809120000.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809120001)]
	public class RenameIdReportColumnToIdCl : ForwardOnlyMigration
	{
		public override void Up()
		{
			Rename.Column("IDREPORT").OnTable("CarListItem").To("IDCL");
			Rename.Column("IDREPORT").OnTable("CarListVItem").To("IDCL");
			Rename.Column("IDREPORT").OnTable("ReportSchedule").To("IDCL");
		}
	}
}
