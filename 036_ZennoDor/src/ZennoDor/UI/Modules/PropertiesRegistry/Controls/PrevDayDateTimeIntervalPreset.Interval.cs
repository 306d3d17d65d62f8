using System;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class PrevDayDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The whole previous day: from yesterday's midnight to today's.
            endDateTime = currLocalDateTime.Date;
            startDateTime = endDateTime.AddDays(-1);
            return true;
        }
    }
}
