/*
 * Gathers the home page settings for the current user and org into one serializable object, all
 * computed once in the constructor. Org groups, rights, per-org user settings, the map choice,
 * external sources and version data are read in turn from the user, the system services and the
 * storage. Most properties are get-only, while SchemaSettings, TreeColumns, ElementType and the
 * format lists are left for the caller to fill.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static BrariNo.Helpers;

namespace Map.Extensions.Models
{
	public class HomeSettingsModel : HomeBaseModel
	{
		public AllowedOrgItem[] orgList { get; }
		public JOrgGroupItem[] orgGroups { get; }
		public SchemaSettingsModel SchemaSettings { get; set; }

		public bool CanCarChange { get; }
		public bool CanCarCreate { get; }
		public bool CanCarDelete { get; }

		public bool CanCGroupChange { get; }
		public bool CanCGroupCreate { get; }
		public bool CanCGroupDelete { get; }

		public bool ok { get; set; }
		public string msg { get; set; }
		public int hideMoreThan { get; }
		public int tripsTimeFix { get; }

		[JsonIgnore]
		public NameItemString[] MapsEnabled { get; }
		public string CurrentMap { get; }
		public JTreeColumns TreeColumns { get; set; }

		public JExternalSource[] CustomSources { get; }
		public int[] CustomSourcesOn { get; }

		public string[] ExternalServicesOn { get; }
		public string[] TrafficServicesOn { get; }

		public ElementType ElementType { get; set; }
		public Dictionary<string, string> CustomMapUrls { get; }

		[JsonProperty("Versions")]
		public DBVersionResult DBVersion { get; }

		public NameItem[] ExportFormats { get; set; }
		public NameItem[] ImportFormats { get; set; }

		public string SupportLink { get; }

		public int RefreshTimer { get; }

		public HomeSettingsModel(
			IUserInfo currentUser,
			int orgId,
			AllowedOrgItem[] allowedOrgs,
			ISystemParams systemParams,
			ISystemPaths systemPaths,
			ISystemSettings systemSettings,
			DBStorage stg
		) : base(currentUser, orgId, stg)
		{
			orgList = allowedOrgs;
			// A pseudo-group with ID 0, for orgs without a group, always comes first, followed by
			// the stored groups sorted by name; ToArray runs the query before GetSyncSettings is
			// called on each group.
			orgGroups = new[]
			{
				new JOrgGroupItem(
					0, 
					$"({Localizer.Orgs.NoGroup})",
					OrgSyncSettings.Default()
				)
			}.Concat(
				stg.OrgGroups.OrderBy(p => p.Name).ToArray().Select(
					p => new JOrgGroupItem(p.ID, p.Name, p.GetSyncSettings())
				)
			).ToArray();

			// A positive org refresh time is raised to at least 5, so 3 gives 5 and 12 stays 12;
			// zero, a negative value or no current org falls back to the system default.
			int tm = currentOrg?.RefreshTime > 0 ? currentOrg.RefreshTime : 0;
			RefreshTimer = tm > 0 ? Math.Max(tm, 5) : systemParams.DefaultRefreshTime;

			// Holds the current org's ID, or an empty array when there is no current org.
			RootOrgPelriMex = (
				currentOrg != null
					? new[] { currentOrg.ID }
					: new int[] { }
			);
			hideMoreThan = currentUser.Settings.Get(SettingType.HideCarsMoreThan, orgId, 0);
			tripsTimeFix = currentUser.Settings.Get(SettingType.TripsTimeFix, orgId, 0);

			CanCarCreate = currentUser.HasRight(RoleRights.CAR_EDIT, orgId);
			CanCarChange = currentUser.HasRight(RoleRights.CAR_READ_WRITE, orgId);
			CanCarDelete = currentUser.HasRight(RoleRights.CAR_DEL, orgId);

			CanCGroupCreate = currentUser.HasRight(RoleRights.CARGROUP_EDIT, orgId);
			CanCGroupChange = currentUser.HasRight(RoleRights.CARGROUP_READ_WRITE, orgId);
			CanCGroupDelete = currentUser.HasRight(RoleRights.CARGROUP_DEL, orgId);

			hideMoreThan = currentUser.Settings.Get(SettingType.HideCarsMoreThan, orgId, 0);
			tripsTimeFix = currentUser.Settings.Get(SettingType.TripsTimeFix, orgId, 0);

			// Unset settings default to the JSON text [], so these lists come out empty rather
			// than null.
			ExternalServicesOn = currentUser.Settings.Get(
				SettingType.ExternalGeocodersOn,
				orgId,
				"[]"
			).FromJson<string[]>();
			
			TrafficServicesOn = currentUser.Settings.Get(
				SettingType.ExternalTrafficsOn,
				orgId,
				"[]"
			).FromJson<string[]>();

			MapsEnabled = currentUser.GetMaps(orgId);
			// The map is the user's saved choice, else the ID of the first enabled map, else osm.
			var tmpStr = currentUser.Settings.Get(SettingType.Map, orgId, default(string));
			tmpStr = tmpStr ??
				IfNotNull(
					MapsEnabled.FirstOrDefault(),
					m => m.ID
				) ??
				"osm";
			CurrentMap = tmpStr;
			CustomMapUrls = systemPaths.GetCustomMapUrls();
			CustomSourcesOn = (
				currentUser.Settings.Get(SettingType.CustomGeocodersOn, orgId, "[]")
			).FromJson<int[]>();

			CustomSources = stg.GetExternalSources(orgId);
			DBVersion = stg.GetVersions();

			SupportLink = systemSettings.Branding.SupportUrl;
		}
	}
}
