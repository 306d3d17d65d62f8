/*
 * Translates sync data between local sync elements and server scheme items, and builds empty
 * copies of sync items according to their section type. It also works out the rights an item
 * inherits by walking parent links through a server map and a local map. Finally, it flags every
 * descendant of a group for deletion. The section-type switches decide which sync class is
 * created, and any type they do not list is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public static class SyncExtensions
    {
        public static List<SchemeItem> ConvertToSchemeItems(this IEnumerable<IServerSyncBasic> syncElementsStore)
        {
            var schemeItems = new List<SchemeItem>();
            // Because false sorts before true, groups come first and files follow. LINQ's OrderBy
            // is stable, so items keep their input order within each kind.
            foreach (var item in syncElementsStore.OrderBy(e => !e.IsGroup))
            {
                // Only groups pass FileName into the scheme item. Files get their SectionType
                // through the initializer, not the constructor.
                schemeItems.Add(item.IsGroup
                    ? (SchemeItem)new SchemeSection(item.ParentGuid, item.Guid, item.FileName, item.SectionType, item.Content)
                    : new SchemeFile(item.ParentGuid, item.Guid, item.Content) { SectionType = item.SectionType });
            }
            return schemeItems;
        }

        public static List<IServerSyncItem> ConvertToSyncElements(this List<ServerSchemeItem> schemeItems)
        {
            IServerSyncItem item;
            var syncItems = new List<IServerSyncItem>();
            foreach (var serverSchemeItem in schemeItems)
            {
                var section = serverSchemeItem.SectionType;
                // Section types that are not listed reach the default branch and are skipped, so
                // the result can be shorter than the input.
                switch (section)
                {
                    case SectionType.SCHEME_STORE:
                        item = new SchemeStoreSync(serverSchemeItem.Guid);
                        break;
                    case SectionType.CUSTOM_FILE:
                    case SectionType.LINKED_MODULE_LIST:
                    case SectionType.LINKED_MODULE_FILE:
                    case SectionType.LINKED_MODULE_SCHEME:
                    case SectionType.LINKED_MODULE_STORE:
                        item = new ElementsStoreSync(serverSchemeItem);
                        break;
                    case SectionType.SECURITY_STORE:
                        item = new SecurityStoreSync(serverSchemeItem.Guid);
                        break;
                    default:
                        item = null;
                        break;
                }
                if (item == null)
                    continue;
                // Content and Rights are copied from the server item for every item that is kept,
                // whatever its sync class.
                item.Content = serverSchemeItem.Content;
                item.Rights = serverSchemeItem.Rights;

                syncItems.Add(item);
            }

            return syncItems;
        }

        /// <summary>
        /// Returns null for any section type not listed, so callers must check for null.
        /// </summary>
        public static IServerSyncItem CreateEmptyCopy(this IServerSyncItem item)
        {
            switch (item.SectionType)
            {
                case SectionType.SCHEME_STORE:
                    return new SchemeStoreSync(item.Guid);
                case SectionType.SECURITY_STORE:
                    return new SecurityStoreSync(item.Guid);
                case SectionType.LINKED_MODULE_LIST:
                case SectionType.LINKED_MODULE_FILE:
                case SectionType.LINKED_MODULE_SCHEME:
                case SectionType.LINKED_MODULE_STORE:
                case SectionType.CUSTOM_FILE:
                    return new ElementsStoreSync(item);
            }

            return null;
        }


        public static SchemeItemsRights GetParentsRights(this IServerSyncItem item, Dictionary<Guid, ServerSchemeItem> structure, Dictionary<Guid, IServerSyncItem> localSchemeItems)
        {
            // Each pass returns, so this behaves as an if and checks only the direct parent. An
            // item whose ParentGuid is Guid.Empty gets CanNothing.
            while (item.ParentGuid != Guid.Empty)
            {
                // The server structure is checked first. A non-null entry there gives its rights
                // directly.
                if (structure.TryGetValue(item.ParentGuid, out var serverSchemeItem))
                {
                    if (serverSchemeItem != null)
                        return serverSchemeItem.Rights;
                }

                if (localSchemeItems.TryGetValue(item.ParentGuid, out var parentItem))
                {
                    // A parent found only locally is not asked for its own rights: the lookup
                    // climbs from it. For example, if A's parent B is local only and B's parent C
                    // is in structure, the result is C's rights.
                    if (parentItem != null)
                        return parentItem.GetParentsRights(structure, localSchemeItems);

                    return SchemeItemsRights.CanNothing;
                }

                return SchemeItemsRights.CanNothing;
            }

            return SchemeItemsRights.CanNothing;
        }

        /// <summary>
        /// Recurses depth-first through child groups. All three delete flags are set on every
        /// descendant of group, but not on group itself.
        /// </summary>
        public static void SetDeleted(List<ElementsStoreSync> syncList, ElementsStoreSync group)
        {
            var deletedItems = syncList.Where(e => e.ParentGuid == group.Guid);
            foreach (var deletedItem in deletedItems)
            {
                // Items known to the server get the server item's parent back before they are
                // flagged.
                if (deletedItem.ServerItem != null)
                    deletedItem.ParentGuid = deletedItem.ServerItem.ParentGuid;

                deletedItem.SyncResult = SyncResult.DeleteFromServer | SyncResult.DeleteFromLocal |
                                         SyncResult.DeleteFromSync;

                if (deletedItem.IsGroup)
                    SetDeleted(syncList, deletedItem);
            }
        }
    }
}
