/*
 * Assembles the organisations a user may see and the organisation groups into one result. Load
 * first updates the organisation states, then fills billing figures when built-in billing is on,
 * then sets the sync state. It then passes everything to the constructor, which works out
 * per-organisation download rights.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class JOrgLoadResult
    {
        public AllowedOrgItem[] items { get; set; }
        public JOrgGroupItem[] groups { get; set; }
        public Dictionary<int, bool> allowedDownload { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public JOrgLoadResult() { }

        public JOrgLoadResult(JOrgGroupItem[] groups, AllowedOrgItem[] items, IUserInfo currentUser)
        {
            this.items = items;
            this.groups = groups;
            // ToDictionary throws on a duplicate organisation ID; each entry records whether the
            // user holds SchemaDownload for that organisation.
            this.allowedDownload = items.ToDictionary(p => p.ID, p => currentUser.HasRight(RoleRights.SchemaDownload, p.ID));
        }

        public static JOrgLoadResult Load(DBStorage stg, IGlobalSettingsContainer settingsContainer, IUserInfo currentUser, ISystemParams systemParams)
        {
            // The second argument holds the distinct UIDs from the global settings snapshot for
            // users with the global Monitoring right, otherwise an empty array.
            var orgs = currentUser.AllowedOrgs().UpdateStates(
                currentUser.Settings.Get(SettingType.Online, -1),
                currentUser.HasGlobalRight(RoleRights.Monitoring)
                    ? settingsContainer.GetSnapshot().Select(p => p.Value.UID).Distinct().ToArray()
                    : new Guid[0]
            );

            if (systemParams.Billing.Type == BillingType.Builtin)
            {
                // Balances are fetched only for organisations with billing enabled, then keyed by
                // ID for lookup in the loop.
                var checkAccoutsOrgs = stg.GetBalanceInfo(DateTime.UtcNow, orgs.Where(p => p.Billing.IsEnabled).ToPelriMex()).ToDictionary(p => p.ID);

                foreach (var org in orgs)
                {
                    BillingBalanceInfo bi;
                    // An organisation without a balance entry gets 0 for both figures, because bi
                    // is null after a failed TryGetValue and ?? 0 covers it.
                    org.Billing.Balance = checkAccoutsOrgs.TryGetValue(org.ID, out bi) ? bi.BalanceCurrent : 0;
                    org.Billing.Promised = bi?.ActivePromiseAmount ?? 0;
                }
            }

            orgs = orgs.UpdateSyncState(stg);

            // The group list always starts with a synthetic group with ID 0 for ungrouped
            // organisations, followed by the stored groups ordered by name.
            return new JOrgLoadResult(
                new[] { new JOrgGroupItem(0, "(" + Localizer.Orgs.NoGroup + ")", new OrgSyncSettings()) }.Concat(stg.OrgGroups.OrderBy(p => p.Name).ToArray().Select(p => new JOrgGroupItem(p.ID, p.Name, p.GetSyncSettings()))).ToArray(),
                orgs,
                currentUser
            );
        }
    }
}
