using System;

namespace GarraTix
{
	/// <summary>
	/// One value of a property table, for the period from startDT to endDT (null: open).
	/// </summary>
	public class PropertyTableItem
	{
		public DateTime? startDT;
		public DateTime? endDT;
		public object value;

		public PropertyTableItem()
		{
		}

		public PropertyTableItem(DateTime? startDT, DateTime? endDT, object value)
		{
			this.startDT = startDT;
			this.endDT = endDT;
			this.value = value;
		}

		/// <summary>The start in local time.</summary>
		public DateTime? LocalStartDt
		{
			get { return startDT?.ToLocalTime(); }
		}

		/// <summary>The end in local time.</summary>
		public DateTime? LocalEndDt
		{
			get { return endDT?.ToLocalTime(); }
		}
	}
}
