/*
 * Adds a nullable Name column to the App table, up to 128 characters, so existing rows get null.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201810080001)]
	public class AddAppNameColumn : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("App").AddColumn("Name").AsString(128).Nullable();
		}
	}
}
