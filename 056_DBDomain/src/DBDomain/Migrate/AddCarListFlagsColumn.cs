/*
 * Adds a required integer Flags column to CarList and sets every existing row to 1.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809120003)]
	public class AddCarListFlagsColumn : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("CarList").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(1);
		}
	}
}
