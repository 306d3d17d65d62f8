/*
 * Gives a rolling one-year window ending at the local now in the given zone. AddYears clamps a
 * February 29 start to February 28 when the year before is not a leap year.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class LastYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            startDateTime = endDateTime.AddYears(-1);
            return true;
        }
    }
}
