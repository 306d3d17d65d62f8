/*
 * Formats a TimeSpan as short text of its nonzero hours, minutes and seconds, each followed by a
 * unit label read from GlobalSettings.CommonFields.
 */
using System;
using System.Text;

static class TimeSpanFormatter
{
    internal static string ToDurationText(this TimeSpan ts)
    {
        StringBuilder sb = new StringBuilder();
        if (ts.Hours > 0) sb.Append(ts.Hours + " " + ZennoDor.Classes.GlobalSettings.CommonFields.str_HoursShort + " ");
        if (ts.Minutes > 0) sb.Append(ts.Minutes + " " + ZennoDor.Classes.GlobalSettings.CommonFields.str_MinutesShort + " ");
        if (ts.Seconds > 0) sb.Append(ts.Seconds + " " + ZennoDor.Classes.GlobalSettings.CommonFields.str_SecondsShort + " ");
        // Days and milliseconds are never shown, and a span under one second gives an empty
        // string; Trim removes the trailing space after the last unit.
        return sb.ToString().Trim();
    }
}
