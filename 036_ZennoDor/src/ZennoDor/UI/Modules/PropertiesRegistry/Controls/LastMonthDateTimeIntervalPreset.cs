/*
 * Gives a rolling window from one calendar month before the local now up to now. AddMonths clamps
 * the day, so a 31st becomes the 30th when the month before has 30 days.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class LastMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            startDateTime = endDateTime.AddMonths(-1);
            return true;
        }
    }
}
