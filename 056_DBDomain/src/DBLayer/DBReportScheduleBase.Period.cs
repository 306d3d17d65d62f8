using System;

namespace DBLayer
{
    public abstract partial class DBReportScheduleBase
    {
        /// <summary>
        /// The data period a run at utcNow reports on (UTC; the schedule's day, week, month and decade in its own time,
        /// UTCOffset hours from UTC): since the start of the current hour/day/week (Monday)/month/decade (the 1st, 11th,
        /// 21st) until now; the last hour/day/week/month until now; the previous whole hour/day/week/month/decade;
        /// user defined: from the start of the day DataPeriodFrom days back to the end of the day DataPeriodTo days back.
        /// A closed period ends one second before the next one starts. Value names it as report files do
        /// ("dd.MM.yyyy - dd.MM.yyyy", local dates).
        /// </summary>
        public GetPeriodResult GetPeriod(DateTime? utcNow = null)
        {
            var offset = TimeSpan.FromHours(UTCOffset);
            var now = (utcNow ?? DateTime.UtcNow).Add(offset);
            var hour = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
            var day = now.Date;
            var week = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            var month = new DateTime(now.Year, now.Month, 1);
            var decade = month.AddDays(Math.Min((now.Day - 1) / 10, 2) * 10);
            var prevDecade = decade.Day > 1 ? decade.AddDays(-10) : month.AddMonths(-1).AddDays(20);
            DateTime sd, ed;
            switch (DataPeriod)
            {
                case RPeriodType.SinceStartHour: sd = hour; ed = now; break;
                case RPeriodType.SinceStartDay: sd = day; ed = now; break;
                case RPeriodType.SinceStartWeek: sd = week; ed = now; break;
                case RPeriodType.SinceStartMonth: sd = month; ed = now; break;
                case RPeriodType.SinceStartDecade: sd = decade; ed = now; break;
                case RPeriodType.LastHour: sd = now.AddHours(-1); ed = now; break;
                case RPeriodType.LastDay: sd = now.AddDays(-1); ed = now; break;
                case RPeriodType.LastWeek: sd = now.AddDays(-7); ed = now; break;
                case RPeriodType.LastMonth: sd = now.AddMonths(-1); ed = now; break;
                case RPeriodType.PrevHour: sd = hour.AddHours(-1); ed = hour.AddSeconds(-1); break;
                case RPeriodType.PrevDay: sd = day.AddDays(-1); ed = day.AddSeconds(-1); break;
                case RPeriodType.PrevWeek: sd = week.AddDays(-7); ed = week.AddSeconds(-1); break;
                case RPeriodType.PrevMonth: sd = month.AddMonths(-1); ed = month.AddSeconds(-1); break;
                case RPeriodType.PrevDecade: sd = prevDecade; ed = decade.AddSeconds(-1); break;
                default: sd = day.AddDays(-DataPeriodFrom); ed = day.AddDays(1 - DataPeriodTo).AddSeconds(-1); break;
            }
            return new GetPeriodResult
            {
                SD = DateTime.SpecifyKind(sd.Subtract(offset), DateTimeKind.Utc),
                ED = DateTime.SpecifyKind(ed.Subtract(offset), DateTimeKind.Utc),
                Value = $"{sd:dd.MM.yyyy} - {ed:dd.MM.yyyy}"
            };
        }
    }
}
