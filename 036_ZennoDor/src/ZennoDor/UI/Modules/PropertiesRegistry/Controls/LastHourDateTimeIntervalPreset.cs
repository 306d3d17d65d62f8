/*
 * Gives a rolling window from one hour before the local now in the given zone up to now, with no
 * rounding. DateTime arithmetic ignores daylight-saving shifts, so the span is one wall-clock
 * hour.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            startDateTime = endDateTime.AddHours(-1);
            return true;
        }
    }
}
