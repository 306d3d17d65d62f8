/*
 * Maps a fixed minute offset from UTC to a TimeZoneInfo. Zero gives UTC. Otherwise it picks a zone
 * with that base offset and no daylight saving, then any zone with that offset, then the local
 * zone. For example, 180 picks a +03:00 zone. The system zone list is read once per process.
 */
namespace AutoGRAPH.Extensions
{

  #region << Using >>

  using System;
  using System.Linq;

  using GarraTix.Classes;

  #endregion

  public class TimeZoneProvider : ITimeZoneProvider
  {
    #region fields

    private static readonly TimeZoneInfo[] timeZones = TimeZoneInfo.GetSystemTimeZones().ToArray();
    private readonly TimeZoneInfo tzinfo;

    #endregion

    #region ctor

    public TimeZoneProvider(int minuteOffset)
    {
      if (minuteOffset == 0) { this.tzinfo = TimeZoneInfo.Utc; return; }

      var utcoffset = TimeSpan.FromMinutes(minuteOffset);

      this.tzinfo = timeZones.FirstOrDefault(p => p.BaseUtcOffset == utcoffset && p.SupportsDaylightSavingTime == false) ?? 
                    timeZones.FirstOrDefault(p => p.BaseUtcOffset == utcoffset) ?? 
                    TimeZoneInfo.Local;
    }

    #endregion

    #region methods

    public TimeZoneInfo GetTimeZone()
    {
      return this.tzinfo;
    }

    #endregion
  }
}
