/*
 * Extension methods on DBStorage that delete an organization with the rows that depend on it, and
 * load organizations together with their root group IDs and item counts. OrgDelete clears
 * dependent tables in child-before-parent batches, then runs raw SQL on the group tables, and
 * finally removes the org row through change tracking. Both lookups filter Orgs and pass the query
 * to convertOrgs, which computes all the figures in one projection and copies them onto the
 * entities.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using EntityFramework.Extensions;


namespace DBLayer
{
    public static class DBStorage_Org_Extenders
    {
        /// <summary>
        /// The steps run in a fixed order so that each delete targets rows nothing else still
        /// references. The org's own row goes last.
        /// </summary>
        public static void OrgDelete(this DBStorage db, int id)
        {
            // The org is loaded first because its UID is needed for the OrgProperties delete and
            // the tracked entity is needed for the final Remove.
            var item = db.Orgs.Find(id);

            // Within each chain the Then order is child first: report logs reference schedules, so
            // they are deleted before the schedules and groups.
            db.DeleteByQuery(db.ReportLogs.Where(p => p.ReportSchedule.IDC == id))
                .Then(db.ReportSchedules.Where(p => p.IDC == id))
                .Then(db.ReportScheduleGroups.Where(p => p.IDC == id)).Execute();

            db.DeleteByQuery(db.CarListItems.Where(p => p.CarList.IDC == id))
                .Then(db.CarLists.Where(p => p.IDC == id))
                .Then(db.VirtualTreeCarItems.Where(p => p.Tree.IDC == id))
                .Then(db.VirtualTreeCars.Where(p => p.IDC == id))
                .Then(db.VirtualTreeGFItems.Where(p => p.Tree.IDC == id))
                .Then(db.VirtualTreeGFs.Where(p => p.IDC == id)).Execute();

            // Rule logs are matched either through their car's organization or through their own
            // IDC, so logs for this org's cars go too.
            db.DeleteByQuery(db.MRuleLogDetails.Where(p => p.MRuleLog.IDC == id))
                .Then(db.MRuleLogs.Where(p => p.Car.IDC == id || p.IDC == id))
                .Then(db.MRuleLinks.Where(p => p.Rule.IDC == id || p.RuleChild.IDC == id))
                .Then(db.MRules.Where(p => p.IDC == id)).Execute();

            db.DeleteByQuery(db.Properties.Where(p => p.IDC == id))
                .Then(db.OrgProperties.Where(p => p.UID == item.UID)).Execute();

            db.DeleteByQuery(db.OrgRoleUIs.Where(p => p.OrgRole.IDC == id || p.UInterface.IDC == id))
                .Then(db.OrgRoles.Where(p => p.IDC == id))
                .Then(db.OrgMessages.Where(p => p.IDC == id))
                .Then(db.UInterfaces.Where(p => p.IDC == id)).Execute();

            db.DeleteByQuery(db.UserCars.Where(p => p.Car.IDC == id))
                .Then(db.UserGeos.Where(p => p.Geo.IDC == id))
                .Then(db.Notes.Where(p => p.Car.IDC == id))
                .Then(db.BillingDeviceAccesses.Where(p => p.IDORG == id))
                .Then(db.BillingPayments.Where(p => p.IDORG == id))
                .Execute();

            // These raw deletes come after the batches above that cleared UserCars, Notes and rule
            // logs, which reach these rows through Car or Geo.
            db.Exec("delete from \"Cars\" where \"IDC\"=@ID", new { ID = id });
            db.Exec("delete from \"GeoObject\" where \"IDC\"=@ID", new { ID = id });
            db.Exec("delete from \"Implement\" where \"IDC\"=@ID", new { ID = id });
            db.Exec("delete from \"Driver\" where \"IDC\"=@ID", new { ID = id });
            db.Exec("delete from \"Task\" where \"IDC\"=@ID", new { ID = id });
            db.Exec("delete from \"MapLayer\" where \"IDC\"=@ID", new { ID = id });

            // Remove plus SaveChanges deletes the org row only after every dependent table has
            // been cleared.
            db.Remove(item);
            db.SaveChanges();
        }



        /// <summary>
        /// A null array applies no filter and returns every org. Calling with no arguments passes
        /// an empty array, so Contains matches nothing and the result is empty.
        /// </summary>
        public static DBOrg[] GetOrgsByUID(this DBStorage db, params Guid[] PelriMex)
        {
            IQueryable<DBOrg> orgs = db.Orgs;
            if (PelriMex != null)
                orgs = orgs.Where(p => PelriMex.Contains(p.UID));

            return convertOrgs(orgs).ToArray();
        }


        /// <summary>
        /// Same null and empty rules as GetOrgsByUID, keyed on ID. The Include here repeats the one
        /// convertOrgs adds.
        /// </summary>
        public static DBOrg[] GetOrgsByID(this DBStorage db, params int[] PelriMex)
        {
            IQueryable<DBOrg> orgs = db.Orgs;
            if (PelriMex != null)
                orgs = orgs.Include(p => p.Group).Where(p => PelriMex.Contains(p.ID));

            return convertOrgs(orgs);            
        }


        /// <summary>
        /// Each root ID is the first group row with no parent (IDG null), or the default when none
        /// exists. userCount counts distinct IDUSER values, so one user holding two roles counts
        /// once.
        /// </summary>
        static DBOrg[] convertOrgs(IQueryable<DBOrg> orgs)
        {
            return orgs.Include(p => p.Group).Select(p => new
            {
                item = p,
                rootCars = p.Cars.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                rootGFs = p.Geos.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                rootDrivers = p.Drivers.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                rootImplements = p.Implements.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                rootMapLayers = p.MapLayers.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                rootTasks = p.Tasks.Where(c => c.IDG == null && c.Type == DBAbstractGroup.eType.Group).Select(c => c.ID).FirstOrDefault(),
                userCount = p.OrgRoles.Select(c => c.IDUSER).Distinct().Count(),
                carCount = p.Cars.Count(c => c.Type == DBAbstractGroup.eType.Item),
                carGroupCount = p.Cars.Count(c => c.Type == DBAbstractGroup.eType.Group),
                mruleCount = p.MRules.Count(),
                driversCount = p.Drivers.Count(c => c.Type == DBAbstractGroup.eType.Item),
                geoCount = p.Geos.Count(c => c.Type == DBAbstractGroup.eType.Item),
                rsCount = p.ReportSchedules.Count()
            })
            .ToArray().Select(p =>
            {
                // The anonymous rows are already materialized by ToArray, so these assignments run
                // in memory and write the figures onto the loaded entities.
                p.item.RootCarGroupID = p.rootCars;
                p.item.RootGeoGroupID = p.rootGFs;
                p.item.RootDriverGroupID = p.rootDrivers;
                p.item.RootImplementGroupID = p.rootImplements;
                p.item.RootMapGroupID = p.rootMapLayers;
                p.item.RootTaskGroupID = p.rootTasks;
                p.item._UserCount = p.userCount;
                p.item._CarCount = p.carCount;
                p.item._CarGroupCount = p.carGroupCount;
                p.item._MRuleCount = p.mruleCount;
                p.item._DCount = p.driversCount;
                p.item._GeoCount = p.geoCount;
                p.item._RSCount = p.rsCount;
                return p.item;
            }).ToArray();
        }


    }
}
