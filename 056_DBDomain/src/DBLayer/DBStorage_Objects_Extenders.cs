/*
 * Provides extension methods on DBStorage for querying, renaming and deleting organization items,
 * which are either single items or groups linked to a parent through IDG. A group is deleted
 * through deleteGroup, which repeatedly removes rows that no remaining row names as parent, so
 * children go before their parents. A per-type callback removes the rows that depend on each node
 * before the node itself. Deletes are chained with DeleteByQuery and Then, and the chain runs only
 * when Execute is called.
 */
using System;
using System.Linq;

using GarraTix;
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;

namespace DBLayer
{
    public static class DBStorage_Objects_Extenders
    {
        /// <summary>
        /// A negative idc matches any IDC. A negative idg selects rows whose IDG is null, which are
        /// top-level rows. For example, idc = -1 and idg = 5 returns every row of nodeType whose
        /// IDG is 5, whatever its IDC.
        /// </summary>
        public static IQueryable<T> GetObjects<T>(this DBStorage db, int idc, int idg, GroupNodeType nodeType) where T : BaseOrganizationItem
        {
            return db.Set<T>().Where(p => (idc < 0 || p.IDC == idc) && p.Type == nodeType && (idg < 0 && !p.IDG.HasValue || p.IDG == idg));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static T GetRootGroup<T>(this DBStorage db, int idc) where T : BaseOrganizationItem
        {
            return db.Set<T>().FirstOrDefault(p => p.IDG == null && p.IDC == idc);
        }
        

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        public static DBStorage Rename<T>(this DBStorage db, T item, string newName) where T : BaseOrganizationItem
        {
            item.Name = newName;
            db.Save(item, false);
            return db;
        }

        public static void DeleteItem(this DBStorage db, DBOrgGroup item)
        {
            // Member orgs are detached, with IDG set to null, and saved before the group row goes,
            // so none is left pointing at a deleted group.
            db.BatchUpdate(db.Orgs.Where(p => p.IDG == item.ID), group => group.IDG = null).SaveChanges();
            db.DeleteByQuery(db.OrgGroupRoles.Where(p => p.IDG == item.ID)).Then(db.OrgProperties.Where(p => p.UID == item.UID)).Execute();
            db.DeleteByKey<DBOrgGroup, int>(item.ID);
        }


        /// <summary>
        /// Loads the rows whose keys HierarchyKeys returns for item.ID, then deletes them level by
        /// level. For a chain where B is under the item and C is under B, the first pass deletes C,
        /// the next deletes B, and the item goes last. onFinish runs after the item's own callback.
        /// </summary>
        private static void deleteGroup<T>(DBStorage db, SimpleObjectItem item, Action<DBStorage, SimpleObjectItem> onEachGroupDelete, Action onFinish = null) where T : BaseOrganizationItem, new()
        {
            var set = db.Set<T>();

            var keyPelriMex = set.HierarchyKeys(item.ID);
            var childs = set.Where(p => keyPelriMex.Contains(p.ID)).Convert<T>();

            while (childs.Any())
            {
                // A row is a leaf here when no remaining row has it as IDG.
                SimpleObjectItem[] toDelete = childs.Where(p => !childs.Any(ch => ch.IDG == p.ID)).ToArray();

                foreach (SimpleObjectItem it in toDelete)
                    onEachGroupDelete(db, it);

                childs = childs.Except(toDelete).ToArray();
            }

            onEachGroupDelete(db, item);
            onFinish?.Invoke();
        }

        /// <summary>
        /// ITEM deletes a single row. Any other node type deletes the whole group. Unsupported
        /// types throw before SaveChanges is reached.
        /// </summary>
        public static void DeleteItem<T>(this DBStorage db, T item) where T : BaseOrganizationItem
        {
            switch (item)
            {
                case DBCar item2:
                    if (item.Type == GroupNodeType.ITEM)
                        deleteCarItem(db, item2);
                    else
                        deleteGroup<DBCar>(db, item2.Convert(), deleteCarGroup);
                    break;

                case DBGeoObject item2:
                    if (item.Type == GroupNodeType.ITEM)
                    {
                        db.DeleteByQuery(db.VirtualTreeGFItems.Where(p => p.IDITEM == item2.ID)).Then(db.UserGeos.Where(p => p.IDOBJECT == item2.ID)).Then(db.Geos.Where(p => p.ID == item.ID)).Execute();
                    }
                    else
                        deleteGroup<DBGeoObject>(db, item2.Convert(), (_db, it) =>
                        {
                            // For each node, this deletes the tree entries of its geos and of the
                            // node itself, the user links of its geos, the geos whose parent it
                            // is, and finally the node.
                            _db.DeleteByQuery(_db.VirtualTreeGFItems.Where(p => p.Object.IDG == it.ID || p.IDITEM == it.ID)).Then(_db.UserGeos.Where(p => p.Geo.IDG == it.ID))
                                .Then(_db.Geos.Where(p => p.IDG == it.ID))
                                .Then(_db.Geos.Where(p => p.ID == it.ID))
                                .Execute();
                        });
                    break;

                case DBDriver item2:
                    if (item.Type == GroupNodeType.ITEM)
                        db.DeleteByKey<DBDriver, int>(item.ID);
                    else
                        deleteGroup<DBDriver>(db, item2.Convert(), (_db, it) =>
                        {
                            // Deletes the node's direct child drivers and then the node. Deeper
                            // levels are reached because deleteGroup calls this once for every
                            // node.
                            _db.DeleteByQuery(_db.Drivers.Where(p => p.IDG == it.ID)).Then(_db.Drivers.Where(p => p.ID == it.ID)).Execute();
                        });
                    break;

                case DBImplement item2:
                    if (item.Type == GroupNodeType.ITEM)
                        db.DeleteByKey<DBImplement, int>(item.ID);
                    else
                        deleteGroup<DBImplement>(db, item2.Convert(), (_db, it) =>
                        {
                            _db.DeleteByQuery(_db.Implements.Where(p => p.IDG == it.ID)).Then(_db.Implements.Where(p => p.ID == it.ID)).Execute();
                        });
                    break;

                case DBTask item2:
                    if (item.Type == GroupNodeType.ITEM)
                        db.DeleteByKey<DBTask, int>(item.ID);
                    else
                        deleteGroup<DBTask>(db, item2.Convert(), (_db, it) =>
                        {
                            _db.DeleteByQuery(_db.Tasks.Where(p => p.IDG == it.ID)).Then(_db.Tasks.Where(p => p.ID == it.ID)).Execute();
                        });
                    break;

                default:
                    throw new NotSupportedException($"{typeof(T)} not supported for operation: Delete");
            }
            db.SaveChanges();
        }



        public static void DeleteItem(this DBStorage db, DBVirtualTreeCar item)
        {
            // Only the tree's rows with no item (its folder nodes) have car-list entries, so their
            // PelriMex are collected before the tree rows are deleted.
            var vtci = db.VirtualTreeCarItems.Where(p => p.IDTREE == item.ID && p.IDITEM == null).Select(p => p.ID).ToArray();
            db.CarListVItems.Where(p => vtci.Contains(p.IDOBJECT)).DeleteByQuery();
            db.VirtualTreeCarItems.Where(p => p.IDTREE == item.ID).DeleteByQuery();
            // The tree row is deleted after its car-list entries and tree items.
            db.DeleteByKey<DBVirtualTreeCar, int>(item.ID);
        }


        public static void DeleteItem(this DBStorage db, DBVirtualTreeGF item)
        {
            // All items of the tree are deleted in one query before the tree row.
            db.VirtualTreeGFItems.Where(p => p.IDTREE == item.ID).DeleteByQuery();
            db.DeleteByKey<DBVirtualTreeGF, int>(item.ID);
        }


        /// <summary>
        /// Deletes the node together with every key that HierarchyKeys returns for it. The `p.ID ==
        /// item.ID` term removes the node itself even if those keys leave it out.
        /// </summary>
        private static void deleteVirtualTreeItem<T>(this DBStorage db, T item) where T : DBVirtualItemBase
        {
            var set = db.Set<T>();
            var pelrimex = set.HierarchyKeys(item.ID);
            set.Where(p => pelrimex.Contains(p.ID) || p.ID == item.ID).DeleteByQuery();
        }

        private static void deleteCarItem(DBStorage db, DBCar item)
        {
            // ToArray loads the tree entries first, so rows are deleted while iterating an
            // in-memory list rather than a live query.
            foreach (DBVirtualTreeCarItem vtc in db.VirtualTreeCarItems.Where(p => p.IDITEM == item.ID).ToArray())
                deleteVirtualTreeItem(db, vtc);

            // Rule links that reference the car's rules from either end are deleted before the
            // rules they point to.
            db.DeleteByQuery(db.MRuleLogs.Where(p => p.IDCAR == item.ID)).Then(db.MRuleLinks.Where(p => p.Rule.IDCAR == item.ID || p.RuleChild.IDCAR == item.ID))
                .Then(db.MRules.Where(p => p.IDCAR == item.ID)).Execute();

            db.DeleteByQuery(db.UserCars.Where(p => p.IDOBJECT == item.ID)).Then(db.Notes.Where(p => p.IDCAR == item.ID)).Then(db.CacheDatas.Where(p => p.IDCAR.HasValue && p.IDCAR == item.ID)).Execute();
            // Billing access rows are kept with IDCAR cleared and " DELETED" appended to their
            // comment. The change is saved immediately.
            db.BatchUpdate(db.BillingDeviceAccesses.Where(p => p.IDCAR == item.ID), it => { it.IDCAR = null; it.Comment += " DELETED"; }).SaveChanges();
            db.BillingDeviceAccesses.Where(p => p.IDCAR == item.ID).DeleteByQuery();
            db.DeleteByKey<DBCar, int>(item.ID);
        }


        /// <summary>
        /// Runs once for each group node. Its filters cover both cars whose IDG is the node and
        /// rows whose IDCAR is the node itself, because the node is also a DBCar row.
        /// </summary>
        private static void deleteCarGroup(DBStorage db, SimpleObjectItem item)
        {
            foreach (DBVirtualTreeCarItem vtc in db.VirtualTreeCarItems.Where(p => p.IDITEM == item.ID).ToArray())
                deleteVirtualTreeItem(db, vtc);

            db.DeleteByQuery(db.UserCars.Where(p => p.Car.IDG == item.ID))
                .Then(db.MRuleLogs.Where(p => p.Car.IDG == item.ID))
                .Then(db.Notes.Where(p => p.Car.IDG == item.ID))
                .Then(db.CacheDatas.Where(p => p.IDCAR.HasValue && p.Car.IDG == item.ID)).Execute();

            // Links go before rules, as in deleteCarItem.
            db.DeleteByQuery(db.MRuleLinks.Where(p => p.Rule.Car.IDG == item.ID || p.RuleChild.Car.IDG == item.ID))
                .Then(db.MRules.Where(p => p.Car.IDG == item.ID || p.IDCAR == item.ID)).Execute();

            db.BatchUpdate(db.BillingDeviceAccesses.Where(p => p.Car.IDG == item.ID || p.IDCAR == item.ID), it => { it.IDCAR = null; it.Comment += " DELETED"; }).SaveChanges();

            // After the dependents are cleared, the cars in the group are deleted, and then the
            // node by its key.
            db.DeleteByQuery(db.BillingDeviceAccesses.Where(p => p.Car.IDG == item.ID || p.IDCAR == item.ID)).Then(db.Cars.Where(p => p.IDG == item.ID)).Execute();

            db.DeleteByKey<DBCar, int>(item.ID);
        }
    }
}
