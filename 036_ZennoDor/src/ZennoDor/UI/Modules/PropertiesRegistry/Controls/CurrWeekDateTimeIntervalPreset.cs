/*
 * Builds the current-week interval: UTC now is converted to local time in the given zone,
 * GetStartOfWeek gives the start, and the end is seven days later. The first day of the week is
 * fixed when the preset is constructed, and the method always returns true.
 */
using System;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class CurrWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public CurrWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }
        public override bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime currLocalDateTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            startDateTime = GetStartOfWeek(currLocalDateTime);
            endDateTime = startDateTime.AddDays(7);
            return true;
        }
    }
}
