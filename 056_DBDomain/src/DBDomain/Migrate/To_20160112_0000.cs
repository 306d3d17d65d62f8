/*
 * Applies one FluentMigrator schema step. It extends the CarProperty, Org, Cars, CarGroup and
 * ReportSchedule tables and builds the Payment, PaymentPlan and DeviceAccess tables. Each of those
 * three new tables is created, dropped and recreated within the same Up, so only its final shape
 * survives, after the later column drops and re-adds. Balance functions are then installed as raw
 * SQL, one dialect per database provider. They read the Payment columns IDORG, DT, IDT, Amount and
 * IDREPAY, so they must run after those columns exist.
 */
namespace DBDomain.Migrate
{
    using FluentMigrator;
    using DBLayer;

    /// <summary>
    /// FluentMigrator orders migrations by this number and records it once the step has been
    /// applied.
    /// </summary>
    [Migration(201601120000)]
    public class To_20160112_0000 : MigrationAbstract
    {
        public override void Up()
        {
            const string tableName1 = "CarProperty";
            // Both new date-time columns are nullable, so existing CarProperty rows need no value.
            Alter.Table(tableName1).AddColumn("SD").AsDateTime().Nullable().AddColumn("ED").AsDateTime().Nullable();
            Create.Index("IX_CarProperty_UID_DT")
                .OnTable(tableName1).OnColumn("IDC").Ascending()
                .OnColumn("UID").Ascending();

            const string tableName = "Org";
            // IDP is a nullable self-reference to Org.ID. The three integer columns are NOT NULL
            // with default 0, which fills existing Org rows with 0.
            Alter.Table(tableName).AddColumn("IDP").AsInt32().Nullable().ForeignKey("FK_Org_Org", tableName, "ID")
                .AddColumn("Country").AsString(80).Nullable()
                .AddColumn("ZIP").AsString(32).Nullable()
                .AddColumn("Street").AsString(120).Nullable()
                .AddColumn("City").AsString(64).Nullable()
                .AddColumn("BankDetails").AsString(200).Nullable()
                .AddColumn("MaxCredit").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("WarningBalance").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("PayType").AsInt32().NotNullable().WithDefaultValue(0);

            const string tablePP = "PaymentPlan";
            Create.Table(tablePP)
                .WithBaseEntity()
                .WithColumn("IDORG").AsInt32().NotNullable().ForeignKey("FK_PaymentPlan_Org", tablePP, "ID")
                .WithColumn("Name").AsString(120).NotNullable()
                .WithColumn("State").AsBoolean().NotNullable()
                .WithColumn("Created").AsDateTime().NotNullable()
                .WithColumn("ValidUntil").AsDateTime().Nullable()
                .WithColumn("IDPlanThan").AsInt32().Nullable().ForeignKey("FK_PaymentPlanThan_PaymentPlan", tablePP, "ID")
                .WithColumn("PPD").AsDouble().NotNullable()
                .WithColumn("Comment").AsString(int.MaxValue).Nullable();

            const string tablePayments = "Payment";
            Create.Table(tablePayments)
                .WithBaseEntity()
                .WithColumn("IDORGFROM").AsInt32().NotNullable().ForeignKey("FK_PaymentFrom_Org", tableName, "ID")
                .WithColumn("IDORGTO").AsInt32().NotNullable().ForeignKey("FK_PaymentTo_Org", tableName, "ID")
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Amount").AsDouble().NotNullable()
                .WithColumn("IDT").AsInt32().NotNullable()
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                .WithColumn("Created").AsDateTime().NotNullable()
                ;

            const string tableDA = "DeviceAccess";
            Create.Table(tableDA)
                .WithBaseEntity()
                .WithColumn("IDORG").AsInt32().NotNullable().ForeignKey("FK_DeviceAccess_Org", tableName, "ID")
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_DeviceAccess_Car", "Cars", "ID")
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Action").AsInt32().NotNullable()
                .WithColumn("Value").AsInt32().NotNullable()
                .WithColumn("Amount").AsDouble().Nullable()
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                ;

            Alter.Table("CarGroup").AddColumn("MobileColumns").AsString(int.MaxValue).Nullable();
            Alter.Table("Cars").AddColumn("MobileColumns").AsString(int.MaxValue).Nullable();
            // MobileColumns.Default.ToJson() is evaluated when the migration runs. The Org default
            // is therefore a fixed JSON string, and existing rows receive it, while CarGroup and
            // Cars leave the column null.
            Alter.Table(tableName).AddColumn("MobileColumns").AsString(int.MaxValue).NotNullable()
                .WithDefaultValue(MobileColumns.Default.ToJson());

            // The Payment table created above is dropped in the same Up, so it is still empty and
            // no rows are lost.
            Delete.Table(tablePayments);

            // In the recreated Payment, one IDORG replaces the from/to pair, and Amount becomes
            // numeric(18,2) to match the return type of the balance functions below.
            Create.Table(tablePayments)
                .WithBaseEntity()
                .WithColumn("IDORG").AsInt32().NotNullable().ForeignKey("FK_PaymentTo_Org", tableName, "ID")
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Amount").AsCustom("numeric(18,2)").NotNullable()
                .WithColumn("IDT").AsInt32().NotNullable()
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_Payment_User", "Users", "ID")
                .WithColumn("Created").AsDateTime().NotNullable()
                ;

            Delete.Table(tableDA);
            Delete.Table(tablePP);

            Create.Table(tablePP)
                .WithBaseEntity()
                .WithColumn("Name").AsString(120).NotNullable()
                .WithColumn("State").AsBoolean().NotNullable()
                .WithColumn("Created").AsDateTime().NotNullable()
                .WithColumn("ValidUntil").AsDateTime().Nullable()
                .WithColumn("IDPlanThan").AsInt32().Nullable().ForeignKey("FK_PaymentPlanThan_PaymentPlan", tablePP, "ID")
                .WithColumn("PPD").AsCustom("numeric(18,2)").NotNullable()
                .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_PaymentPlan_User", "Users", "ID")
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                ;

            // DeviceAccess is rebuilt after PaymentPlan because its new nullable IDPP column
            // references PaymentPlan.ID.
            Create.Table(tableDA)
                .WithBaseEntity()
                .WithColumn("IDORG").AsInt32().NotNullable().ForeignKey("FK_DeviceAccess_Org", tableName, "ID")
                .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_DeviceAccess_Car", "Cars", "ID")
                .WithColumn("IDPP").AsInt32().Nullable().ForeignKey("FK_DeviceAccess_PaymentPlan", tablePP, "ID")
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Action").AsInt32().NotNullable()
                .WithColumn("Value").AsInt32().NotNullable()
                .WithColumn("Amount").AsCustom("numeric(18,2)").NotNullable()
                .WithColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_DeviceAccess_User", "Users", "ID")
                .WithColumn("Comment").AsString(int.MaxValue).Nullable()
                ;

            // DT and Created are dropped and re-added so that both carry a current-date-time
            // default, letting inserts omit them.
            Delete.Column("DT").FromTable(tablePayments);
            Delete.Column("Created").FromTable(tablePayments);

            Alter.Table(tablePayments)
                .AddColumn("DT").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentDateTime)
                .AddColumn("Created").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentDateTime)
                .AddColumn("IDREPAY").AsInt32().Nullable().ForeignKey("FK_Payment_Payment", tablePayments, "ID")
                ;

