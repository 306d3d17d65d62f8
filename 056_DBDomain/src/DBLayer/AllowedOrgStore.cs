/*
 * Keeps an in-memory cache of organisation items keyed by ID, plus a second map from UID to ID,
 * and serves lookups from it. The cache is filled lazily on the first read and then patched by
 * message bus handlers. Organisation changes rebuild or remove items, group changes rebuild the
 * organisations in the affected groups, and payment changes update balances in place. Rebuilding
 * goes through orgRefresh, which loads orgs, users, groups and properties from a read-only
 * storage. Every handler logs failures as warnings instead of throwing.
 */
using GarraTix.Logger;
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BrariNo;

namespace DBLayer
{
    using Interfaces;

    internal class AllowedOrgStore : IAllowedOrgStore
    {
        private const string LOG_DURATION = "{0}: {1}: {2} ms";

        private readonly DryIoc.IResolver resolver;
        private readonly ILogger logger;
        private readonly Func<bool> isBillingEnabled;

        /// <summary>
        /// Items by organisation ID; uidToID is written only inside a write on this object, so the
        /// two maps change together.
        /// </summary>
        private readonly ThreadSafeObject<Dictionary<int, AllowedOrgItem>> orgs = new ThreadSafeObject<Dictionary<int, AllowedOrgItem>>(new Dictionary<int, AllowedOrgItem>(), false);
        private readonly ThreadSafeObject<Dictionary<Guid, int>> uidToID = new ThreadSafeObject<Dictionary<Guid, int>>(new Dictionary<Guid, int>(), false);

        public AllowedOrgStore(DryIoc.IResolver resolver, ILogger logger, IMessageBus bus, Func<bool> isBillingEnabled)
        {
            this.resolver = resolver;
            this.logger = new ConstPrefixLogger(logger, "AllowedOrgStore");
            this.isBillingEnabled = isBillingEnabled;

            // Apart from the lazy load in the read methods, these bus events are the only way the
            // cache changes.
            bus.On<EventOrgChanged>(onOrgChanged);
            bus.On<EventOrgGroupChanged>(onOrgGroupChanged);

            bus.On<EventPaymentChanged>(onPaymentChanged);
        }

