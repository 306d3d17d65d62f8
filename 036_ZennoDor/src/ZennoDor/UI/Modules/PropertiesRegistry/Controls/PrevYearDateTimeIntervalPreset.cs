/*
 * Gives the previous calendar year: the end is FloorYear of the local now in the given zone, and
 * the start is one year earlier. For the same instant, this end equals the start that
 * CurrYearDateTimeIntervalPreset computes.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class PrevYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = currLocalDateTime.FloorYear();
            startDateTime = endDateTime.AddYears(-1);
            return true;
        }
    }
}
