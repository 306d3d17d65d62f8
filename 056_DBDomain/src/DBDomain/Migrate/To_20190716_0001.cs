/*
 * Sets each CacheTrip row's DataLengthStages to the summed byte size of every CacheStageItem under
 * that trip's stages, or 0 when there are none. For example, items of 100 and 250 bytes give 350.
 */
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration(201907160001)]
	public class To_20190716_0001 : MigrationAbstract
	{
		public override void Up()
		{
			// CacheTrip.DataLengthStages fill in
			IfDatabase(MSSQL)
				.Execute.Sql(@"
update	CacheTrip
set		DataLengthStages = isnull(
	(select	sum(datalength(csi.Data))
	from	CacheStage cs (nolock)
	join	CacheStageItem csi (nolock) on csi.IDSTAGE=cs.ID
	where	cs.IDTRIP=CacheTrip.ID), 0)");

			// The where true clause matches every row, like the unfiltered SQL Server update.
			IfDatabase(POSTGRES)
				.Execute.Sql(@"
update	""CacheTrip""
set		""DataLengthStages"" = coalesce(
    (select	sum(octet_length(csi.""Data""))
	from	""CacheStage"" as cs
	join	""CacheStageItem"" as csi on csi.""IDSTAGE"" = cs.""ID""
	where	cs.""IDTRIP"" = ""CacheTrip"".""ID""), 0)
where true;");
		}
	}
}
