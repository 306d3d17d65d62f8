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
    PreviousMonth
  }
}
