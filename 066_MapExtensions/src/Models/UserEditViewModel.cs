/*
 * Builds everything an edit form needs to create or change one user, all inside the main
 * constructor. It loads the user, or a blank default when nothing is found, and checks the editing
 * user's rights before any other reads. It then fills the inherited UserEditModel fields and this
 * class's lookup arrays from the storage: per-user settings, roles, organization groups and
 * organizations, push tokens and login history. The parameterless constructor is marked obsolete
 * with an error, so code that calls it directly does not compile.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using FIDOAuth;
using Map.Extensions.Extenders;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
	public class UserEditViewModel : UserEditModel
	{
		/// <summary>
		/// These "-" values remain whenever the user has no push token or no login history entry.
		/// </summary>
		public string PushLastDevice { get; set; } = "-";
		public string PushLastDeviceTime { get; set; } = "-";
		public string PopupLastLogin { get; set; } = "-";
		public string PopupLastLoginTime { get; set; } = "-";
		public int currentIDC { get; set; }
		public NameItem[] Roles { get; set; }
		public NameItem[] Interfaces { get; set; }
		public NameItemString[] Themes { get; set; }
		public JUserOrgItem[] Orgs { get; set; }
		public bool ExtBillingEnabled { get; set; }
		public string ExtBillingName { get; set; }
		public int[] OrgRolesGlobal { get; set; }
		public Dictionary<int, string> Actions { get; set; }
		public string[] PropertyNames { get; set; }
		public bool IsOwn { get; set; }
		public bool ShowUserSettings { get; set; }

		[JsonIgnore]
		public Registrator Registrator { get; set; }

		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public UserEditViewModel()
		{
		}

		public UserEditViewModel(DBStorage stg, int? id, int idc, int currentIDC,
			IUserInfo currentUser, ISystemParams systemParams, TimeSpan UTCOffset)
		{
			this.currentIDC = currentIDC;
			IDC = idc;
			// A null id is looked up as 0. When Find returns null, a fresh unsaved user takes its
			// place, and later steps test User.ID == 0 to detect this case.
			User = stg.Users.Find(id ?? 0) ?? new DBUser
			{
				FIO = Localizer.Common.Unnamed,
				State = true,
				InterfaceTheme = "default",
				Login = "",
				Pass = "",
				Action = UserActionItems.Default
			};


			// With an organization (idc > 0), a new user needs UserCreate there and an existing
			// one needs UserChange there. Without an organization, only the global UserCreate
			// right is checked, whether or not the user already exists.
			if (!(idc > 0
				? (User.ID == 0 && currentUser.HasRight(RoleRights.UserCreate, idc, false)) ||
				  (User.ID > 0 && (currentUser.HasRight(RoleRights.UserChange, idc, false) || currentUser.HasRight(RoleRights.UserChange, idc, false)))
				: currentUser.HasGlobalRight(RoleRights.UserCreate, false)))
			{
				throw new WebAccessException(Localizer.Common.AccessDenied);
			}

			User.Action = User.Action.Expand();
			if (User.SortBy == null)
				User.SortBy = "";
			var options = stg.USettings.Where(p => p.IDUSER == User.ID).ToArray();
			var bt = systemParams.Billing.Type;
			// Billing counts as external for every type except Disabled and Builtin. External
			// types other than the two named below get an empty name.
			ExtBillingEnabled = bt != BillingType.Disabled && bt != BillingType.Builtin;
			ExtBillingName =
				bt == BillingType.AGServerHttp ? "AutoGRAPH Server user" :
				bt == BillingType.Windows ? "Windows user" :
				"";

			// Only settings with no IDORG are read here. Defaults apply when a setting is missing:
			// marker type 2, cursor size 32, track border on and label shown. A stored border
			// value other than "1" turns the border off, and a stored "1" hides the label.
			// int.Parse throws on a non-numeric stored value.
			var st = options.FirstOrDefault(p => p.IDT == SettingType.MarkerType && !p.IDORG.HasValue);
			markerType = st != null ? int.Parse(st.Value) : 2;
			var st1 = options.FirstOrDefault(p => p.IDT == SettingType.HasBorderTrack && !p.IDORG.HasValue);
			trackBorder = st1 == null || st1.Value == "1";
			var cursorSizeString = options.FirstOrDefault(p => p.IDT == SettingType.CursorSize && !p.IDORG.HasValue)?.Value;
			cursorSize = String.IsNullOrEmpty(cursorSizeString) ? 32 : int.Parse(cursorSizeString);
			var ss = options.FirstOrDefault(p => p.IDT == SettingType.HideCarLabel && !p.IDORG.HasValue)?.Value;
			showLabel = ss != "1";

			ExtUser = User.AuthType != UserAuthType.Normal;
			Enable2FA = (int)User.Enable2FA;

			UseOrgSelect = User.Flags.HasFlag(UserFlags.UseOrgSelectPage);
			ShowUserSettings = currentUser.HasRight(RoleRights.UserChange, idc, false) ||
							   currentUser.HasRight(RoleRights.UserChange, idc, false);

			IsOwn = User.ID == currentUser.ID;

			Interfaces = stg.UInterfaces.ToArray().ToNameItems();

			Themes = WebConsts.AllowedThemes.Select(p => new NameItemString(p.Key, p.Value.Name)).ToArray();

			PropertyNames = stg.GetPropertiesAll(idc, null).Select(p => p.Name).Distinct().ToArray();

			Props = stg.OrgProperties.Where(p => p.UID == User.UID).ToArray().Select(p => new JOrgProperty(p)).ToArray();

			AllowedIP = User.AllowedIP != null ? string.Join(",", User.AllowedIP.Select(p => p.ToString())) : "";

			var k = stg.USettings.Where(p => p.IDUSER == User.ID && p.IDT == SettingType.TimeShowPopup).Select(p => p.Value).FirstOrDefault();
			// The stored value is in milliseconds and the form shows whole seconds. A missing
			// value gives 5000 / 1000 = 5, and "12500" gives 12 by integer division.
			timeShowPopup = (string.IsNullOrEmpty(k) ? 5000 : int.Parse(k)) / 1000;

			var r = stg.Roles.ToArray();
			Roles = r.Where(p => !p.IsGlobal).OrderBy(p => p.ID).ToNameItems();
			GlobalRoles = r.Where(p => p.IsGlobal).ToNameItems();
			var orgs = currentUser.AllowedOrgs(RoleRights.OrgView);
			var orgPelriMex = orgs.ToPelriMex();
			// Virtual car trees are kept only for organizations the editor may view. They are
			// grouped by organization ID, with each list sorted by name, and are attached to the
			// organization items below.
			var virtualTrees = stg.VirtualTreeCars.Where(p => orgPelriMex.Contains(p.IDC)).ToArray().GroupToArray(p => p.IDC, p => p.OrderBy(c => c.Name).ToNameItems());

			OrgRolesGlobal = stg.OrgRoles.Where(p => p.IDUSER == User.ID && p.Role.IsGlobal).Select(p => p.IDROLE).ToArray();

			if (User.ID == 0)
			{
				// A new user gets one starting role: the non-global role with the fewest rights,
				// in idc or else in currentIDC. First() throws if no non-global role exists.
				var c = idc > 0 ? idc : currentIDC;
				if (c > 0)
				{
					OrgRoles = new[] { new UserRoleModel(r.Where(p => !p.IsGlobal).OrderBy(p => p.Rights.Length).First().ID, c, 0, 0) };
				}
				else
				{
					OrgRoles = new UserRoleModel[0];
				}
			}
			else
			{
				// Group roles store the negated group ID in IDC, which keeps them apart from
				// organization roles. Their virtual tree is 0.
				var dts = stg.OrgGroupRoles.Where(p => p.IDUSER == User.ID).ToArray().Select(p => new UserRoleModel(p.IDROLE, -p.IDG, 0, p.ID));
				var dtu = stg.OrgRoles.Where(p => p.IDUSER == User.ID && p.IDC != null && !p.Role.IsGlobal);

				// Group roles come first. A missing IDVTC on an organization role becomes 0.
				OrgRoles = dts.Concat(
					dtu.Select(p => new { ID = p.ID, IDROLE = p.IDROLE, IDC = p.IDC, IDVTC = p.IDVTC }).ToArray().Select(p => new UserRoleModel(p.IDROLE, p.IDC.Value, p.IDVTC ?? 0, p.ID)))
						.ToArray();
			}

			//Влиты даннные, которые есть в списке событий авторизованного пользователя (но умершие организации), но которых может и не быть у выбранного
			var orgRolesElse = stg.GetOrgsByID(OrgRoles.Where(x => !orgs.Select(o => o.ID).Contains(x.IDC)).Select(t => t.IDC).ToArray());

			// Organization groups get negated PelriMex so they share one ID space with real
			// organizations; this matches the -IDG values that group roles get above.
			// Organizations outside the editor's query rights come last, flagged with true.
			Orgs = stg.OrgGroups.OrderBy(p => p.Name).ToArray().Select(p => new JUserOrgItem(-p.ID, p.Name, true, null))
				.Concat(orgs.OrderBy(p => p.Name).Select(p => new JUserOrgItem(p.ID, p.Name, p.State, p.group, virtualTrees.TryGetValue(p.ID, out var ts) ? ts : null)))
				.Concat(orgRolesElse.Select(p => new JUserOrgItem(p.ID, p.Name, p.State,
				  p.Group != null ? new NameItem(p.Group.ID, p.Group.Name) : null, virtualTrees.TryGetValue(p.ID, out var ts) ? ts : null, true)))
				.ToArray();

            TwoFAOptions = User.Options2FA ?? "";

            // The token updated most recently is taken as the last device. Both times below are
            // shifted by UTCOffset and formatted with the current culture's short date and short
            // time.
            var lpush = stg.UserTokens.Where(p => p.IDUSER == User.ID).OrderByDescending(p => p._Updated).FirstOrDefault();
			if (lpush != null)
			{
				PushLastDevice = lpush.UserAgent ?? "";
				PushLastDeviceTime = (lpush._Updated + UTCOffset).ToShortDateString() + " " + (lpush._Updated + UTCOffset).ToShortTimeString();
			}

			var lpopup = stg.Histories.Where(p => p.IDUSER == User.ID && p.Event == HEvent.Login).OrderByDescending(p => p.DT).FirstOrDefault();
			if (lpopup != null)
			{
				// The user agent is cut with TrimTo(60), and "..." is appended even when nothing
				// was cut.
				PopupLastLogin = lpopup.UAValue.TrimTo(60) + "...";
				PopupLastLoginTime = (lpopup.DT + UTCOffset).ToShortDateString() + " " + (lpopup.DT + UTCOffset).ToShortTimeString();
			}
		}
	}
}
