/*
 * Validates and saves a posted organization edit, and for a new organization also imports its
 * schema and grants roles. Save first records whether any organization exists yet. It then loads
 * or creates the DBOrg, checks rights, and copies over the fields, inheritance flags and settings,
 * then saves. A new organization gets a schema imported from TemplateID, and is deleted again if
 * the import fails. A single transaction then adds role links, renames the root groups and updates
 * the properties. Save returns true when the organization was the very first one.
 */
using System;
using System.Linq;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Extenders;
using Microsoft.EntityFrameworkCore;
using Shared;
using BrariNo;
using System.Data;
using System.Net.Http;
using EntityFramework.Extensions;

namespace Map.Extensions.Models {
	public class OrgSaveModel {
		public DBLayer.DBOrg Item { get; set; }
		public string TemplateID { get; set; }
		public HintItem[] HintFinalParams { get; set; }
		public HintItem[] HintTabularParams { get; set; }
		public bool WithParams { get; set; }
		public bool RViewFromGroup { get; set; }
		public bool RMapsFromGroup { get; set; }
		public bool RChannelsFromGroup { get; set; }
		public bool CacheFromGroup { get; set; }
		public bool FlagsFromGroup { get; set; }
		public bool RedirectFromGroup { get; set; }
		public bool CarStateColorFromGroup { get; set; }
		public bool RefreshTimeFromGroup { get; set; }
		public OrgEditCacheSettings Cache { get; set; }
		public string[] ExternalServices { get; set; }
		public JOrgProperty[] Props { get; set; }
		public OrgSyncSettingsModel Sync { get; set; }
		public OrgEditSchemaSettings Schema { get; set; }
		public string[] Maps { get; set; }

		public string[] VectorMaps { get; set; }

		public OrgCarStateEditItem[] CarStates { get; set; }

