/*
 * Collects the sensor and status-bit parameters of a device tree node and of all its descendants
 * into a dictionary keyed "type:name". Repeated parameters are counted rather than added again.
 * Each one becomes a GetNodeParamItem with a caption, conditions and a value editor, built through
 * a 30-second cache. For parameters whose statuses are dynamic, the editor is filled from routes,
 * tasks, module status types, object trees or event info. The recursive collector can also search
 * for a single parameter key instead of filling the dictionary.
 */
using System;
using System.Linq;
using DryIoc;
using System.Collections.Generic;
using AutoGRAPH.Extensions.Extenders;
using GarraTix;
using DBLayer;
using Newtonsoft.Json;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using AutoGRAPHMonitor;
using GarraTix.Extenders;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Builders
{
	public class NodeParamsLoader
	{
		private readonly IGlobalSettings settings;
		private readonly IUrlFactory urlFactory;
		private readonly ICacheStore cache;
		private readonly StatusesDefinedType[] excludedStatuses;
		private readonly ReturnType[] excludedTypes;
		private readonly string[] excludedNames;

		/// <summary>
		/// No file lists statuses, value types or names the editor leaves out, so none are.
		/// </summary>
		public NodeParamsLoader(IGlobalSettings settings, IUrlFactory urlFactory, ICacheStore cache)
		{
			this.settings = settings;
			this.urlFactory = urlFactory;
			this.cache = cache;
			excludedStatuses = new StatusesDefinedType[0];
			excludedTypes = new ReturnType[0];
			excludedNames = new string[0];
		}

		/// <summary>
		/// Returns an empty array when the UID is not found. The node itself counts as own and its
		/// descendants do not. Results are sorted with own items first, then by type value, then by
		/// text.
		/// </summary>
		public GetNodeParamItem[] Get(Guid nodeUID)
		{
			var parms = new Dictionary<string, GetNodeParamItem>();

			return settings.Devices.ElementGuids.IfFound(nodeUID, delegate (GroupOrElementInfo nodeFrom)
			{
				GetNodeParams(parms, nodeFrom, true);

				return parms.Values.Where(delegate (GetNodeParamItem p) { return !excludedStatuses.Contains(p.from.onStatusesDefined); }).OrderByDescending(delegate (GetNodeParamItem p) { return p.own; }).ThenBy(delegate (GetNodeParamItem p) { return p.type; }).ThenBy(delegate (GetNodeParamItem p) { return p.text; }).ToArray();
			}, null) ?? new GetNodeParamItem[0];
		}

		/// <summary>
		/// All nodes share one dictionary, so a parameter found in several nodes appears once with
		/// a higher count. Unknown UIDs are skipped, and the result is not sorted.
		/// </summary>
		public GetNodeParamItem[] Get(Guid[] nodeUIDs)
		{
			var parms = new Dictionary<string, GetNodeParamItem>();

			foreach (var nodeUID in nodeUIDs)
			{
				if (settings.Devices.TryGetElement(nodeUID, out var nodeFrom))
					GetNodeParams(parms, nodeFrom, true);
			}

			return parms.Values.ToArray();
		}

		/// <summary>
		/// When onlyParamKey is null, this fills target and returns null. Otherwise it returns the
		/// first parameter whose key matches case-insensitively, searching the node's sensors, then
		/// its status bits, then its children depth first. It returns null when nothing matches.
		/// </summary>
		public GetNodeParamItem GetNodeParams(Dictionary<string, GetNodeParamItem> target, GroupOrElementInfo node, bool isOwn, string onlyParamKey = null)
		{
			var parms = settings.GetParams(node.GUID, DevPrmsType.Sensor)?.Flatten();
			string paramKey;
			GetNodeParamItem paramItem;

			if (parms != null)
			foreach (var prms in parms.Where(delegate (DevPrmInfo p) { return !excludedNames.Contains(p.name); })) {
				if (excludedTypes.Contains(prms.returnType))
					continue;

				// The key must equal the id that convertParam builds, "{0}:{1}" of the type value
				// and name, because lookups use paramKey while inserts use paramItem.id.
				paramKey = ((int)MRuleParameterType.Tabular).ToString() + ":" + prms.name;

				if (onlyParamKey != null) {
					if (string.Compare(onlyParamKey, paramKey, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
						continue;

					return convertParamCached(prms.name, prms, MRuleParameterType.Tabular, node, isOwn);
				}

				// The first occurrence fixes own and from; later ones only increase count. A node
				// is handled before its children, so a parameter it owns keeps own set to true.
				if (target.TryGetValue(paramKey, out paramItem))
					paramItem.count++;
				else {
					paramItem = convertParamCached(prms.name, prms, MRuleParameterType.Tabular, node, isOwn);
					target.Add(paramItem.id, paramItem);
				}
			}

			// The same pass for status bits, keyed with the Status type value so a sensor and a
			// status bit with the same name stay separate.
			parms = settings.GetParams(node.GUID, DevPrmsType.StatusBits)?.Flatten();

			if (parms != null)
			foreach (var prms in parms.Where(delegate (DevPrmInfo p) { return !excludedNames.Contains(p.name); })) {
				if (excludedTypes.Contains(prms.returnType))
					continue;

				paramKey = ((int)MRuleParameterType.Status).ToString() + ":" + prms.name;

				if (onlyParamKey != null) {
					if (string.Compare(onlyParamKey, paramKey, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
						continue;

					return convertParamCached(prms.name, prms, MRuleParameterType.Status, node, isOwn);
				}

				if (target.TryGetValue(paramKey, out paramItem))
					paramItem.count++;
				else {
					paramItem = convertParamCached(prms.name, prms, MRuleParameterType.Status, node, isOwn);
					target.Add(paramItem.id, paramItem);
				}
			}

			if (node.Children != null)
				foreach (var childNode in node.Children)
				{
					var retValue = GetNodeParams(target, childNode, false, onlyParamKey);
					if (onlyParamKey != null && retValue != null)
						return retValue;
				}

			// Items with no value editor are removed. This runs at the end of every recursion
			// level, and also in search mode.
			foreach(var key in target.Keys.ToArray())
			if(target[key].source == null)
				target.Remove(key);

			return null;
		}

		private GetNodeParamItem convertParamCached(string id, DevPrmInfo p, MRuleParameterType type, GroupOrElementInfo node, bool isOwn)
		{
			// isOwn is part of the key, so own and inherited versions of a parameter are cached
			// separately for 30 seconds.
			var key = CacheStoreExtenders.CreateKey("GetNodeParams", settings.UID, node.GUID, type, id, isOwn);

			return cache.Get(key, delegate () { return convertParam(id, p, type, node, isOwn); }, TimeSpan.FromSeconds(30));
		}

		private GetNodeParamItem convertParam(string id, DevPrmInfo p, MRuleParameterType type, GroupOrElementInfo node, bool isOwn)
		{
			// With group caption "Engine" and caption "Speed", the text becomes "(Engine) Speed".
			string groupCaption = p.parentGroup == null ? "" : p.parentGroup.caption;

			var item = new GetNodeParamItem {
				id = string.Format("{0}:{1}", (int)type, id),
				text = (!string.IsNullOrEmpty(groupCaption) ? "(" + groupCaption + ") " : "") + p.caption,
				type = (int)type,
				name = id,
				conditions = p.getConditionEditor(),
				own = isOwn,
				count = 1,
				from = p
			};

			// EventInfo is checked first. Names starting with "Task" never get the bool or counter
			// group, and status-bit parameters get -1 unless they are EventInfo.
			if (p.onStatusesDefined == StatusesDefinedType.EventInfo)
				item.groupType = 0;
			else if (p.returnType == ReturnType.Bool && type == MRuleParameterType.Tabular && !p.name.StartsWith("Task"))
				item.groupType = 1;
			else if ((p.returnType == ReturnType.DoubleFuel || p.returnType == ReturnType.Duration || p.returnType == ReturnType.Mileage)
				&& type == MRuleParameterType.Tabular && !p.name.StartsWith("Task"))
				item.groupType = 2;
			else
				item.groupType = -1;

			// Without dynamic statuses the plain value editor is used and the switch is skipped.
			if (!p.hasDynamicStatuses)
			{
				item.source = p.getValueEditor();
				return item;
			}

			switch (p.onStatusesDefined)
			{
				case StatusesDefinedType.Route:
					{
						item = statusByRoute(node, item);
						break;
					}
				case StatusesDefinedType.Zone:
				case StatusesDefinedType.GeoFence:
				case StatusesDefinedType.Rule:
					{
						// Zones, geofences and rules are loaded as a tree of objects of the
						// matching element type and passed to the value editor.
						var statuses = settings.TreeObjectsEx<TreePropertiesItem>(urlFactory, null, AutoGRAPHMonitor.Extenders.ToElementType(p.onStatusesDefined), null, false);
						item.source = p.getValueEditor(statuses);
						break;
					}
				case StatusesDefinedType.Task:
					{
						item = statusByTask(node, item);
						break;
					}
				case StatusesDefinedType.StatusType:
					{
						item = statusByStatusType(node, item);
						break;
					}
				case StatusesDefinedType.EventInfo:
					{
						item.source = p.getValueEditor(settings.TreeGFFromSettings(node, id, urlFactory));
						break;
					}
				default:
					{
						item.source = p.getValueEditor();
						break;
					}
			}

			return item;
		}

		private GetNodeParamItem statusByRoute(GroupOrElementInfo node, GetNodeParamItem item)
		{
			// If no route settings with a list are found, source stays null and GetNodeParams
			// later drops the item. Otherwise it builds a combo box keyed by route GUID with one
			// shared route icon.
			var routesSettings = node.getSettings<RoutesSettings>(settings, prms => prms.RoutesList != null);

			if (routesSettings?.RoutesList != null)
				item.source = new MRuleEditor {
					id = (int)MRuleAdditionalColumnType.ComboBox,
					items = routesSettings.RoutesList.Select(r => new MRuleTargetEx(r.RouteGuid.ToString(), r.description.IndividualCaption, false, "") {
						data = new TreePropertiesItem(),
						imageUrl = urlFactory.StatusIcons + "Routes.png"
					}).ToArray()
				};

			return item;
		}

		private GetNodeParamItem statusByTask(GroupOrElementInfo node, GetNodeParamItem item)
		{
			// Works like statusByRoute for tasks, keyed by task GUID, with the trip icon passed as
			// a constructor argument.
			var tasksSettings = node.getSettings<TasksSettings>(settings, prms => prms.TasksList != null);

			if (tasksSettings?.TasksList != null)
				item.source = new MRuleEditor {
					id = (int)MRuleAdditionalColumnType.ComboBox,
					items = tasksSettings.TasksList.Select(r => new MRuleTargetEx(r.TaskGuid.ToString(), r.caption, false, urlFactory.StatusIcons + "Trips.png") {
						data = new TreePropertiesItem()
					}).ToArray()
				};

			return item;
		}

		private GetNodeParamItem statusByStatusType(GroupOrElementInfo node, GetNodeParamItem item)
		{
			// Uses the first ModCom settings of the current data handler module. Each status type
			// becomes a combo entry keyed by its id, with its own image.
			var statuses = settings.CurrentDataHandler.GetModuleSettings(SettingsType.ModCom, ElementType.Module, settings.CurrentDataHandler.GUID, true)
				.OfType<ModComSettings>().FirstOrDefault();

			if (statuses != null)
				item.source = new MRuleEditor {
					id = (int)MRuleAdditionalColumnType.ComboBox,
					items = statuses.types.Select(r => new MRuleTargetEx(r.id.ToString(), r.caption, false, r.image) {
						data = new TreePropertiesItem()
					}).ToArray()
				};

			return item;
		}
	}

	public class GetNodeParamItem
	{
		/// <summary>
		/// value in format ' paramType:paramName '
		/// </summary>
		public string id { get; set; }
		public string text { get; set; }
		public int type { get; set; }
		public string name { get; set; }
		public MRuleBase[] conditions { get; set; }
		public MRuleEditor source { get; set; }
		[JsonIgnore]
		public DevPrmInfo from;
		public bool own { get; set; }
		/// <summary>
		/// The number of collected nodes that carry this parameter, starting at 1.
		/// </summary>
		public int count { get; set; }
		public int groupType { get; set; }//-1 - inactive, 0 - event, 1 - bool, 2 - counter
	}
}
