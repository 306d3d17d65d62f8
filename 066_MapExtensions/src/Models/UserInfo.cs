using DBLayer;
using DBLayer.Interfaces;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
	/// <summary>
	/// A user as the web models check it (TimeFrameEditModel builds one for the user it edits): the user row, the rights
	/// and reports of its roles by organisation and the virtual device tree of each, the rights of its global roles (a role
	/// without an organisation, or a global one), its restrictions (the user's own when none is given) and its settings;
	/// the organisations come from the allowed-organisation store.
	/// </summary>
	public class UserInfo : UserInfoBase, IUserInfo
	{
		private readonly IAllowedOrgStore allowedOrgStore;
		private readonly DBUser user;

		public UserInfo(DBStorage stg, IAllowedOrgStore allowedOrgStore, ISystemParams systemParams, DBUser user, bool isDevice, UserRestrictions restrictions)
			: base(systemParams)
		{
			this.allowedOrgStore = allowedOrgStore;
			this.user = user;
			ID = user.ID;
			Login = user.Login;
			UType = isDevice ? UserType.Device : UserType.User;
			Restrictions = restrictions ?? new UserRestrictions(stg, user);
			Settings = new UserSettings(stg.USettings.Where(p => p.IDUSER == user.ID).ToArray());
			Theme = new ThemeItem(string.IsNullOrEmpty(user.InterfaceTheme) ? "default" : user.InterfaceTheme);

			var orgRoles = stg.OrgRoles.Where(p => p.IDUSER == user.ID).ToArray();
			var roleIds = orgRoles.Select(p => p.IDROLE).Distinct().ToArray();
			var roles = stg.Roles.Where(p => roleIds.Contains(p.ID)).ToDictionary(p => p.ID);
			Roles = roles.Keys.ToArray();
			Rights = new Dictionary<int, UOrgRightInfo>();
			GlobalRights = new HashSet<RoleRights>();
			VirtualTreePelriMex = new Dictionary<int, int>();
			VirtualTreeIDGFs = new Dictionary<int, int>();
			foreach (var orgRole in orgRoles)
			{
				if (!roles.TryGetValue(orgRole.IDROLE, out var role))
					continue;
				if (!orgRole.IDC.HasValue || role.IsGlobal)
				{
					GlobalRights.UnionWith(role.Rights);
					continue;
				}
				if (Rights.TryGetValue(orgRole.IDC.Value, out var info))
					info.UpdateFromRole(role);
				else
					Rights.Add(orgRole.IDC.Value, new UOrgRightInfo(orgRole.IDC, role));
				if (orgRole.IDVTC.HasValue)
					VirtualTreePelriMex[orgRole.IDC.Value] = orgRole.IDVTC.Value;
			}
		}

		public Guid UID => user.UID;
		public string Mail => user.Mail;
		public string FIO => user.FIO;
		public bool State => user.State;
		public UserFlags Flags => user.Flags;
		public DateTime Created => user._Created;
		public UserRestrictions Restrictions { get; }
		public UserType UType { get; }
		public UserInterfaceType InterfaceType => user.InterfaceType;
		public int[] Roles { get; }
		public HashSet<RoleRights> GlobalRights { get; }
		public UserAuthType AuthType => user.AuthType;
		public string SortBy => user.SortBy ?? "";
		public SortType SortType => (SortType)user.SortType;
		public ThemeItem Theme { get; }
		public IUserSettings Settings { get; }
		public Dictionary<int, int> VirtualTreePelriMex { get; }
		public Dictionary<int, int> VirtualTreeIDGFs { get; }

		public bool HasRight(RoleRights rr, int idc, bool throwIfNoRights = false)
		{
			var result = GlobalRights.Contains(rr) || Rights.TryGetValue(idc, out var info) && info.Rights.Contains(rr);
			Validators.ThrowIfNot(result || !throwIfNoRights, AutoGRAPH.Extensions.Localizer.Common.AccessDenied);
			return result;
		}

		public bool HasGlobalRight(RoleRights rr, bool throwIfNoRights = false)
		{
			var result = GlobalRights.Contains(rr);
			Validators.ThrowIfNot(result || !throwIfNoRights, AutoGRAPH.Extensions.Localizer.Common.AccessDenied);
			return result;
		}

		public AllowedOrgItem[] AllowedOrgs(RoleRights rr = RoleRights.OrgView)
		{
			return GlobalRights.Contains(rr)
				? allowedOrgStore.All()
				: allowedOrgStore.Get(Rights.Values.Where(p => p.Rights.Contains(rr)).Select(p => p.IDC).ToArray());
		}

		public AllowedOrgItem AllowedOrg(RoleRights rr, int idc, bool throwIfNoRights = false)
		{
			var org = HasRight(rr, idc, throwIfNoRights) ? allowedOrgStore.Get(idc).FirstOrDefault() : null;
			Validators.ThrowIfNot(org != null || !throwIfNoRights, AutoGRAPH.Extensions.Localizer.Common.AccessDenied);
			return org;
		}
	}
}
