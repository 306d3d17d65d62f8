/*
 * Seeds SysParam rows 60 and 59 with value 1 and the current time. On SQL Server each insert runs
 * only when no row with that ID exists; the PostgreSQL inserts carry no such check.
 */
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906100000 )]
	public class To_20190610_0000 : MigrationAbstract
	{
		public override void Up()
		{
			int txcid = 60;
			int nwisc = 59;

			// new parameter should have value 1 by default
			IfDatabase(MSSQL)
				.Execute.Sql($"if not exists (select 1 from SysParam where ID={txcid}) insert SysParam (ID, Value, LastUpdated) values ({txcid}, 1, getutcdate())");
			IfDatabase(MSSQL)
				.Execute.Sql($"if not exists (select 1 from SysParam where ID={nwisc}) insert SysParam (ID, Value, LastUpdated) values ({nwisc}, 1, getutcdate())");
			// Identifiers are quoted here because the PostgreSQL tables keep mixed-case names.
			IfDatabase(POSTGRES)
				.Execute.Sql($"insert into \"SysParam\" (\"ID\", \"Value\", \"LastUpdated\") values ({txcid}, 1, current_timestamp)");
			IfDatabase(POSTGRES)
				.Execute.Sql($"insert into \"SysParam\" (\"ID\", \"Value\", \"LastUpdated\") values ({nwisc}, 1, current_timestamp)");
		}
	}
}
