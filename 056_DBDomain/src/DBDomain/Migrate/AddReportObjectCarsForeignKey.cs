/*
 * Links ReportObject.IDOBJECT to Cars.ID with a foreign key that cascades deletes and updates,
 * after first removing rows that point to no car.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;
	using System.Data;

	[Migration(201809100000)]
	public class AddReportObjectCarsForeignKey : ForwardOnlyMigration
	{
		public override void Up()
		{
			// Orphan rows must be deleted first, or creating the constraint fails on the existing
			// data.
			Execute.Sql("delete from \"ReportObject\" where not exists(select 1 from \"Cars\" where \"Cars\".\"ID\" = \"ReportObject\".\"IDOBJECT\")");

			Create
				.ForeignKey("FK_ReportObject_Cars")
				.FromTable("ReportObject")
				.ForeignColumn("IDOBJECT")
				.ToTable("Cars")
				.PrimaryColumn("ID")
				.OnDelete(Rule.Cascade)
				.OnUpdate(Rule.Cascade)
			;
		}
	}
}
