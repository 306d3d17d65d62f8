/*
 * Gives a rolling seven-day window ending at the local now in the given zone. Unlike the week
 * presets built on the shared base, it takes no first day of the week and does no rounding.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class LastWeekDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            startDateTime = endDateTime.AddDays(-7);
            return true;
        }
    }
}
