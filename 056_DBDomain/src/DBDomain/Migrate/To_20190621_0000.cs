/*
 * Adds a non-null GUID column UID to ReportLog, filled by a database-generated GUID default.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906210000 )]
	public class To_20190621_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("ReportLog")
				.AddColumn("UID").AsGuid().NotNullable().WithDefaultValue(SystemMethods.NewGuid);
		}
	}
}
