/*
 * Reads billing data about devices and organizations from SQL Server through DBStorage's Query
 * helper, and writes system parameters through its Exec helper. The device queries find each
 * device's current plan or on/off state row by calling the database functions dbo.DAPlan or
 * dbo.DAState with the server's getdate(). The passed DateTime arguments are not used in the SQL.
 * The dictionary-returning methods key results by device UID. SaveParams stores each parameter on
 * its own, with an update that falls back to an insert.
 */
using GarraTix;

using System;
using System.Collections.Generic;
using System.Linq;


namespace DBLayer
{
    /// <summary>
    /// The adapter keeps no state of its own beyond the storage it wraps, so each call is an
    /// independent round trip.
    /// </summary>
    internal class AdapterMSSQL : IDatabaseAdapter
    {
        private readonly DBStorage db;
        internal AdapterMSSQL(DBStorage db)
        {
            this.db = db;
        }

        /// <summary>
        /// The left joins keep devices that have no access row, with null plan fields. IsOwn is 1
        /// only when the access row's IDCAR is the device itself. ToDictionary throws if two
        /// devices of the organization share a UID.
        /// </summary>
        public Dictionary<Guid, BillingPlanItem> GetDevicePlanItems(int idorg)
        {
            return db.Query<BillingPlanItem>(@"
declare @dt datetime = getdate()
select  t1.ID, t1.UID, ActiveFrom = da.DT, t1.Name, Serial=t1.IDDEV,
        IDPP    =da.IDPP,
        PlanName=pp.Name,
        IsOwn   =convert(bit, case when da.IDCAR=t1.ID then 1 else 0 end)
from    Cars t1
left join DeviceAccess da on da.ID=dbo.DAPlan(t1.ID, @dt)
left join PaymentPlan pp on pp.ID=da.IDPP
where   t1.IDC=@IDORG", new { IDORG = idorg }).ToDictionary(p => p.UID);
        }

        /// <summary>
        /// The inner join keeps only organizations with at least one device whose current access
        /// row uses the plan. Distinct returns each organization once.
        /// </summary>
        public int[] GetAffectedOrgsByPlan(int idplan)
        {
            return db.Query<int>(@"
declare @dt datetime = getdate()

select  distinct t1.IDC
from    Cars t1
join    DeviceAccess da on da.ID=dbo.DAPlan(t1.ID, @dt) and da.IDPP=@IDPLAN",
                new { IDPLAN = idplan });
        }

        public Dictionary<Guid, BillingDeviceItem> GetDeviceStateItems(int idorg)
        {
            // The value is sent as a query parameter. Value is 1 only when the access value equals
            // 2, and 0 otherwise, including for devices with no access row.
            const int STATE_ON = 2;
            return db.Query<BillingDeviceItem>(@"
declare @dt datetime = getdate()

select  t1.ID, t1.UID, t1.Name, Serial=t1.IDDEV,
       ActiveFrom  = da.DT,
       IsOwn       =convert(bit, case when da.IDCAR=t1.ID then 1 else 0 end),
       Value       =(case when da.Value=@STATE_ON then 1 else 0 end)
from   Cars t1
left join DeviceAccess da on da.ID=dbo.DAState(t1.ID, @dt)
where   t1.IDC=@IDORG",
                new { IDORG = idorg, STATE_ON }).ToDictionary(p => p.UID);
        }

        public BillingBalanceInfo[] GetBalanceInfo(DateTime dtUTC, params int[] idorg)
        {
            // An empty list returns an empty array without a round trip to the database.
            if (!idorg.Any())
                return new BillingBalanceInfo[0];

            // @SD is the first day of the current month: style 112 gives yyyymmdd, the first six
            // characters keep yyyymm, and "01" is appended. The sums cover @SD up to now. Payment
            // types 0, 2 and 3 count as payments, type 1 as withdrawals, and type 3 again as
            // active promises.
            return db.Query<BillingBalanceInfo>(@"
declare @SD datetime = convert(nvarchar(6), getdate(), 112)+'01'
declare @ED datetime = getdate()

select
    ID,
    MaxCredit,
    WarningBalance,
	BalanceBegin    = dbo.GetBalance (ID, @SD),
	BalanceCurrent	= dbo.GetBalance (ID, @ED),
	Payments	= isnull(
		(select	sum(Amount)
		from	Payment t1
		where	t1.IDORG=Org.ID and t1.DT>=@SD and t1.DT < @ED and t1.IDT in (0,2,3)), 0), -- Normal, Correct, Promise,
    ActivePromiseAmount = isnull(promised.A, 0),
	ActivePromiseCount = isnull(promised.C, 1),
	Withdrawals = isnull(
		(select	sum(Amount)
		from	Payment t1
		where	t1.IDORG=Org.ID and t1.DT>=@SD and t1.DT < @ED and t1.IDT=1), 0)           -- Device
from	Org
outer apply
	(select C=count(1), A=sum(Amount)
	from	Payment pp
	where	pp.IDORG=Org.ID and pp.DT>=@SD and pp.DT < @ED and pp.IDT=3) as promised
where	ID in @ID", new { ID = idorg });
        }

        public BillingDeviceItem[] GetDeviceStates(DateTime dtUTC, int idorg)
        {
            const int STATE_ON      = 2;
            // A device with no state row gets 1 through isnull. That is not STATE_ON, so its Value
            // is 0. Unlike GetDeviceStateItems, this query also returns IDC and has no IsOwn
            // column.
            const int DEF_STATE     = 1;
            return db.Query<BillingDeviceItem>(@"
declare @dt datetime = getdate()

select  t1.ID, t1.IDC, t1.UID, t1.Name, Serial=t1.IDDEV,
       ActiveFrom = da.DT,
       Value      = (case when isnull(da.Value, @DEF_STATE)=@STATE_ON then 1 else 0 end)
from    Cars t1
left join DeviceAccess da on da.ID=dbo.DAState(t1.ID, @dt)
where   t1.IDC=@IDORG",
                new { IDORG = idorg, STATE_ON, DEF_STATE });
        }

        public void SaveParams(params DBSysParam[] parms)
        {
            // One timestamp is taken before the loop, so every parameter in the call gets the same
            // LastUpdated.
            DateTime dt = DateTime.UtcNow;
            // Each parameter is an upsert: the update runs first, and the insert runs only when
            // @@rowcount shows no row matched the ID. Each Exec is a separate call.
            foreach (var parm in parms)
                db.Exec(@"
update SysParam set Value=@Value, LastUpdated=@DT where ID=@ID
if @@rowcount=0
    insert SysParam (ID, Value, LastUpdated) values (@ID, @Value, @DT)",
new { parm.Value, parm.ID, DT = dt });
        }
    }
}
