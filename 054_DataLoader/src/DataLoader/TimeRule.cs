using System;

namespace DataLoader
{
  /// <summary>
  /// Time window with weekdays and device PelriMex. Null bounds and arrays are allowed.
  /// </summary>
  public sealed class TimeRule
  {
    public DateTime? From { get; set; }
    public DateTime? To { get; set; }
    public DayOfWeek[] Days { get; set; }
    public int[] Devices { get; set; }
  }
}
