using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using GarraTix;
using DBLayer;
using Map.Extensions.Models;

namespace Map.Extensions.Builders
{
	/// <summary>
	/// Builds the group and vehicle tree of one organisation from rows loaded once in the
	/// constructor.
	/// </summary>
	public class TreeItemsBuilder<T> where T : BaseOrganizationItem, new()
	{
		private readonly Func<SimpleObjectItem, string> getImage;
		private readonly TreeItemConverter getData;

		private readonly Dictionary<int, SimpleObjectItem[]> itemsByParent;
		// notes: every element is unique
		private readonly Dictionary<int, SimpleObjectItem> items;
		private readonly System.Collections.Generic.IComparer<JTreeItem> elementComparer;

		public TreeItemsBuilder(DBStorage stg, int idorg, Func<SimpleObjectItem, string> getImage, TreeItemConverter getData = null, System.Collections.Generic.IComparer<JTreeItem> elementComparer = null)
		{
			this.getImage = getImage;
			this.getData = getData;
			// Without a comparer, siblings follow the user's hierarchical order.
			this.elementComparer = elementComparer ?? JTreeItemFactory.GetComparer(SortType.ByUserOrderHierarchical);

			// import objects map by identifier
			// all items - both cars and groups
			items = stg.Set<T>()
				.Where(p => p.IDC == idorg).Convert()
				.ToDictionary(p => p.ID);
			// all items grouped by 'parent' field
			itemsByParent = items.Values.GroupBy(p => p.IDG.GetValueOrDefault()).ToDictionary(p => p.Key, p => p.ToArray());
		}

		public JTreeItem[] Build(bool onlyGroups = false, RestrictionObjects userRestrictions = null)
		{
			return build(null, onlyGroups, userRestrictions);
		}

		/// <param name="nodeId">ID of root node. If not defined then object/group with zero parent will be used</param>
		/// <param name="onlyGroups">true - return only groups, false - return groups and cars</param>
		/// <param name="userRestrictions">user restrictions to filter allowed cars</param>
		private JTreeItem[] build(int? nodeId, bool onlyGroups, RestrictionObjects userRestrictions)
		{
			List<JTreeItem> items = new List<JTreeItem>();
			// With no node id, the first item under parent 0 is the root; any other top-level
			// items are not reached.
			var jitem = nodeId.HasValue ? this.items.TryGetValue(nodeId.Value, out var t) ? t : null : (this.itemsByParent.TryGetValue(0, out var tt) ? tt.FirstOrDefault() : null);
			if (jitem == null) return new JTreeItem[0];
			else if (onlyGroups && jitem.Type == GroupNodeType.Group || !onlyGroups)
				items.Add(new JTreeItem(jitem.ID, jitem.Name, jitem.Type == GroupNodeType.Group, jitem.Type == GroupNodeType.Group ? null : getImage(jitem)) { parentId = jitem.IDG, data = getData?.Invoke(jitem) });

			if (!this.itemsByParent.TryGetValue(jitem.ID, out var subItems))
				return items.ToArray();

			foreach (var subItem in subItems)
				if (subItem.Type != GroupNodeType.Element || userRestrictions == null || userRestrictions.IsVisible(subItem.ID))
				{
					var subJitems = build(subItem.ID, onlyGroups, userRestrictions);
					// this block prevents adding empty group nodes and also empty child groups when cars are listed
					if (userRestrictions != null && !onlyGroups)
						if (!subJitems.Any(c => !c.grp))
							continue;
					items.AddRange(subJitems);
				}

			// Groups come before cars, then the comparer orders each part.
			return items.OrderBy(p => !p.grp).ThenBy(p => p, elementComparer).ToArray();
		}
	}
}
