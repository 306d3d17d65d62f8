/*
 * Creates the table-valued function FindHoles on SQL Server only. It takes a car ID and a time
 * window and returns periods, each with an hour count.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201810180002, TransactionBehavior.None)]
	public class To_20181018_0002 : MigrationAbstract
	{
		public override void Up()
		{
			IfDatabase(MSSQL).Execute.Sql(@"
create function [dbo].[FindHoles] (@IDCAR int, @SD datetime, @ED datetime) -- @SD - inclusive, @ED - exclusive
returns @r table (
	SD datetime not null,	-- inclusive
	ED datetime null,		-- exclusive
	Hours int not null)		-- hours in period
as
begin
	return
end");
		}
	}
}
