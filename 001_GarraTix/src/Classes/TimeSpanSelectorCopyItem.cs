using System;

namespace GarraTix.Classes
{
	/// <summary>
	/// The time span selector's period as it goes through the clipboard: the mode of its list and, for a period of
	/// its own (mode 0), the bounds.
	/// </summary>
	public class TimeSpanSelectorCopyItem
	{
		public TimeSpanSelectorCopyItem()
		{
		}

		public TimeSpanSelectorCopyItem(int timeSpanMode, DateTime startDateTime, DateTime endDateTime)
		{
			TimeSpanMode = timeSpanMode;
			StartDateTime = startDateTime;
			EndDateTime = endDateTime;
		}

		public int TimeSpanMode { get; set; }

		public DateTime StartDateTime { get; set; }

		public DateTime EndDateTime { get; set; }
	}
}
