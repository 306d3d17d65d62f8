using System;
using DBLayer;

namespace Map.Extensions.Models
{
    internal static class ReportScheduleExtenders
    {
        /// <summary>
        /// The next time (UTC) the schedule runs after now, at the time of day of SD: once at SD; daily every SValue
        /// days from SD; weekly every SValue weeks on the days of SDays (bit 0 Monday; none: SD's day); monthly on day
        /// SValue of each month (SD's day when not set, the month's last day when it has fewer). Null when it runs no
        /// more (a one-time run passed, or the next run falls after ED).
        /// </summary>
        public static DateTime? NextRun(this DBReportScheduleBase s, DateTime? utcNow = null)
        {
            var now = utcNow ?? DateTime.UtcNow;
            var sd = s.SD;
            var step = Math.Max(s.SValue, 1);
            DateTime? next = null;
            switch (s.SType)
            {
                case RScheduleType.OneTime:
                    next = sd > now ? sd : null;
                    break;
                case RScheduleType.Daily:
                    if (sd > now)
                        next = sd;
                    else
                    {
                        var periods = (long)Math.Floor((now - sd).TotalDays / step) + 1;
                        next = sd.AddDays(periods * step);
                    }
                    break;
                case RScheduleType.Weekly:
                    {
                        var mask = s.SDays != 0 ? s.SDays : 1 << (((int)sd.DayOfWeek + 6) % 7);
                        var weekStart = sd.Date.AddDays(-(((int)sd.DayOfWeek + 6) % 7));
                        var d = (sd > now ? sd : now.Date.Add(sd.TimeOfDay));
                        for (int i = 0; i < 7 * step + 7 && next == null; i++, d = d.AddDays(1))
                        {
                            var week = (int)Math.Floor((d.Date - weekStart).TotalDays / 7);
                            if (d >= sd && d > now && week % step == 0 && (mask & (1 << (((int)d.DayOfWeek + 6) % 7))) != 0)
                                next = d;
                        }
                    }
                    break;
                case RScheduleType.Monthly:
                    {
                        var day = s.SValue > 0 ? s.SValue : sd.Day;
                        var month = new DateTime((sd > now ? sd : now).Year, (sd > now ? sd : now).Month, 1, 0, 0, 0, sd.Kind);
                        for (int i = 0; i < 3 && next == null; i++, month = month.AddMonths(1))
                        {
                            var d = month.AddDays(Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)) - 1).Add(sd.TimeOfDay);
                            if (d >= sd && d > now)
                                next = d;
                        }
                    }
                    break;
            }
            return next != null && s.ED.HasValue && next > s.ED.Value ? null : next;
        }
    }
}
