/*
 * Adds a required ShowOnToolbar boolean column to App, and existing rows take the inherited
 * BOOL_FALSE default.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201810090001)]
	public class AddAppShowOnToolbarColumn : MigrationAbstract
	{
		public override void Up()
		{
			Alter.Table("App").AddColumn("ShowOnToolbar").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);
		}
	}
}
