/*
 * Implements IDatabaseAdapter for PostgreSQL on a supplied DBStorage. The billing queries return
 * new empty collections without touching the database, and only SaveParams writes, upserting
 * system parameters into SysParam.
 */
using System;
using EntityFramework.Extensions;
using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Набор методов для работы с БД целиком, не пренадлежащих конкретным классам
    /// </summary>
    public class AdapterPostgres : IDatabaseAdapter
    {
        private readonly DBStorage db;
        internal AdapterPostgres(DBStorage db)
        {
            this.db = db;
        }

        public Dictionary<Guid, BillingPlanItem> GetDevicePlanItems(int idorg)
        {
            return new Dictionary<Guid, BillingPlanItem>();
        }

        public int[] GetAffectedOrgsByPlan(int idplan)
        {
            return new int[] { };
        }

        public Dictionary<Guid, BillingDeviceItem> GetDeviceStateItems(int idorg)
        {
            return new Dictionary<Guid, BillingDeviceItem>();
        }

        public BillingBalanceInfo[] GetBalanceInfo(DateTime dtUTC, params int[] idorg)
        {
            return new BillingBalanceInfo[] { };
        }

        public BillingDeviceItem[] GetDeviceStates(DateTime dtUTC, int idorg)
        {
            return new BillingDeviceItem[] { };
        }

        public void SaveParams(params DBSysParam[] parms)
        {
            // The time is read once, so every parameter in one call gets the same LastUpdated. An
            // empty array writes nothing.
            var now = DateTime.UtcNow;
            // Each parameter is sent as its own statement, and an existing ID has its value and
            // timestamp overwritten.
            foreach (var p in parms)
                db.Exec(@"insert into ""SysParam"" (""ID"", ""Value"", ""LastUpdated"") values (@ID, @Value, @DT) on conflict (""ID"") do update set ""Value"" = @Value, ""LastUpdated"" = @DT",
                    new { p.Value, p.ID, DT = now });
        }
    }
}
