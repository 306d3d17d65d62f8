/*
 * Carries the posted edit of an organization group and writes it to storage. Save validates the
 * property names, loads the existing group or starts a new one, and checks the global right for
 * edit or create. It then copies over the cache, sync, map and car-state colour settings, saves
 * the group, and only after that updates its properties by the group's UID.
 */
using System.Linq;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using Shared;
using BrariNo;

namespace Map.Extensions.Models {
	public class OrgGroupSaveModel {
		public DBLayer.DBOrgGroup Item { get; set; }
		public JOrgProperty[] Props { get; set; }
		public OrgEditCacheSettings Cache { get; set; }
		public OrgSyncSettingsModel Sync { get; set; }
		public string Schema { get; set; }
		public string[] Maps { get; set; }

		public string[] VectorMaps { get; set; }

		public OrgCarStateEditItem[] CarStates { get; set; }

		[System.Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public OrgGroupSaveModel() { }

		public void Save(DBLayer.DBStorage stg, IUserInfo currentUser, ISystemParams systemParams) {
			// A null Props skips validation. Later it is stored as an empty property set.
			if (Props != null) {
				if (Props.Any(p => !p.IsValid()))
					throw new WebAccessException(Common.PropertyNameInvalid);
			}

			// A group that is not found in storage starts as a new, empty DBOrgGroup.
			var grp = stg.OrgGroups.Find(Item.ID) ?? new DBOrgGroup();
			// An ID above zero means edit and needs GlobalOrgChange; zero or less means add and
			// needs GlobalOrgCreate.
			if (Item.ID > 0) {
				if (!currentUser.HasGlobalRight(RoleRights.GlobalOrgChange))
					throw new WebAccessException(Common.AccessDenied);
			} else if (!currentUser.HasGlobalRight(RoleRights.GlobalOrgCreate))
				throw new WebAccessException(Common.AccessDenied);



			grp.CacheSettings = Cache.ToCacheSettings();
			// With no sync section posted, the group gets OrgSyncSettings.Default().
			grp.SyncSettings = Sync?.ToOrgSyncSettings() ?? OrgSyncSettings.Default();
			Item.CopyTo(grp);


			grp.Maps = new OrgMapSettings(Maps, systemParams.TileMaps.Select(p => p.ID).ToArray(), VectorMaps);

			// Sorted by Value from highest to lowest, the largest becomes the VeryOld threshold,
			// the next becomes Old, and the third becomes New. For example, values 10, 60, 30 map
			// to 60 VeryOld, 30 Old and 10 New. At least three entries are required.
			var cs = CarStates.OrderByDescending(p => p.Value).ToArray();
			grp.CarStateColors = new CarStateColorSettings {
				Thresholds = new[] {
					cs[0].ToItem(CarLAState.VeryOld),
					cs[1].ToItem(CarLAState.Old),
					cs[2].ToItem(CarLAState.New)
				}
			};
			stg.Save(grp);
			// Runs after stg.Save, so the properties are keyed by the UID of the stored group.
			ExtendersDB.UpdateProps(stg, grp.UID, Props ?? new JOrgProperty[0]);

			// Replaces Item with the stored entity, so the caller gets its saved state.
			Item = grp;
		}
	}
}
