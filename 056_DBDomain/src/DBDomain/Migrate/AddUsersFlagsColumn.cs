/*
 * Adds a required integer Flags column to Users and sets every existing row to 0.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809050000)]
	public class AddUsersFlagsColumn : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("Users").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
		}
	}
}
