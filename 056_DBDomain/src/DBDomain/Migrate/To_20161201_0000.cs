/*
 * Reworks the daily trip statistics schema and tidies a few other tables as one versioned
 * FluentMigrator step. It first adds defaulted columns, then empties the DailyStageProp tables and
 * the DailyStat tables, so the columns and unique indexes added afterwards meet no existing rows.
 * It then adjusts DailyStatStage, DailyStatTrip and DailyStatTripParm, and links each stage
 * property table to DailyStatTripParm. Last, it makes Payment.OPSType non-nullable.
 */
using FluentMigrator;
using System.Data;

namespace DBDomain.Migrate
{
    [Migration(201612010000)]
    public class To_20161201_0000 : MigrationAbstract
    {
        public override void Up()
        {

            // The table is not cleared first, so existing ReportSchedule rows receive a new UID
            // through the default.
            Alter.Table("ReportSchedule").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
            // Existing MRule rows get ExecType 0 from the default, so NOT NULL holds for them.
            Alter.Table("MRule").AddColumn("ExecType").AsInt32().NotNullable().WithDefaultValue(0);

            Delete.Index("IX_MRuleLogDetail").OnTable("MRuleLogDetail");

            // SQL Server uses truncate and PostgreSQL a row delete, so the same three tables are
            // emptied on either engine. They must be empty before IDPARM is added below as NOT
            // NULL with no default, which fails on a table that still has rows.
            IfDatabase(MSSQL).Execute.Sql("truncate table DailyStagePropString");
            IfDatabase(MSSQL).Execute.Sql("truncate table DailyStagePropNumber");
            IfDatabase(MSSQL).Execute.Sql("truncate table DailyStagePropDate");

            IfDatabase(POSTGRES).Delete.FromTable("DailyStagePropString").AllRows();
            IfDatabase(POSTGRES).Delete.FromTable("DailyStagePropNumber").AllRows();
            IfDatabase(POSTGRES).Delete.FromTable("DailyStagePropDate").AllRows();

            // Clearing DailyStatTripParm means no stored rows can conflict with the NOT NULL Name
            // or the unique IDTRIP/Name index created further down.
            Delete.FromTable("DailyStatStage").AllRows();
            Delete.FromTable("DailyStatTripParm").AllRows();
            Delete.FromTable("DailyStatTrip").AllRows();

            Alter.Table("DailyStatStage")
                .AlterColumn("Name").AsString(48).NotNullable()
                .AlterColumn("Alias").AsString(48).Nullable()
                .AlterColumn("Caption").AsString(128).NotNullable()
                .AlterColumn("StatusUID").AsGuid().Nullable();

            Delete.Column("Caption").FromTable("DailyStatStage");

            Create.Index("IX_DailyStatStage_IDTRIP").OnTable("DailyStatStage").OnColumn("IDTRIP");

            string table = "DailyStatTrip";
            Delete.Index("IX_DailyStatTrip_SDED").OnTable(table);
            Delete.Column("Values").FromTable(table);
            Delete.Column("PStartLat").FromTable(table);
            Delete.Column("PStartLng").FromTable(table);
            Delete.Column("PEndLat").FromTable(table);
            Delete.Column("PEndLng").FromTable(table);

            Alter.Table("DailyStatTripParm").AlterColumn("Name").AsString(48).NotNullable();
            // Unique, so a trip can hold each parameter name only once.
            Create.Index("IX_DailyStatTripParm_TRIP_Name").OnTable("DailyStatTripParm").WithOptions().Unique()
                .OnColumn("IDTRIP").Ascending()
                .OnColumn("Name").Ascending();


            //DailyStagePropString
            table = "DailyStagePropString";
            Delete.Index("IX_DailyStagePropString_NameValue").OnTable(table);
            Alter.Table(table).AlterColumn("Value").AsString(256).Nullable();
            Delete.Column("Idx").FromTable(table);
            // Rule.None on the foreign key means a DailyStatTripParm row still referenced here
            // cannot be deleted; nothing cascades.
            Alter.Table(table)
                .AddColumn("IDPARM").AsInt32().NotNullable()
                .ForeignKey($"FK_{table}_DailyStatTripParm", "DailyStatTripParm", "ID").OnDelete(Rule.None);
            // Allows at most one string value per stage and parameter pair.
            Create.Index($"IX_{table}_IDSTAGE_IDPARM").OnTable(table)
                .OnColumn("IDSTAGE").Ascending()
                .OnColumn("IDPARM").Ascending()
                .WithOptions().Unique();
            // The composite index leads with IDSTAGE, so this one serves lookups by parameter
            // alone.
            Create.Index($"IX_{table}_IDPARM").OnTable(table)
                .OnColumn("IDPARM");


            //DailyStagePropDate
            table = "DailyStagePropDate";
            // Same pattern as DailyStagePropString, except the Value column is left unchanged.
            Delete.Index("IX_DailyStagePropDate_NameValue").OnTable(table);
            Delete.Column("Idx").FromTable(table);
            Alter.Table(table)
                .AddColumn("IDPARM").AsInt32().NotNullable()
                .ForeignKey($"FK_{table}_DailyStatTripParm", "DailyStatTripParm", "ID").OnDelete(Rule.None);
            Create.Index($"IX_{table}_IDSTAGE_IDPARM").OnTable(table)
                .OnColumn("IDSTAGE").Ascending()
                .OnColumn("IDPARM").Ascending()
                .WithOptions().Unique();
            Create.Index($"IX_{table}_IDPARM").OnTable(table)
                .OnColumn("IDPARM");

            //DailyStagePropNumber
            table = "DailyStagePropNumber";
            // Same pattern again, for numeric property values.
            Delete.Index("IX_DailyStagePropNumber_NameValue").OnTable(table);
            Delete.Column("Idx").FromTable(table);
            Alter.Table(table)
                .AddColumn("IDPARM").AsInt32().NotNullable()
                .ForeignKey($"FK_{table}_DailyStatTripParm", "DailyStatTripParm", "ID").OnDelete(Rule.None);
            Create.Index($"IX_{table}_IDSTAGE_IDPARM").OnTable(table)
                .OnColumn("IDSTAGE").Ascending()
                .OnColumn("IDPARM").Ascending()
                .WithOptions().Unique();
            Create.Index($"IX_{table}_IDPARM").OnTable(table)
                .OnColumn("IDPARM");

            table = "Payment";
            // The index is dropped while OPSType is altered and then recreated under the same name
            // on OPSInvoiceID and OPSType.
            Delete.Index("IX_Payment_TypeInvoice").OnTable(table);
            // Existing rows with an empty OPSType are set to 0 before the column becomes NOT NULL.
            Update.Table(table).Set(new { OPSType = 0 }).Where(new { OPSType = (int?)null });
            Alter.Table(table).AlterColumn("OPSType").AsInt32().NotNullable().WithDefaultValue(0);
            Create.Index("IX_Payment_TypeInvoice").OnTable(table)
                .OnColumn("OPSInvoiceID").Ascending()
                .OnColumn("OPSType").Ascending();

        }
    }
}
