using System;

namespace GarraTix
{
	/// <summary>
	/// A value of a property table and the period (UTC, open where null) it is valid in.
	/// </summary>
	public class PropertyTableItem
	{
		public DateTime? startDT;
		public DateTime? endDT;
		public object value;
		public string comment;

		public PropertyTableItem()
		{
		}

		public PropertyTableItem(DateTime? startDT, DateTime? endDT, object value)
		{
			this.startDT = startDT;
			this.endDT = endDT;
			this.value = value;
		}

		public DateTime? LocalStartDt
		{
			get { return startDT?.ToLocalTime(); }
		}

		public DateTime? LocalEndDt
		{
			get { return endDT?.ToLocalTime(); }
		}
	}
}
