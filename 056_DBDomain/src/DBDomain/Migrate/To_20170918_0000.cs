/*
 * Seeds SysParam row 49 with value 200 using dialect-specific SQL, then adds nullable text columns
 * to the daily statistics tables and to Org.
 */
using System;
using System.Linq;
using Dapper;
using FluentMigrator;
using static DBDomain.Migrate.MigrateExtensions;

namespace DBDomain.Migrate
{
    [Migration(201709180000, TransactionBehavior.Default)]
    public class To_20170918_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // On SQL Server, an existing row 49 keeps its current value.
            IfDatabase(MSSQL).Execute.WithConnection((db, tr) => db.Execute(
 @"if not exists(select 1 from SysParam where ID=@ID) insert SysParam(ID, Value, LastUpdated) values (@ID, 200, getutcdate())",
new { ID = 49 }, tr));

            // On PostgreSQL, the upsert overwrites an existing row's Value with 200. Identifiers
            // are quoted to keep their mixed case.
            IfDatabase(POSTGRES).Execute.WithConnection((db, tr) => db.Execute(
 @"insert into ""SysParam"" (""ID"", ""Value"", ""LastUpdated"") values (@ID, 200, now() at time zone 'utc') on conflict (""ID"") do update set ""Value""=200",
new { ID = 49 }, tr));

            Alter.Table("DailyStatTrip")
            .AddColumn("Data").AsString(Int32.MaxValue).Nullable();

            Alter.Table("DailyStatStage")
            .AddColumn("Data").AsString(Int32.MaxValue).Nullable();

            Alter.Table("Org")
                .AddColumn("StatusColumns").AsString(Int32.MaxValue).Nullable();
        }
    }
}
