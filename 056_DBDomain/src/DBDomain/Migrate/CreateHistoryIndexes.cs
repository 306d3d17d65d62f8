/*
 * Adds two composite indexes on History, both led by DT, one paired with IDC and one with Event.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809190001)]
	public class CreateHistoryIndexes : ForwardOnlyMigration
	{
		public override void Up()
		{
			Create.Index("IX_History_DT_IDC").OnTable("History")
				.OnColumn("DT").Ascending()
				.OnColumn("IDC").Ascending();

			Create.Index("IX_History_DT_Event").OnTable("History")
				.OnColumn("DT").Ascending()
				.OnColumn("Event").Ascending();
		}
	}
}
