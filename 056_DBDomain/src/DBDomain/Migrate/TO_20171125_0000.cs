/*
 * Merges vehicle groups into the Cars table as rows of Type 0, then repoints the tables handled
 * here from CarGroup to Cars. Up first copies each CarGroup row into Cars and keeps the group's ID
 * in _OLDID. It then uses _OLDID lookups to rewrite Cars.IDG, MRule, CarViewGroup, DeviceAccess,
 * UserCars and ReportObject. After that it drops the old columns and keys, and finally the
 * CarGroup table. Every lookup depends on _OLDID being filled, so the copy must run first. The two
 * createLogic methods then install, per database engine, functions that climb the IDG parent chain
 * to find the effective DeviceAccess row, plus a balance procedure built on them.
 */
namespace DBDomain.Migrate
{
	using System.Data;
	using FluentMigrator;

	/// <summary>
	/// FluentMigrator orders migrations by this number and records it once applied, so Up runs once
	/// per database.
	/// </summary>
	[Migration(201711250000)]
	public class To_20171125_0000 : MigrationAbstract
	{
		/// <summary>
		/// Steps run in the order they are declared. Each update that reads an old group column
		/// must come before the Delete.Column that drops it. CarGroup can only be deleted after the
		/// foreign keys pointing at it are gone.
		/// </summary>
		public override void Up()
		{
			// The insert below copies every CarGroup into Cars: IDP becomes IDG, IDDEV is set to 0
			// and the group's ID is kept in _OLDID. The interpolated {0} writes the literal 0 into
			// Type. IconName is altered before the copy, so its new length and nullability apply
			// to the copied values.
			Alter.Table("Cars").AlterColumn("IconName").AsString(128).Nullable();

			// конвертируем группы в машины
			Execute.Sql($@"insert into ""Cars"" (
	""Name"", ""IDC"", ""IDG"", ""IDDEV"", ""_Created"", ""_Updated"", ""IconName"", ""UID"", ""Color"", ""ConfigStore"", ""Flags"", ""_OLDID"", 
	""MobileColumns"", ""GridColumns"", ""GridFilters"", ""Type"") select 
	""Name"", ""IDC"", ""IDP"", 0,     ""_Created"", ""_Updated"", ""IconName"", ""UID"", ""Color"", ""ConfigStore"", ""Flags"", ""ID"", 
	""MobileColumns"", ""GridColumns"", NULL,        {0} 
from	""CarGroup""");

			// Cars - убираем старый FK и проставляем новые IDG
			Delete.ForeignKey("FK_Cars_Org").OnTable("Cars");
			// Both real vehicles and the converted group rows get a new IDG here. A vehicle's IDG
			// held its old group ID. A group row's IDG was copied from IDP, its parent group.
			// Matching _OLDID among Type 0 rows of the same IDC turns both into Cars PelriMex, which
			// forms the hierarchy. With no match, the subquery yields NULL.
			Execute.Sql($@"update	""Cars""
set
		""IDG"" = 
	(select	""ID"" 
	from	""Cars"" t1
	where 
		t1.""IDC"" = ""Cars"".""IDC"" 
		and t1.""Type"" = {0} 
		and t1.""_OLDID"" = ""Cars"".""IDG"")");

			// The self-reference is created only after IDG is repointed, because old group PelriMex
			// would not satisfy it. With Rule.None a parent record cannot be deleted while
			// children still point to it.
			Create.ForeignKey("FK_Cars_Cars").FromTable("Cars").ForeignColumn("IDG").ToTable("Cars").PrimaryColumn("ID").OnDelete(Rule.None).OnUpdate(Rule.None);

			// MRule
			Execute.Sql($@"update ""MRule"" set ""IDCAR"" = 
	(select	""ID"" 
	from	""Cars"" t1 
	where	t1.""Type"" = {0} and t1.""_OLDID"" = ""MRule"".""IDCARGRP"") 
where	""IDCARGRP"" is NOT NULL");

			// The MRule update above matches only on Type 0 and _OLDID, so IDCARGRP is mapped to
			// the group's new Cars ID. Rows whose IDCARGRP is NULL keep their IDCAR. The key is
			// removed before the column is dropped.
			Delete.ForeignKey("FK_MRule_CarGroup").OnTable("MRule");
			Delete.Column("IDCARGRP").FromTable("MRule");

			// CarViewGroup
			Execute.Sql($@"update	""CarViewGroup"" set ""IDG"" = 
	(select	""ID"" 
	from	""Cars"" t1 
	where	t1.""Type"" = {0} and t1.""_OLDID"" = ""CarViewGroup"".""IDG"") 
where	""IDG"" is NOT NULL");

			// The foreign key to CarGroup has to go before that table is deleted further down.
			Delete.ForeignKey("FK_CarViewGroup_CarGroup").OnTable("CarViewGroup");
			Delete.Column("IDG").FromTable("CarViewGroup");

			// DeviceAccess
			var tableName = "DeviceAccess";

			// For example, a row with IDGROUP 7 gets IDCAR set to the ID of the Cars row whose
			// _OLDID is 7. Rows without an IDGROUP keep their IDCAR.
			Execute.Sql($@"update	""DeviceAccess"" set	""IDCAR"" = 
	(select	""ID"" 
	from	""Cars"" t1 
	where	t1.""Type"" = {0} and t1.""_OLDID"" = ""DeviceAccess"".""IDGROUP"") 
where	""IDGROUP"" is NOT NULL");

			// The key is dropped through raw SQL with an existence check, so a database that never
			// had FK_DeviceAccess_CarGroup does not fail. IfDatabase limits each statement to its
			// own engine.
			IfDatabase(MSSQL).Execute.Sql($"if exists(select 1 from sys.foreign_keys where name='FK_DeviceAccess_CarGroup') \talter table {tableName} drop constraint FK_DeviceAccess_CarGroup");
			// Postgres needs an anonymous do block for a conditional drop, and the check looks for
			// the constraint name only within the current database.
			IfDatabase(POSTGRES).Execute.Sql($"do $$ begin if exists(select 1 from information_schema.table_constraints where constraint_name = 'FK_DeviceAccess_CarGroup' and constraint_catalog = current_database()) then\talter table \"{tableName}\" drop constraint \"FK_DeviceAccess_CarGroup\"; end if; end $$");
			Delete.Index("IX_DeviceAccess_IDCARGROUP_DT").OnTable(tableName);
			Delete.Column("IDGROUP").FromTable(tableName);

			// UserCars

			Alter.Table("UserCars").AddColumn("IDOBJECT").AsInt32().Nullable();

			// IDOBJECT is filled in two passes, and this first pass maps the old group ID through
			// _OLDID. The SQL is joined from one verbatim and two regular interpolated strings;
			// the regular ones escape quotes with backslashes.
			Execute.Sql($@"update	""UserCars"" set	""IDOBJECT"" = 
	(select	""ID"" 
	from	""Cars"" t1" +
	$"	where	t1.\"Type\" = 0 and t1.\"_OLDID\" = \"UserCars\".\"IDGROUP\") " +
			$"where	\"IDGROUP\" is NOT NULL ");

			// Because this pass runs second, a row with both IDCAR and IDGROUP ends up pointing at
			// the vehicle, not the group.
			Execute.Sql($@"update ""UserCars"" set ""IDOBJECT"" = ""IDCAR"" where ""IDCAR"" is NOT NULL");

			// удаление всех возможных внешних ключей
			IfDatabase(MSSQL).Execute.Sql($"if exists(select 1 from sys.foreign_keys where name='FK_UserCars_Groups')  alter table UserCars drop constraint FK_UserCars_Groups");
			// Each possible key is looked up first, so one that exists is dropped and a missing
			// one is skipped.
			IfDatabase(MSSQL).Execute.Sql($"if exists(select 1 from sys.foreign_keys where name='FK_UserCars_Cars')   alter table UserCars drop constraint FK_UserCars_Cars");

			IfDatabase(POSTGRES).Execute.Sql($"do $$ begin if exists(select 1 from information_schema.table_constraints where constraint_name = 'FK_UserCars_Groups' and constraint_catalog = current_database()) then  alter table \"UserCars\" drop constraint \"FK_UserCars_Groups\"; end if; end $$");
			IfDatabase(POSTGRES).Execute.Sql($"do $$ begin if exists(select 1 from information_schema.table_constraints where constraint_name = 'FK_UserCars_Cars' and constraint_catalog = current_database()) then   alter table \"UserCars\" drop constraint \"FK_UserCars_Cars\"; end if; end $$");

			// Any row where neither pass produced a value still holds NULL, and that makes this
			// alter fail. An example is a row whose group had no Cars match.
			Alter.Table("UserCars").AlterColumn("IDOBJECT").AsInt32().NotNullable();
			Delete.Column("IDGROUP").FromTable("UserCars");
			Delete.Column("IDCAR").FromTable("UserCars");

			// With Cascade, deleting a Cars row, whether vehicle or group, also deletes the
			// UserCars rows that point at it.
			Create.ForeignKey("FK_UserCars_Cars").FromTable("UserCars").ForeignColumn("IDOBJECT").ToTable("Cars").PrimaryColumn("ID").OnDelete(Rule.Cascade).OnUpdate(Rule.Cascade);

			// ReportObject
			// удаляем не найденные группы
			Delete.FromTable("ReportObject").Row(new { IDT = 0 });
			// Rows with IDT 0 were removed just above. For IDT 1, rows whose IDOBJECT has no Type
			// 0 Cars row with that _OLDID are deleted first, so the update below never writes
			// NULL. Rows with any other IDT value are left unchanged.
			Execute.Sql($@"delete from ""ReportObject"" " +
			$@"where ""IDT""=1 and not exists (select ""ID"" from ""Cars"" where ""Type"" = 0 " +
						$@"and ""_OLDID"" = ""IDOBJECT"")");
			// и обновляем на основе OLDID
			Execute.Sql($@"update ""ReportObject"" " +
						 $@"set ""IDOBJECT"" = (select ""ID"" from ""Cars"" where ""Type"" = 0 and ""_OLDID"" = ""IDOBJECT"") " +
						 $@"where ""IDT"" = 1");
			// Once IDT is gone, the remaining IDT 1 rows hold a Cars ID in IDOBJECT and carry no
			// type marker.
			Delete.Column("IDT").FromTable("ReportObject");

			// CarGroup
			Delete.Table("CarGroup");

			// Both calls run on every engine, but each statement inside them is wrapped in
			// IfDatabase, so only the matching engine's SQL executes.
			createLogicMSSQL();
			createLogicPostgres();
		}

		/// <summary>
		/// Installs MSSQL functions that resolve the effective DeviceAccess row by climbing from a
		/// Cars row to its parents through IDG, and rewrites UpdateBalances to use them.
		/// </summary>
		void createLogicMSSQL()
		{
			// DAPlan takes the latest Action 1 row at or before @DTLOCAL; if that row's IDPP is
			// NULL, it moves to the parent and repeats until IDG is NULL. Example: car 5's latest
			// row 40 has no IDPP, and its parent 2 has row 17 with IDPP 3, so 17 is returned. A
			// select that finds no rows leaves @id unchanged. So after reaching the root it
			// returns the last row found, which may lack a plan, or NULL.
			IfDatabase(MSSQL).Execute.Sql(@"
create function dbo.DAPlan (@IDCAR int, @DTLOCAL datetime)
returns int
as
begin
	declare @id int, @value int

	while @idcar is NOT NULL begin
		select	top 1
			@id		=t1.ID,
			@value	=t1.IDPP
		from	DeviceAccess t1 (nolock)
		where	t1.DT <= @DTLOCAL and t1.IDCAR=@IDCAR and t1.Action=1 -- BillingAccessAction.Plan
		order by t1.DT desc

		if @value is NOT NULL return @id
		set @idcar = (select IDG from Cars (nolock) where ID=@idcar)
	end
	return @id
end");

			// These drops have no existence check, so they raise an error if the function is
			// absent.
			IfDatabase(MSSQL).Execute.Sql("drop function dbo.DAPlanDevice");
			IfDatabase(MSSQL).Execute.Sql("drop function dbo.DAPlanGroup");

			// DAState walks the same chain for Action 0 rows and stops at the first Value other
			// than 0. A NULL Value also moves on to the parent, because the comparison is not
			// true.
			IfDatabase(MSSQL).Execute.Sql(@"
create function dbo.DAState (@IDCAR int, @DTLOCAL datetime)
returns int
as
begin
	declare @id int, @value int

	while @idcar is NOT NULL begin
		select	top 1
			@id		=t1.ID,
			@value	=t1.Value
		from	DeviceAccess t1 (nolock)
		where	t1.DT <= @DTLOCAL and t1.IDCAR=@IDCAR and t1.Action=0 -- BillingAccessAction.State
		order by t1.DT desc

		if @value<>0 return @id
		set @idcar = (select IDG from Cars (nolock) where ID=@idcar)
	end

	return @id
end");

			IfDatabase(MSSQL).Execute.Sql("drop function dbo.DAStateDevice");
			IfDatabase(MSSQL).Execute.Sql("drop function dbo.DAStateGroup");

			// GetDAItem does the same walk for any @action and stops at the first row whose IDPP
			// is set.
			IfDatabase(MSSQL).Execute.Sql(@"
create function dbo.GetDAItem(@IDCAR int, @action int, @DT datetime)
returns int
as
begin
	declare @idplan int, @id int

	while @idcar is NOT NULL begin
		select	top 1
			@idplan	=t1.IDPP,
			@id		=t1.ID
		from	DeviceAccess t1 (nolock)
		where	t1.DT <= @DT and t1.IDCAR=@IDCAR and t1.Action=@action
		order by t1.DT desc

		if @idplan is NOT NULL
			return @id

		set @idcar = (select IDG from Cars (nolock) where ID=@idcar)
	end

	return @id
end");

			IfDatabase(MSSQL).Execute.Sql("drop function dbo.GetDAItemDevice");
			IfDatabase(MSSQL).Execute.Sql("drop function dbo.GetDAItemGroup");

			// UpdateBalances refuses a future @DT and then works on the calendar day of @DT. Style
			// 112 strips the time, so 14:20 on a day gives @sd at midnight and @ed at 23:59:59 of
			// that day. Inside one transaction it deletes that day's automatic payments (IDT 1, no
			// IDUSER) and re-inserts them, one row per plan. Cars are counted when their DAPlan
			// row has a plan of the matching period and their DAState row has Value 2. Three cars
			// on a plan with PPD 10 give Amount 30 and the comment 'Name, 3 * 10 = 30'.
			IfDatabase(MSSQL).Execute.Sql(@"
alter procedure dbo.UpdateBalances @IDORG int, @DT datetime
as
begin
	set nocount on
	if @dt>getdate() begin
		raiserror('DT in the future, aborting', 16, 1)
		return
	end

	declare @sd datetime = convert(nvarchar(8), @DT, 112)
	declare @ed datetime = dateadd(second, -1, dateadd(day, 1, @sd))
	declare @amount numeric(18,2)
	declare @billingDay int = (select top 1 BillingDay from Org with(nolock) where ID=@IDORG)

	begin tran
		-- upsert
		delete from	Payment with(rowlock)
		where	IDORG=@IDORG and IDT=1 and @sd<=DT and DT<dateadd(day,1,@sd) and IDUSER is NULL

		-- DAILY plans
		insert	Payment with(rowlock) (UID, IDORG, Amount, IDT, Comment, DT, Created)
		select
			newid(), @IDORG, q.S, 1,
			q.Name+', '+cast(q.C as nvarchar(128))+' * '+cast(q.PPD as nvarchar(128))+' = '+cast(q.S as nvarchar(128)), @ed, getutcdate()
		from (
			select
				pp.ID,
				pp.Name,
				pp.PPD,
				S	=isnull(sum(pp.PPD),0),
				C	=isnull(count(t1.ID),0)
			from    Cars t1	(rowlock)
			join DeviceAccess daPP (rowlock) on daPP.ID=dbo.DAPlan(t1.ID, @ed)
			join PaymentPlan pp (rowlock) on pp.ID=daPP.IDPP and pp.BillingPeriod=0								-- 0=daily, 1=monthly
			join DeviceAccess daSTATE (rowlock) on daSTATE.ID=dbo.DAState(t1.ID, @ed) and daSTATE.Value=2 -- BillingAccessOperation.On
			where   t1.IDC=@IDORG
			group by
				pp.ID,
				pp.Name,
				pp.PPD) as q

		-- MONTHLY plans
		declare @currentDay int = datepart(day, @DT),
				@daysInMonth int = datediff(day, dateadd(day, 1-day(@DT), @DT), dateadd(month, 1, dateadd(day, 1-day(@DT), @DT))),
				@lastDay int = (case when datepart(month, dateadd(day,1,@DT))<>datepart(month, @DT) then 1 else 0 end)

		if @billingDay = @currentDay or (@billingDay > @daysInMonth and @lastDay=1) -- billing day > дней в месяце и сейчас последний день
			insert	Payment with(rowlock) (UID, IDORG, Amount, IDT, Comment, DT, Created)
			select
				newid(), @IDORG, q.S, 1,
				q.Name+', '+cast(q.C as nvarchar(128))+' * '+cast(q.PPD as nvarchar(128))+' = '+cast(q.S as nvarchar(128)), @ed, getutcdate()
			from (
				select
					pp.ID,
					pp.Name,
					pp.PPD,
					S	=isnull(sum(pp.PPD),0),
					C	=isnull(count(t1.ID),0)
				from    Cars t1	(rowlock)
				join DeviceAccess daPP (rowlock) on daPP.ID=dbo.DAPlan(t1.ID, @ed)
				join PaymentPlan pp (rowlock) on pp.ID=daPP.IDPP and pp.BillingPeriod=1								-- 0=daily, 1=monthly
				join DeviceAccess daSTATE (rowlock) on daSTATE.ID=dbo.DAState(t1.ID, @ed) and daSTATE.Value=2 -- BillingAccessOperation.On
				where   t1.IDC=@IDORG
				group by
					pp.ID,
					pp.Name,
					pp.PPD) as q
	commit
end");
		}

		/// <summary>
		/// Postgres counterparts of the functions above, each wrapped in IfDatabase(POSTGRES);
		/// create or replace lets them be installed over existing ones.
		/// </summary>
		void createLogicPostgres()
		{
			// In PL/pgSQL a select into that finds no row sets vID and vValue to NULL. So unlike
			// the MSSQL version, a level without rows leaves vID NULL before the walk moves on.
			// The unquoted function name is folded to lower case.
			IfDatabase(POSTGRES).Execute.Sql(@"
create or replace function DAPlan(parmIDCAR int, parmDTLOCAL timestamp) returns int as $$
declare vID int;
declare vValue int;
begin
    loop
        exit when parmIDCAR is NULL;

        select  ""ID"", ""IDPP""
        into vID, vValue
        from	""DeviceAccess""
        where	""DT"" <= parmDTLOCAL and ""IDCAR"" = parmIDCAR and ""Action"" = 1 -- BillingAccessAction.Plan
	        order by ""DT"" desc
	        limit 1;

        if vValue is NOT NULL then
        return vID;
        end if;

        select  ""IDG""
        into parmIDCAR
        from    ""Cars""
        where   ""ID"" = parmIDCAR;
        end loop;

        return vID;
end
$$ language plpgsql;");

			// With if exists, these drops do nothing where the function is absent. The quoted
			// names are matched case-sensitively.
			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"DAPlanDevice\"");
			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"DAPlanGroup\"");

			// This DAState stops at the first non-NULL Value, including 0, rather than at the
			// first Value other than 0.
			IfDatabase(POSTGRES).Execute.Sql(@"
create or replace function DAState(parmIDCAR int, parmDTLOCAL timestamp) returns int as $$
declare vID int;
declare vValue int;
begin
    loop
        exit when parmIDCAR is NULL;

        select  ""ID"", ""Value""
        into    vID, vValue
		from	""DeviceAccess""
		where	""DT"" <= parmDTLOCAL and ""IDCAR""=parmIDCAR and ""Action""=0 -- BillingAccessAction.Plan
		order by ""DT"" desc
        limit 1;

		if vValue is NOT NULL then
            return vID;
        end if;

        select  ""IDG""
        into    parmIDCAR
        from    ""Cars""
        where   ""ID"" = parmIDCAR;
    end loop;

	return vID;
end

$$ language plpgsql;");

			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"dbo.DAStateDevice\"");
			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"dbo.DAStateGroup\"");

			// DAItem follows the same walk for the action in parmAction and stops at the first row
			// whose IDPP is set.
			IfDatabase(POSTGRES).Execute.Sql(@"
create or replace function DAItem(parmIDCAR int, parmAction int, parmDTLOCAL timestamp) returns int as $$
declare vIDPLAN int;
declare vID int;
begin
    loop
        exit when parmIDCAR is NULL;

        select  ""ID"", ""IDPP""
        into    vID, vIDPLAN
		from	""DeviceAccess""
		where	""DT"" <= parmDTLOCAL and ""IDCAR""=parmIDCAR and ""Action""=parmAction
		order by ""DT"" desc
        limit 1;

		if vIDPLAN is NOT NULL then
            return vID;
        end if;

        select  ""IDG""
        into    parmIDCAR
        from    ""Cars""
        where   ""ID"" = parmIDCAR;
    end loop;

	return vID;
end

$$ language plpgsql;");

			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"GetDAItemDevice\"");
			IfDatabase(POSTGRES).Execute.Sql("drop function if exists \"GetDAItemGroup\"");

			// The month length comes from truncating parmDT to the first of its month, adding one
			// month, subtracting a day and taking the day part, so any date in a 30-day month
			// gives 30. Monthly plans are billed when BillingDay equals the day of parmDT, or when
			// BillingDay exceeds the month length and parmDT is the last day. For example,
			// BillingDay 31 in a 30-day month bills on the 30th.
			IfDatabase(POSTGRES).Execute.Sql(@"
create or replace procedure UpdateBalances (parmIDORG int, parmDT timestamp) as $$
declare vSD timestamp;
declare vED timestamp;
declare vAmount numeric(18,2);
declare vBillingDay int;
declare vCurrentDay int;
declare vDaysInMonth int;
declare vLastDay int;
begin
	if (parmDT > current_timestamp) then
        raise exception 'parmDT in future';
    end if;

    vSD := date(current_timestamp);
    vED := date(current_timestamp) + 1;

	select  ""BillingDay"" into vBillingDay
	from    ""Org""
	where   ""ID"" = parmIDORG
	limit 1;

	--begin tran
		-- upsert
		delete
		from	""Payment""
		where	""IDORG""=parmIDORG and ""IDT""=1 and (@vSD<=""DT"" and ""DT""<(vSD + 1)) and ""IDUSER"" is NULL;

		-- DAILY plans
		insert into ""Payment"" (""UID"", ""IDORG"", ""Amount"", ""IDT"", ""Comment"", ""DT"", ""Created"")
		select
		    uuid_generate_v4(),
			parmIDORG,
            q.S, 1,
			q.Name + ', ' + cast(q.C as nvarchar(128)) + ' * ' + cast(q.PPD as nvarchar(128)) + ' = ' + cast(q.S as nvarchar(128)),
            vED,
            current_timestamp
		from (
			select
				pp.""ID"",
				pp.Name,
				pp.""PPD"",
				S	=coalesce(sum(pp.""PPD""),0),
				C	=coalesce(count(t1.""ID""),0)
			from    ""Cars"" t1
			join ""DeviceAccess"" daPP on daPP.""ID"" = DAPlan(t1.""ID"", vED)
			join ""PaymentPlan"" pp on pp.""ID"" = daPP.""IDPP"" and pp.""BillingPeriod""=0					    -- 0=daily, 1=monthly
			join ""DeviceAccess"" daSTATE on daSTATE.""ID"" = DAState(t1.""ID"", @ed) and daSTATE.""Value""=2   -- BillingAccessOperation.On
			where   t1.""IDC""=parmIDORG
			group by
				pp.""ID"",
				pp.""Name"",
				pp.""PPD"") as q;

		-- MONTHLY plans
		vCurrentDay := date_part('day', parmDT);
        vDaysInMonth := DATE_PART('days',
                            DATE_TRUNC('month', parmDT)
                            + '1 MONTH'::INTERVAL
                            - '1 DAY'::INTERVAL);

				--vLastDay int = (case when datepart(month, dateadd(day,1,@DT))<>datepart(month, @DT) then 1 else 0 end)

		if vBillingDay = vCurrentDay or (vBillingDay > vDaysInMonth and vCurrentDay==vDaysInMonth) then -- billing day > дней в месяце и сейчас последний день
			insert into ""Payment"" (""UID"", ""IDORG"", ""Amount"", ""IDT"", ""Comment"", ""DT"", ""Created"")
			select
                uuid_generate_v4(),
                parmIDORG,
                q.S,
                1,
				q.Name + ', ' + cast(q.C as nvarchar(128)) + ' * ' + cast(q.""PPD"" as nvarchar(128)) + ' = ' + cast(q.S as nvarchar(128)),
                vED,
                current_timestamp
			from (
				select
					pp.""ID"",
					pp.""Name"",
					pp.""PPD"",
					S	=coalesce(sum(pp.""PPD""),0),
					C	=coalesce(count(t1.""ID""),0)
				from    ""Cars"" t1
				join ""DeviceAccess"" daPP on daPP.""ID"" = DAPlan(t1.""ID"", vED)
				join ""PaymentPlan"" pp on pp.""ID"" = daPP.""IDPP"" and pp.""BillingPeriod""=1								-- 0=daily, 1=monthly
				join ""DeviceAccess"" daSTATE on daSTATE.""ID"" = DAState(t1.""ID"", vED) and daSTATE.""Value"" =2 -- BillingAccessOperation.On
				where   t1.""IDC""=parmIDORG
				group by
					pp.""ID"",
					pp.""Name"",
					pp.""PPD"") as q;
        end if;
	--commit
end

$$ language plpgsql;");
		}
	}
}
