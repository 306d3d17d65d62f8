/*
 * Sets bit 128 of Inheritance on every Org row and keeps its other bits, so rerunning changes
 * nothing.
 */
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004270002)]
	public class To_20200427_0002 : MigrationAbstract
	{

		public override void Up()
		{
			Execute.WithConnection((c, t) => c.Execute("update \"Org\" set \"Inheritance\" = \"Inheritance\" | 128", transaction: t));
		}
	}
}
