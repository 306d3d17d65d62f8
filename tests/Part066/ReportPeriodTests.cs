using System;
using DBLayer;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// The data period a scheduled report run covers (ScheduledReport.GetPeriod takes it from the schedule or its group).
    /// </summary>
    public class ReportPeriodTests
    {
        static GetPeriodResult period(RPeriodType type, DateTime utcNow, int utcOffset = 0, int from = 0, int to = 0) =>
            new DBReportSchedule { DataPeriod = type, UTCOffset = utcOffset, DataPeriodFrom = from, DataPeriodTo = to }.GetPeriod(utcNow);

        static DateTime utc(int y, int m, int d, int h = 0, int min = 0, int s = 0) => new DateTime(y, m, d, h, min, s, DateTimeKind.Utc);

        [Fact]
        public void The_previous_day_is_the_schedules_own_yesterday_in_utc()
        {
            // 22:30 UTC on 9 March is already 10 March at UTC+3
            var p = period(RPeriodType.PrevDay, utc(2024, 3, 9, 22, 30), utcOffset: 3);

            Assert.Equal(utc(2024, 3, 8, 21), p.SD);
            Assert.Equal(utc(2024, 3, 9, 20, 59, 59), p.ED);
            Assert.Equal("09.03.2024 - 09.03.2024", p.Value);
        }

        [Fact]
        public void Weeks_start_on_monday_and_decades_on_the_1st_11th_and_21st()
        {
            // Sunday 10 March 2024
            var week = period(RPeriodType.PrevWeek, utc(2024, 3, 10, 12));
            Assert.Equal(utc(2024, 2, 26), week.SD);
            Assert.Equal(utc(2024, 3, 3, 23, 59, 59), week.ED);

            // in the first decade of March the previous one is 21 to 29 February
            var decade = period(RPeriodType.PrevDecade, utc(2024, 3, 5, 12));
            Assert.Equal(utc(2024, 2, 21), decade.SD);
            Assert.Equal(utc(2024, 2, 29, 23, 59, 59), decade.ED);

            Assert.Equal(utc(2024, 3, 21), period(RPeriodType.SinceStartDecade, utc(2024, 3, 31, 8)).SD);
        }

        [Fact]
        public void A_user_defined_period_runs_from_the_start_of_its_first_day_back_to_the_end_of_its_last()
        {
            var p = period(RPeriodType.UserDefined, utc(2024, 3, 10, 12), from: 7, to: 1);

            Assert.Equal(utc(2024, 3, 3), p.SD);
            Assert.Equal(utc(2024, 3, 9, 23, 59, 59), p.ED);
        }
    }
}
