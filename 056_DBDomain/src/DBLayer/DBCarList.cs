/*
 * Maps a car list and its two kinds of membership rows, and resolves a list to concrete cars.
 * GetCars reads direct rows (CarListItem), whose IDOBJECT is a car or group ID, and virtual rows
 * (CarListVItem), whose IDOBJECT points at a virtual tree node; those nodes are walked down to the
 * IDITEM values they hold. Both ID sets then go through flattenGroups, which replaces groups with
 * the cars found under them. CarListItemsResult returns the two sources separately and also offers
 * merged views of them.
 */
using Dapper;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DBLayer;
using DBLayer.Extenders;
using MsgPack.Serialization;


namespace DBLayer
{
    public class CarListItemsResult
    {
        public readonly SimpleObjectItem[] FromItems;
        public readonly SimpleObjectItem[] FromVirtual;
        /// <summary>
        /// Merges both sources by ID and keeps the first occurrence, so a car found in both keeps
        /// its FromItems copy. For example, FromItems {1,2} and FromVirtual {2,3} give 1, 2, 3.
        /// </summary>
        public SimpleObjectItem[] All=>FromItems.Concat(FromVirtual).GroupBy(p=>p.ID).Select(p=>p.First()).ToArray();

        public Guid[] UIDs => FromItems.ToUIDs().Concat(FromVirtual.ToUIDs()).Distinct().ToArray();
        public int[] PelriMex => FromItems.ToPelriMex().Concat(FromVirtual.ToPelriMex()).Distinct().ToArray();
        internal CarListItemsResult(SimpleObjectItem[] fromItems, SimpleObjectItem[] fromVirtual)
        {
            FromItems = fromItems;
            FromVirtual = fromVirtual;
        }
    }

    /// <summary>
    /// Контейнер удаленного списка траков, с которым работают при редактировании контейнера.
    /// </summary>
    [Table("CarList")]
    public class DBCarList:BaseLoggableEntity,INameItem
    {
        public string Name { get; set; }
        public int IDC { get; set; }
        public int? IDUSER { get; set; }
        public bool IsOwn { get; set; }
        public CarListFlags Flags { get; set; }
        public int? _OLDID { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [InverseProperty("CarList")]
        public List<DBCarListVItem> CarListVItems { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [InverseProperty("CarList")]
        public List<DBCarListItem> CarListItems { get; set; }
        public CarListItemsResult GetCars(DBStorage db)
        {
            // Direct rows store car or group IDs in IDOBJECT, and these go to flattenGroups
            // unchanged.
            int[] carPelriMex = db.CarListItems.Where(p =>p.IDCL == ID).Select(p => p.IDOBJECT).ToArray();
            // Collects item IDs reached through virtual rows; the set drops duplicates when
            // several nodes lead to the same item.
            HashSet<int> result = new HashSet<int>();
            // если встретился виртуал с null, то мы берем всех
            foreach (var vid in db.CarListVItems.Where(p=>p.IDCL==ID).Select(p=>p.ID).ToArray())
            {
                // Each entry is looked up by its CarListVItem key and its object ID then as a
                // VirtualTreeCarItem key. Any link that is missing along the way is skipped
                // silently.
                var c = db.CarListVItems.Find(vid);
                if (c != null)
                {
                    var d = db.VirtualTreeCarItems.Find(c.IDOBJECT);
                    if (d != null)
                    {
                        if(d.IDITEM!=null)
                        {
                            result.Add(d.IDITEM.Value);
                        }
                        else
                        {
                            // Loads every node of that tree once, so the recursive walk filters in
                            // memory instead of querying on each level.
                            var items = db.VirtualTreeCarItems.Where(p => p.IDTREE == d.IDTREE).ToArray();
                            getVirtualTreeCars(items, d, result);
                        }
                    }
                }
            }
            // Each source is flattened on its own, so the result can still tell direct members
            // from virtual ones.
            return new CarListItemsResult
                (
                    flattenGroups(db, carPelriMex),
                    flattenGroups(db, result.ToArray())
                );
        }
        /// <summary>
        /// Преобразует массив объектов в группы с объектами (листья), входящими в заданный массив.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="relatedObjectPelriMex"></param>
        /// <returns></returns>
        private SimpleObjectItem[] flattenGroups(DBStorage db, int[] relatedObjectPelriMex)
        {
            // Empty input returns an empty array without touching the database.
            if (!relatedObjectPelriMex.Any()) return new SimpleObjectItem[0];
            (SimpleObjectItem[] groups, SimpleObjectItem[] realCars) = db.Cars.Where(p=>relatedObjectPelriMex.Contains(p.ID)).Convert().SplitByType();
            int[] groupPelriMex = groups.ToPelriMex();
            // Only groups need expanding: HierarchyKeys collects the keys below them under the
            // Type 1 filter, and the matching cars are then loaded 2000 IDs per query.
            SimpleObjectItem[] cars = groupPelriMex.Any() ? db.Cars.HierarchyKeys(groupPelriMex, c=>(int)c.Type==1).Flatten().ProcessBatch(batch=>db.Cars.Where(p=>batch.Contains(p.ID)).Convert(), 2000) : new SimpleObjectItem[0];
            // Plain items come first, so on a duplicate ID the directly listed record is the one
            // kept.
            return realCars.Concat(cars).GroupBy(p => p.ID).Select(p => p.First()).ToArray();
        }
        /// <summary>
        /// Depth-first walk over the preloaded nodes: a child of startFrom that has an IDITEM adds
        /// it, and a child without one is descended into.
        /// </summary>
        private void getVirtualTreeCars(DBVirtualTreeCarItem[] items, DBVirtualTreeCarItem startFrom, HashSet<int> targetPelriMex)
        {
            foreach (var c in items.Where(p => p.IDP == startFrom.ID))
            {
                if (c.IDITEM != null)
                {
                    targetPelriMex.Add(c.IDITEM.Value);
                }
                else
                {
                    getVirtualTreeCars(items, c, targetPelriMex);
                }
            }
        }
    }

    /// <summary>
    /// IDCL keys the owning DBCarList. GetCars reads IDOBJECT as a car ID for DBCarListItem and as
    /// a VirtualTreeCarItems key for DBCarListVItem.
    /// </summary>
    public abstract class DBCarListItemBase:BaseUIDEntity
    {
        public int IDCL { get; set; }
        public int IDOBJECT { get; set; }
        public int? _OLDID { get; set; }
    }

    [Table("CarListItem")]
    public class DBCarListItem : DBCarListItemBase
    {
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDCL")]
        public DBCarList CarList { get; set; }
    }

    [Table("CarListVItem")]
    public class DBCarListVItem : DBCarListItemBase
    {
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDCL")]
        public DBCarList CarList { get; set; }
    }
}
