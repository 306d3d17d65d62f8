using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraTix
{
	public static class GroupOrElementInfoExtenders
	{
		/// <summary>
		/// The elements (not groups) at and under the node that pass the filter (all when it is null).
		/// </summary>
		public static IEnumerable<GroupOrElementInfo> Flatten(this GroupOrElementInfo node, Func<GroupOrElementInfo, bool> filter = null)
		{
			return node.ToList().Where(n => n.Type == GroupNodeType.Element && (filter == null || filter(n)));
		}

		/// <summary>
		/// Gives each node of a flat list (whose Parent links are set) the array of its children in the list, in list order.
		/// </summary>
		public static void FillChildrens(this IEnumerable<GroupOrElementInfo> nodes)
		{
			var children = nodes.Where(n => n.Parent != null).ToLookup(n => n.Parent);
			foreach (var node in nodes)
				node.Children = children[node].ToArray();
		}

		/// <summary>
		/// Adds the nodes under the node (not the node itself) to the list.
		/// </summary>
		public static void FillDescendants(this GroupOrElementInfo node, List<GroupOrElementInfo> descendants)
		{
			if (node.Children == null)
				return;
			foreach (var child in node.Children)
			{
				descendants.Add(child);
				child.FillDescendants(descendants);
			}
		}

		/// <summary>
		/// The nodes by their id.
		/// </summary>
		public static Dictionary<Guid, GroupOrElementInfo> ToGuidDictionary(this IEnumerable<GroupOrElementInfo> nodes)
		{
			return nodes.ToDictionary(n => n.GUID);
		}
	}
}
