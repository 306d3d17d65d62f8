using Tachograph;

// The activity's short name for the pie's legend.
internal static class StringUtils
{
	internal static string GetActivityTypeUIACRONYM(TA_ActivityType type) => type.ToString();
}

// The separator around the day word of a duration ("2 days 03:15").
internal static class NanoUtils
{
	internal const string dayLong = " ";
}
