/*
 * Holds weekly schedules as seven per-day items, where Flags bits 0 to 23 mark active hours, plus
 * custom items with a From to To range. Shift rotates a week by whole hours, carrying hours across
 * day boundaries and wrapping the week's end to its start. OrDefault supplies an all-hours,
 * disabled week when none is given.
 */
using System;
using System.Linq;

namespace DBLayer
{
  public class DailyScheduleBase
  {
    public int Flags { get; set; }
  }

  public class DailyScheduleItem : DailyScheduleBase
  {
    public bool Enabled { get; set; }

    [Obsolete("ONLY FOR DESERIALIZE", true)]
    public DailyScheduleItem()
    {
    }

    public DailyScheduleItem(int flags, bool enabled)
    {
      Flags = flags;
      Enabled = enabled;
    }
  }

  public static class DailyScheduleExtenders
  {
    private const int DAYS = 7;
    private const int HOURS = 24;

    public static DailyScheduleItem[] Shift(this DailyScheduleItem[] items, int hours)
    {
      if (hours == 0)
        return items;

      // Fresh copies leave the caller's array untouched. Disabled days lose their flags before the
      // shift, and at least seven items are read.
      items = items.Select(p => new DailyScheduleItem(p.Enabled ? p.Flags : 0, p.Enabled)).ToArray();

      var state = new bool[DAYS * HOURS];

      // convert flags to array
      for (int d = 0; d < DAYS; d++)
        for (int h = 0; h < HOURS; h++)
          state[d * HOURS + h] = (items[d].Flags & (1 << h)) > 0;

      // now shift
      int startH = hours < 0 ? -hours : state.Length - hours;
      // With hours = 2, reading starts at index 166 (168 minus 2), so new day 0 hour 0 takes old
      // day 6 hour 22, and new day 0 hour 2 takes old day 0 hour 0. A negative value reads ahead
      // instead.
      for (int d = 0; d < DAYS; d++)
      {
        int st = 0;
        for (int h = 0; h < HOURS; h++)
        {
          st |= state[startH % state.Length] ? (1 << h) : 0;
          startH++;
        }

        items[d].Flags = st;
        // A day counts as enabled only if at least one hour stays set after the shift.
        items[d].Enabled = st > 0;
      }

      return items;
    }

    public static DailyScheduleItem[] OrDefault(this DailyScheduleItem[] item)
    {
      return item ?? Enumerable.Range(start: 0, count: DAYS).Select(p => new DailyScheduleItem(int.MaxValue, false)).ToArray();
    }
  }

  public class DailyScheduleCustomItem : DailyScheduleBase
  {
    public TimeSpan From { get; set; }
    public TimeSpan To { get; set; }

    [Obsolete("ONLY FOR DESERIALIZE", true)]
    public DailyScheduleCustomItem()
    {
    }

    public DailyScheduleCustomItem(TimeSpan from, TimeSpan to, int flags)
    {
      From = from;
      To = to;
      Flags = flags;
    }
  }
}
