/*
 * Bundles the inputs of one import for organization items of type T and indexes them for lookup.
 * The constructor loads every stored T whose IDC equals orgId into a dictionary keyed by UID. It
 * also groups the incoming groups and elements by ParentGUID, so the children of a parent can be
 * found directly. dropOrphaned then uses that loaded snapshot to delete stored objects whose UID
 * is absent from the incoming data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DBLayer;
using AutoGRAPH.Extensions.Extenders;
using NLog;
using GarraTix;
using ZennoDor;

namespace ImportExport
{
    public class Params<T> where T : BaseOrganizationItem
    {
        public readonly int orgId;
        internal readonly DBStorage stg;
        internal readonly Dictionary<Guid, GroupStore[]> byGroupGroups;
        internal readonly Dictionary<Guid, ElementStore[]> byGroupElements;
        internal readonly ElementsStore items;
        internal readonly Dictionary<Guid, T> objects;
        internal readonly IPreImportAction[] preImportActions;
        public Params(int orgId, DBStorage stg, ElementsStore items, params IPreImportAction[] preImportActions)
        {
            this.orgId = orgId;
            this.stg = stg;

            this.preImportActions = preImportActions;

            // A null items is replaced by a new ElementsStore, so later code can read the items
            // field without a null check.
            this.items = items ?? new ElementsStore();


            objects = stg.Set<T>().Where(p => p.IDC == orgId).ToArray().ToSafeDictionary(p => p.UID);

            // These two lines read the items argument, not the field; a null argument or a null
            // list gives an empty dictionary.
            byGroupGroups = items?.Groups?.GroupBy(p => p.ParentGUID).ToDictionary(p=>p.Key, p=>p.ToArray()) ?? new Dictionary<Guid, GroupStore[]>();
            byGroupElements = items?.Elements?.GroupBy(p => p.ParentGUID).ToDictionary(p => p.Key, p => p.ToArray()) ?? new Dictionary<Guid, ElementStore[]>();
        }

        internal void dropOrphaned(ILogger logger, Action<DBStorage, T> deleteAction, Func<HashSet<Guid>> getExistingObjects = null)
        {
            HashSet<Guid> uids;
            if (getExistingObjects != null)
                uids = getExistingObjects();
            else
            {
                // Without a callback both lists are needed to build the UID set; if either is null
                // the method returns and nothing is deleted.
                if (items.Elements == null || items.Groups == null) return;
                uids = new HashSet<Guid>(items.Elements.Select(p => p.GUID).Concat(items.Groups.Select(p => p.GUID)));
            }

            // Orphans are objects loaded in the constructor whose UID is not in uids; each one is
            // passed to deleteAction together with the shared storage.
            var orphaned = objects.Where(p => !uids.Contains(p.Key)).ToArray();
            if (orphaned.Any())
            {
                logger.Debug("Import/{0} [{1}]: remove orphaned items/groups ({2} items)", typeof(T).Name, orgId, orphaned.Length);
                foreach (var oi in orphaned)
                    deleteAction(stg, oi.Value);
            }
        }

    }
}
