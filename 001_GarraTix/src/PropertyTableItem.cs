using System;

namespace GarraTix
{
	/// <summary>
	/// A value of a property table and the period (UTC, open where null) it is valid in.
	/// </summary>
	public partial class PropertyTableItem : IComparable<PropertyTableItem>
	{
		// properties, not fields: the settings serializer (SharpSerializer) and CloneObject copy public properties only
		public DateTime? startDT { get; set; }
		public DateTime? endDT { get; set; }
		public object value { get; set; }
		public string comment { get; set; }

		public PropertyTableItem()
		{
		}

		public PropertyTableItem(DateTime? startDT, DateTime? endDT, object value)
		{
			this.startDT = startDT;
			this.endDT = endDT;
			this.value = value;
		}

		/// <summary>Items sort by their start (an item without a start first), as a table's sorted set of items needs.</summary>
		public int CompareTo(PropertyTableItem other)
		{
			return other == null ? 1 : Nullable.Compare(startDT, other.startDT);
		}

		public DateTime? LocalStartDt
		{
			get { return startDT?.ToLocalTime(); }
		}

		public DateTime? LocalEndDt
		{
			get { return endDT?.ToLocalTime(); }
		}

		/// <summary>The item's value is valid at the time (UTC).</summary>
		public bool IsValidAt(DateTime time)
		{
			return (!startDT.HasValue || startDT.Value <= time) && (!endDT.HasValue || time < endDT.Value);
		}

		/// <summary>The value of the last of the items that is valid at the time (UTC); null when none is.</summary>
		public static object GetCurrentValue(PropertyTableItem[] items, DateTime time)
		{
			if (items == null) return null;
			for (int i = items.Length - 1; i >= 0; i--)
				if (items[i] != null && items[i].IsValidAt(time))
					return items[i].value;
			return null;
		}

		/// <summary>
		/// The items whose value is a GUID and whose period meets the one from start to end, with their
		/// periods cut to it.
		/// </summary>
		public static PropertyTableItem[] GetCroppedItemsAsArrayOfGuid(PropertyTableItem[] items, DateTime start, DateTime end)
		{
			var result = new System.Collections.Generic.List<PropertyTableItem>();
			if (items == null) return result.ToArray();
			foreach (var item in items)
			{
				if (item == null || !(item.value is Guid)) continue;
				if (item.startDT.HasValue && item.startDT.Value > end) continue;
				if (item.endDT.HasValue && item.endDT.Value <= start) continue;
				DateTime? itemStart = !item.startDT.HasValue || item.startDT.Value < start ? start : item.startDT;
				DateTime? itemEnd = !item.endDT.HasValue || item.endDT.Value > end ? end : item.endDT;
				result.Add(new PropertyTableItem(itemStart, itemEnd, item.value) { comment = item.comment });
			}
			return result.ToArray();
		}
	}
}
