/*
 * Repairs organization item tables (Cars, Driver, Implement, GeoObject) during administration. It
 * removes extra childless root rows, deletes rows that duplicate an (IDC, UID) pair, breaks cycles
 * in the group hierarchy, and makes sure the migration log-level system parameter exists and holds
 * a number. Each Check method returns this so calls can be chained, and flags can skip the
 * duplicate and ring checks. Work goes through DBStorage, both as raw SQL via Exec and Query and
 * as entity operations via Set, Save, Add and Remove.
 */
using System;
using NLog;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
namespace DBLayer
{
    internal abstract class DatabaseCheckerBase
    {
        private readonly DBStorage db;
        private readonly AdminOperationFlags flags;
        private readonly ILogger logger;

        protected DatabaseCheckerBase(DBStorage db, AdminOperationFlags flags, ILogger logger)
        {
            this.db = db;
            this.flags = flags;
            this.logger = logger;
        }

        /// <summary>
        /// For each (IDC, UID) pair with more than one row, t1 holds the highest ID. The query
        /// returns every row of that pair except the one with that ID, so the highest-ID row is
        /// kept.
        /// </summary>
        private const string DUP_QUERY = @"
select	c.ID, c.Name, c.UID, c.Type, c.IDC, c._Updated
from	{0} c
outer apply (
	select IDC, UID, ID=max(ID)
	from    {0}
	group by IDC, UID
	having count(1) > 1) as t1
where	c.IDC=t1.IDC and c.UID=t1.UID and c.ID<>t1.ID";

        /// <summary>
        /// Deletes rows that have no parent and no children while another row of the same
        /// organization exists. For example, of two parentless rows in one organization, one with
        /// children and one without, only the childless one is removed.
        /// </summary>
        private const string MULTIGROUPS_QUERY = @"
delete from {0}
where ID in (
	select	ID
	from	{0}
	where	IDG is NULL and
		not exists(select 1 from {0} child where child.IDG = {0}.ID)
		and exists(select 1 from {0} another where another.ID<>{0}.ID and another.IDC={0}.IDC))";

        public virtual DatabaseCheckerBase CheckDuplicates()
        {
            if (flags.HasFlag(AdminOperationFlags.SkipCheckDuplicated))
                return this;

            // A failure in the group cleanup is logged as a warning and duplicate removal still
            // runs. Errors from fixDuplicates are not caught here.
            try
            {
                db.Exec(string.Format(MULTIGROUPS_QUERY, "Cars"));
                db.Exec(string.Format(MULTIGROUPS_QUERY, "Driver"));
                db.Exec(string.Format(MULTIGROUPS_QUERY, "Implement"));
                db.Exec(string.Format(MULTIGROUPS_QUERY, "GeoObject"));
            }
            catch (Exception ex)
            {
                logger.Warn("Can't check groups: {0}", ex.Message);
            }

            fixDuplicates<DBCar>("Cars", (storage, item) => storage.Remove(item));
            fixDuplicates<DBDriver>("Driver", (storage, item) => storage.Remove(item));
            fixDuplicates<DBImplement>("Implement", (storage, item) => storage.Remove(item));
            fixDuplicates<DBGeoObject>("GeoObject", (storage, item) => storage.Remove(item));

            return this;
        }

        /// <summary>
        /// The duplicates are found with one query and then removed one by one inside a single
        /// transaction through the supplied delete action.
        /// </summary>
        void fixDuplicates<T>(string tableName, Action<DBStorage, T> deleteAction)
            where T : BaseOrganizationItem, new()
        {
            var typeName = typeof(T).Name;
            logger.Info("CheckDup [{0}]", typeName);
            var items = db.Query<T>(string.Format(DUP_QUERY, tableName));
            logger.Info(
                "CheckDup [{0}]: {1}",
                typeName,
                items.Length == 0 ? "no duplicates found" : items.Length + " item(s) found, remove duplicates");
            db.InTransaction(tr =>
            {
                foreach (var item in items)
                {
                    logger.Info("CheckDup [{0}]: [{1}] {2} (IDC={3})", typeName, item.ID, item.Name, item.IDC);
                    deleteAction(db, item);
                }
            });
        }

