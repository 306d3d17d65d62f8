/*
 * Imports a serialized scheme and its tree of groups and elements into database storage for one
 * organization. importSchema deserializes the scheme bytes and creates or updates the organization
 * row. It then may add a role for the importing user and fill empty status columns from
 * device-selector bands. importElements and importDevices walk the tree from its root groups
 * through ImportGroup, which saves each group at once, while ImportItem hands back only changed
 * elements for one batch save. Afterwards properties are refreshed, orphans dropped, counts
 * returned and the root group renamed; importDevices also clears old properties first and turns
 * monitor rules into DBMRule rows.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.ElementSelector;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BrariNo;

namespace ImportExport
{
	public abstract class ImportSchemaBase
	{
		#region Const
		/// <summary>
		/// Module class name whose ElmIndSettings carry per-device monitor rules, read by
		/// updateModuleMonitor.
		/// </summary>
		private const string MODULE_MONITOR = "Basic.Monitor";
		/// <summary>
		/// Module class name whose ModDevIndSettings bands become the organization's status columns
		/// in updateViewSettings.
		/// </summary>
		private const string MODULE_DEV_SELECTOR = "DeviceSelector";

		protected readonly ILogger logger;
		protected readonly IStorage storage;
		protected readonly ElementLoader.IElementLoader elementLoader;

		/// <summary>
		/// Importing user; when null, updateRoles adds no role.
		/// </summary>
		private readonly IUserInfo user;
		#endregion

		#region Groups, elements
		/// <summary>
		/// Only groups with an empty ParentGUID start a walk; subgroups and elements are reached
		/// through parms lookups from there. The result carries the organization's element count
		/// first, then its group count, as read back from storage after the import.
		/// </summary>
		protected ImportResult importElements<T>(DBStorage stg, DBOrg org, ElementsStore items) where T : BaseOrganizationItem, new()
		{
			var start = DateTime.Now;
			logger.Info("Import/{0} [{1}]: begin", typeof(T).Name, org.ID);
			// Params bundles the organization ID, storage and items; its objects, byGroupGroups
			// and byGroupElements lookups drive the walk below.
			var parms = new Params<T>(org.ID, stg, items);

			var dbSet = stg.Set<T>();
			var leaved = new List<T>();

			if (parms.items.Groups != null)
				foreach (var group in parms.items.Groups.Where(p => p.ParentGUID == Guid.Empty))
					ImportGroup(parms, group, leaved);

			// Changed leaf items are gathered during the tree walk and saved in one batch. Groups
			// were already saved one by one because children need their PelriMex.
			parms.stg.Save(leaved);
			updateProperties(parms);
			// Orphan removal is handed the per-item deletion to apply.
			parms.dropOrphaned(logger, (s, item) => s.DeleteItem(item));
			var foe = new ImportResult(dbSet.Count(p => p.IDC == org.ID && p.Type == GroupNodeType.Element), dbSet.Count(p => p.IDC == org.ID && p.Type == GroupNodeType.Group));
			// The root group, when present, takes the organization's name; SaveChanges is chained
			// on the value Rename returns.
			stg.GetRootGroup<T>(org.ID).IfNotNull(p => stg.Rename(p, org.Name).SaveChanges());
			logger.Info("Import/{0} [{1}]: completed, {2} ms", typeof(T).Name, org.ID, (int)DateTime.Now.Subtract(start).TotalMilliseconds);

			return foe;
		}

		/// <summary>
		/// Recurses through nodesByGroup, keyed by parent UID: group nodes are saved and then used
		/// as the parent for their own children, element nodes are saved, other node types are
		/// ignored. A parent UID with no entry ends that branch.
		/// </summary>
		public void ImportNode(Params<DBGeoObject> parms, DBGeoObject parentObject, Dictionary<Guid, ElementNode[]> nodesByGroup)
		{
			if (!nodesByGroup.TryGetValue(parentObject.UID, out var items)) return;
			foreach (var item in items)
				if (item.Type == GroupNodeType.Group)
					ImportNode(parms, importGeoGroup(parms, parentObject, item), nodesByGroup);
				else if (item.Type == GroupNodeType.Element)
					importGeoItem(parms, parentObject, item);
		}
		#endregion

		#region Geofence
		private DBGeoObject importGeoGroup(Params<DBGeoObject> parms, DBGeoObject parentObject, ElementNode node)
		{
			// A new object is always built here, so the log reads "create" unless a pre-import
			// action assigns an ID.
			var group = new DBGeoObject {
				Type = GroupNodeType.Group,
				UID = node.GUID,
				IDC = parentObject.IDC,
				IDG = parentObject.ID,
				Name = node.Name
			};
			var graphItem = new GroupStore(node);

			foreach (var list in parms.preImportActions)
				list.Invoke(group, graphItem);

			group.ConfigStore = graphItem.Serialize();
			logger.Debug("Import/geofence/group [{0}]: [{1}] {2} ({3})", parms.orgId, node.GUID, node.Name, group.ID == 0 ? "create" : "update");
			// The group must be stored before it is returned, because ImportNode passes it on as
			// parentObject and its ID becomes the IDG of its children.
			parms.stg.Save(group, true);
			return group;
		}

		private DBGeoObject importGeoItem(Params<DBGeoObject> parms, DBGeoObject parentObject, ElementNode node)
		{
			var item = new DBGeoObject {
				Type = GroupNodeType.Element,
				UID = node.GUID,
				IDC = parentObject.IDC,
				IDG = parentObject.ID,
				Name = node.Name
			};
			var graphItem = new ElementStore(node);

			foreach (var list in parms.preImportActions)
				list.Invoke(item, graphItem);

			item.ConfigStore = graphItem.Serialize();
			logger.Debug("Import/geofence/item [{0}]: [{1}] {2} ({3})", parms.orgId, node.GUID, node.Name, item.ID == 0 ? "create" : "update");
			parms.stg.Save(item, false);
			return item;
		}
		#endregion

		#region Import Group
		/// <summary>
		/// Top-down recursion means a group's parent is already in parms.objects when it is
		/// reached. Example: root G is saved and gets ID 10; its subgroup S then finds G by
		/// ParentGUID and gets IDG 10.
		/// </summary>
		public void ImportGroup<T>(Params<T> parms, GroupStore group, List<T> elements) where T : BaseOrganizationItem, new()
		{
			// An empty or unknown parent GUID leaves IDG null, placing the group at the top level.
			var idgroup = group.ParentGUID != Guid.Empty && parms.objects.TryGetValue(group.ParentGUID, out var g1) ? g1.ID : (int?)null;

			if (!parms.objects.TryGetValue(group.GUID, out var g2))
				g2 = new T() {
					Type = GroupNodeType.Group,
					UID = group.GUID,
					IDC = parms.orgId
				};

			logger.Debug("Import/{0}/grp  [{1}]: [{2}] {3} ({4})", typeof(T).Name, parms.orgId, group.GUID, group.Name, g2.ID == 0 ? "create" : "update");
			g2.Name = group.Name.TrimTo(256);
			g2.IDG = idgroup;

			foreach (var list in parms.preImportActions)
				list.Invoke(g2, group);

			g2.ConfigStore = group.Serialize();
			if (g2.ID == 0 || !parms.objects.ContainsKey(g2.UID))
				parms.objects.Add(g2.UID, g2);

			// Saved immediately so g2.ID is known before subgroups and elements below read it as
			// their IDG.
			parms.stg.Save(g2, true);

			// Subgroups are imported before this group's own elements; changed elements from the
			// whole subtree collect in the shared list.
			if (parms.byGroupGroups.TryGetValue(group.GUID, out var groups))
				foreach (var subgroup in groups)
					ImportGroup(parms, subgroup, elements);

			if (parms.byGroupElements.TryGetValue(group.GUID, out var elms))
				foreach (var element in elms)
				{
					// Null means the element is unchanged and needs no save.
					var elm = ImportItem(parms, element);
					if (elm == null)
						continue;

					elements.Add(elm);
				}
		}

		/// <summary>
		/// Returns the entity to save, or null when it already exists with identical config bytes,
		/// an identical case-sensitive name and the same parent ID. Example: an element renamed
		/// from "Truck 1" to "Truck 01" fails the name comparison and is returned carrying the new
		/// name.
		/// </summary>
		public T ImportItem<T>(Params<T> parms, ElementStore item) where T : BaseOrganizationItem, new()
		{
			var idgroup = item.ParentGUID != Guid.Empty && parms.objects.TryGetValue(item.ParentGUID, out var g1) ? g1.ID : (int?)null;

			if (!parms.objects.TryGetValue(item.GUID, out var g2))
				g2 = new T() {
					Type = GroupNodeType.Element,
					UID = item.GUID,
					IDC = parms.orgId
				};

			// Pre-import actions run before the name is trimmed and serialized, so their changes
			// end up in the stored config.
			foreach (var list in parms.preImportActions)
				list.Invoke(g2, item);

			// The trimmed name is written back to the store before Serialize, so the serialized
			// config and the name compared below match.
			item.Name = item.Name.TrimTo(256);
			var configStore = item.Serialize();

			if (g2.ID == 0 || !parms.objects.ContainsKey(g2.UID))
				lock (parms.objects)
				{
					parms.objects.Add(g2.UID, g2);
				}

			// Both config stores null count as equal; exactly one null counts as a change.
			if (g2.ID != 0 && (g2.ConfigStore == null ? configStore == null : configStore != null && g2.ConfigStore.SequenceEqual(configStore))
				 && String.Compare(g2.Name, item.Name, false, CultureInfo.InvariantCulture) == 0 && g2.IDG == idgroup)
				return null;

			g2.ConfigStore = configStore;
			g2.Name = item.Name;
			g2.IDG = idgroup;

			return g2;
		}
		#endregion

		#region Import Device
		/// <summary>
		/// Follows the same walk as importElements for DBCar, but first deletes the organization's
		/// element properties and runs two extra pre-import actions. Monitor rules are imported
		/// after the leaf cars are saved, since the rules take car IDs from parms.objects.
		/// </summary>
		protected ImportResult importDevices(DBStorage stg, DBOrg org, ElementsStore items)
		{
			deleteProperties(stg, org.ID);

			var start = DateTime.Now;
			logger.Info("Import/{0} [{1}]: begin", nameof(DBCar), org.ID);
			var parms = new Params<DBCar>(org.ID, stg, items, new PreImportDeviceUpdateSerial(), new PreImportClearAssemblies((int)DBCarAssembly.ModuleMonitorSettings));
			var leaved = new List<DBCar>();

			if (parms.items.Groups != null)
				foreach (var group in parms.items.Groups.Where(p => p.ParentGUID == Guid.Empty))
					ImportGroup(parms, group, leaved);

			parms.stg.Save(leaved);

			updateModuleMonitor(parms);
			updateProperties(parms);
			parms.dropOrphaned(logger, (s, item) => s.DeleteItem(item));
			var foe = new ImportResult(stg.Cars.Count(p => p.IDC == org.ID && p.Type == GroupNodeType.Element), stg.Cars.Count(p => p.IDC == org.ID && p.Type == GroupNodeType.Group));
			stg.GetRootGroup<DBCar>(org.ID).IfNotNull(item => stg.Rename(item, org.Name).SaveChanges());
			logger.Info("Import/{0} [{1}]: completed, {2} ms", nameof(DBCar), org.ID, (int)DateTime.Now.Subtract(start).TotalMilliseconds);

			return foe;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Removes every DBElementProperty row of the organization with one parameterized
		/// statement; the table name comes from the storage mapping.
		/// </summary>
		protected void deleteProperties(DBStorage stg, int orgId)
		{
			logger.Info("Import/Properties [{0}]: remove old", orgId);
			var start = DateTime.Now;
			var tableName = stg.GetTableName<DBElementProperty>();
			stg.Exec($"delete from {tableName} where IDC=@IDC", new { IDC = orgId });
			logger.Info("Import/Properties [{0}]: completed, {1} ms", orgId, (int)DateTime.Now.Subtract(start).TotalMilliseconds);
		}
		#endregion

		#region Schema
		/// <summary>
		/// targetUID replaces the scheme's own GUID, so the organization is matched and stored
		/// under it; forceName, when given, replaces the scheme caption. Any exception is logged
		/// with its stack trace and rethrown.
		/// </summary>
		protected DBOrg importSchema(DBStorage stg, int? idgroup, byte[] from, Guid targetUID, string forceName = null)
		{
			var extContext = ZennoDor.Classes.GlobalSettings.Container.Resolve<ISystemParams>();
			try
			{
				var schema = storage.Load<SchemeStore>("", new MemoryStream(from), true);
				schema.GUID = targetUID;
				var org = stg.Orgs.FirstOrDefault(p => p.UID == targetUID);

				if (org == null)
				{
					// New organizations get all notify channel bits set via int.MaxValue and every
					// tile and vector map known to the system parameters.
					org = new DBOrg {
						EnabledChannels = (NotifyType)int.MaxValue,
						MobileColumns = MobileColumns.Default,
						StatusColumns = StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber),
						IDG = idgroup,
						Maps = new OrgMapSettings {
							Tiles = extContext.TileMaps.Select(p => p.ID).ToArray(),
							Vectors = extContext.VectorMaps.Select(p => p.ID).ToArray()
						}
					};
				}

				org.Name = (forceName ?? schema.Caption.ToString()).TrimTo(256);
				org.State = true;
				org.ConfigStore = schema.Serialize();
				org.UID = targetUID;
				// Saved before role and view updates because updateRoles needs org.ID.
				stg.Save(org);
				logger.Info("Import/Schema [{0}]: {1} => {2}", org.ID, org.UID, org.Name);

				var u1 = updateRoles(stg, org.ID);
				var u2 = updateViewSettings(org, schema);

				// A second save happens only when a role was added or the status columns changed.
				if (u1 || u2) stg.Save(org);
				return org;
			}
			catch (Exception x)
			{
				logger.Warn("Import/Schema [{0}]: {1}", targetUID, x.Message);
				logger.Trace("Import/Schema: [{0}]: {1}", targetUID, x.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Adds a role only when a user is set, that user has roles, and no role for this user and
		/// organization exists; returns true only when a row was added.
		/// </summary>
		private bool updateRoles(DBStorage stg, int orgId)
		{
			if (user == null)
				return false;

			var role = stg.OrgRoles.FirstOrDefault(p => p.IDUSER == user.ID && p.IDC == orgId);
			if (role != null || !user.Roles.Any())
			{
				logger.Info("Import/updateRoles [{0}]: Role(s) already exists", orgId);
				return false;
			}

			role = new DBOrgRole() { IDC = orgId, IDROLE = 2, _Created = DateTime.UtcNow, IDUSER = user.ID };
			stg.Save(role, true);
			logger.Info("Import/updateRoles [{0}]: Role added", orgId);
			return true;
		}

		/// <summary>
		/// Only the first DeviceSelector module with NewSettings is read; if it holds no
		/// ModDevIndSettings, bands is null. Existing non-empty statuses are left as they are and
		/// false is returned; otherwise the columns are replaced and true is returned, even when
		/// they are set to an empty array.
		/// </summary>
		private bool updateViewSettings(DBOrg org, SchemeStore schema)
		{
			var bands = (schema.Modules.Where(p => p.ClassName == MODULE_DEV_SELECTOR && p.NewSettings != null)
				.Select(p => p.NewSettings)
				.Select(p => p.Select(c => c.Settings).OfType<ModDevIndSettings>().FirstOrDefault())).FirstOrDefault()?.bands?.ToArray();
			var columns = org.StatusColumns.OrDefault();
			if (columns.Statuses != null && columns.Statuses.Length > 0) return false;
			if (bands == null || !bands.Any()) columns.Statuses = new DBLayer.StatusColumnItem[0];
			else
			{
				columns.Statuses = bands.Select(p =>
				{
					var name = p.name;
					var alias = p.alias;
					var type = p.addValueType;
					// Example: an empty caption with a null description falls back to the band
					// name.
					var desc = !String.IsNullOrEmpty(p.caption) ? p.caption : p.description?.ToString() ?? p.name;
					return new StatusColumnItem(name, alias, type, desc, p.HorzAlignment) { Width = p.width, Icon = p.Image ?? "" };
				}).ToArray();
			}

			org.StatusColumns = columns;
			return true;
		}
		#endregion

		/// <summary>
		/// Logger and storage come from the global container; the element loader is built on both.
		/// </summary>
		protected ImportSchemaBase(IUserInfo user, string clientVersion)
		{
			this.user = user;
			logger = ZennoDor.Classes.GlobalSettings.Container.Resolve<ILogger>();
			storage = ZennoDor.Classes.GlobalSettings.Container.Resolve<IStorage>();
			elementLoader = new ElementLoader.ElementLoaderMsgPack(storage, logger);
		}

		private void updateModuleMonitor(Params<DBCar> parms)
		{
			// Get cars with rules settings from items dictionary
			var grpsettings = parms.byGroupGroups
				.SelectMany(p => p.Value)
				.ToDictionary(c => c, c => c.GrpComSettings.GetSettingsByClass<ElmIndSettings>(MODULE_MONITOR))
				.Where(p => p.Value != null)
				.ToDictionary(p => p.Key, p => p.Value);

			// When neither a group nor an element carries monitor settings, the scheme holds no
			// rules and the stored rules are kept.
			if (!grpsettings.Any() && !parms.byGroupElements.SelectMany(p => p.Value)
				.Any(c => c.GrpComSettings.GetSettingsByClass<ElmIndSettings>(MODULE_MONITOR) != null)) return;

			// Element stores are keyed as GroupStore so both sequences merge into one dictionary;
			// only entries whose settings contain rules survive.
			var rules = grpsettings.Concat(parms.byGroupElements
				.SelectMany(p => p.Value)
				.ToDictionary<ElementStore, GroupStore, ElmIndSettings>(c => c, c => c.GrpComSettings.GetSettingsByClass<ElmIndSettings>(MODULE_MONITOR))
				.Where(c => c.Value?.Rules != null && c.Value.Rules.Any())
			).Where(c => c.Value?.Rules != null && c.Value.Rules.Any())
			.ToDictionary(p => p.Key, p => p.Value);

			logger.Debug("Import/devices/rules [{0}]: {1} cars with {2} rules found", parms.orgId, rules.Keys.Count, rules.Values.Any() ? rules.Values.Sum(p => p.Rules.Count).ToString() : "NO");

			// Get users
			var users = parms.stg.GetUsers(parms.orgId).ToArray();

			// Get MRules by IDC
			var currMRules = parms.stg.MRules.Where(p => p.IDC == parms.orgId).ToArray()
				.ToSafeDictionary(p => p.UID);

			foreach (var item in rules)
			{
				// Stores with no imported object under their GUID are skipped.
				if (!parms.objects.TryGetValue(item.Key.GUID, out var car))
				{
					continue;
				}

				foreach (var rule in item.Value.Rules.Where(p => p.IsWEB))
				{
					// Create new rule
					if (rule.ID == Guid.Empty)
						rule.ID = Guid.NewGuid();

					logger.Trace("Import/devices/rules [{0}]: {1} ({2} {3} {4})", parms.orgId, item.Key.Name, rule.Parameter, rule.Condition, rule.Value1);
					var value1 = getValue(rule.Value1);
					var value2 = getValue(rule.Value2);
					// Skipping happens before the rule is removed from currMRules, so a stored
					// rule whose Value1 cannot be converted is deleted with the orphans below.
					if (value1 == null)
					{
						logger.Warn("Import/devices/rules [{0}]: {1} ({2} {3} {4}): can't parse value", parms.orgId, item.Key.Name, rule.Parameter, rule.Condition, rule.Value1);
						continue;
					}

					// Matched rows are removed from currMRules; whatever remains after the loop is
					// absent from this import.
					if (!currMRules.TryGetValue(rule.ID, out var dbrule))
						dbrule = new DBMRule { IDC = parms.orgId, UID = rule.ID };
					else currMRules.Remove(rule.ID);

					dbrule.State = !rule.Disabled;
					dbrule.IDCAR = car.ID;
					dbrule.Condition = new RuleCondition(0, new RuleParamItem {
						Condition = (MRuleType)rule.Condition, Parameter = rule.Parameter,
						ParameterType = rule.IsTripParam ? MRuleParameterType.Final : MRuleParameterType.Tabular,
						Value = value1.Value, ValueType = value1.ValueType,
						ValueTo = value2?.Value ?? value1.Value,
						ValueToType = value2?.ValueType ?? value1.ValueType
					});
					dbrule.MinDuration = rule.MinDuration;
					dbrule.ExecType = (MRuleExecuteType)rule.ExecType;
					updateModuleMonitorRuleAction(rule, dbrule);
					dbrule.Schedule = rule.Schedule?.Items == null ? MRuleSchedule.Default(): new MRuleSchedule {
						Enabled = rule.Schedule.Enabled,
						Items = rule.Schedule.Items.Select(p => new DailyScheduleItem(p.Flags, p.Enabled)).ToArray()
					};
					// Only new rows get popup notifies for every organization user; existing rows
					// keep theirs.
					if (dbrule.ID == 0) dbrule.SetUserNotifies(users.Select(p => new MRuleUserNotify(p.ID, NotifyType.Popup)).ToArray());
					parms.stg.Save(dbrule, false);
				}
			}

			// Rule saves are committed once after the loop, before orphans are deleted by database
			// ID.
			parms.stg.SaveChanges();

			if (currMRules.Any())
			{
				logger.Debug("Import/devices/rules [{0}]: drop {1} orphaned rules", parms.orgId, currMRules.Count);
				DBStorage_MRules_Extenders.MRuleDelete(parms.stg, currMRules.Select(p => p.Value.ID).ToArray());
			}
		}

		/// <summary>
		/// Without an Action the rule gets the default action, and templates, ignore period and
		/// severity stay untouched. Otherwise the existing action is reused and every listed
		/// channel entry is overwritten.
		/// </summary>
		private void updateModuleMonitorRuleAction(RuleSetting rule, DBMRule dbRule)
		{
			if (rule.Action != null)
			{
				dbRule.MsgTemplate = new[] { new MultiLangText(rule.Action.MessageTemplate) };
				dbRule.MsgSubject = new[] { new MultiLangText(rule.Action.SubjectTemplate) };

				var action = dbRule.Action ?? MRuleAction.Default();
				action.Journal = rule.Action.IsJournal;
				action.Items[NotifyType.Popup] = new MRuleActionItem("default", "", rule.Action.IsPopup);
				action.Items[NotifyType.Mail] = new MRuleActionItem("default", rule.Action.Mail, rule.Action.IsMail);
				action.Items[NotifyType.Jabber] = new MRuleActionItem("default", rule.Action.Jabber, rule.Action.IsJabber);
				action.Items[NotifyType.SMS] = new MRuleActionItem("default", rule.Action.SMS, rule.Action.IsSMS);
				action.Items[NotifyType.Skype] = new MRuleActionItem("default", rule.Action.Skype, rule.Action.IsSkype);
				action.Items[NotifyType.Telegram] = new MRuleActionItem("default", rule.Action.Telegram, rule.Action.IsTelegram);
				action.Items[NotifyType.Viber] = new MRuleActionItem("default", rule.Action.Viber, rule.Action.IsViber);
				action.Items[NotifyType.ViberBot] = new MRuleActionItem("default", rule.Action.ViberBot, rule.Action.IsViberBot);
				action.Items[NotifyType.Whatsapp] = new MRuleActionItem("default", rule.Action.Whatsapp, rule.Action.IsWhatsapp);
				action.Items[NotifyType.FileAction] = new MRuleActionItem("default", rule.Action.FileName, rule.Action.IsFile);
				action.Operation = (MRuleActionFile)rule.Action.FileAction;
				dbRule.Action = action;

				// Only the time-of-day part counts: an IgnorePeriod of 00:05:00 gives 300 seconds.
				dbRule.IgnoreTooFast = (int)rule.Action.IgnorePeriod.TimeOfDay.TotalSeconds;
				dbRule.Severity = rule.Action.PopupSeverity;
			}
			else dbRule.Action = MRuleAction.Default();
		}

		#region Helpers
		/// <summary>
		/// Passes every group store and every element store of the import to PropertyImporter.
		/// </summary>
		protected void updateProperties<T>(Params<T> parms) where T : BaseOrganizationItem
		{
			new PropertyImporter(parms.stg, parms.orgId)
				.UpdateProperties(parms.byGroupGroups.SelectMany(p => p.Value).ToArray(), parms.byGroupElements.SelectMany(p => p.Value).ToArray());
		}

		/// <summary>
		/// Converts a rule value to a string and a type. Examples: a TimeSpan of 1 min 30 s becomes
		/// "90" typed as int; a DateTime becomes its tick count; a Quadro&lt;Guid&gt; yields its
		/// q1; null yields null, which makes the rule be skipped when it is Value1.
		/// </summary>
		private static GetValueResult getValue(object v)
		{
			if (v is Quadro<Guid> guid)
				return new GetValueResult(guid.q1, typeof(Quadro<Guid>));
			if (v is DateTime time)
				return new GetValueResult(time.Ticks.ToString(), typeof(DateTime));
			if (v is TimeSpan spn)
				return new GetValueResult(((int)spn.TotalSeconds).ToString(), typeof(int));
			if (v is bool boo)
				return new GetValueResult(boo.ToString(), typeof(bool));

			return v == null ? null : new GetValueResult(v.ToString(), v.GetType());
		}

		/// <summary>
		/// ValueType holds the type's full name, such as "System.Int32".
		/// </summary>
		private sealed class GetValueResult
		{
			internal readonly string Value;
			internal readonly string ValueType;

			internal GetValueResult(object value, Type valueType)
			{
				Value = value.ToString();
				ValueType = valueType.FullName;
			}
		}
		#endregion
	}
}
