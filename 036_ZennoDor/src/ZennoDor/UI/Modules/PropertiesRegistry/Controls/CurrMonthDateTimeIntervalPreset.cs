/*
 * Builds the current-month interval for the given time zone: UTC now is converted to local wall
 * time and passed through FloorMonth to get the start, the end is one calendar month after that
 * start, and the method always returns true.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class CurrMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            startDateTime = currLocalDateTime.FloorMonth();
            endDateTime = startDateTime.AddMonths(1);
            return true;
        }
    }
}
