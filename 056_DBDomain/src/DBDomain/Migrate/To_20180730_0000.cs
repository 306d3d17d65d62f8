/*
 * Creates the MapLayer table and seeds it with one layer for each existing Org row. IDG points a
 * layer at another MapLayer row, and the required IDC points it at an Org. A database-specific
 * ConfigStoreLength column and indexes on IDC, IDG and UID are added between creating the table
 * and seeding it. The seed's IDC foreign keys hold only because they are copied from existing Org
 * IDs.
 */
using Dapper;
using DBDomain.Migrate;
using FluentMigrator;
using System;
using System.Linq;

namespace DBDomain.Migrate
{
    /// <summary>
    /// With TransactionBehavior.None, FluentMigrator runs these steps without a wrapping
    /// transaction, so a failure part-way leaves the earlier steps applied.
    /// </summary>
    [Migration(201807300000, TransactionBehavior.None)]
    public class To_20180730_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var tableName = "MapLayer";
            var tableFrom = "Org";

            Create.Table(tableName).WithBaseLoggableEntity()
                .WithColumn("IDG").AsInt32().Nullable().ForeignKey($"FK_{tableName}_{tableName}", tableName, "ID")
                .WithColumn("IDC").AsInt32().NotNullable().ForeignKey($"FK_{tableName}_{tableFrom}", tableFrom, "ID")

                .WithColumn("Type").AsInt32().NotNullable()
                .WithColumn("Flags").AsInt32().NotNullable()
                .WithColumn("Name").AsString(250).NotNullable()
                .WithColumn("_OLDID").AsInt32().Nullable()
                .WithColumn("ConfigStore").AsBinary(Int32.MaxValue).Nullable()
                ;

            // The cast keeps the stored length an int, because DataLength returns bigint for
            // max-sized columns. Also, isnull makes a null ConfigStore count as 0.
            IfDatabase(MSSQL).Execute.Sql($"alter table {tableName} add ConfigStoreLength as cast(isnull(DataLength(ConfigStore),0) as int) PERSISTED");
            // New layer PelriMex start above 1000, leaving lower values for the seeded rows of each
            // organisation.
            IfDatabase(MSSQL).Execute.Sql($"dbcc checkident ({tableName}, reseed, 1000)");

            // On PostgreSQL, octet_length of a null ConfigStore yields null rather than 0.
            IfDatabase(POSTGRES).Execute.Sql($@"alter table ""{tableName}"" add ""ConfigStoreLength"" int generated always as (octet_length(""ConfigStore"")) stored");


            Create.Index($"IX_{tableName}_IDC").OnTable(tableName).OnColumn("IDC").Ascending();
            Create.Index($"IX_{tableName}_IDG").OnTable(tableName).OnColumn("IDG").Ascending();
            Create.Index($"IX_{tableName}_UID").OnTable(tableName).OnColumn("UID").Ascending();

            // Each Org becomes a root layer with IDG null, a new UID, Type 0, Flags 0 and the
            // org's name. For example, Org 7 named Farm gives a layer named Farm with IDC 7.
            IfDatabase(MSSQL)
                .Execute.Sql($"insert into {tableName} (IDG, IDC, UID, Type, Flags, Name, _Created, _Updated) "
                + $"select NULL, ID, newid(), {0}, 0, Name, getutcdate(), getutcdate() from {tableFrom}");
            // uuid_generate_v4 comes from PostgreSQL's uuid-ossp extension, which must be
            // installed.
            IfDatabase(POSTGRES)
                .Execute.Sql($@"insert into ""{tableName}"" (""IDG"", ""IDC"", ""UID"", ""Type"", ""Flags"", ""Name"", ""_Created"", ""_Updated"") "
                + $@"select NULL, ""ID"", uuid_generate_v4(), {0}, 0, ""Name"", current_timestamp, current_timestamp from ""{tableFrom}""");
        }
    }
}
