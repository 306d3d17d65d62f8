/*
 * Supplies the orderings used to sort vehicle nodes. The factory returns a name, serial or
 * property comparer for the requested SortType and throws NotSupportedException for any other.
 * Serial order compares IDDEV first and falls back to the name comparison, which breaks ties by
 * the VehicleRegNumber property. Only the property comparer uses sortBy.
 */
using System;
using System.Collections.Generic;
using GarraTix.Classes;
using DBLayer;


namespace Map.Extensions.Models
{
	public static class JCarComparerFactory
	{
		public static IComparer<JCarNode> GetComparer(SortType sortType, string sortBy)
		{
			switch (sortType)
			{
				case SortType.Name:
					return new JCarNameComparer();
				case SortType.Serial:
					return new JCarSerialComparer();
				case SortType.Property:
					return new JCarPropertyComparer(sortBy);
			}
			throw new NotSupportedException("SortType not supported: " + sortType);
		}
	}

	class JCarNameComparer : IComparer<JCarNode>
	{
		public virtual int Compare(JCarNode x, JCarNode y)
		{
			var retVal = String.Compare(x.Item.Name, y.Item.Name, true);
			if (retVal != 0)
				return retVal;
			// Unless both nodes have a property dictionary there is no registration number to
			// compare, so equal names count as equal.
			if (x.PropsDictionary == null || y.PropsDictionary == null)
				return 0;
			var v1 = x.PropsDictionary.TryGetValue("VehicleRegNumber", out var res1) ? res1 : "";
			var v2 = y.PropsDictionary.TryGetValue("VehicleRegNumber", out var res2) ? res2 : "";
			return String.Compare(v1, v2, true);
		}
	}
	class JCarSerialComparer : JCarNameComparer
	{
		public override int Compare(JCarNode x, JCarNode y)
		{
			if (x.Item.IDDEV == y.Item.IDDEV)
				return base.Compare(x, y);
			return x.Item.IDDEV < y.Item.IDDEV ? -1 : 1;
		}
	}
	class JCarPropertyComparer : IComparer<JCarNode>
	{
		readonly string propertyName;

		internal JCarPropertyComparer(string propertyName)
		{
			this.propertyName = propertyName;
		}
		public int Compare(JCarNode x, JCarNode y)
		{
			// If either node has no dictionary, the pair counts as equal even when the names
			// differ.
			if(x.PropsDictionary == null || y.PropsDictionary == null)
				return 0;
			var same = x.PropsDictionary.TryGetValue(this.propertyName, out var res1);
			var same2 = y.PropsDictionary.TryGetValue(this.propertyName, out var res2);
			if (same && same2)
			{
				var compare1 = String.Compare(res1, res2, true);
				if (compare1 != 0)
					return compare1;
			}

			// A node holding the property sorts before one lacking it. When both lack it, or both
			// values match ignoring case, the name decides.
			if (!same && same2)
				return 1;
			if (same && !same2)
				return -1;

			return String.Compare(x.Item.Name, y.Item.Name, true);
		}
	}
}
