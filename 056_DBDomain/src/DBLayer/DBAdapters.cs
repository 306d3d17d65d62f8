/*
 * Declares two data-store contracts: one reads billing plans, device states and balances per
 * organisation and saves system parameters; the other creates, upgrades, backs up and initialises
 * a database, reporting progress text through a callback.
 */
using System;
using System.Collections.Generic;

namespace DBLayer
{
    public interface IDatabaseAdapter
    {
        Dictionary<Guid, BillingPlanItem> GetDevicePlanItems(int idorg);
        int[] GetAffectedOrgsByPlan(int idplan);
        Dictionary<Guid, BillingDeviceItem> GetDeviceStateItems(int idorg);
        /// <summary>
        /// Takes any number of org pelrimex in a single call.
        /// </summary>
        BillingBalanceInfo[] GetBalanceInfo(DateTime dtUTC, params int[] idorg);
        BillingDeviceItem[] GetDeviceStates(DateTime dtUTC, int idorg);
        void SaveParams(params DBSysParam[] parms);
    }

    public interface IDatabaseAdapterAdmin : IDisposable
    {
        /// <summary>
        /// Returns the admin adapter, so further calls can chain on it.
        /// </summary>
        IDatabaseAdapterAdmin WithConnectionString(string connectionString);
        void Upgrade(string backupFileName, Action<string> onProgress);
        void Create(bool recreate, Action<string> onProgress);
        void ClearAdminPassword();
        void Backup(string toFile);
        bool IsEmptyDatabase();

        void Init(Action<string> onProgress);
    }
}
