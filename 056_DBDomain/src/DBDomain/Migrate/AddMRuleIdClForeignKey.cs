/*
 * Adds a nullable integer IDCL column to MRule, linked to CarList.ID by the foreign key
 * FK_MRule_CarList.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809120002)]
	public class AddMRuleIdClForeignKey : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("MRule").AddColumn("IDCL").AsInt32().Nullable().ForeignKey("FK_MRule_CarList", "CarList", "ID");
		}
	}
}
