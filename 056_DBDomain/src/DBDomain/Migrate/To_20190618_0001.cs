/*
 * Adds a non-null integer UTCOffset column, default 0, to ReportSchedule and ReportScheduleGroup,
 * so existing schedules start at offset zero; a later migration in this set divides it by 60.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906180001 )]
	public class To_20190618_0001 : ForwardOnlyMigration
	{
		public override void Up()
		{
			// Add column to facilitate user timezone logic
			Alter.Table("ReportSchedule").AddColumn("UTCOffset").AsInt32().NotNullable().WithDefaultValue(0);
			Alter.Table("ReportScheduleGroup").AddColumn("UTCOffset").AsInt32().NotNullable().WithDefaultValue(0);
		}
	}
}
