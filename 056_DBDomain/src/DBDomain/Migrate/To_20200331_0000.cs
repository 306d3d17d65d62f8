/*
 * Makes CacheData.IDCAR a nullable integer, dropping its index first and recreating it afterwards
 * so the column is not altered while indexed.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202003310000)]
	public class To_20200331_0000 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Delete.Index("IX_CacheData_IDCAR").OnTable("CacheData");
			Alter.Table("CacheData").AlterColumn("IDCAR").AsInt32().Nullable();
			Create.Index("IX_CacheData_IDCAR").OnTable("CacheData").OnColumn("IDCAR").Ascending();

		}
	}
}
