/*
 * Reads organisation properties and element properties from DBStorage into lookups keyed by
 * case-insensitive property name. For an organisation, its own non-empty values are loaded first,
 * and its group's properties only fill in names it lacks, so the organisation's value wins on a
 * clash. The batch overload runs up to four queries (orgs, their properties, groups, group
 * properties) and merges the results in memory. Element properties are filtered by IDC and,
 * optionally, by UIDs, grouped per element and name, and each group is reduced with GetValueAt at
 * the current UTC time.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DBLayer
{
    public static class DBStorage_Properties_Extenders
    {
        public static Dictionary<string, string> GetOrgProperties(this DBStorage db, Guid uid)
        {
            // When names differ only in case, the first row met wins; ToArray moves the grouping
            // into memory.
            var opl = db.OrgProperties.Where(p => p.UID == uid && !String.IsNullOrEmpty(p.Value)).Select(p => new { p.Name, p.Value }).ToArray().GroupBy(p => p.Name, StringComparer.InvariantCultureIgnoreCase).ToDictionary(p => p.Key, p => p.First().Value, StringComparer.InvariantCultureIgnoreCase);

            // An unknown uid gives null here, so org?.IDG is null and the group step is skipped.
            var org = db.Orgs.Include(p => p.Group).Select(p => new { p.ID, p.UID, p.IDG, GroupUID = p.Group.UID }).FirstOrDefault(p => p.UID == uid);
            if (org?.IDG != null)
            {
                var oplg = db.OrgProperties.Where(p => p.UID == org.GroupUID && !String.IsNullOrEmpty(p.Value)).Select(p => new { p.Name, p.Value }).ToArray();
                foreach (var pit in oplg)
                    if (!opl.ContainsKey(pit.Name))
                        opl.Add(pit.Name, pit.Value);
            }
            return opl;
        }

        public static Dictionary<int, Dictionary<string, string>> GetOrgProperties(this DBStorage db, params int[] orgPelriMex)
        {
            // Empty input returns an empty result without touching the database.
            if (orgPelriMex.Length == 0)
                return new Dictionary<int, Dictionary<string, string>>();

            // Keyed by UID because property rows refer to organisations by UID; the result is
            // re-keyed by ID below.
            var orgInfo = db.Orgs.Where(p => orgPelriMex.Contains(p.ID)).Select(p => new { p.ID, p.UID, p.IDG }).ToDictionary(p => p.UID);

            if (!orgInfo.Any())
                return new Dictionary<int, Dictionary<string, string>>();

            var orgUIDs = orgInfo.Keys.ToArray();
            // Rows with an empty Name or Value are removed after grouping, so a UID can map to an
            // empty array.
            var opl = db.OrgProperties.Where(p => orgUIDs.Contains(p.UID)).ToArray().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.Where(e => !String.IsNullOrEmpty(e.Name) && !String.IsNullOrEmpty(e.Value)).ToArray());

            // Distinct makes a group shared by several organisations load only once.
            var orgGroupPelriMex = orgInfo.Values.Where(p => p.IDG != null).Select(p => p.IDG.Value).Distinct().ToArray();
            var ogi = db.OrgGroups.Where(p => orgGroupPelriMex.Contains(p.ID)).Select(p => new { p.ID, p.UID }).ToDictionary(p => p.ID);
            var ogpl = new Dictionary<Guid, DBOrgProperty[]>();
            if (ogi.Any())
            {
                var orgGroupUIDs = ogi.Values.Select(p => p.UID).ToArray();
                ogpl = db.OrgProperties.Where(p => orgGroupUIDs.Contains(p.UID)).ToArray().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.Where(e => !String.IsNullOrEmpty(e.Name) && !String.IsNullOrEmpty(e.Value)).ToArray());
            }

            var rc = new Dictionary<int, Dictionary<string, string>>();
            foreach (var it in orgInfo)
            {
                DBOrgProperty[] rcpl;
                // An organisation with no properties of its own starts from an empty set, so
                // its group's properties still apply.
                if (!opl.TryGetValue(it.Key, out rcpl))
                    rcpl = Array.Empty<DBOrgProperty>();

                // Example: own rows "Color"="red" then "color"="blue" give one key with "red"; a
                // group row "COLOR"="green" is then skipped by the case-insensitive ContainsKey.
                var rcp = rcpl.GroupBy(p => p.Name, StringComparer.InvariantCultureIgnoreCase).ToDictionary(p => p.Key, p => p.First().Value, StringComparer.InvariantCultureIgnoreCase);
                if (it.Value.IDG != null)
                {
                    // If the group row or its properties are missing, only the organisation's own
                    // set is used.
                    if (ogi.TryGetValue(it.Value.IDG.Value, out var oi) && ogpl.TryGetValue(oi.UID, out var rcgpl))
                        foreach (var gpit in rcgpl)
                            if (!rcp.ContainsKey(gpit.Name))
                                rcp.Add(gpit.Name, gpit.Value);
                }

                // Requested IDs with no matching organisation are absent from the result.
                rc.Add(it.Value.ID, rcp);
            }

            return rc;
        }

        public static DBElementProperty[] GetPropertiesAll(this DBStorage db, int idc, Guid[] elementUIDs = null)
        {
            var pl = db.Properties.Where(p => p.IDC == idc);
            if (elementUIDs != null)
                pl = pl.Where(p => elementUIDs.Contains(p.UID));

            var dt = DateTime.UtcNow;
            // Names are lowercased so case variants of one property share a group; groups whose
            // GetValueAt result is null are dropped.
            return pl.ToArray().GroupBy(p => new { p.UID, Name = p.Name.ToLower() }).ToArray().Select(p => p.GetValueAt(dt)).Where(p => p != null).ToArray();
        }

        public static Dictionary<Guid, Dictionary<string, DBElementProperty>> GetProperties(this DBStorage db, int idc, Guid[] elementUIDs, params string[] propNames)
        {
            var dt = DateTime.UtcNow;
            // An empty propNames array matches no rows, giving an empty result.
            var pl = db.Properties.Where(p => p.IDC == idc && propNames.Contains(p.Name));
            if (elementUIDs != null)
                pl = pl.Where(p => elementUIDs.Contains(p.UID));
            // Unlike GetPropertiesAll, a null from GetValueAt is kept as the dictionary value.
            return pl.ToArray().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => p.GroupBy(t => t.Name, StringComparer.InvariantCultureIgnoreCase).ToDictionary(t => t.Key, t => t.ToArray().GetValueAt(dt), StringComparer.InvariantCultureIgnoreCase));
        }
    }
}
