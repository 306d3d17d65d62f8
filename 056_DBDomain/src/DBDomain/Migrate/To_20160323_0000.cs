/*
 * Extends the schema: adds GridColumns text to CarGroup, Cars and Org, a computed
 * ConfigStoreLength column on eleven tables, Telegram and LINE fields on MRule, MRuleLog and
 * Users, and subject fields on rules and logs. It then creates DailyStat and its child table
 * DailyStatStage. DailyStat must be created first because DailyStatStage's foreign key references
 * it.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate;

[Migration(201603230000)]
public class To_20160323_0000 : MigrationAbstract
{
    public override void Up()
    {
        Alter.Table("CarGroup").AddColumn("GridColumns").AsString(Int32.MaxValue).Nullable();
        Alter.Table("Cars").AddColumn("GridColumns").AsString(Int32.MaxValue).Nullable();
        Alter.Table("Org").AddColumn("GridColumns").AsString(Int32.MaxValue).Nullable();

        foreach (string table in new[] { "Cars", "CarGroup",
            "Driver", "DriverGroup", "Task", "TaskGroup", "GeoObject", "GeoObjectGroup", "Implement", "ImplementGroup", "Org" })
        {
            // Raw SQL differs by engine, so each statement runs only on its matching database;
            // both store the byte length of ConfigStore as a column computed on write.
            IfDatabase(MSSQL).Execute.Sql("alter table " + table + " add ConfigStoreLength as cast(DataLength(ConfigStore) as int) persisted");
            // Identifiers are quoted because PostgreSQL folds unquoted names to lowercase, which
            // would not match the mixed-case table and column names.
            IfDatabase(POSTGRES).Execute.Sql("alter table \"" + table + "\" add \"ConfigStoreLength\" int generated always as (octet_length(\"ConfigStore\")) stored");
        }

        var table4 = "MRule";
        // Defaults are required here: existing MRule rows get an empty string and false, which
        // lets the new columns be non-nullable.
        Alter.Table(table4).AddColumn("ActionTelegramValue").AsString(200).NotNullable().WithDefaultValue("")
            .AddColumn("ActionLINEValue").AsString(200).NotNullable().WithDefaultValue("")
            .AddColumn("ActionTelegram").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
            .AddColumn("ActionLINE").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);

        Alter.Table("MRuleLog").AddColumn("NotifyTelegram").AsString(200).Nullable()
            .AddColumn("NotifyLINE").AsString(200).Nullable();

        Alter.Table("Users").AddColumn("Telegram").AsString(64).Nullable()
            .AddColumn("LINE").AsString(64).Nullable();

        // MsgTemplate is widened to unlimited length while keeping it nullable.
        Alter.Table("MRule").AlterColumn("MsgTemplate").AsString(Int32.MaxValue).Nullable()
            .AddColumn("MsgSubject").AsString(256).Nullable();
        Alter.Table("MRuleLog").AddColumn("Subject").AsString(256).Nullable();


        var nameCars = "Cars";
        var nameTable = "DailyStat";
        // Deleting a car cascades to its DailyStat rows.
        Create.Table(nameTable)
            .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
            .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_DailyStat_Car", nameCars, "ID").OnDelete(System.Data.Rule.Cascade)
            .WithColumn("DT").AsDateTime().NotNullable()
            .WithColumn("Values").AsString(Int32.MaxValue).NotNullable()
            .WithColumn("Updated").AsDateTime().NotNullable()
            ;

        var nameTable2 = "DailyStatStage";     
        // Stage rows cascade from DailyStat, so deleting a car removes both levels.
        Create.Table(nameTable2)
            .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
            .WithColumn("IDP").AsInt32().NotNullable().ForeignKey("FK_DailyStatStage_DailyStat", nameTable, "ID").OnDelete(System.Data.Rule.Cascade)
            .WithColumn("Stage").AsString(32).NotNullable()
            .WithColumn("Values").AsString(Int32.MaxValue).NotNullable()
            .WithColumn("Updated").AsDateTime().NotNullable()
            ;

    }
}
