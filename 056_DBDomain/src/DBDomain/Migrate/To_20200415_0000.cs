/*
 * Adds a LastUpdated column to BinaryFileCache that defaults to the database's current UTC time.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004150000)]
	public class To_20200415_0000 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Alter.Table("BinaryFileCache")
				.AddColumn("LastUpdated").AsDateTime().WithDefaultValue(SystemMethods.CurrentUTCDateTime);
		}
	}
}
