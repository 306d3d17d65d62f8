using System;
using System.Linq;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Nastavení pravidelného načítání na měsíční bázi
    /// Setting of the periodic loading on a monthly basis
    /// </summary>
    public class MonthlyPeriodSetting : IPeriodSetting
    {
        /// <summary>
        /// Entries above 31 or equal to 0 never select a day. They only make MonthDays look
        /// non-empty.
        /// </summary>
        private const int MAXDAYSOFMONTH = 31;
        /// <summary>
        /// Čas načítání
        /// Time of loading
        /// </summary>
        public TimeSpan Time { get; set; }
        /// <summary>
        /// Dny v měsíci, které uvádějí dny, do kterých se mají načítat
        /// Days in the month that states the days in which you want to load
        /// </summary>
        public uint[] MonthDays { get; set; }
        /// <summary>
        /// Nastaví se na true, pokud se chce načítat v posledním dnu daného měsíce
        /// Set to true if you want to load in the last day of the month
        /// </summary>
        public bool LastDay { get; set; }

        /// <summary>
        /// Výpočet příštího načítání před daným časem
        /// Calculation of the next rounds before given time
        /// </summary>
        /// <param name="prev">Čas před kterým se hledá příští načítání / Time before which the next rounds is searching for</param>
        /// <returns></returns>
        public DateTime CalcNextRunDateTime(DateTime prev)
        {
            // With no days and no last-day flag nothing can be scheduled, so MaxValue stands for
            // "never".
            if (!MonthDays.Any() && !LastDay)
            {
                return DateTime.MaxValue;
            }
            // All listed days are outside 1 to 31, so only the last-day rule can apply.
            if (!MonthDays.Any(m => m >= 1 && m <= MAXDAYSOFMONTH))
            {
                if (!LastDay)
                {
                    return DateTime.MaxValue;
                }
                // Start from the first day of prev's month. If prev is already the last day, move
                // to the next month so the result always lies after prev's date.
                var last = prev.Date.AddDays(-prev.Day + 1);
                if (prev.Day == DateTime.DaysInMonth(prev.Year, prev.Month))
                {
                    last = last.AddMonths(1);
                }
                // For example, prev 31 January gives 28 or 29 February, and prev 10 January gives
                // 31 January.
                last = last.AddDays(DateTime.DaysInMonth(last.Year, last.Month) - 1);
                return last.Add(Time);
            }
            // srcDay is the day already passed. The search looks for listed days from srcDay + 1
            // on, so prev's own day is never picked again.
            var srcDay = (uint)prev.Day;
            var dts = prev.Date.AddDays(-prev.Day + 1);
            while (true)
            {
                var dim = (uint)DateTime.DaysInMonth(dts.Year, dts.Month);
                // A listed day above the month's length, such as 31 in April, makes this fail only
                // when no listed day from source up fits the month. Otherwise Min() may still
                // return that too-large day, and AddDays then rolls into the next month.
                if(InNMonth(srcDay + 1, dim, out var result))
                {
                    dts = dts.AddDays(result - 1);
                    return dts.Add(Time);
                }
                else if (LastDay && srcDay < dim)
                {
                    // dim - 1 days after the first of the month is its last day. For example, dim
                    // 30 gives day 30.
                    dts = dts.AddDays(dim - 1);
                    return dts.Add(Time);
                }
                // Move on to the first of the next month. srcDay 0 lets every listed day from 1 up
                // count in that month.
                dts = dts.AddMonths(1);
                srcDay = 0;
            }
        }
        /// <summary>
        /// Metoda která vrací, jestli lze v MonthDays nalézt minimálně jeden den větší nebo roven source. A nastaví correctDay na takto nalezený den
        /// The method that returns if MonthDays can find at least one day greater than or equal to source. And setting the correctDay will be found in this way
        /// </summary>
        /// <param name="source">Zdroj kontrolovaných dnů / Source of checked days</param>
        /// <param name="max">Maximální počet dnů, které jsou v daném měsíci</param>
        /// <param name="correctDay">Vlastnost kam se uloží správně nalezený den / The property of where the correctly found day will be save</param>
        /// <returns></returns>
        private bool InNMonth(uint source, uint max, out uint correctDay)
        {
            var monthDays  = MonthDays.Where(m => m >= source && m <= MAXDAYSOFMONTH).ToArray();
            if(!monthDays.Any())
            {
                // 0 is not a valid day. Callers must check the return value before using
                // correctDay.
                correctDay = 0;
                return false;
            }
            // At least one candidate must fit within this month's length. Otherwise the caller
            // moves to the next month or to the last-day rule.
            if(!monthDays.Any(m => m>=1 && m <= max))
            {
                correctDay = 0;
                return false;
            }
            correctDay = monthDays.Min();
            return true;
        }
    }
}
