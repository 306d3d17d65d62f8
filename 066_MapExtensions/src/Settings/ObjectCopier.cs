/*
 * Copies groups and elements, with their nested contents, into a target organization under a
 * target group. Copy resolves the target group, then rewrites each root item in place with a fresh
 * UID, the target organization and the new parent, recursing through groups by their old database
 * ID. After saving, copyProperties finds the properties of the old UIDs in the source
 * organizations and points them at the new UIDs. GroupStore and ElementStore serializers from the
 * container's SerializationContext keep ConfigStore in step with the rewritten keys.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Settings
{
    public class ObjectCopier
    {
        /// <summary>
        /// All items of the element type given to the constructor; both the target-group lookup and
        /// the child query run against it.
        /// </summary>
        public readonly IQueryable<BaseOrganizationItem> ObjectSet;
        readonly DBStorage stg;
        readonly MessagePackSerializer<GroupStore> serializerGroups;
        readonly MessagePackSerializer<ElementStore> serializerElements;

        public ObjectCopier(DBStorage stg, ElementType elementType)
        {
            this.stg = stg;
            this.ObjectSet = stg.GetElements(elementType);
            var context = GlobalSettings.Container.Resolve<SerializationContext>();
            serializerGroups = context.GetSerializer<GroupStore>();
            serializerElements = context.GetSerializer<ElementStore>();
        }

        public CopiedItem[] Copy(BaseOrganizationItem[] items, int targetOrgID, Guid targetGroupUID, string nameSuffix = null)
        {
            var result = new List<CopiedItem>();
            // First throws if no item in ObjectSet has this UID within the target organization, so
            // the target group must already exist there.
            var targetGroup = ObjectSet.First(p => p.UID == targetGroupUID && p.IDC == targetOrgID);
            // Source organization PelriMex are collected before copying, since copying overwrites IDC
            // on the source objects.
            var sourceOrgPelriMex = items.Select(p => p.IDC).Distinct().ToArray();
            var (gItems, eItems) = items.SplitByType();

            foreach (var g in gItems)
            {
                result.AddRange(objectCopyGroup(g, targetOrgID, targetGroup, nameSuffix));
            }
            foreach (var e in eItems)
            {
                result.Add(objectCopyItem(e, targetOrgID, targetGroup, nameSuffix));
            }

            // Saves first so new PelriMex exist before properties are reassigned.
            stg.SaveChanges();
            copyProperties(result, sourceOrgPelriMex, targetOrgID);

            return result.ToArray();
        }

        private void copyProperties(List<CopiedItem> newObjects, int[] sourceOrgPelriMex, int targetOrgID)
        {
            // Properties are matched by the source UIDs and source organizations, then each is
            // given the new UID, the target organization, a zero ID and current UTC timestamps.
            var uids = newObjects.Select(p => p.PreviousUID).ToArray();
            var props = stg.Properties.Where(p => uids.Contains(p.UID) && sourceOrgPelriMex.Contains(p.IDC))
                .ToArray()
                .GroupBy(p => p.UID)
                .ToDictionary(p => p.Key, p => p.ToArray());

            foreach (var new_obj in newObjects)
            {
                if (props.TryGetValue(new_obj.PreviousUID, out var ps))
                {
                    foreach (var p in ps)
                    {
                        p.UID = new_obj.UID;
                        p.ID = 0;
                        p.IDC = targetOrgID;
                        p._Created = p._Updated = DateTime.UtcNow;
                    }
                    stg.Save(ps);
                }
            }

            stg.SaveChanges();
        }

        /// <summary>
        /// Returns the copied group followed by everything copied beneath it. The old ID is kept
        /// because children are found by IDG equal to it after the item's own ID has been reset.
        /// Sub-groups get a null suffix: copying group Trucks with suffix copy gives Trucks copy
        /// and its direct elements also gain copy, while a sub-group North and everything under it
        /// keep their names.
        /// </summary>
        CopiedItem[] objectCopyGroup(BaseOrganizationItem item, int targetOrgID, BaseOrganizationItem targetGroup, string nameSuffix)
        {
            var result = new List<CopiedItem>();

            int sourceGroupID = item.ID;
            var preUID = item.UID;

            item.ID = 0;
            item.UID = Guid.NewGuid();
            item.IDC = targetOrgID;
            item.IDG = targetGroup?.ID;
            if (!string.IsNullOrEmpty(nameSuffix))
                item.Name = item.Name + " " + nameSuffix;

            // The packed store repeats the GUID, name and parent GUID, so it is unpacked, updated
            // to the new values and repacked; a missing parent is written as Guid.Empty.
            if (item.ConfigStore != null)
            {
                var store = serializerGroups.UnpackSingleObject(item.ConfigStore);
                store.GUID = item.UID;
                store.Name = item.Name;
                store.ParentGUID = targetGroup?.UID ?? Guid.Empty;
                item.ConfigStore = serializerGroups.PackSingleObject(store);
            }

            stg.Save(item);
            result.Add(new CopiedItem(item, preUID));

            var (gItems, eItems) = ObjectSet.Where(p => p.IDG == sourceGroupID).ToArray().SplitByType();

            foreach (var g in gItems)
            {
                result.AddRange(objectCopyGroup(g, targetOrgID, item, null));
            }
            foreach (var i in eItems)
            {
                result.Add(objectCopyItem(i, targetOrgID, item, nameSuffix));
            }
            return result.ToArray();
        }

        CopiedItem objectCopyItem(BaseOrganizationItem item, int targetOrgID, BaseConfigurableItem targetGroup, string nameSuffix)
        {
            var preUID = item.UID;

            item.ID = 0;
            item.UID = Guid.NewGuid();
            item.IDC = targetOrgID;
            item.IDG = targetGroup?.ID;
            if (!string.IsNullOrEmpty(nameSuffix))
                item.Name = item.Name + " " + nameSuffix;

            if (item.ConfigStore != null)
            {
                var store = serializerElements.UnpackSingleObject(item.ConfigStore);
                store.GUID = item.UID;
                store.Name = item.Name;
                store.ParentGUID = targetGroup?.UID ?? Guid.Empty;
                item.ConfigStore = serializerElements.PackSingleObject(store);
            }

            stg.Save(item, false);

            return new CopiedItem(item, preUID);
        }
    }

    /// <summary>
    /// Pairs the copied item's ID, UID and name, captured at construction, with the UID it had
    /// before copying; copyProperties relies on that pairing.
    /// </summary>
    public class CopiedItem
    {
        internal readonly int ID;
        internal readonly Guid UID;
        internal readonly Guid PreviousUID;
        internal readonly string Name;

        internal CopiedItem(BaseOrganizationItem from, Guid previusUID)
        {
            this.ID = from.ID;
            this.UID = from.UID;
            this.Name = from.Name;
            this.PreviousUID = previusUID;
        }
    }
}
