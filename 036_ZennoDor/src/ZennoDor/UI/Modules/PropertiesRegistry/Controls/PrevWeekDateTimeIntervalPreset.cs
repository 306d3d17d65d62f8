/*
 * Gives the previous week: the end is GetStartOfWeek of the local now in the given zone, and the
 * start is seven days earlier. For the same instant and first day, this end matches the start that
 * CurrWeekDateTimeIntervalPreset computes.
 */
using System;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class PrevWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public PrevWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }
        public override bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            // Despite its name, currLocalDateTime already holds the week start, not the raw local
            // time.
            DateTime currLocalDateTime = GetStartOfWeek(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone));
            endDateTime = currLocalDateTime;
            startDateTime = endDateTime.AddDays(-7);
            return true;
        }
    }
}
