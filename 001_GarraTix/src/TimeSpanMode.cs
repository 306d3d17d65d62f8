namespace GarraTix
{
  /// <summary>
  /// The numbers follow the member order, so add new modes only at the end.
  /// </summary>
  public enum TimeSpanMode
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
    PreviousHour,
    PreviousDay,
    PreviousWeek,
    PreviousMonth,
    QuarterToDate,
    LastQuarter,
    HalfyearToDate,
    LastHalfyear,
    YearToDate,
    LastYear,
    // the same modes under the names the reports module uses
    Today = SinceDayStarting,
    Yesterday = PreviousDay,
    WeekToDate = SinceWeekStarting,
    MonthToDate = SinceMonthStarting,
    Free = Fixed,
    Custom = Fixed,
    Variable = Fixed
  }
}
