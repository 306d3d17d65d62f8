/*
 * Clears duplicate file names from BinaryFileCache, then rebuilds its index as unique on FileName.
 */
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004150001)]
	public class To_20200415_0001 : ForwardOnlyMigration
	{

		public override void Up()
		{
			// Keeps no copy of a repeated name: three rows named x are all deleted. This must run
			// before the unique index is created, or that step would fail.
			Execute.WithConnection((c, tr)=> c.Execute(@"
delete from ""BinaryFileCache""
where	""FileName"" in (
	select ""FileName""
	from   ""BinaryFileCache""
	group by ""FileName""
	having count(1)>1)", transaction: tr));

			Delete.Index("IX_BinaryFileCache").OnTable("BinaryFileCache");
			Create.Index("IX_BinaryFileCache").OnTable("BinaryFileCache").OnColumn("FileName").Unique();
		}
	}
}
