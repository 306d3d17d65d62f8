/*
 * Gathers the data one organization needs for grouping: the saved group definitions, the counters
 * on its devices, and its device properties of allowed types. Each method first resolves the
 * organization through currentUser.AllowedOrg with the OtherSettingsUISave right, then loads its
 * settings from settingsContainer by UID. GetSettings and GetParameters return empty results when
 * that call yields null; GetProperties passes true as the last argument and does not check for
 * null. GetViewList joins GetParameters and GetSettings, and keeps only groups that resolve to at
 * least one counter.
 */
using DBLayer;
using DBLayer.Interfaces;
using Tacho;
using System;
using System.Collections.Generic;
using ZennoDor;
using ZennoDor.Modules.ElementSelector;
using System.Linq;
using AutoGRAPH.Extensions;
using GarraTix;

namespace Map.Extensions.Builders
{
	public class GroupingHelper
	{
		private readonly IUserInfo currentUser;
		private readonly IGlobalSettingsContainer settingsContainer;

		/// <summary>
		/// Property types not in this set, such as Integer, File and Image, are never offered for
		/// grouping.
		/// </summary>
		private static readonly HashSet<PropType> allowedGroupingProps = new HashSet<PropType> { PropType.Unknown, PropType.String, PropType.Bool, PropType.Double, PropType.DateTime, PropType.Time, PropType.Phone, PropType.Color, PropType.Combo, PropType.Address };

		public GroupingHelper(IGlobalSettingsContainer settingsContainer, IUserInfo currentUser)
		{
			this.currentUser = currentUser;
			this.settingsContainer = settingsContainer;
		}

		public GroupEditItem[] GetSettings(int idorg, Func<string, CarParameterItem> getParamCaption = null)
		{
			var org = currentUser.AllowedOrg(RoleRights.OtherSettingsUISave, idorg, false);
			if (org == null)
				return new GroupEditItem[0];
			var settings = settingsContainer.Get(org.UID);
			var settingsSelector = settings.CurrentDeviceSelector.ShellProvider.GetMySettings(SettingsType.DevIndSettings, ElementType.Device, inheritType: InheritType.Override).OfType<ModDevIndSettings>().FirstOrDefault();
			// Without a ModDevIndSettings entry there are no saved groups, so an empty array is
			// returned.
			if (settingsSelector == null)
				return new GroupEditItem[0];
			// A null groupsList is treated as empty, and null entries are skipped.
			return
			 (from param in (settingsSelector.groupsList ?? new List<GroupItem>()).Where(p => p != null)
				  select new GroupEditItem(param, getParamCaption))
				  .ToArray();
		}

		public Dictionary<string, CarParameterItem[]> GetParameters(int idorg)
		{
			var org = currentUser.AllowedOrg(RoleRights.OtherSettingsUISave, idorg, false);
			if (org == null)
				return new Dictionary<string, CarParameterItem[]>();
			var settings = settingsContainer.Get(org.UID);
			// Counters are requested only for nodes of type Device, not for other node types in
			// the tree.
			var params0 = settings.GetCarParams((from p in settings.Devices.Nodes
														where p.Type == GroupNodeType.Device
														select p.GUID
														).ToArray());
			var paramsByCaption = new Dictionary<string, List<(CarParameters, CarParameterItem)>>();
			// A counter qualifies only if it has on-statuses or off-statuses, or returns a numeric
			// value. All other counters cannot be used for grouping.
			foreach (var param in params0)
				foreach (var counter in (param.Final)
					.Where(c => (c.statuses?.Length ?? 0) != 0 ||
								(c.statusoff?.Length ?? 0) != 0 ||
								c.returntype == ReturnType.Numeric))
				{
					// Counters with the same caption on different devices share one key. Example:
					// two devices that each have a counter aliased "Fuel" put two entries under
					// "[Fuel]".
					var caption = string.IsNullOrEmpty(counter.Alias) ? counter.Name : "[" + counter.Alias + "]";
					if (!paramsByCaption.TryGetValue(caption, out List<(CarParameters, CarParameterItem)> parms))
						paramsByCaption.Add(caption, parms = new List<(CarParameters, CarParameterItem)>());
					parms.Add((param, counter));
				}
			// The device half of each pair is dropped. Entries stay in device order, so callers
			// that take First() get the counter from the first device listed.
			return paramsByCaption.ToDictionary(p => p.Key, p => (p.Value).Select(c => c.Item2).ToArray());
		}

		public JCarPropItem[] GetProperties(int id)
		{
			var org = currentUser.AllowedOrg(RoleRights.OtherSettingsUISave, id, true);
			var settings = settingsContainer.Get(org.UID);
			// Maps each device GUID to the names of its allowed-type properties. A null result
			// from GetPropTypes becomes an empty array.
			var props = settings.Devices.ElementGuids.ToDictionary(p => p.Key, p =>
				 settings.GetPropTypes(ElementType.Device, p.Key, ElementType.Unknown, true)?.Where(pt => allowedGroupingProps.Contains(pt.Value))
				.Select(pt => pt.Key).ToArray() ?? new string[0]);
			// Grouping removes duplicate names. The count is how many devices list that name; for
			// example, "Color" on 2 of 3 devices gives count 2. Results are sorted by id.
			return props.SelectMany(p => p.Value).GroupBy(p => p, p => p)
				.Select(p => new JCarPropItem { id = p.Key, count = props.Count(qq => qq.Value.Contains(p.Key)) })
				.OrderBy(p => p.id)
				.ToArray();
		}

		public JGroupViewItem[] GetViewList(int idorg)
		{
			var d = GetParameters(idorg);
			// Built the same way as GroupEditModel's Parms, but each entry keeps its
			// CarParameterItem in Parm.
			var parms = d.OrderByDescending(p => p.Value.Length).Select(p => new JGroupingViewParam(p.Value.First(), p.Value.Length)).ToArray();
			// Groups whose saved names match no counter end up with empty Params and are removed.
			return GetSettings(idorg, c => parms?.FirstOrDefault(f => f.Name == c)?.Parm).Select(p => new JGroupViewItem(p)).Where(p => p.Params.Length > 0).ToArray();
		}
	}
}
