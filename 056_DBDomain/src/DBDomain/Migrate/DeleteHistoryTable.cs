/*
 * Drops the History table, and CreateHistoryTable later creates it again.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809170000)]
	public class DeleteHistoryTable : ForwardOnlyMigration
	{
		public override void Up()
		{
			Delete.Table("History");
		}
	}
}
