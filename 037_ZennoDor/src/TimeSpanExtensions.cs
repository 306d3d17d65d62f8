/*
 * Builds short duration text from a TimeSpan's nonzero hour, minute and second parts, each
 * followed by its abbreviation from CommonFields.
 */
using System;
using System.Text;

using static ZennoDor.Classes.GlobalSettings;

static class TimeSpanExtensions
{
    internal static string FormatShort(this TimeSpan timeSpan)
    {
        StringBuilder sb = new StringBuilder();

        // Hours is only the 0–23 component, so whole days are dropped: 1 day 2 hours gives just
        // the hours part.
        if (timeSpan.Hours > 0)
            sb.Append(timeSpan.Hours + " " + CommonFields.str_HoursShort + " ");

        if (timeSpan.Minutes > 0)
        {
            sb.Append(timeSpan.Minutes + " " +
CommonFields.str_MinutesShort+ " ");
        }

        if (timeSpan.Seconds > 0)
        {
            sb.Append(timeSpan.Seconds + " " +
CommonFields.str_SecondsShort+ " ");
        }

        // Trim drops the trailing space; a span with no nonzero part yields an empty string.
        return (sb.ToString().Trim());
    }
}
