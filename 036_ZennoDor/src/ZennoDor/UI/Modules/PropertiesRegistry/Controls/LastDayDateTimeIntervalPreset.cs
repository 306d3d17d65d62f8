/*
 * Gives a rolling one-day window that ends at the local now in the given zone, with no rounding,
 * so each call returns a different window. DateTime arithmetic ignores daylight-saving shifts, and
 * the method always returns true.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class LastDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            startDateTime = endDateTime.AddDays(-1);
            return true;
        }
    }
}
