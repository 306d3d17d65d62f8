using System;

namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// A moment given in this machine's time (or UTC, by its Kind) told in the clock time of a zone.
    /// </summary>
    internal static class DateTimeExtenders
    {
        public static DateTime ApplyTimeZone(this DateTime dateTime, TimeZoneInfo timeZone)
        {
            return timeZone == null ? dateTime : TimeZoneInfo.ConvertTime(dateTime, timeZone);
        }
    }
}
