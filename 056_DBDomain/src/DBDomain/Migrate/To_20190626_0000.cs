/*
 * Divides the stored UTCOffset by 60 in schedules, schedule groups and users. This is integer
 * division: 10800 becomes 180, and 90 truncates to 1.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906260000 )]
	public class To_20190626_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			// convert datetime user input to minutes
			Execute.Sql("update \"ReportSchedule\" set \"UTCOffset\" = \"UTCOffset\" / 60");
			Execute.Sql("update \"ReportScheduleGroup\" set \"UTCOffset\" = \"UTCOffset\" / 60");
			Execute.Sql("update \"Users\" set \"UTCOffset\" = \"UTCOffset\" / 60");
		}
	}
}