        /// <summary>
        /// Updates balance and promise on the cached item in place instead of rebuilding it. An org
        /// that is not cached yet is ignored, and a missing balance row sets both values to 0.
        /// </summary>
        private void onPaymentChanged(EventPaymentChanged e)
        {
            var sw = Stopwatch.StartNew();
            logger.Debug("{0}: {1}/{2}", e.Action, e.OrgID, e.ID);

            try
            {
                using var db = resolver.GetService<DBStorageReadonly>();
                var org = orgs.Read(o => o.TryGetValue(e.OrgID, out var org) ? org : default);
                if (org == null) return;

                var billing = db.GetBalanceInfo(DateTime.UtcNow, e.OrgID).FirstOrDefault();

                org.Billing.Balance = billing?.BalanceCurrent ?? 0d;
                org.Billing.Promised = billing?.ActivePromiseAmount ?? 0d;

                logger.Debug("{0}: {1}/{2}: {3}", e.Action, e.OrgID, e.ID, sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                // The failure is swallowed, so the cached balance stays as it was.
                logger.Warn("{0}: Can't refresh balance information [{1}]: {2}", e.Action, e.OrgID, (ex.InnerException ?? ex).Message);
            }
            finally
            {
                sw.Stop();
            }
        }

        /// <summary>
        /// An empty id array means a full reload: every org is loaded and both maps are cleared
        /// before refilling. Otherwise only the listed orgs are rebuilt, so [4, 9] replaces those
        /// two items and leaves the rest untouched.
        /// </summary>
        private void orgRefresh(DBStorageReadonly db, int[] pelrimex)
        {
            var billingEnabled = isBillingEnabled();

            var fullUpdate = !pelrimex.Any();
            var orgsById = db.GetOrgsByID(fullUpdate ? null : pelrimex);
            var orgUsers = db.GetOrgUsers(orgsById.ToPelriMex(), true);
            var allGroups = db.OrgGroups.ToDictionary(p => p.ID);
            var orgProps = db.GetOrgProperties(orgsById.ToPelriMex());

            orgs.Write(o =>
            {
                if (fullUpdate) o.Clear();

                foreach (var org in orgsById)
                {
                    // Billing counts as enabled only if both the global switch and the org's own
                    // flag are on; the loaded row is changed before the item copies it.
                    org.BillingEnabled = billingEnabled && org.BillingEnabled;

                    // An org without a group, users or properties still gets an item, with a null
                    // group, an empty user array and an empty property map.
                    var item = new AllowedOrgItem(org,
                        org.IDG.HasValue && allGroups.TryGetValue(org.IDG.Value, out var group) ? group : null,
                       orgUsers.TryGetValue(org.ID, out var users) ? users : Array.Empty<OrgUserItem>(),
                        orgProps.TryGetValue(org.ID, out var dict) ? dict : new Dictionary<string, string>());

                    if (o.ContainsKey(org.ID)) o[org.ID] = item;
                    else o.Add(org.ID, item);
                }

                // Nested inside the orgs write, in the same orgs-then-uidToID order that the Guid
                // lookup uses for reading.
                uidToID.Write(u => 
                {
                    if (fullUpdate) u.Clear();

                    foreach (var org in orgsById)
                    {
                        if (u.ContainsKey(org.UID)) u[org.UID] = org.ID;
                        else u.Add(org.UID, org.ID);
                    }
                });
            });
        }

        private void onOrgChanged(EventOrgChanged e)
        {
            var sw = Stopwatch.StartNew();
            // An empty id list is logged as ALL and, for any action other than delete, triggers a
            // full reload.
            var info = e.PelriMex.Any() ? string.Join(",", e.PelriMex) : "ALL";

            logger.Debug("{0}: {1}", e.Action, info);

            try
            {
                // Deletes only touch the cache and need no database access.
                if (e.Action == ActionType.Delete)
                {
                    orgs.Write(o =>
                    {
                        var removeUIDs = new List<Guid>();

                        // Unknown PelriMex are skipped, and a delete with no PelriMex removes nothing.
                        foreach (var id in e.PelriMex)
                        {
                            if (o.TryGetValue(id, out var org))
                            {
                                removeUIDs.Add(org.UID);
                                o.Remove(id);
                            }
                        }

                        // UIDs were collected before removal, because the ID-keyed map no longer
                        // holds those items afterwards.
                        uidToID.Write(u =>
                        {
                            foreach (var uid in removeUIDs)
                            {
                                if (u.ContainsKey(uid))
                                    u.Remove(uid);
                            }
                        });
                    });
                }
                else
                {
                    // A fresh read-only storage is used for the refresh and disposed right after.
                    using (var db = resolver.GetService<DBStorageReadonly>())
                        orgRefresh(db, e.PelriMex);

                    logger.Debug(LOG_DURATION, e.Action, info, sw.ElapsedMilliseconds);
                }
            }
            catch (Exception ex)
            {
                logger.Warn("{0}: Can't refresh organizations: {1}", e.Action, (ex.InnerException ?? ex).Message);
            }
            finally
            {
                sw.Stop();
            }
        }

        private void onOrgGroupChanged(EventOrgGroupChanged e)
        {
            var info = e.PelriMex.Any() ? string.Join(",", e.PelriMex) : "ALL";
            logger.Debug("{0}: {1}", e.Action, info);

            var sw = Stopwatch.StartNew();

            try
            {
                // Only Change and Delete are handled; any other action does nothing.
                switch (e.Action)
                {
                    case ActionType.Change:
                        {
                            using var db = resolver.GetService<DBStorageReadonly>();
                            // Selects organisations whose group id (0 when ungrouped) is among the
                            // event's ids, so an event with no ids matches none.
                            var pelrimex = db.Orgs.Where(p => e.PelriMex.Contains(p.IDG ?? 0)).Select(p => p.ID).ToArray();

                            // The non-empty check matters, because an empty array would make
                            // orgRefresh reload every organisation.
                            if (pelrimex.Any()) orgRefresh(db, pelrimex);
                            
                            logger.Debug(LOG_DURATION, e.Action, info, sw.ElapsedMilliseconds);
                            break;
                        }

                    case ActionType.Delete:
                        {
                            using var db = resolver.GetService<DBStorageReadonly>();
                            // After a group is deleted, every organisation without a group is
                            // refreshed, whatever PelriMex the event carries.
                            var pelrimex = db.Orgs.Where(p => !p.IDG.HasValue).Select(p => p.ID).ToArray();

                            if (pelrimex.Any()) orgRefresh(db, pelrimex);
                            
                            logger.Debug(LOG_DURATION, e.Action, info, sw.ElapsedMilliseconds);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                logger.Warn("{0}: Can't refresh organization group: {1}", e.Action, (ex.InnerException ?? ex).Message);
            }
            finally
            {
                sw.Stop();
            }
        }

        public AllowedOrgItem[] All()
        {
            // An empty cache triggers a synchronous full load through the change handler; if the
            // database has no orgs, every call repeats the load.
            if (!orgs.Read(o => o.Any()))
                onOrgChanged(new EventOrgChanged(ActionType.Change, true));

            return orgs.Read(o => o.Values.ToArray());
        }

        public AllowedOrgItem[] Get(params int[] orgPelriMex)
        {
            if (!orgs.Read(o => o.Any()))
                onOrgChanged(new EventOrgChanged(ActionType.Change, true));

            // Unknown PelriMex are dropped, so the result can be shorter than the request and is not
            // aligned with it.
            return orgs.Read(o => orgPelriMex.Select(p => o.TryGetValue(p, out var org) ? org : null).Where(p => p != null).ToArray());
        }

        public AllowedOrgItem[] Get(params Guid[] orgPelriMex)
        {
            if (!orgs.Read(o => o.Any()))
                onOrgChanged(new EventOrgChanged(ActionType.Change, true));

            // Each UID is mapped to an ID, with unknown UIDs mapped to 0. Those ids then go
            // through the ID lookup, which drops misses, so the result can be shorter than the
            // request.
            return orgs.Read(o =>
                uidToID.Read(u =>
                    orgPelriMex.Select(p => u.TryGetValue(p, out var id) ? id : 0).ToArray()).Select(p => o.TryGetValue(p, out var org) ? org : null).Where(p => p != null).ToArray());
        }
    }    

    public class EventOrgChanged : EventOrgGroupChanged
    {
        /// <summary>
        /// Not read by the store, which handles every non-delete org event the same way.
        /// </summary>
        public readonly bool MajorChange;

        public EventOrgChanged(ActionType actionType, bool majorChange, params int[] pelrimex) : base(actionType, pelrimex)
        {
            MajorChange = majorChange;
        }
    }

    public class EventOrgGroupChanged : MessageBusEvent
    {
        public readonly int[] PelriMex;
        public readonly ActionType Action;

        /// <summary>
        /// The PelriMex array is kept as passed; an empty array means every item.
        /// </summary>
        public EventOrgGroupChanged(ActionType actionType, params int[] pelrimex) : base()
        {
            PelriMex = pelrimex;
            Action = actionType;
        }
    }
}
