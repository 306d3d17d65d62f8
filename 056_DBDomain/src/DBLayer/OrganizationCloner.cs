/*
 * Copies an organization and everything keyed to it into a new organization. It loads the source
 * rows, clears their keys and saves them again. Clone fixes the order. The org row goes first so
 * its new ID exists. Then each grouped item set is rebuilt top-down, so every child gets its
 * parent's new ID. Rules, properties, virtual trees and report lists follow, and they remap old
 * references through the _OLDID values that the earlier copies left on the in-memory entities. So
 * the car and geo arrays returned by copyObjects must reach the later steps unchanged, and car
 * trees must be copied before the reports that look up their items.
 */
using System;
using System.Linq;
using Shared;
using System.Collections.Generic;
using BrariNo;
using DBLayer.Extenders;

namespace DBLayer
{
    public class OrganizationCloner
    {
        /// <summary>
        /// Storage used for every query and save; all steps share its change tracking, so
        /// SaveChanges calls commit whatever earlier steps added.
        /// </summary>
        DBStorage db;
        public OrganizationCloner(DBStorage db)
        {
            this.db = db;
        }
        /// <summary>
        /// Throws when no organization has the given id. The loaded entities are changed in place:
        /// ID cleared, owner pointed at the copy and old ID kept in _OLDID. After this the objects
        /// in memory describe the copies, not the originals.
        /// </summary>
        public DBOrg Clone(int id, string newName)
        {
            var org = db.Orgs.Where(p => p.ID == id).FirstOrDefault().ThrowIfNull("Can't find organization " + id);
            // Taken before UID is replaced, because the organization properties at the end are
            // found by the old UID.
            var orgUID = org.UID;
            org.ID = 0;
            org.Name = newName;
            org.UID = Guid.NewGuid();
            org._OLDID = id;
            org.ClearSyncSettings();

            // Saved at once because org.ID is read right after this as the owner of every copied
            // child.
            db.Save(org, withSaveChanges: true);

            // Each call returns (groups, objects) with _OLDID set to the source key and ID to the
            // new one. The car and geo results are kept because rules, trees and reports translate
            // their references through them.
            var carParts = copyObjects(db.Cars.Where(p => p.IDC == id).ToArray(), org.ID);
            var geoParts = copyObjects(db.Geos.Where(p => p.IDC == id).ToArray(), org.ID);
            var drivers = copyObjects(db.Drivers.Where(p => p.IDC == id).ToArray(), org.ID);
            var impls = copyObjects(db.Implements.Where(p => p.IDC == id).ToArray(), org.ID);
            var maps = copyObjects(db.MapLayers.Where(p => p.IDC == id).ToArray(), org.ID);

            // Must run after the car copy so IDCAR can be looked up among the copied cars and car
            // groups.
            copyMRules(db.MRules.Where(p => p.IDC == id).ToArray(), org.ID, carParts.Item1, carParts.Item2);

            // Properties are copied flat: no reference inside them is translated, only the owner
            // and update stamp change.
            db.Properties.AddRange(db.Properties.Where(p => p.IDC == id).ToArray().Select(item =>
            {
                item._OLDID = item.ID;
                item.ID = 0;
                item.IDC = org.ID;
                item._Updated = DateTime.UtcNow;
                return item;
            }).ToArray());

            db.SaveChanges();

            // oldTreeItems is kept after copying, because copyReportObjects maps virtual report
            // items through these same entities once their _OLDID and new ID are filled in.
            var oldTrees = db.VirtualTreeCars.Where(p => p.IDC == id).ToArray();
            var oldTreesPelriMex = oldTrees.ToPelriMex();
            var oldTreeItems = db.VirtualTreeCarItems.Where(p => oldTreesPelriMex.Contains(p.IDTREE)).ToArray();
            copyVirtualTrees(org.ID,
                oldTrees,
                oldTreeItems, carParts.Item1, carParts.Item2);

            // These tree items point at geo objects, so they are remapped through the geo copy
            // rather than the car copy.
            var oldGFTrees = db.VirtualTreeGFs.Where(p => p.IDC == id).ToArray();
            var oldGFTreesPelriMex = oldGFTrees.ToPelriMex();
            copyVirtualTrees(org.ID,
                oldGFTrees,
                db.VirtualTreeGFItems.Where(p => oldGFTreesPelriMex.Contains(p.IDTREE)).ToArray(), geoParts.Item1, geoParts.Item2);

            // Plain report items map through the car groups and cars, and virtual items through
            // the copied car tree items.
            var reports = db.CarLists.Where(p => p.IDC == id).ToArray();
            var reportPelriMex = reports.ToPelriMex();
            copyReportObjects(org.ID, reports,
                db.CarListItems.Where(p => reportPelriMex.Contains(p.IDCL)).ToArray(),
                db.CarListVItems.Where(p => reportPelriMex.Contains(p.IDCL)).ToArray(), carParts.Item1, carParts.Item2, oldTreeItems);

            // Root groups of the new organization take its name; when GetRootGroup returns null,
            // that type is skipped.
            db.GetRootGroup<DBCar>(org.ID).IfNotNull(it => db.Rename(it, org.Name));
            db.GetRootGroup<DBGeoObject>(org.ID).IfNotNull(it => db.Rename(it, org.Name));
            db.GetRootGroup<DBDriver>(org.ID).IfNotNull(it => db.Rename(it, org.Name));
            db.GetRootGroup<DBImplement>(org.ID).IfNotNull(it => db.Rename(it, org.Name));
            db.GetRootGroup<DBMapLayer>(org.ID).IfNotNull(it => db.Rename(it, org.Name));
            db.SaveChanges();

            // Organization properties are tied to the org UID, not its ID, so they are selected by
            // the old UID and given the new one.
            db.BatchUpdate(db.OrgProperties.Where(p => p.UID == orgUID), item =>
            {
                item.ID = 0;
                item.UID = org.UID;
                item._Created = item._Updated = DateTime.UtcNow;
            }).SaveChanges();

            return org;
        }

