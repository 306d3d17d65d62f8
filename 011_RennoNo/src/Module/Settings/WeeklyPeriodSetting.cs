using System;
using System.Linq;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Nastavení pravidelného načítání na týdenní bázi
    /// Setting of the periodic loading on a weekly basis
    /// </summary>
    public class WeeklyPeriodSetting : IPeriodSetting
    {
        /// <summary>
        /// Čas načítání
        /// Time of loading
        /// </summary>
        public TimeSpan Time { get; set; }
        /// <summary>
        /// Pole uvádějící týdenní dny, ve které se data načítají
        /// Array stating the weekly days on which the data loaded
        /// </summary>
        public DayOfWeek[] WeekDays { get; set; }

        /// <summary>
        /// Výpočet příštího načítání před daným časem
        /// Calculation of the next rounds before given time
        /// </summary>
        /// <param name="prev">Čas před kterým se hledá příští načítání / Time before which the next rounds is searching for</param>
        /// <returns></returns>
        public DateTime CalcNextRunDateTime(DateTime prev)
        {
            // An empty WeekDays means no run is ever scheduled, so MaxValue stands for "never". A
            // null array throws here.
            if (!WeekDays.Any())
            {
                return DateTime.MaxValue;
            }
            var srcDow = prev.DayOfWeek;
            // The shift is always 1 to 7 days, never 0, so a run on the same weekday as prev lands
            // a week later even when Time is still ahead that day.
            var forwardDay = DaysToForwardNearDay(srcDow);
            var dts = prev.Date;
            dts = dts.AddDays(forwardDay);
            // Only the date part is shifted. For example, prev Wednesday 14:00 with WeekDays
            // {Monday, Friday} gives Friday at 00:00 plus Time.
            return dts.Add(Time);
        }

        /// <summary>
        /// Vrátí počet dnů, které je nutné posunout vpřed,
        /// aby bylo dosaženo prvního dne. Následující dny nejsou
        /// zdaleĎsi než je první zadaný den.
        /// Returns the number of days that need to be shifted forward,
        ///	to get to the first day. The next few days are not
        ///	further than the first date
        /// </summary>
        /// <param name="srcDow">První den / First day</param>
        /// <returns></returns>
        private int DaysToForwardNearDay(DayOfWeek srcDow)
        {
            var d = NearDay(srcDow);
            // When the nearest day comes after srcDow in the same week, the gap is a plain
            // difference. For example, Tuesday (2) to Friday (5) is 3.
            if (d > srcDow)
            {
                return (int)d - (int)srcDow;
            }
            else
            {
                // Otherwise the nearest day wraps into next week, and a matching day gives 7. For
                // example, Friday (5) to Monday (1) is 7 - 4 = 3.
                return 7 - ((int)srcDow - (int)d);
            }
        }

        /// <summary>
        /// Vrátí den, který je nejblíže zadanému dni
        /// Returns the day that is closest to the given day
        /// </summary>
        /// <param name="srcDow">Zadaný den / Specified day</param>
        /// <returns></returns>
        private DayOfWeek NearDay(DayOfWeek srcDow)
        {
            // Only days strictly after srcDow count. Sunday is 0, so the week runs from Sunday to
            // Saturday for this comparison.
            var wd = WeekDays.Where(w => w > srcDow).ToArray();
            if (wd.Any())
            {
                return wd.Min();
            }
            // Nothing is left later in the week, so the earliest listed day of the next week is
            // used. This assumes WeekDays is not empty.
            return WeekDays.Min();
        }
    }
}
