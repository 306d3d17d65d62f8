using System;

namespace DBLayer
{
    public static class DayOfWeekExtenders
    {
        /// <summary>
        /// Index of the day in a week that starts on Monday: Monday 0 ... Sunday 6, as the seven
        /// entries of a user's daily schedule are kept.
        /// </summary>
        public static int GetDOW(this DayOfWeek day) => ((int)day + 6) % 7;
    }
}
