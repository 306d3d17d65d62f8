/*
 * Adds a required Data text column with an empty-string default to UInterface only when it is
 * missing, using separate SQL for SQL Server and PostgreSQL chosen by IfDatabase.
 */
using DBLayer;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202001160000, TransactionBehavior.None)]
    public class To_20200116_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // SQL Server checks sys.columns first, while PostgreSQL relies on "if not exists", so
            // running again on either leaves the table unchanged.
            IfDatabase(MSSQL).Execute.Sql("\r\n                if not exists(select 1 from sys.columns where name='Data' and object_id=object_id('UInterface')) begin  \r\n                    alter table UInterface add Data nvarchar(max) not null default ''\r\n                end");

            IfDatabase(POSTGRES).Execute.Sql("alter table \"UInterface\" add column if not exists \"Data\" text not null default ''");
        }
    }
}
