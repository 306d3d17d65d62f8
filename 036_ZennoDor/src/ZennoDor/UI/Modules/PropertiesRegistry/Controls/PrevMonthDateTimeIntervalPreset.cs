/*
 * Gives the previous calendar month: the end is FloorMonth of the local now in the given zone, and
 * the start is one month earlier. For the same instant, this end equals the start that
 * CurrMonthDateTimeIntervalPreset computes.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class PrevMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = currLocalDateTime.FloorMonth();
            startDateTime = endDateTime.AddMonths(-1);
            return true;
        }
    }
}
