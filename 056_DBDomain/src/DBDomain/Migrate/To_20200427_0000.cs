/*
 * Adds a required ShowAsWindow flag to App, with existing rows defaulting to BOOL_FALSE.
 */
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004270000)]
	public class To_20200427_0000 : MigrationAbstract
	{

		public override void Up()
		{
			Alter.Table("App").AddColumn("ShowAsWindow").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);
		}
	}
}
