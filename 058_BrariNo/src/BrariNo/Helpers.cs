/*
 * Extension helpers that convert colours to and from HTML hex notation, snap DateTime values to
 * time steps and to month or year boundaries, and pick a result by null check or boolean without
 * an inline branch. Each method is independent, and none keeps state.
 */
using System;
using System.Drawing;

namespace BrariNo
{
  public static class Helpers
  {
    public static string ToHtml(this Color c, bool skipPrefix = false)
    {
      var s = ColorTranslator.ToHtml(c);
      // Known colours can come back as names such as "Red", so the prefix is stripped only when
      // the text starts with '#'.
      return (skipPrefix && s.StartsWith("#")) ? s.Substring(1) : s;
    }
    /// <summary>
    /// Each channel is truncated down to a multiple of roundDivisor, which must be nonzero; with a
    /// divisor of 16, a red of 171 (AB) becomes 160 (A0).
    /// </summary>
    public static string ToHtmlRound(this Color c, int roundDivisor, bool skipPrefix = false)
    {
      return (skipPrefix ? "" : "#") +
        ((c.R / roundDivisor) * roundDivisor).ToString("X2") +
        ((c.G / roundDivisor) * roundDivisor).ToString("X2") +
        ((c.B / roundDivisor) * roundDivisor).ToString("X2");
    }
    /// <summary>
    /// Null or empty input maps to Transparent; a missing leading '#' is added before parsing,
    /// except for known colour names.
    /// </summary>
    public static Color FromHtml(this string s1)
    {
      return string.IsNullOrEmpty(s1) ? Color.Transparent : ColorTranslator.FromHtml((s1.StartsWith("#") || Color.FromName(s1).IsKnownColor ? "" : "#") + s1);
    }
    public static string ToString(this TimeSpan obj, string format)
    {
      // The span is added to DateTime.MinValue so that date-time format strings such as "HH:mm:ss"
      // can render it.
      var dt = DateTime.MinValue;
      dt = dt.Add(obj);
      return dt.ToString(format);
    }
    /// <summary>
    /// Moves forward to the next multiple of seconds within the minute and keeps the sub-second
    /// part; 12:00:07 with 15 becomes 12:00:15.
    /// </summary>
    public static DateTime RoundTo(this DateTime value, int seconds) => value.AddSeconds(seconds - value.Second % seconds);
    public static DateTime Floor(this DateTime dateTime, TimeSpan accuracy) => new DateTime(dateTime.Ticks / accuracy.Ticks * accuracy.Ticks, dateTime.Kind);
    /// <summary>
    /// Uses integer tick arithmetic; with an accuracy of 10 ticks, 12 gives 10 and 16 gives 20, and
    /// Kind is preserved.
    /// </summary>
    public static DateTime Round(this DateTime dateTime, TimeSpan accuracy) => new DateTime((dateTime.Ticks + accuracy.Ticks / 2 + 1) / accuracy.Ticks * accuracy.Ticks, dateTime.Kind);
    /// <summary>
    /// Adding accuracy minus one before the division keeps exact multiples where they are: 10 stays
    /// 10, while 11 becomes 20.
    /// </summary>
    public static DateTime Ceil(this DateTime dateTime, TimeSpan accuracy) => new DateTime((dateTime.Ticks + accuracy.Ticks - 1) / accuracy.Ticks * accuracy.Ticks, dateTime.Kind);
    public static DateTime FloorMonth(this DateTime dateTime) => new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, dateTime.Kind);
    public static DateTime CeilMonth(this DateTime dateTime)
    {
      var t = FloorMonth(dateTime);
      // Midnight on the first of a month is returned unchanged; any later moment moves to the
      // start of the next month.
      return (dateTime == t) ? dateTime : t.AddMonths(1);
    }
    public static DateTime FloorYear(this DateTime dateTime) => new DateTime(dateTime.Year, 1, 1, 0, 0, 0, dateTime.Kind);
    public static DateTime CeilYear(this DateTime dateTime)
    {
      var t = FloorYear(dateTime);
      return (dateTime == t) ? dateTime : t.AddYears(1);
    }
    public static TResult IfNotNull<T, TResult>(this T obj, Func<T, TResult> func, Func<TResult> ifNull = null)
    {
      return (obj == null) ? (ifNull == null ? default(TResult) : ifNull()) : func(obj);
    }
    public static TResult If<TResult>(this bool obj, Func<TResult> funcTrue, Func<TResult> funcFalse = null)
    {
      return obj ? funcTrue() : (funcFalse == null ? default(TResult) : funcFalse());
    }
    public static TResult? IfNotNullVal<T, TResult>(this T obj, Func<T, TResult> func, Func<TResult> ifNull = null)
      where TResult : struct
    {
      // When obj is null and no ifNull is given, the result is default(TResult), such as 0, not a
      // null nullable.
      return (obj == null) ? (ifNull == null ? default(TResult) : ifNull()) : func(obj);
    }
  }
}
