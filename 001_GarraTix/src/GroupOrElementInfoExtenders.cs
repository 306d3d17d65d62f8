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
		public static IEnumerable<GroupOrElementInfo> Flatten(this GroupOrElementInfo node, Func<GroupOrElementInfo, bool> filter)
		{
			return node.ToList().Where(n => n.Type == GroupNodeType.Element && (filter == null || filter(n)));
		}
	}
}
