using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;

namespace AutoGRAPHMonitor
{
	public static class ListViewExtenders
	{
		/// <summary>
		/// Lists the items of each kind under a group of that name: an item shows its text and keeps
		/// its value (what is put in a message) as its tag.
		/// </summary>
		public static void AddActionLookupItem(this ListView list, Dictionary<string, LookUpEditItem[]> lookupItems)
		{
			if (lookupItems == null)
				return;
			list.BeginUpdate();
			foreach (var kind in lookupItems)
			{
				var group = new ListViewGroup(kind.Key, kind.Key);
				list.Groups.Add(group);
				foreach (var item in kind.Value ?? new LookUpEditItem[0])
					list.Items.Add(new ListViewItem(item.Display, group) { Tag = item.Value });
			}
			list.EndUpdate();
		}
	}
}
