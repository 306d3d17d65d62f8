using System.Collections.Generic;
using System.Linq;

namespace DBLayer.Interfaces
{
    /// <summary>
    /// Collects the rights, report names and roles one user holds in an organization. It can start
    /// from one role and be widened by further roles, or be built from bare rights.
    /// </summary>
    public class UOrgRightInfo
    {
        public readonly int IDC;
        public readonly HashSet<RoleRights> Rights;
        public readonly HashSet<string> Reports;
        public readonly Dictionary<int, DBRole> Roles;

        /// <summary>
        /// A null idc becomes 0. The GroupBy keeps one copy of each right and each report.
        /// </summary>
        public UOrgRightInfo(int? idc, DBRole from)
        {
            IDC = idc.GetValueOrDefault();
            Rights = new HashSet<RoleRights>(from.Rights.GroupBy(g => g).Select(g => g.Key));
            Reports = new HashSet<string>(from.Reports.GroupBy(g => g).Select(g => g.Key));
            Roles = new Dictionary<int, DBRole>() { { from.ID, from } };

        }

        /// <summary>
        /// Adds the role's rights and reports to the sets. A role is stored once per ID, so the
        /// first role seen with a given ID is the one kept.
        /// </summary>
        public void UpdateFromRole(DBRole from)
        {
            foreach (var r in from.Rights)
                Rights.Add(r);
            foreach (var rep in from.Reports)
                Reports.Add(rep);
            if (!Roles.ContainsKey(from.ID))
                Roles.Add(from.ID, from);
        }

        /// <summary>
        /// Starts with the given rights only, and with no reports or roles.
        /// </summary>
        public UOrgRightInfo(int? idc, params RoleRights[] rights)
        {
            IDC = idc.GetValueOrDefault();
            Rights = new HashSet<RoleRights>(rights);
            Reports = new HashSet<string>();
            Roles = new Dictionary<int, DBRole>();
        }
    }
}
