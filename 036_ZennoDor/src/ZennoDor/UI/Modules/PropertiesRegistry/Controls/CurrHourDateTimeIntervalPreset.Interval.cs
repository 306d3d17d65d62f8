using System;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class CurrHourDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The whole current hour: at 14:37 the range is 14:00 to 15:00.
            startDateTime = currLocalDateTime.Floor(TimeSpan.FromHours(1));
            endDateTime = startDateTime.AddHours(1);
            return true;
        }
    }
}
