/*
 * Gives the previous whole hour. Floor with a one-hour step turns the local now in the given zone
 * into the end, and the start is one hour before that end. The method always returns true.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using BrariNo;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class PrevHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now.Floor(TimeSpan.FromHours(1));
            startDateTime = endDateTime.AddHours(-1);
            return true;
        }
    }
}
