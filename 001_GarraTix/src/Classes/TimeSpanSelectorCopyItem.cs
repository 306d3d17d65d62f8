using System;

namespace GarraTix.Classes
{
    /// <summary>
    /// A period put on the clipboard by the period selectors (the desktop program's and the reports
    /// panel's): the mode as a number and, for a free period, its start and end.
    /// </summary>
    public class TimeSpanSelectorCopyItem
    {
        public int TimeSpanMode { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }

        public TimeSpanSelectorCopyItem()
        {
        }

        public TimeSpanSelectorCopyItem(int timeSpanMode, DateTime startDateTime, DateTime endDateTime)
        {
            TimeSpanMode = timeSpanMode;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
        }
    }
}
