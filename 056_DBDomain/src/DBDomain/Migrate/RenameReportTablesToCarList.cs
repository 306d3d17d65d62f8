/*
 * Renames the Report, ReportObject and ReportVirtualObject tables to CarList, CarListItem and
 * CarListVItem, keeping their data.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809120000)]
	public class RenameReportTablesToCarList : ForwardOnlyMigration
	{
		public override void Up()
		{
			Rename.Table("Report").To("CarList");
			Rename.Table("ReportObject").To("CarListItem");
			Rename.Table("ReportVirtualObject").To("CarListVItem");
		}
	}
}
