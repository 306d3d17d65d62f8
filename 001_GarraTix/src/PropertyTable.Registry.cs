using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraTix
{
	public partial class PropertyTable
	{
		/// <summary>Replaces the entries with the given ones (the registry's table form saves its rows so).</summary>
		public void setEntries(IEnumerable<PropertyTableItem> items)
		{
			Entries = items?.ToArray();
		}

		/// <summary>Removes every entry.</summary>
		public void removeAllEntries()
		{
			Entries = null;
		}

		/// <summary>The earliest start (UTC) of the entries; null without entries or when none has a start.</summary>
		public DateTime? GetDateTimeFrom()
		{
			return Entries.Where(e => e.startDT.HasValue).Select(e => e.startDT).Min();
		}

		/// <summary>The latest end (UTC) of the entries; null without entries or when none has an end.</summary>
		public DateTime? GetDateTimeTo()
		{
			return Entries.Where(e => e.endDT.HasValue).Select(e => e.endDT).Max();
		}
	}
}
