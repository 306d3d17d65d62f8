/*
 * Adds a required State boolean column to App, and existing rows take the inherited BOOL_FALSE
 * default.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201810090000)]
	public class AddAppStateColumn : MigrationAbstract
	{
		public override void Up()
		{
			Alter.Table("App").AddColumn("State").AsBoolean().NotNullable().WithDefaultValue( BOOL_FALSE);
		}
	}
}
