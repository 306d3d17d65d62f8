/*
 * Drops the Cars foreign keys from CacheTab and CacheTrip. It then defines, without running, a
 * CacheClean procedure that deletes cache rows dated before a given UTC time.
 */
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration(201907160002)]
	public class To_20190716_0002 : MigrationAbstract
	{
		public override void Up()
		{
			Execute.Sql("alter table \"CacheTab\" drop constraint \"FK_CacheTab_Cars\"");
			Execute.Sql("alter table \"CacheTrip\" drop constraint \"FK_CacheTrip_Cars\"");

			// CACHE CLEAN procedure
			IfDatabase(MSSQL)
				.Execute.Sql(@"
create procedure dbo.CacheClean @sinceUTC datetime
as
begin
	set nocount on
	set rowcount 100000
	delete from CacheTab where DT<@sinceUTC
	while @@ROWCOUNT > 0
		delete from CacheTab where DT<@sinceUTC

	set rowcount 30000
	delete from CacheTrip where SD<@sinceUTC
	while @@ROWCOUNT > 0
		delete from CacheTrip where SD<@sinceUTC
	set rowcount 0

	-- todo delete cache for disabled organizations
end");
			// The SQL Server version deletes in batches of 100000 CacheTab or 30000 CacheTrip
			// rows, repeating until a pass removes nothing, and then resets rowcount to 0. This
			// version deletes each table in one statement.
			IfDatabase(POSTGRES)
				.Execute.Sql(@"
create or replace procedure CacheClean(parmSinceUTC timestamp) as $$
begin
    delete from ""CacheTab"" where ""DT"" < parmSinceUTC;
	delete from ""CacheTrip"" where ""SD"" < parmSinceUTC;
	-- todo delete cache for disabled organizations
end

$$ language plpgsql;");
		}
	}
}
