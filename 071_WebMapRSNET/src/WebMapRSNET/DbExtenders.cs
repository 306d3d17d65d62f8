/*
 * Builds per-organization snapshots of rules with the cars each one covers, and reports the latest
 * update stamps of each active organization. Rules with a car list (IDCL set) get cars from that
 * list; rules without one get the cars whose group is in the keys built from IDCAR. Items that end
 * up with no cars are dropped. Links are attached by parent rule ID, and the result is keyed by
 * IDC.
 */
using DBLayer;
using EntityFramework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WebMapRSNET
{
    #region DB extenders
    internal static class DBExtenders
    {
        internal static Dictionary<int, DBRuleSnapshotOrg> GetMRulesSnapshotItems(this DBStorage db, int[] idORGs)
        {
            var ruleCars = getRuleCars(db, idORGs);
            var clCars = getCLCars(db, idORGs);
            var items = ruleCars.Concat(clCars).ToArray();
            // Grouping by IDP lets each rule find its links with its own ID.
            var links = (from q in db.MRuleLinks
                         where q.Rule.Org.State
                         select q).ToArray().GroupBy(p => p.IDP).ToDictionary(p => p.Key, p => p.ToArray());
            foreach (var mrule in items)
            {
                if (links.TryGetValue(mrule.MRule.ID, out DBMRuleLink[] pl))
                {
                    // If several links share a ChildUID, the first one's State wins.
                    mrule.LinkedRules = pl.GroupBy(p => p.ChildUID).ToDictionary(p => p.Key, p => p.First().State);
                }
            }
            return items.GroupBy(p => p.MRule.IDC).ToDictionary(p => p.Key, p => new DBRuleSnapshotOrg(p.ToArray()));
        }
        private static DBRuleSnapshotItem[] getCLCars(DBStorage db, int[] idORGs)
        {
            var q = from rule in db.MRules where rule.Org.State && rule.IDCL.HasValue select rule;
            // A null or empty idORGs means no organization filter.
            if (idORGs != null && idORGs.Any())
            {
                q = from rule in q where idORGs.Contains(rule.IDC) select rule;
            }

            DBRuleSnapshotItem getCars(DBRuleSnapshotItem p)
            {
                var cars = p.CarList.GetCars(db).All;
                // Cars stays null when the list yields nothing, so the Where below drops the item.
                if (cars.Any()) p.Cars = cars;
                return p;
            }

            // ToArray runs the query first; getCars then issues its own query for each item.
            return (from q1 in (from q2 in q select new DBRuleSnapshotItem() { MRule = q2, OrgName = q2.Org.Name, OrgUID = q2.Org.UID, CarList = q2.CarList }).ToArray() select getCars(q1)).Where(p => p.Cars != null).ToArray();
        }
        private static DBRuleSnapshotItem[] getRuleCars(DBStorage db, int[] idORGs)
        {
            var q = from rule in db.MRules where rule.Org.State && rule.IDCL == null select rule;
            if (idORGs != null && idORGs.Any())
            {
                q = from rule in q where idORGs.Contains(rule.IDC) select rule;
            }

            DBRuleSnapshotItem getCar(DBRuleSnapshotItem p)
            {
                // A null IDCAR is treated as 0, and Distinct stops that key appearing twice.
                var innerGroupPelriMex = db.Cars.HierarchyKeys(p.MRule.IDCAR.GetValueOrDefault(), null).Concat(new int[] { p.MRule.IDCAR.GetValueOrDefault() }).Distinct().ToArray();
                var cars = (from q in db.Cars where q.IDG.HasValue && innerGroupPelriMex.Contains(q.IDG.Value) select q).Convert();
                if (cars.Any())
                {
                    p.Cars = cars;
                }
                return p;
            }
            return (from q1 in (from q2 in q select new DBRuleSnapshotItem() { MRule = q2, OrgName = q2.Org.Name, OrgUID = q2.Org.UID, CarList = q2.CarList }).ToArray() select getCar(q1)).Where(p => p.Cars != null).ToArray();
        }
        internal static GetOrgUpdatedItem[] GetOrgUpdated(this DBStorage db)
        {
            // For an organization with no cars, geos or properties, FirstOrDefault leaves that
            // stamp at its default.
            return (from q in db.Orgs.Where(p => p.State)
                    select new GetOrgUpdatedItem() { ID = q.ID, UID = q.UID, Name = q.Name, Org = q._Updated, Cars = q.Cars.Select(p => p._Updated).OrderByDescending(p => p).FirstOrDefault(), Geos = q.Geos.Select(p => p._Updated).OrderByDescending(p => p).FirstOrDefault(), Props = q.ElementProperties.Select(p => p._Updated).OrderByDescending(p => p).FirstOrDefault() }).ToArray();
        }
    }
    #endregion
}
