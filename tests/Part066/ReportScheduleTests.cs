using System;
using System.Collections.Generic;
using DBLayer;
using Map.Extensions.Models;
using Xunit;

namespace Tests.Part066
{
    public class ReportScheduleTests
    {
        static readonly string[] days = { "Mo", "Tu", "We", "Th", "Fr", "Sa", "Su" };

        static JReportScheduleGroupItem item(RScheduleType type, DateTime sd, int value = 1, int sdays = 0, DateTime? ed = null) =>
            new JReportScheduleGroupItem(new DBReportScheduleGroup { Name = "g", WhenEnabled = true, SType = type, SD = sd, SValue = value, SDays = sdays, ED = ed },
                new Dictionary<int, string>(), days, TimeSpan.Zero);

        [Fact]
        public void A_one_time_run_shows_its_date_until_it_has_passed()
        {
            var future = DateTime.UtcNow.Date.AddDays(3).AddHours(10);

            Assert.Equal(future.ToShortDateString(), item(RScheduleType.OneTime, future).NextRunD);
            Assert.Equal("", item(RScheduleType.OneTime, DateTime.UtcNow.AddDays(-1)).NextRunD);
        }

        [Fact]
        public void A_daily_run_comes_next_at_the_time_of_day_it_started_on_a_day_of_its_step()
        {
            var sd = new DateTime(2020, 1, 1, 10, 30, 0, DateTimeKind.Utc);

            var next = DateTime.Parse(item(RScheduleType.Daily, sd, value: 2).NextRunD + " " + item(RScheduleType.Daily, sd, value: 2).NextRunT);

            Assert.True(next > DateTime.UtcNow.AddMinutes(-1) && next <= DateTime.UtcNow.AddDays(2));
            Assert.Equal(sd.TimeOfDay, next.TimeOfDay);
            Assert.Equal(0, (next.Date - sd.Date).Days % 2);
        }

        [Fact]
        public void A_weekly_run_falls_on_a_day_of_its_days_and_none_comes_after_the_end()
        {
            var sd = new DateTime(2020, 1, 6, 8, 0, 0, DateTimeKind.Utc);
            var wednesdayAndFriday = (1 << 2) | (1 << 4);

            var it = item(RScheduleType.Weekly, sd, sdays: wednesdayAndFriday);
            var next = DateTime.Parse(it.NextRunD + " " + it.NextRunT);

            Assert.Contains(next.DayOfWeek, new[] { DayOfWeek.Wednesday, DayOfWeek.Friday });
            Assert.Equal("", item(RScheduleType.Weekly, sd, sdays: wednesdayAndFriday, ed: new DateTime(2021, 1, 1)).NextRunD);
        }
    }
}
