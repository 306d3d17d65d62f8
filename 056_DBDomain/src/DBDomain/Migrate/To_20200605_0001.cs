/*
 * Widens RequestLog.RequestID to 24 characters while keeping it required.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202006050001)]
	public class To_20200605_0001 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Alter.Table("RequestLog").AlterColumn("RequestID").AsString(24).NotNullable();
		}
	}
}
