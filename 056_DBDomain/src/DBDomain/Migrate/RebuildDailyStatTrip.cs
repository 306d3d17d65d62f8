/*
 * Forward-only migration, so it has no Down step to undo it. It empties the daily stage and trip
 * tables and reshapes them. The stage table loses its Values, Updated and Stage columns and two
 * indexes, and gains typed columns for name, time span, status, caption and start and end
 * coordinates. Three new tables hold number, string and date values for each stage. A parameter
 * table is added for trips, and Org gains two integer billing columns.
 */
using System;
using System.Data;
using System.Linq;
using FluentMigrator;

namespace DBDomain.Migrate {
  [Migration(201611040000)]
  public class RebuildDailyStatTrip : ForwardOnlyMigration {
    public override void Up() {

      var STAGETABLE     = "DailyStatStage";
      var STAGENUMBER    = "DailyStagePropNumber";
      var STAGESTRING    = "DailyStagePropString";
      var STAGEDATE      = "DailyStagePropDate";

      var PARMTABLE = "DailyStatTripParm";
      var TABLE     = "DailyStatTrip";

      // Both tables are emptied first because the non-nullable columns added below have no
      // default, and adding one to a table that still has rows would fail.
      Delete.FromTable(STAGETABLE).AllRows();
      Delete.FromTable(TABLE    ).AllRows();

      Delete
        .Column("Values") 
        .FromTable(STAGETABLE);
      Delete
        .Column("Updated") 
        .FromTable(STAGETABLE);
      // These indexes are dropped before the Stage column is deleted, since SQL Server will not
      // drop a column that an index still covers.
      Delete.Index("IX_DailyStatStage_IDTRIP_Stage").OnTable(STAGETABLE);
      Delete.Index("IX_DailyStatStage_Stage_IDTRIP").OnTable(STAGETABLE);

      Delete
        .Column("Stage") 
        .FromTable(STAGETABLE);


      // DT can be added as non-nullable without a default only because the trip table was emptied
      // above.
      Alter
        .Table(TABLE)
        .AddColumn("DT")
          .AsDateTime()
          .NotNullable();

      // The index is ordered by car first and then by DT, which suits lookups of one car's trips
      // over a span of dates.
      Create
        .Index("IX_DailyStatTrip_DT")
        .OnTable(TABLE)
        .OnColumn("IDCAR").Ascending()
        .OnColumn("DT").Ascending();


      // Coordinates use numeric(18,6), which keeps six decimal places of latitude and longitude.
      Alter
        .Table(STAGETABLE)
        .AddColumn("Name")
          .AsString(32)
          .NotNullable()
        .AddColumn("Alias")
          .AsString(32)
          .Nullable()
        .AddColumn("SD")
          .AsDateTime()
          .NotNullable()
        .AddColumn("ED")
          .AsDateTime()
          .NotNullable()
        .AddColumn("Idx")
          .AsInt32()
          .NotNullable()
        .AddColumn("Status")
          .AsInt32()
          .NotNullable()
        .AddColumn("StatusUID")
          .AsGuid()
          .NotNullable()
        .AddColumn("Caption")
          .AsString(64)
          .NotNullable()
        .AddColumn("PStartLat")
          .AsCustom("numeric(18,6)")
          .NotNullable()
        .AddColumn("PStartLng")
          .AsCustom("numeric(18,6)")
          .NotNullable()
        .AddColumn("PEndLat")
          .AsCustom("numeric(18,6)")
          .NotNullable()
        .AddColumn("PEndLng")
          .AsCustom("numeric(18,6)")
          .NotNullable();

      // Each number value belongs to one stage through IDSTAGE, and Idx gives its position.
      // Cascade removes a stage's values when the stage row is deleted.
      Create
         .Table(STAGENUMBER)
          .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
          .WithColumn("IDSTAGE").AsInt32().NotNullable().ForeignKey("FK_DailyStagePropNumber_DailyStage", STAGETABLE, "ID").OnDelete(Rule.Cascade)
          .WithColumn("Idx").AsInt32().NotNullable()
          .WithColumn("Value").AsCustom("numeric(18,2)").Nullable();  
      // The index orders rows by stage and then by value.
      Create
        .Index("IX_DailyStagePropNumber_NameValue")
        .OnTable(STAGENUMBER)
        .OnColumn("IDSTAGE").Ascending()
        .OnColumn("Value").Ascending();

      Create
         .Table(STAGESTRING)
          .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
          .WithColumn("IDSTAGE").AsInt32().NotNullable().ForeignKey("FK_DailyStagePropString_DailyStage", STAGETABLE, "ID").OnDelete(Rule.Cascade)
          .WithColumn("Idx").AsInt32().NotNullable()
          .WithColumn("Value").AsString(128).Nullable();  
      Create
        .Index("IX_DailyStagePropString_NameValue")
        .OnTable(STAGESTRING)
        .OnColumn("IDSTAGE").Ascending()
        .OnColumn("Value").Ascending();

      Create
         .Table(STAGEDATE)
          .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
          .WithColumn("IDSTAGE").AsInt32().NotNullable().ForeignKey("FK_DailyStagePropDate_DailyStage", STAGETABLE, "ID").OnDelete(Rule.Cascade)
          .WithColumn("Idx").AsInt32().NotNullable()
          .WithColumn("Value").AsDateTime().Nullable();  
      Create
        .Index("IX_DailyStagePropDate_NameValue")
        .OnTable(STAGEDATE)
        .OnColumn("IDSTAGE").Ascending()
        .OnColumn("Value").Ascending();

      // Parameter rows belong to a trip and are removed with it through the cascade. Each row
      // records a position, a name and an integer type.
      Create
         .Table(PARMTABLE)
          .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
          .WithColumn("IDTRIP").AsInt32().NotNullable().ForeignKey("FK_DailyStatTripParm_DailyStatTrip", TABLE, "ID").OnDelete(Rule.Cascade)
          .WithColumn("Idx").AsInt32().NotNullable()
          .WithColumn("Name").AsString(32).NotNullable()
          .WithColumn("Type").AsInt32().NotNullable();


      // Org was not emptied, so the default of 0 lets this non-nullable column be filled for
      // existing rows.
      Alter
        .Table("Org")
        .AddColumn("BillingPercent")
          .AsInt32()
          .NotNullable()
          .WithDefaultValue(0);


      Alter
        .Table("Org")
        .AddColumn("BillingPaySystem")
          .AsInt32()
          .NotNullable()
          .WithDefaultValue(0); 

    } //Up

  } //RebuildDailyStatTrip
} //DBDomain.Migrate