            Delete.Column("DT").FromTable(tableDA);
            Alter.Table(tableDA)
                .AddColumn("DT").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentDateTime)
                ;

            Delete.Column("Created").FromTable(tablePP);
            Delete.Column("ValidUntil").FromTable(tablePP);
            
            Alter.Table(tablePP)
                .AddColumn("Created").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentDateTime)
                .AddColumn("ValidUntil").AsDateTime().Nullable()
                ;

            // The index names DT, so it has to come after DT is re-added above.
            Create.Index("IX_Payments_IDORG")
                .OnTable(tablePayments)
                .OnColumn("IDORG").Ascending()
                .OnColumn("DT").Descending()
                .OnColumn("IDT").Ascending();

            // Balance as of @dt, excluding rows at @dt itself: the IDT 0, 2 and 3 amounts minus
            // the IDT 1 amounts. For example, 100 (IDT 0) plus 50 (IDT 3) minus 30 (IDT 1) gives
            // 120. An empty sum is turned into 0 by isnull, so an org with no payments gets 0.
            var cs2 = @"
create function dbo.GetBalance(@idorg int, @dt datetime)
returns numeric(18,2)
as
begin
	declare @sumDeb numeric(18,2)=(
		select	sum(Amount)
		from	Payment t1
		where	t1.IDORG=@idorg and t1.DT<@dt and t1.IDT in (0,2,3))

	declare @sumCred numeric(18,2)=(
		select	sum(t1.Amount)
		from	Payment t1
		where	t1.IDORG=@idorg and t1.DT<@dt and t1.IDT=1)

	return isnull(@sumDeb,0)-isnull(@sumCred,0)
end";

            IfDatabase(MSSQL).Execute.Sql(cs2);

            // For each IDT 3 payment before @dt, the outer apply subtracts the IDT 4 rows that
            // point at it through IDREPAY and are also before @dt. For example, 100 promised with
            // repayments of 40 and 30 leaves 30.
            cs2 = @"
create function dbo.GetBalancePromised(@idorg int, @dt datetime)
returns numeric(18,2)
as
begin
	return isnull((
		select	sum(t1.Amount-repays.Amount)
		from	Payment t1
		outer apply (
			select	Amount = isnull(sum(repays.Amount),0)
			from	Payment repays
			where	repays.IDORG=@idorg and repays.IDREPAY=t1.ID and repays.IDT=4 and repays.DT<@dt) as repays
		where	IDORG=@idorg and IDT=3 and DT<@dt),0)
