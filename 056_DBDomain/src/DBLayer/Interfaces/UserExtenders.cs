using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System.Runtime.CompilerServices;

namespace DBLayer.Interfaces
{
    public static class UserExtenders
    {
        public static AllowedOrgItem GetCurrentOrganization(this IUserInfo ui, AllowedOrgItem[] allowedOrgs)
        {
            // A missing LastOrgID setting reads as -1, which skips the lookup.
            var lastOrgId = ui.Settings.Get(SettingType.LastOrgID, -1);

            var org = lastOrgId > 0
                ? allowedOrgs.FirstOrDefault(r => r.ID == lastOrgId)
                : null;

            // Falls back when the saved org is missing or has State false. Example: saved ID 7
            // with State false, and orgs 3 (false) and 5 (true), gives org 5; null if no org is
            // active.
            if (org == null || !org.State)
                org = allowedOrgs.FirstOrDefault(r => r.State);

            return org;
        }

        /// <summary>
        /// Sets IsCurrent and IsOnline on each element of the array passed in, then returns a new
        /// array sorted by Name; the order of the input array stays unchanged.
        /// </summary>
        public static AllowedOrgItem[] UpdateStates(this AllowedOrgItem[] orgs, int ID, Guid[] onlineUIDs)
        {
            for (int i = 0; i < orgs.Length; i++)
            {
                orgs[i].IsCurrent = ID == orgs[i].ID;
                orgs[i].IsOnline = onlineUIDs.Contains(orgs[i].UID);
            }
            orgs = orgs.OrderBy(p => p.Name).ToArray();
            return orgs;
        }

        public static AllowedOrgItem[] UpdateSyncState(this AllowedOrgItem[] orgs, DBStorage stg)
        {
            // One query loads, for every stored org, its SyncLast and its newest sync log by DT,
            // keyed by org ID.
            var syncStates = stg.Orgs
                .Select(p => new
                {
                    p.ID,
                    p.SyncLast,
                    SyncLog = p.SyncLogs
                        .OrderByDescending(c => c.DT)
                        .FirstOrDefault()
                })
                .ToDictionary(p => p.ID);

            foreach (var org in orgs)
            {
                // An org with no stored row gets no last sync and is not read-only.
                if (!syncStates.TryGetValue(org.ID, out var s))
                {
                    org.Sync.LastSync = null;
                    org.Sync.ReadOnly = false;
                    continue;
                }

                org.Sync.LastSync = s.SyncLast;
                // ReadOnly follows the Result of the newest log, and is false when no log exists.
                org.Sync.ReadOnly = (s.SyncLog?.Result) ?? false;
            }

            return orgs;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string GetMarkerType(this string markerType) => !string.IsNullOrEmpty(markerType) ? markerType : "2";
    }
}
