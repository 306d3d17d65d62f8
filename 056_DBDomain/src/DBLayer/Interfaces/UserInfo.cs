/*
 * Describes a signed-in user as services see it: identity, flags, roles, rights per org and global
 * rights, settings and virtual tree maps, with checks on whether a right is held. IUserInfoService
 * adds a settable UTC offset, and its factory builds one from storage, a stored user, restrictions
 * and that offset.
 */
using System;
using System.Collections.Generic;

namespace DBLayer.Interfaces
{
    public interface IUserInfo
    {
        #pragma warning disable CA1721 // некорректное свойство ID
        int ID { get; }
        System.Guid UID { get; }
        string Login { get; }
        string Mail { get; }
        string FIO { get; }
        bool State { get; }
        UserFlags Flags { get; }
        System.DateTime Created { get; }
        UserRestrictions Restrictions { get; }

        UserType UType { get; }

        UserInterfaceType InterfaceType { get; }
        int[] Roles { get; }
        Dictionary<int, UOrgRightInfo> Rights { get; }
        HashSet<RoleRights> GlobalRights { get; }

        UserAuthType AuthType { get; }
        string SortBy { get; }
        SortType SortType { get; }
        ThemeItem Theme { get; }
        IUserSettings Settings { get; }
        Dictionary<int, int> VirtualTreePelriMex { get; }
        Dictionary<int, int> VirtualTreeIDGFs { get; }

        bool HasRight(RoleRights rr, int idc, bool throwIfNoRights = false);
        /// <summary>
        /// Takes no org key, unlike HasRight, AllowedReports and AllowedOrg, which all take idc.
        /// </summary>
        bool HasGlobalRight(RoleRights rr, bool throwIfNoRights = false);
        string[] AllowedReports(int idc);
        /// <summary>
        /// Orgs where the user holds the given right (by default, those the user may see).
        /// </summary>
        AllowedOrgItem[] AllowedOrgs(RoleRights rr = RoleRights.OrgView);
        /// <summary>
        /// Gives one org for a right, where AllowedOrgs gives every org for it.
        /// </summary>
        AllowedOrgItem AllowedOrg(RoleRights rr, int idc, bool throwIfNoRights = false);
        Shared.NameItemString[] GetMaps(int orgID);
        string AsString();
    }




    public interface IUserInfoService : IUserInfo
    {
        TimeSpan UTCOffset { get; set; }
    }

    public interface IUserInfoServiceFactory
    {
        IUserInfoService Create(DBStorage stg, DBUser user, UserRestrictions restrictions, TimeSpan UTCOffset);
    }
}