end";

            IfDatabase(MSSQL).Execute.Sql(cs2);

            // This is the PostgreSQL form of GetBalance. Table and column names are double-quoted
            // to keep their mixed case, and coalesce plays the role of isnull.
            cs2 = @"
create or replace function GetBalance(idorg int, dt timestamp) returns numeric(18,2) as $$
declare sumDeb numeric(18,2);
declare sumCred numeric(18,2);
begin
    select	sum(t1.""Amount"") into sumDeb
    from	""Payment"" t1
    where	t1.""IDORG""=idorg and t1.""DT""<dt and t1.""IDT"" in (0,2,3);

    select	sum(t1.""Amount"") into sumCred
    from	""Payment"" t1
    where	t1.""IDORG""=idorg and t1.""DT""<dt and t1.""IDT""=1;

	return coalesce(sumDeb,0) - coalesce(sumCred,0);
end;

$$ language plpgsql;";

            IfDatabase(POSTGRES).Execute.Sql(cs2);

            // Parameters are qualified with the function name so they are not confused with
            // columns. A correlated subquery replaces the outer apply, with the same per-payment
            // subtraction.
            cs2 = @"
create or replace function GetBalancePromised(idorg int, dt timestamp) returns numeric(18,2) as $$
begin
	return (
		select 	coalesce(sum(t1.""Amount""-
                 (select	coalesce(sum(repays.""Amount""),0)
                    from	""Payment"" repays
                    where	repays.""IDORG""=GetBalancePromised.idorg and repays.""IDREPAY""=t1.""ID"" and repays.""IDT""=4 and repays.""DT""<GetBalancePromised.dt))
		    ,0)
		from	""Payment"" t1
		where	t1.""IDORG""=GetBalancePromised.idorg and t1.""IDT""=3 and t1.""DT""<GetBalancePromised.dt);
end;

$$ language plpgsql;";

            IfDatabase(POSTGRES).Execute.Sql(cs2);
            
            // The default of 0 fills VisibleDays for existing PaymentPlan rows.
            Alter.Table("PaymentPlan").AddColumn("VisibleDays").AsInt32().NotNullable().WithDefaultValue(0);
            
            // IDCAR becomes nullable and IDGROUP is added, so a row can reference a car group
            // instead of a car. Created defaults to UTC time, whereas DT uses the server's current
            // date-time.
            Alter.Table(tableDA)
                .AlterColumn("IDCAR").AsInt32().Nullable()
                .AddColumn("IDGROUP").AsInt32().Nullable().ForeignKey("FK_DeviceAccess_CarGroup", "CarGroup", "ID")
                .AddColumn("Created").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentUTCDateTime)
                ;

            // The two indexes order by DT descending within each car or group, matching lookups of
            // the newest rows per target.
            Create.Index("IX_DeviceAccess_IDCAR_DT")
                .OnTable(tableDA)
                .OnColumn("IDCAR").Ascending()
                .OnColumn("DT").Descending();

            Create.Index("IX_DeviceAccess_IDCARGROUP_DT")
                .OnTable(tableDA)
                .OnColumn("IDGROUP").Ascending()
                .OnColumn("DT").Descending();

            Alter.Table(tableName).AlterColumn("VisibileMaps").AsString(800).Nullable();
            
            // DeviceAccess keeps no Amount column from this point on.
            Delete.Column("Amount").FromTable(tableDA);

            // Both columns are nullable integers, so existing schedules stay unchanged.
            Alter.Table("ReportSchedule").AddColumn("TimeFrom").AsInt32().Nullable()
                .AddColumn("TimeTo").AsInt32().Nullable();

            // SQL Server only. Creates GetDAItemGroup so the name exists; for any input it returns
            // NULL.
            cs2 = @"
create function dbo.GetDAItemGroup(@IDGROUP int, @action int, @DT datetime)
returns int
as
begin
	return NULL
	-- dropped in 20171125
end";

            IfDatabase(MSSQL).Execute.Sql(cs2);


            // Same as above for the per-device function, which also returns NULL for any input.
            cs2 = @"
create function dbo.GetDAItemDevice(@IDCAR int, @action int, @DT datetime)
returns int
as
begin
	return NULL
	-- dropped in 20171125
end";

            IfDatabase(MSSQL).Execute.Sql(cs2);
            
            // The procedure returns immediately without touching any table.
            cs2 = @"
create procedure dbo.UpdateBalances @IDORG int, @DT datetime
as
begin
	return
	-- no code, recreated in 20171125
end";

            IfDatabase(MSSQL).Execute.Sql(cs2);
        }
    }
}
