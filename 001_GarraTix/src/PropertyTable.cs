using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A property whose value changes with time: a table of values, each valid from startDT to endDT.
	/// </summary>
	public class PropertyTable : ICloneable
	{
		public PropType type;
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
		}

		public void addEntry(PropertyTableItem entry)
		{
			entries.Add(entry);
		}

		public void removeEntry(PropertyTableItem entry)
		{
			entries.Remove(entry);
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
