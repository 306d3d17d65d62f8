/*
 * Builds the editable and read-only models for the device grouping settings of one organization.
 * GroupEditModel's constructor gets counters, properties and saved groups from GroupingHelper, and
 * links each saved parameter name to a counter by name. Save runs the other way: it turns Items
 * back into GroupItem records in the device-level ModDevIndSettings and writes those settings
 * through the shell provider. Then, inside settings.InChange, it stores the settings scheme in the
 * organization row of DBStorage whose UID matches settings.UID. The view classes keep the matched
 * CarParameterItem rather than the display fields.
 */
using DBLayer;
using Shared;
using Tacho;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.ElementSelector;

namespace Map.Extensions.Builders
{
	public class GroupSaveModel
	{
		public int ID { get; set; }
		public GroupEditItem[] Items { get; set; }

		public void Save(DBStorage stg, IGlobalSettings settings)
		{
			var sets = settings.CurrentDeviceSelector.ShellProvider.GetMySettings(GarraTix.SettingsType.DevIndSettings, GarraTix.ElementType.Device, inheritType: GarraTix.InheritType.Override);
			// Only the first ModDevIndSettings entry in the fetched collection is changed. The
			// whole collection is then written back.
			var set = sets.OfType<ModDevIndSettings>().FirstOrDefault().ThrowIfNull("Can't find ElementSelector.ModDevIndSettings");
			// The group list is replaced as a whole, not merged. Each item needs a non-null
			// Params, and a UID that Guid.Parse accepts. Only parameter names are kept; captions
			// and car counts are dropped.
			set.groupsList = Items.Select(p => new GroupItem
			{
				GroupType = p.GroupType,
				caption = p.Name,
				GroupItemGuid = Guid.Parse(p.UID),
				ParamsList = p.Params.Select(c => c.Name).ToList()
			}).ToList();
			settings.CurrentDeviceSelector.ShellProvider.SetMySettings(sets, GarraTix.SettingsType.DevIndSettings, GarraTix.ElementType.Device);
			settings.InChange(() =>
			{
					var org = stg.Orgs.FirstOrDefault(p => p.UID == settings.UID).ThrowIfNull(Localizer.Common.CantFindOrg);

					// The scheme comes from the settings that were just changed, and it overwrites
					// the organization's ConfigStore before stg.Save persists it.
					org.ConfigStore = settings.SaveSchemeOnly(false).Scheme;
					stg.Save(org);
			});
		}
	}
	public class GroupEditModel : GroupSaveModel
	{
		public GroupEditParam[] Parms { get; set; }
		public GroupEditParam[] Props { get; set; }
		public GroupEditModel(int id, GroupingHelper groupingHelper)
		{
			ID = id;
			// Each key from GetParameters becomes one parameter. Its first counter supplies the
			// name and caption, and Cars is the number of counters under that key. Example:
			// "[Fuel]" with 5 entries and "Speed" with 3 give [Fuel] (Cars 5), then Speed (Cars
			// 3).
			Parms = groupingHelper.GetParameters(id).OrderByDescending(p => p.Value.Length).Select(p => new GroupEditParam(p.Value.First(), p.Value.Length)).ToArray();
			Props = groupingHelper.GetProperties(id).Select(p => new GroupEditParam(p)).ToArray();
			// This runs after Parms is filled, because the lookup reads it. A saved name with no
			// matching Parms entry gets a null parm, so its caption falls back to the raw name.
			Items = groupingHelper.GetSettings(id, c => Parms?.FirstOrDefault(f => f.Name == c)?.parm);
		}
	}
	public class GroupEditItem
	{
		public string UID { get; set; }
		public GroupEditParam[] Params { get; set; }
		public string Name { get; set; }
		public int GroupType { get; set; }

		public GroupEditItem()
		{
		}

		/// <summary>
		/// A null ParamsList gives an empty Params array, and null names are skipped. Caption uses
		/// the matched counter's description, or the name itself when there is no match or no
		/// description.
		/// </summary>
		internal GroupEditItem(GroupItem p, Func<string, CarParameterItem> getParamCaption = null)
		{
			UID = p.GroupItemGuid.ToString();
			Name = p.caption;
			GroupType = p.GroupType;
			Params = (from param in (p.ParamsList ?? new List<string>()).Where(c => c != null)
						 let parm = getParamCaption?.Invoke(param)
						 select new GroupEditParam { Name = param, Caption = parm?.description ?? param, parm = parm }).ToArray();
		}
	}
	public class GroupEditParam
	{
		public string Caption { get; set; }
		public string Name { get; set; }
		public int Cars { get; set; }
		public bool IsProperty { get; set; }
		/// <summary>
		/// Holds the counter matched by name, or null. JGroupViewItem reads it to build its Params.
		/// </summary>
		internal CarParameterItem parm;
		public GroupEditParam()
		{
		}
		/// <summary>
		/// Property-based entry: the property id serves as both name and caption. Cars is the
		/// number of devices that have the property.
		/// </summary>
		internal GroupEditParam(JCarPropItem p)
		{
			Caption = p.id;
			Cars = p.count;
			Name = p.id;
			IsProperty = true;
		}
		internal GroupEditParam(CarParameterItem from, int cars)
		{
			// The name format matches the keys built by GroupingHelper.GetParameters, so saved
			// names can be matched: Alias "Fuel" gives "[Fuel]", and an empty alias gives the
			// plain Name.
			Name = string.IsNullOrEmpty(from.Alias) ? from.Name : "[" + from.Alias + "]";
			Caption = from.description;
			Cars = cars;
		}
	}
	public class JGroupingViewParam : GroupEditParam
	{
		public CarParameterItem Parm { get; set; }
		public JGroupingViewParam()
		{
		}
		internal JGroupingViewParam(CarParameterItem p, int cars) : base(p, cars)
		{
			Parm = p;
		}
	}
	public class JGroupViewItem
	{
		public string UID { get; set; }
		public CarParameterItem[] Params { get; set; }
		public string Name { get; set; }
		public int GroupType { get; set; }

		public JGroupViewItem()
		{
		}

		internal JGroupViewItem(GroupEditItem p)
		{
			Name = p.Name;
			GroupType = p.GroupType;
			UID = p.UID;
			// Parameters that did not match a counter are left out, so Params can be shorter than
			// the saved list, or empty.
			Params = p.Params.Where(c => c.parm != null).Select(c => c.parm).ToArray();
		}
	}
}