        (T[], T[]) copyObjects<T>(T[] objects, int newOrgID) where T : BaseOrganizationItem
        {
            // Only root groups (no IDG) start the walk, and only items reachable from one are
            // copied. Example: root group 5 holds group 7, which holds car 9. Group 5 is saved as
            // 100, group 7 gets IDG 100 and becomes 101, then car 9 gets IDG 101.
            var parts = objects.SplitByType();
            var groups = parts.Item1;
            var objs = parts.Item2;
            //copy groups
            foreach (var item in groups.Where(p => !p.IDG.HasValue).ToArray())
            {
                item._OLDID = item.ID;
                item.ID = 0;
                item.IDC = newOrgID;
                item.IDG = null;
                // Saved immediately so its new ID exists before its children are pointed at it.
                db.Save(item, withSaveChanges: true);
                copyGroups(groups, objs, item);
                copyObjects(objs, item);
            }
            return (groups, objs);
        }
        /// <summary>
        /// Finds the children by the parent's source key (_OLDID) and attaches them to its new ID.
        /// The saves are batched under one SaveChanges because no other item in this walk points at
        /// a plain object.
        /// </summary>
        void copyObjects<T>(T[] objects, T newParent) where T : BaseOrganizationItem
        {
            foreach (var item in objects.Where(p => p.IDG == newParent._OLDID).ToArray())
            {
                item._OLDID = item.ID;
                item.ID = 0;
                item.IDC = newParent.IDC;
                item.IDG = newParent.ID;
                db.Save(item, withSaveChanges: false);
            }
            db.SaveChanges();
        }
        /// <summary>
        /// Depth-first: each group is saved at once, and only then recursed into, because its
        /// subgroups and objects need its new ID.
        /// </summary>
        void copyGroups<T>(T[] groups, T[] objects, T newParent) where T : BaseOrganizationItem
        {
            foreach (var item in groups.Where(p => p.IDG == newParent._OLDID).ToArray())
            {
                item._OLDID = item.ID;
                item.ID = 0;
                item.IDC = newParent.IDC;
                item.IDG = newParent.ID;
                db.Save(item, withSaveChanges: true);
                copyGroups(groups, objects, item);
                copyObjects(objects, item);
            }
        }

