namespace AutoGRAPHFinder
{
    /// <summary>
    /// How the finder's period is chosen: typed in (Fixed), from the start of the current hour, day,
    /// week or month, or the last hour, day, week or month.
    /// </summary>
    public enum TimeSpanModeFinder
    {
        Fixed,
        SinceHourStarting,
        SinceDayStarting,
        SinceWeekStarting,
        SinceMonthStarting,
        LastHour,
        LastDay,
        LastWeek,
        LastMonth,
    }
}
