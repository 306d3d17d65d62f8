using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The dated values of a property: each entry holds a value for the period from its start to its end.
	/// </summary>
	public class PropertyTable
	{
		public PropType type;
		public List<PropertyTableItem> items = new List<PropertyTableItem>();

		public PropertyTable()
		{
		}

		public PropertyTable(PropType type)
		{
			this.type = type;
		}

		public IEnumerable<PropertyTableItem> Entries
		{
			get { return items; }
		}

		public void addEntry(PropertyTableItem item)
		{
			items.Add(item);
		}

		public void removeEntry(PropertyTableItem item)
		{
			items.Remove(item);
		}
	}
}
