/*
 * Stores a summer and a winter consumption value plus the day and month bounds of the winter span,
 * as six unchecked properties.
 */
namespace ZennoDor.Classes.Import
{
    public class FuelConsRates
    {
        double _cons_summer;
        double _cons_winter;
        /// <summary>
        /// Nothing here requires these ints to form a real date or the start to come before the
        /// end. A span that wraps the year, say month 11 to month 3, is stored as is, and all four
        /// read 0 until set.
        /// </summary>
        int _winter_day_from;
        int _winter_day_to;
        int _winter_month_from;
        int _winter_month_to;

        public double consSummer { get => _cons_summer; set => _cons_summer = value; }
        public double consWinter { get => _cons_winter; set => _cons_winter = value; }
        public int winterDayFrom { get => _winter_day_from; set => _winter_day_from = value; }
        public int winterDayTo { get => _winter_day_to; set => _winter_day_to = value; }
        public int winterMonthFrom { get => _winter_month_from; set => _winter_month_from = value; }
        public int winterMonthTo { get => _winter_month_to; set => _winter_month_to = value; }
    }
}
