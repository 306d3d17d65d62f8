using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using GarraTix;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Builders
{
	/// <summary>
	/// The base of the object list builders (drivers, geofences, implements): an organisation's groups and elements of one
	/// kind under the group idg (the top of the tree when idg is negative) as tree nodes, and the search by name. The
	/// builders check the user's rights; the settings container is the program's (GlobalSettings.Container).
	/// </summary>
	public abstract class ItemListBuilderBase
	{
		protected readonly DBStorage stg;
		protected readonly IUrlFactory urlFactory;
		protected readonly IVirtualPropBuilder propertyVirtualBuilder;
		protected readonly IUserInfo currentUser;
		protected readonly int idc;
		protected readonly int idg;
		protected readonly ILogger logger = LogManager.GetCurrentClassLogger();
		protected readonly IGlobalSettingsContainer settingsContainer = ZennoDor.Classes.GlobalSettings.Container.Resolve<IGlobalSettingsContainer>();

		protected ItemListBuilderBase(DBStorage stg, IUrlFactory urlFactory, IVirtualPropBuilder propertyVirtualBuilder, IUserInfo currentUser, int idc, int idg)
		{
			this.stg = stg;
			this.urlFactory = urlFactory;
			this.propertyVirtualBuilder = propertyVirtualBuilder;
			this.currentUser = currentUser;
			this.idc = idc;
			this.idg = idg;
		}

		public abstract JNodeEx[] Groups(string searchValue = null);

		public abstract JNodeEx[] Items(PropColumnItem[] props, string searchValue = null);

		/// <summary>
		/// The groups directly under idg, by name, each with the number of elements in its branch; with a search text only
		/// those that hold a match.
		/// </summary>
		protected JNodeEx[] getGroups<T>(Guid orgUID, ElementType elementType, string searchValue) where T : BaseOrganizationItem
		{
			var settings = settingsContainer.Get(orgUID);
			var groups = stg.Set<T>().Where(p => p.IDC == idc && p.Type == GroupNodeType.Group && (idg < 0 && p.IDG == null || p.IDG == idg)).Convert();
			if (!string.IsNullOrEmpty(searchValue))
			{
				var found = new HashSet<int>(findItems<T>(searchValue, true, 0, null, true).ToPelriMex());
				groups = groups.Where(p => found.Contains(p.ID)).ToArray();
			}
			var childCount = settings.HierarchyElementCount(stg, elementType, groups.ToPelriMex());
			return groups.OrderBy(p => p.Name)
				.Select(p => new JNodeEx(p, "", new Dictionary<string, string>()) { ChildCount = childCount.TryGetValue(p.ID, out var cnt) ? cnt : 0 })
				.ToArray();
		}

		/// <summary>
		/// The elements directly under idg (with a search text, those that match anywhere in the organisation), by name,
		/// with their image and the values of the requested properties.
		/// </summary>
		protected JNodeEx[] getItems<T>(Guid orgUID, ElementType elementType, PropColumnItem[] props, string searchValue) where T : BaseOrganizationItem
		{
			var settings = settingsContainer.Get(orgUID);
			var objects = !string.IsNullOrEmpty(searchValue)
				? findItems<T>(searchValue, false, 0, null, true)
				: stg.Set<T>().Where(p => p.IDC == idc && p.Type == GroupNodeType.Element && (idg < 0 && p.IDG == null || p.IDG == idg)).Convert();
			var natural = propertyVirtualBuilder.SplitProps(props).Natural;
			var uids = objects.ToUIDs();
			var propValues = stg.GetProperties(settings.ID, uids, natural).CombineWith(elementType, settings, uids, natural).AsStrings(settings);
			return objects.OrderBy(p => p.Name)
				.Select(p => new JNodeEx(p, image(settings, elementType, p.UID), propValues))
				.ToArray();
		}

		/// <summary>
		/// The elements whose name holds the text (case aside when ignoreCase), from the given objects or else the
		/// organisation's; withGroups adds the groups above each match (those found among the same objects); at most
		/// maxCount elements, 0 for all.
		/// </summary>
		protected SimpleObjectItem[] findItems<T>(string searchValue, bool withGroups, int maxCount, SimpleObjectItem[] objects, bool ignoreCase) where T : BaseOrganizationItem
		{
			var all = objects ?? stg.Set<T>().Where(p => p.IDC == idc).Convert();
			var comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
			var found = all.Where(p => p.Type == GroupNodeType.Element && (p.Name ?? "").IndexOf(searchValue, comparison) >= 0);
			if (maxCount > 0)
				found = found.Take(maxCount);
			var result = found.ToList();
			if (withGroups)
			{
				var groups = all.Where(p => p.Type == GroupNodeType.Group).GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First());
				var added = new HashSet<int>();
				foreach (var item in result.ToArray())
					for (var parent = item.IDG; parent.HasValue && groups.TryGetValue(parent.Value, out var group) && added.Add(group.ID); parent = group.IDG)
						result.Add(group);
			}
			return result.ToArray();
		}

		private static string image(IGlobalSettings settings, ElementType elementType, Guid uid)
		{
			var mip = settings.GetImage(elementType, uid);
			return elementType == ElementType.Driver ? mip.DriverImage()
				: elementType == ElementType.Implement ? mip.ImplementImage()
				: elementType == ElementType.Task ? mip.TaskImage()
				: mip.GeoImage(100);
		}
	}
}
