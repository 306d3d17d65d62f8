/*
 * On SQL Server only, and only if the HangFire.Hash table exists, prefixes every stored Cron value
 * with '0 ' and sets every TimeZoneId value to UTC.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201902070000)]
	public class To_20190207_0000 : MigrationAbstract {
		public override void Up() {
			IfDatabase(MSSQL).Execute.Sql(@"
                if exists(select 1 from sys.tables where schema_id=schema_id('HangFire') and name='Hash') begin  
                    UPDATE HangFire.Hash SET Value = '0 ' + Value WHERE Field = 'Cron'
                    UPDATE HangFire.Hash SET Value = 'UTC' WHERE Value <> 'UTC' and Field = 'TimeZoneId'
                end");
		}
	}
}
