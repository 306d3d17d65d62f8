/*
 * Holds one journal record as plain mutable properties: day, device identifier, severity and
 * count; setters store values without checks.
 */
using System;

namespace AutoGRAPHMonitor.UI
{
    public class SJournalItem
    {
        /// <summary>
        /// Kept as text, so no date parsing or validation happens here.
        /// </summary>
        private string _day;

        public string Day
        {
            get { return _day; }
            set { _day = value; }
        }

        private Guid _deviceID;

        public Guid DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        private int _severity;

        public int Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
    }
}
