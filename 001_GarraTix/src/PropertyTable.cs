using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// A property whose value changes with time: a table of values, each valid from startDT to endDT.
	/// </summary>
	public partial class PropertyTable : ICloneable
	{
		// properties, not fields (and Entries settable): the settings serializer and CloneObject copy public properties only
		public PropType type { get; set; }
		readonly List<PropertyTableItem> entries = new List<PropertyTableItem>();

		public PropertyTable()
		{
		}

		public PropertyTable(PropType type)
		{
			this.type = type;
		}

		public PropertyTableItem[] Entries
		{
			get { return entries.ToArray(); }
			set { entries.Clear(); if (value != null) entries.AddRange(value); }
		}

		public void addEntry(PropertyTableItem entry)
		{
			entries.Add(entry);
		}

		public void removeEntry(PropertyTableItem entry)
		{
			entries.Remove(entry);
		}

		/// <summary>
		/// The index of the entry in force at the given time (UTC): for Last, the last entry that
		/// starts at or before it (an entry without a start counts as started); 0 when none does.
		/// </summary>
		public int GetNearestEntryIndex(DateTime time, PositionType position)
		{
			int index = 0;
			for (int i = 0; i < entries.Count; i++)
				if (!entries[i].startDT.HasValue || entries[i].startDT.Value <= time)
					index = i;
			return index;
		}

		/// <summary>The entry in force now, or the first entry when none has started; null when empty.</summary>
		public PropertyTableItem GetPrevOrCurrentEntry()
		{
			return entries.Count == 0 ? null : entries[GetNearestEntryIndex(DateTime.UtcNow, PositionType.Last)];
		}

		/// <summary>The entries, under the name some callers use (the group editor sets them from a sorted set).</summary>
		public IEnumerable<PropertyTableItem> items
		{
			get { return Entries; }
			set { Entries = value?.ToArray(); }
		}

		/// <summary>The index of the last entry started at or before the time (an entry without a start counts as
		/// started); -1 when none has started or the table is empty (the web service's task and property reads).</summary>
		public int GetCurrentEntryIndex(DateTime time, PositionType position = PositionType.OnTime)
		{
			int index = -1;
			for (int i = 0; i < entries.Count; i++)
				if (!entries[i].startDT.HasValue || entries[i].startDT.Value <= time)
					index = i;
			return index;
		}

		/// <summary>The entry in force now; null when none has started.</summary>
		public PropertyTableItem GetCurrentEntry()
		{
			int i = GetCurrentEntryIndex(DateTime.UtcNow);
			return i < 0 ? null : entries[i];
		}

		/// <summary>The index of the entry in force now (of the first entry when none has started).</summary>
		public int PrevOrCurrentEntryIndex => GetNearestEntryIndex(DateTime.UtcNow, PositionType.Last);

		/// <summary>The value in force now (null when the table is empty).</summary>
		public object GetCurrentValue()
		{
			return GetPrevOrCurrentEntry()?.value;
		}

		public object Clone()
		{
			var copy = new PropertyTable(type);
			foreach (var entry in entries)
				copy.addEntry(new PropertyTableItem(entry.startDT, entry.endDT, entry.value));
			return copy;
		}
	}
}
