using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Read-only bundle of delivery statistics for rules, with the lookup tables needed to show the
    /// user pelrimex in ByUser.
    /// </summary>
    public class StatMRuleResult
    {
        /// <summary>
        /// результат по всем подключениям доставки
        /// </summary>
        public readonly StatByTargetItem[] ByTarget;
        /// <summary>
        /// Counts per user id; the pelrimex are resolved through Users.
        /// </summary>
        public readonly StatByUserItem[] ByUser;
        /// <summary>
        /// Users keyed by id.
        /// </summary>
        public readonly Dictionary<int, DBUser> Users;
        /// <summary>
        /// Maps an int key to a role id in Roles; the key meaning is not fixed by this class.
        /// </summary>
        public readonly Dictionary<int, int> OrgRoles;
        /// <summary>
        /// Roles keyed by id.
        /// </summary>
        public readonly Dictionary<int, DBRole> Roles;
        /// <summary>
        /// Internal constructor, so only this assembly builds results; the arrays and dictionaries
        /// are stored by reference.
        /// </summary>
        internal StatMRuleResult(StatByTargetItem[] byTarget, StatByUserItem[] byUsers,Dictionary<int, DBUser> users, Dictionary<int,int> orgRoles, Dictionary<int, DBRole> roles)
        {
            OrgRoles = orgRoles;
            ByTarget = byTarget;
            ByUser = byUsers;
            Users = users;
            Roles = roles;
        }
    }
}
