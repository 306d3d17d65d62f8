/*
 * Brings the schema up to one migration version in a single Up pass that runs from top to bottom.
 * It adds lookup indexes on existing tables, reshapes the daily statistics storage, creates the
 * rule, rule item, rule log and note tables, and adds four placeholder SQL Server scalar
 * functions. It also extends Users, TRuleItem and Org with new columns. The order of steps
 * matters: rows are emptied before columns and keys they depend on are changed, and keys and
 * indexes are removed before the table or column they reference is dropped.
 */
using System.Data;

using FluentMigrator;
using FluentMigrator.Builders.Create.Table;

namespace DBDomain.Migrate
{
	/// <summary>
	/// FluentMigrator orders and records migrations by this number, so it must stay unique and
	/// higher than the migrations this one has to follow.
	/// </summary>
	[Migration(201604010000)]
	public class To_20160401_0000 : MigrationAbstract
	{
		public override void Up()
		{
			// The same two columns are indexed in both orders, so a search that starts from either
			// IDC or IDP can seek instead of scan.
			Create.Index("IX_CarGroup_IDC_IDP").OnTable("CarGroup").OnColumn("IDC").Ascending().OnColumn("IDP").Ascending();
			Create.Index("IX_CarGroup_IDP_IDC").OnTable("CarGroup").OnColumn("IDP").Ascending().OnColumn("IDC").Ascending();
			
			// The leading IDORG then DT suits queries filtered by one organisation over a date
			// range, with IDT as the third key.
			Create.Index("IX_Payment_Org_DT").OnTable("Payment").OnColumn("IDORG").Ascending().OnColumn("DT").Ascending().OnColumn("IDT").Ascending();
			Create.Index("IX_ReportLog_IDRS").OnTable("ReportLog").OnColumn("IDRS").Ascending().OnColumn("DT").Ascending();
			Create.Index("IX_ReportSchedule_IDC").OnTable("ReportSchedule").OnColumn("IDC").Ascending();
			Create.Index("IX_UserCars_IDUSER").OnTable("UserCars").OnColumn("IDUSER").Ascending();
			Create.Index("IX_UserGeos_IDUSER").OnTable("UserGeos").OnColumn("IDUSER").Ascending();
			Create.Index("IX_Users_Login").OnTable("Users").OnColumn("Login").Ascending();

			// A non-null column added to an existing table needs the default, so rows already
			// present get 0.
			Alter.Table("DailyStat").AddColumn("ProcessingTime").AsInt32().NotNullable().WithDefaultValue(0);
			var oTable1 = "DailyStatTrip";
			var oTable2 = "DailyStatStage";
			var oTableMain = "DailyStat";

			// At first the trips hang off DailyStat through IDP, and the cascade removes a day's
			// trips when its DailyStat row is deleted.
			Create.Table(oTable1)
				.WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
				.WithColumn("IDP").AsInt32().NotNullable().ForeignKey("FK_DailyStatTrip_Car", oTableMain, "ID").OnDelete(Rule.Cascade)
				.WithColumn("SD").AsDateTime().NotNullable()
				.WithColumn("ED").AsDateTime().NotNullable()
				.WithColumn("PStartLat").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
				.WithColumn("PStartLng").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
				.WithColumn("PEndLat").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
				.WithColumn("PEndLng").AsCustom("numeric(18,6)").NotNullable().WithDefaultValue(0)
				.WithColumn("Values").AsString(int.MaxValue).NotNullable()
				.WithColumn("Updated").AsDateTime().NotNullable();

			// Both tables are emptied before IDP is dropped from DailyStatStage and a non-null
			// IDTRIP is added, so no old stage row is left without a trip.
			Delete.FromTable(oTable2).AllRows(); Delete.FromTable(oTableMain).AllRows();
			Delete.ForeignKey("FK_DailyStatStage_DailyStat").OnTable(oTable2);
			Delete.Column("IDP").FromTable(oTable2);
			// Stages now belong to trips, and deleting a trip cascades to its stages; the default
			// 0 only lets the non-null column be added.
			Alter.Table(oTable2).AddColumn("IDTRIP").AsInt32().NotNullable().ForeignKey("FK_DailyStatStage_DailyStatTrip", oTable1, "ID").OnDelete(Rule.Cascade).WithDefaultValue(0);

			Create.Index("IX_DailyStat_IDCAR_DT").OnTable("DailyStat").OnColumn("IDCAR").Ascending().OnColumn("DT").Ascending();
			Create.Index("IX_DailyStatTrip_IDP_SDED").OnTable(oTable1).OnColumn("IDP").Ascending().OnColumn("SD").Ascending().OnColumn("ED").Ascending();
			Create.Index("IX_DailyStatTrip_SDED").OnTable(oTable1).OnColumn("SD").Ascending().OnColumn("ED").Ascending();
			Create.Index("IX_DailyStatStage_IDTRIP_Stage").OnTable(oTable2).OnColumn("IDTRIP").Ascending().OnColumn("Stage").Ascending();
			Create.Index("IX_DailyStatStage_Stage_IDTRIP").OnTable(oTable2).OnColumn("Stage").Ascending().OnColumn("IDTRIP").Ascending();

            // The trip and stage rows are cleared again before DailyStat is dropped.
            Delete.FromTable(oTable2).AllRows();
            Delete.FromTable(oTable1).AllRows();
			// The index and the foreign key that use IDP are removed first, because DailyStat
			// cannot be dropped while a key still references it, and IDP cannot be dropped while
			// an index covers it.
			Delete.Index("IX_DailyStatTrip_IDP_SDED").OnTable(oTable1);
			Delete.ForeignKey("FK_DailyStatTrip_Car").OnTable(oTable1);
			Delete.Table(oTableMain);

			Delete.Column("IDP").FromTable(oTable1);
			// Trips now point straight at Cars, and the cascade removes a car's trips along with
			// the car.
			Alter.Table(oTable1).AddColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_DailyStatTrip_Cars", "Cars", "ID").OnDelete(Rule.Cascade).WithDefaultValue(0);
			Create.Index("IX_DailyStatTrip_IDCAR_SDED").OnTable(oTable1).OnColumn("IDCAR").Ascending().OnColumn("SD").Ascending().OnColumn("ED").Ascending();

			// Values changes from a text column to a binary one by dropping it and adding it back.
			Delete.Column("Values").FromTable(oTable1);
			Delete.Column("Values").FromTable(oTable2);

			// The empty byte array default lets a non-null binary column be added.
			Alter.Table(oTable1).AddColumn("Values").AsBinary(int.MaxValue).NotNullable().WithDefaultValue(new byte[] { });
			Alter.Table(oTable2).AddColumn("Values").AsBinary(int.MaxValue).NotNullable().WithDefaultValue(new byte[] { });
			Delete.Column("Values").FromTable(oTable1);
			Delete.Column("Values").FromTable(oTable2);
			Alter.Table(oTable1).AddColumn("Values").AsBinary(int.MaxValue).NotNullable().WithDefaultValue(new byte[] { });
			Alter.Table(oTable2).AddColumn("Values").AsBinary(int.MaxValue).NotNullable().WithDefaultValue(new byte[] { });

			// The column is nullable, so existing schedules keep a null subject.
			Alter.Table("ReportSchedule").AddColumn("Subject").AsString(256).Nullable();

			var oTblRuleCfg = "TRule";

			// Each rule belongs to one organisation through IDC and may be narrowed to a single
			// car or car group. Those two keys are nullable, and every key cascades on delete.
			Create.Table(oTblRuleCfg)
				.WithBaseLoggableEntity()
				.WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_TRule_Org", "Org", "ID").OnDelete(Rule.Cascade)
				.WithColumn("IDCAR").AsInt32().Nullable().ForeignKey("FK_TRule_Car", "Cars", "ID").OnDelete(Rule.Cascade)
				.WithColumn("IDCARGRP").AsInt32().Nullable().ForeignKey("FK_TRule_CarGroup", "CarGroup", "ID").OnDelete(Rule.Cascade)
				.WithColumn("State").AsBoolean().NotNullable()
				.WithColumn("Days").AsInt32().NotNullable()
				.WithColumn("SD").AsDateTime().Nullable()
				.WithColumn("ED").AsDateTime().Nullable()
				.WithColumn("Comment").AsString(int.MaxValue).NotNullable();

			var oTblTRuleItem = "TRuleItem";

			// Rule items are children of a rule through IDP, so deleting a rule removes its items.
			Create.Table(oTblTRuleItem)
				.WithBaseLoggableEntity()
				.WithColumn("IDP").AsInt32().NotNullable().ForeignKey("FK_TRuleItem_TRule", oTblRuleCfg, "ID").OnDelete(Rule.Cascade)
				.WithColumn("RuleType").AsInt32().NotNullable()
				.WithColumn("Value").AsInt32().NotNullable()
				.WithColumn("Condition").AsInt32().NotNullable()
				.WithColumn("Parameter").AsString(64).Nullable()
				.WithColumn("State").AsBoolean().NotNullable()
				.WithColumn("SD").AsDateTime().Nullable()
				.WithColumn("ED").AsDateTime().Nullable()
				.WithColumn("ActionSuccess").AsString(int.MaxValue).Nullable()
				.WithColumn("ActionFailed").AsString(int.MaxValue).Nullable();

			var oTblTRuleItemLog = "TRuleItemLog";

			// Log rows cascade away with their rule item. The car key has no delete rule, unlike
			// the other car references in this migration.
			Create.Table(oTblTRuleItemLog)
				.WithBaseEntity()
				.WithColumn("IDRI").AsInt32().NotNullable().ForeignKey("FK_TRuleItemLog_TRuleItem", oTblTRuleItem, "ID").OnDelete(Rule.Cascade)
				.WithColumn("IDCAR").AsInt32().Nullable().ForeignKey("FK_TRuleItemLog_Car", "Cars", "ID")
				.WithColumn("DTCheck").AsDateTime().NotNullable()
				.WithColumn("DTEvent").AsDateTime().NotNullable()
				.WithColumn("Lat").AsCustom("numeric(18,7)").NotNullable()
				.WithColumn("Lng").AsCustom("numeric(18,7)").NotNullable()
				.WithColumn("StateIcon").AsString(128).Nullable()
				.WithColumn("StateDefinedBy").AsInt32().NotNullable()
				.WithColumn("Message").AsString(4000).Nullable()
				.WithColumn("Subject").AsString(256).Nullable()
				.WithColumn("Content").AsBinary(int.MaxValue).Nullable();

			// Notes are optionally tied to a car and cascade with it. SD, State, position,
			// Severity, Idx and Image are required.
			var oTbl = "Note"; Create.Table(oTbl).WithBaseEntity()
				.WithColumn("IDCAR").AsInt32().Nullable().ForeignKey("FK_Note_Car", "Cars", "ID").OnDelete(Rule.Cascade)
				.WithColumn("SD").AsDateTime().NotNullable()
				.WithColumn("ED").AsDateTime().Nullable()
				.WithColumn("Stage").AsString(64).Nullable()
				.WithColumn("StageItem").AsString(128).Nullable()
				.WithColumn("State").AsBoolean().NotNullable()
				.WithColumn("Lat").AsCustom("numeric(18,7)").NotNullable()
				.WithColumn("Lng").AsCustom("numeric(18,7)").NotNullable()
				.WithColumn("Severity").AsInt32().NotNullable()
				.WithColumn("Idx").AsInt32().NotNullable()
				.WithColumn("Image").AsString(128).NotNullable()
				.WithColumn("Comment").AsString(int.MaxValue).Nullable()
				.WithColumn("_Created").AsDateTime().NotNullable()
				;

			// IfDatabase limits each of these scripts to SQL Server; every function returns NULL
			// for any group or car and time.
			IfDatabase(MSSQL).Execute.Sql(@"
create function [dbo].[DAPlanGroup] (@IDGROUP int, @DTLOCAL datetime)
returns int
as
begin
	return NULL
	-- dropped in 20171125
end");
			IfDatabase(MSSQL).Execute.Sql(@"
create function [dbo].[DAStateGroup] (@IDGROUP int, @DTLOCAL datetime)
returns int
as
begin
	return NULL
    -- dropped in 20171125
end");

			IfDatabase(MSSQL).Execute.Sql(@"
create function [dbo].[DAPlanDevice](@IDCAR int, @DTLOCAL datetime)
returns int
as
begin
	return NULL
	-- dropped in 20171125
end");
			IfDatabase(MSSQL).Execute.Sql(@"
create function [dbo].[DAStateDevice](@IDCAR int, @DTLOCAL datetime)
returns int
as
begin
	return NULL
    -- dropped in 20171125
end");

            // Existing users get AuthType 0, and AuthUID stays null until set.
            Alter.Table("Users").AddColumn("AuthType").AsInt32().NotNullable().WithDefaultValue(0).AddColumn("AuthUID").AsString(200).Nullable();

            Alter.Table("Users").AddColumn("InterfaceType").AsInt32().NotNullable().WithDefaultValue(0);

			// Existing rule items get an offset of 0.
			Alter.Table("TRuleItem").AddColumn("UTCOffset").AsInt32().NotNullable().WithDefaultValue(0);

			// The two limits have no column yet in this schema: they are added here (0 for every
			// organisation), then set as below.
			Alter.Table("Org").AddColumn("MaxVotedReports").AsInt32().NotNullable().WithDefaultValue(0)
				.AddColumn("MaxReports").AsInt32().NotNullable().WithDefaultValue(0);

			// The Where matches the 0 that every organisation received from the new column's
			// default. So when the migration runs, each existing row goes from 0 to 30 for both
			// limits.
			Update.Table("Org").Set(new { MaxVotedReports = 30 }).Where(new { MaxVotedReports = 0 });
			Update.Table("Org").Set(new { MaxReports = 30 }).Where(new { MaxReports = 0 });
		}
	}
}