        /// <summary>
        /// Each report is saved first so its new ID can be given to its items, which are chosen by
        /// the report's old ID.
        /// </summary>
        void copyReportObjects<T>(int newOrgID, DBCarList[] reports, DBCarListItem[] items, DBCarListVItem[] virtualItems,
            T[] groups, T[] objects, DBVirtualTreeCarItem[] virtualTreeItems) where T : BaseOrganizationItem
        {
            foreach (var report in reports)
            {
                report._OLDID = report.ID;
                report.ID = 0;
                report.UID = Guid.NewGuid();
                report.IDC = newOrgID;
                db.Save(report, withSaveChanges: true);

                foreach (var item in items.Where(p => p.IDCL == report._OLDID.Value).ToArray())
                {
                    item._OLDID = item.ID;
                    item.IDCL = report.ID;
                    item.ID = 0;
                    item.UID = Guid.NewGuid();
                    // Looks in groups first, then objects; for example, a source IDOBJECT of 9
                    // whose copy got ID 209 becomes 209, and no match gives 0.
                    item.IDOBJECT =
                        ((BaseEntity)groups.FirstOrDefault(p => p._OLDID == item.IDOBJECT) ??
                        objects.FirstOrDefault(p => p._OLDID == item.IDOBJECT))?.ID ?? 0;
                    db.Add(item);
                }
                db.SaveChanges();

                foreach (var item in virtualItems.Where(p => p.IDCL == report._OLDID.Value).ToArray())
                {
                    // Virtual items whose tree item was not among the copied car tree items are
                    // not added to the new report.
                    var og = virtualTreeItems.FirstOrDefault(p => p._OLDID == item.IDOBJECT);

                    if (og != null)
                    {
                        item._OLDID = item.ID;
                        item.IDCL = report.ID;
                        item.ID = 0;
                        item.UID = Guid.NewGuid();

                        item.IDOBJECT = og.ID;
                        db.Add(item);
                    }
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// The tree's source ID is kept in a local variable, since only the items get _OLDID.
        /// </summary>
        void copyVirtualTrees<T, TVT, TVTI>(int newOrgID, TVT[] trees, TVTI[] items, T[] groups, T[] objects)
            where T : BaseOrganizationItem
            where TVT : DBVirtualTreeBase
            where TVTI : DBVirtualItemBase
        {
            foreach (var tree in trees)
            {
                var tree_OLDID = tree.ID;
                tree.ID = 0;
                tree.UID = Guid.NewGuid();
                tree.IDC = newOrgID;
                db.Save(tree, withSaveChanges: true);

                var children = items.Where(p => p.IDTREE == tree_OLDID).ToArray();
                foreach (var item in children)
                {
                    item._OLDID = item.ID;
                    item.IDTREE = tree.ID;
                    item.ID = 0;
                    item.UID = Guid.NewGuid();
                    // An IDITEM with no copied group or object becomes null.
                    if (item.IDITEM.HasValue)
                    {
                        item.IDITEM = ((BaseEntity)groups.FirstOrDefault(p => p._OLDID == item.IDITEM.Value) ??
                            objects.FirstOrDefault(p => p._OLDID == item.IDITEM.Value))?.ID;
                    }
                    db.Add(item);
                }
                // Items are first saved with their old IDP, because a parent item may come after
                // its child and have no new ID yet.
                db.SaveChanges();

                foreach (var item in children)
                {
                    // The second pass maps IDP to the sibling's new ID, or null if the parent is
                    // not in this tree; each item is then saved again.
                    if (item.IDP.HasValue)
                    {
                        item.IDP = ((BaseEntity)children.FirstOrDefault(p => p._OLDID == item.IDP.Value))?.ID;
                    }
                }
                foreach (var item in children)
                {
                    db.Save(item, withSaveChanges: true);
                }
            }
        }

        /// <summary>
        /// Unlike the other copies, a rule's IDCAR that matches no copied car group or car becomes
        /// null.
        /// </summary>
        void copyMRules(DBMRule[] items, int newOrgID, BaseOrganizationItem[] groups, BaseOrganizationItem[] objects)
        {
            foreach (var item in items)
            {
                item._OLDID = item.ID;
                item.ID = 0;
                item.UID = Guid.NewGuid();
                item.IDC = newOrgID;
                if (item.IDCAR.HasValue)
                {
                    item.IDCAR = ((BaseEntity)groups.FirstOrDefault(p => p._OLDID == item.IDCAR.Value)
                    ?? objects.FirstOrDefault(p => p._OLDID == item.IDCAR.Value))?.ID;
                }
                // Copied rules start with an empty user notification list.
                item.SetUserNotifies(new MRuleUserNotify[0]);
                db.Add(item);
            }
            db.SaveChanges();
        }
    }
}
