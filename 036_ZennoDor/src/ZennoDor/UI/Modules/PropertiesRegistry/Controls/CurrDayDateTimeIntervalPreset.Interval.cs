using System;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class CurrDayDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The whole current day: from its midnight to the next.
            startDateTime = currLocalDateTime.Date;
            endDateTime = startDateTime.AddDays(1);
            return true;
        }
    }
}
