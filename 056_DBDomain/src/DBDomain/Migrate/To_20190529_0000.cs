/*
 * Drops the dot from one external service name in every non-null ExternalServices value of Org and
 * deletes all USetting rows whose IDT is 50.
 */
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201905290000 )]
	public class To_20190529_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Execute.Sql("update \"Org\" set \"ExternalServices\" = replace(\"ExternalServices\", 'Shtrafov.Net', 'ShtrafovNet') where \"ExternalServices\" is NOT NULL");
			Execute.Sql("delete from \"USetting\" where \"IDT\"=" + 50.ToString());
		}
	}
}
