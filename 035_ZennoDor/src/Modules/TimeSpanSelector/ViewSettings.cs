/*
 * Stores a time span mode and a start and end date-time in plain backing fields, with the mode
 * defaulting to SinceWeekStarting.
 */
using GarraTix;
using System;
using System.Drawing;

namespace ZennoDor.Modules.TimeSpanSelector
{
    public sealed class ViewSettings : IAutoGRAPHSettings
    {
        /// <summary>
        /// Both members return null on every call.
        /// </summary>
        public string[] Descriptions { get { return null; } }
        public Image Image { get { return null; } }

        public ViewSettings()
        {
            // Start and end are not set here, so they stay at DateTime.MinValue until assigned.
            mode = TimeSpanMode.SinceWeekStarting;
        }

        private TimeSpanMode modeValue;
        public TimeSpanMode mode
        {
            get { return modeValue; }
            set { modeValue = value; }
        }

        /// <summary>
        /// The setters accept any value, without checking the start against the end.
        /// </summary>
        private DateTime startDateTimeValue;
        public DateTime startDateTime
        {
            get { return startDateTimeValue; }
            set { startDateTimeValue = value; }
        }

        private DateTime endDateTimeValue;
        public DateTime endDateTime
        {
            get { return endDateTimeValue; }
            set { endDateTimeValue = value; }
        }
    }
}