		[System.Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public OrgSaveModel() { }

		/// <summary> First org </summary>
		public bool Save(DBLayer.DBStorage stg, IUserInfo currentUser, ISystemParams systemParams, ISystemPaths systemPaths) {
			// A null Props skips validation here and is passed unchanged to UpdateProps at the
			// end.
			if (Props != null) {
				if (Props.Any(p => !p.IsValid()))
					throw new WebAccessException(Common.PropertyNameInvalid);
			}

			var isNewOrg = false;
			var isFirstOrg = false;


			//проверка на то что еще нету ни одной организации вообще
			isFirstOrg = !DBStorage_Org_Extenders.GetOrgsByID(stg).Any();

			// Defaults for a new organization: a fresh UID, all NotifyType channels OR-ed
			// together, no group when IDG is not positive, and a refresh time of 90.
			var item = stg.Orgs.Find(Item.ID) ?? new DBLayer.DBOrg {
				UID = Guid.NewGuid(),
				Flags = 0,
				MobileColumns = MobileColumns.Default,
				StatusColumns = StatusColumns.Predefined(Orgs.VehicleRegNumber),
				EnabledChannels = Enum.GetValues(typeof(NotifyType)).Cast<NotifyType>().Aggregate((acc, sel) => acc | sel),
				IDG = Item.IDG > 0? Item.IDG: null,
				RefreshTime = 90
			};
			
			// ID above zero needs OrgChange on that organization. ID zero needs GlobalOrgCreate. A
			// negative ID matches neither branch and is always denied.
			Shared.Validators.ThrowIfNot(
				Item.ID > 0 && currentUser.HasRight(RoleRights.OrgChange, Item.ID) ||
				Item.ID == 0 && currentUser.HasGlobalRight(RoleRights.GlobalOrgCreate),
					Common.AccessDenied);

			// The second argument is true only when billing is built in.
			Item.CopyTo(item,systemParams.Billing.Type == BillingType.Builtin);
			
			item.Maps = new OrgMapSettings(Maps, systemParams.TileMaps.Select(p => p.ID).ToArray(), VectorMaps);

			// Each "FromGroup" flag adds its OrgInheritance bit. For example, RViewFromGroup and
			// CacheFromGroup alone give RestrictView | Cache.
			item.Inheritance =
					(RViewFromGroup ? OrgInheritance.RestrictView : OrgInheritance.None)
					| (RMapsFromGroup ? OrgInheritance.RestrictMaps : OrgInheritance.None)
					| (RChannelsFromGroup ? OrgInheritance.RestrictChannels : OrgInheritance.None)
					| (CacheFromGroup ? OrgInheritance.Cache : OrgInheritance.None)
					| (FlagsFromGroup ? OrgInheritance.Flags : OrgInheritance.None)
					| (RedirectFromGroup ? OrgInheritance.RedirectHost : OrgInheritance.None)
					| (RefreshTimeFromGroup ? OrgInheritance.RefreshTime : OrgInheritance.None)
					| (CarStateColorFromGroup ? OrgInheritance.CarStateColor : OrgInheritance.None);

			item.CacheSettings = Cache.ToCacheSettings();

			item.ExternalServices = ExternalServices ?? new string[0];

			// With no sync section posted, sync uses an empty host and token, period 1, and is
			// inherited from the group.
			item.SyncSettings = Sync?.ToOrgSyncSettings() ?? new OrgSyncSettings { Host = "", Token = "", Period = 1, FromGroup = true };

			// Same threshold mapping as groups: the highest Value is VeryOld, then Old, then New.
			// At least three entries are required.
			var cs = CarStates.OrderByDescending(p=>p.Value).ToArray();

			item.CarStateColors = new CarStateColorSettings {
				Thresholds = new[] {
					cs[0].ToItem(CarLAState.VeryOld),
					cs[1].ToItem(CarLAState.Old),
					cs[2].ToItem(CarLAState.New)
				}
			};

			// Read before stg.Save, so it tells whether the record was new when it was loaded.
			isNewOrg = item.ID == 0;

			// Hint parameters are applied only to existing organizations and only when WithParams
			// is set. The columns are taken through OrDefault, changed, and assigned back.
			if (item.ID > 0 && WithParams) {
				var v = item.StatusColumns.OrDefault();
				v.HintFinalItems = HintFinalParams;
				v.HintTabularItems = HintTabularParams;
				item.StatusColumns = v;
			}
			
            
			stg.Save(item);
			
			if (isNewOrg) {
				// TemplateID must parse as a Guid. The template schema is imported under the new
				// organization's UID and name.
				var newOrg = new ImportExport.ImportSchemaFromTemplate(systemPaths, null, WebConsts.CurrentVersionText).Import(Guid.Parse(TemplateID), item.UID, item.Name);
				if (!newOrg.ok) {
					// If the import fails, the just-saved organization is removed before the error
					// is raised, so no organization without a schema is left behind.
					DBStorage_Org_Extenders.OrgDelete(stg, item.ID);
					throw new InvalidOperationException(newOrg.msg);
				}
			}

			// The role links, root-group renames, SaveChanges and property update all run on the
			// same transaction object.
			stg.InTransaction(tr => {

				if (isNewOrg) {

					///добавляем первую организацию пользователю в том случае если это первая организация
					if (isFirstOrg) {
						// The user who creates the very first organization is linked to it with
						// role 2.
						tr.Save(new DBOrgRole {
							IDC = item.ID,
							IDROLE = 2,
							_Created = DateTime.UtcNow,
							IDUSER = currentUser.ID
						});
					}

					// Only the first non-global role of the user that holds OrgChange is linked to
					// the new organization. If no role qualifies, nothing is saved.
					var role = currentUser.Roles.Where(p => !tr.Roles.Find(p).IsGlobal).Where(p =>
							tr.Roles.Find(p).Rights.Contains(RoleRights.OrgChange))
						.Select(roleID => new DBOrgRole {
							IDC = item.ID,
							IDROLE = roleID,
							_Created = DateTime.UtcNow,
							IDUSER = currentUser.ID
						}).FirstOrDefault();
					if (role != null)
						tr.Save(role);
				}

				// The root groups of cars, geo objects, implements and drivers take the
				// organization's name, where such a group exists.
				tr.GetRootGroup<DBLayer.DBCar>(item.ID).IfNotNull(it => tr.Rename(it, item.Name));
				tr.GetRootGroup<DBLayer.DBGeoObject>(item.ID).IfNotNull(it => tr.Rename(it, item.Name));
				tr.GetRootGroup<DBLayer.DBImplement>(item.ID).IfNotNull(it => tr.Rename(it, item.Name));
				tr.GetRootGroup<DBLayer.DBDriver>(item.ID).IfNotNull(it => tr.Rename(it, item.Name));

				tr.SaveChanges();
				ExtendersDB.UpdateProps(tr, item.UID, Props);
			});
			
			// Replaces Item with the stored entity, so the caller sees its saved state and ID.
			Item = item;
			return isFirstOrg;
		}
	}
}