        public virtual DatabaseCheckerBase CheckRings()
        {
            if (flags.HasFlag(AdminOperationFlags.SkipCheckRings))
                return this;

            // Fixes a group that is its own parent by pointing its IDG at the first row of the
            // same organization that has IDG null. {1} is the numeric value of the Group node
            // type.
            string sql = @"
update ""{0}""
set ""IDG"" = (select top 1 ""ID"" from {0} t1 where t1.""IDC"" = {0}.""IDC"" and ""IDG"" is NULL)
where {0}.""IDG"" = {0}.""ID"" and ""Type""={1}";

            db.Exec(string.Format(sql, "Cars", (int)GarraTix.GroupNodeType.Group));
            db.Exec(string.Format(sql, "GeoObject", (int)GarraTix.GroupNodeType.Group));
            db.Exec(string.Format(sql, "Driver", (int)GarraTix.GroupNodeType.Group));
            db.Exec(string.Format(sql, "Implement", (int)GarraTix.GroupNodeType.Group));

            // The organization list is materialized with ToArray before the loop, so the query has
            // finished before the saves begin.
            foreach (var org in db.Orgs.Select(p => new { p.ID, p.Name }).ToArray())
            {
                logger.Info("Checking rings: [{0}] {1}", org.ID, org.Name);
                fixRings<DBCar>(org.ID);
                fixRings<DBGeoObject>(org.ID);
                fixRings<DBImplement>(org.ID);
                fixRings<DBDriver>(org.ID);
            }
            return this;
        }

        void fixRings<T>(int idc) where T : BaseOrganizationItem
        {
            // An organization without a root group is skipped. Otherwise the root's parent is
            // cleared, and every other group whose parent chain loops is attached directly to the
            // root. Example: with A.IDG=B and B.IDG=A, A is detected and moved under the root. B's
            // chain then runs B→A→root; the root is not in items, so the walk stops and B is left
            // alone.
            var rootGroup = db.GetRootGroup<T>(idc);
            if (rootGroup == null)
                return;

            rootGroup.IDG = null;
            db.Save(rootGroup);

            var items = db.Set<T>()
                .Where(p => p.IDC == idc && p.ID != rootGroup.ID && p.Type == GarraTix.GroupNodeType.Group)
                .ToDictionary(p => p.ID);

            // The dictionary holds the same objects that are modified, so later checks see earlier
            // reassignments.
            foreach (var item in items)
            {
                if (isRingDetected(items, item.Value))
                {
                    item.Value.IDG = rootGroup.ID;
                    db.Save(item.Value);
                }
            }
        }

        /// <summary>
        /// Follows IDG links from the node and returns true when an ID is visited twice. The walk
        /// stops with false at a null parent or at a parent outside items, such as the root or a
        /// non-group row.
        /// </summary>
        bool isRingDetected<T>(
            System.Collections.Generic.Dictionary<int, T> items, T currentNode) 
            where T : BaseOrganizationItem
        {
            var names = new System.Collections.Generic.HashSet<int>();
            names.Add(currentNode.ID);
            while (currentNode.IDG != null)
            {
                var idg = currentNode.IDG.Value;
                if (!items.TryGetValue(idg, out var group))
                    break;
                if (names.Contains(group.ID))
                    return true;
                names.Add(group.ID);
                currentNode = group;
            }
            return false;
        }

        public virtual DatabaseCheckerBase CheckSettings(Action<string> progress)
        {
            DBSysParam param = db.SysParams
                .FirstOrDefault(p => p.ID == (int)(SysParamType.MigrateDBLogLevel));

            // A newly built row is saved at once with a numeric default value.
            if (param == null)
            {
                param = new DBSysParam
                {
                    ID = (int)(SysParamType.MigrateDBLogLevel),
                    Value = ((int)DetailLevel.Info).ToString(),
                    LastUpdated = DateTime.UtcNow
                };
                // Save would send an update, as the row's ID is set; the row is added instead.
                db.Add(param);
                db.SaveChanges();
            }
            // A value that is not an integer is reset to the Info level and saved. The progress
            // callback is not used.
            if (!int.TryParse(param.Value, out var levelIdx))
            {
                param.Value = ((int)DetailLevel.Info).ToString();
                db.Save(param);
            }
            return this;
        }
    }
}
