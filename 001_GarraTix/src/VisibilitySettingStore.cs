using System.Collections.Generic;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// The items a viewer lists, with whether each is shown: a newly listed item takes the check it had last
	/// (remembered by name for up to the given number of names), and the list is kept in the viewer's settings.
	/// </summary>
	public class VisibilitySettingStore
	{
		private readonly int capacity;
		private readonly Dictionary<string, bool> checks = new Dictionary<string, bool>();
		private readonly Queue<string> order = new Queue<string>();
		private VisibilityInfo[] items;

		public VisibilitySettingStore(int capacity)
		{
			this.capacity = capacity;
		}

		/// <summary>Lists the items, each with the check remembered for its name.</summary>
		public void Merge(IEnumerable<VisibilityInfo> infos)
		{
			items = infos.ToArray();
			foreach (var info in items)
				if (info.name != null && checks.TryGetValue(info.name, out var check))
					info.check = check;
			Remember(items);
		}

		public VisibilityInfo[] GetVisibilitySettingStore()
		{
			if (items != null)
				Remember(items);
			return items;
		}

		public void SetVisibilitySettingStore(VisibilityInfo[] infos)
		{
			items = infos;
			if (infos != null)
				Remember(infos);
		}

		private void Remember(IEnumerable<VisibilityInfo> infos)
		{
			foreach (var info in infos.Where(i => i?.name != null))
			{
				if (!checks.ContainsKey(info.name))
				{
					order.Enqueue(info.name);
					if (order.Count > capacity)
						checks.Remove(order.Dequeue());
				}
				checks[info.name] = info.check;
			}
		}
	}
}
