/*
 * Adds non-null _Created and _Updated timestamps to ReportScheduleGroup; both default to the
 * database's current UTC time, so existing rows receive the time the migration runs.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration(201906190000)]
	public class To_20190619_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("ReportScheduleGroup")
				.AddColumn("_Created").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentUTCDateTime)
				.AddColumn("_Updated").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentUTCDateTime);
		}
	}
}
