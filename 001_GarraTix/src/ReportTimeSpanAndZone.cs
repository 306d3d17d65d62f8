namespace GarraTix
{
	/// <summary>
	/// A viewer's period as the viewers player plays it: the period (UTC), the moment its playing counts from, the time
	/// zone its times are shown in, and the parks in it (which the player can skip).
	/// </summary>
	public class ReportTimeSpanAndZone
	{
		public ReportTimeSpan span = ReportTimeSpan.Empty;
		public System.DateTime initDateTime;
		public System.TimeZoneInfo zone = System.TimeZoneInfo.Utc;
		public ReportTimeSpan[] parkSpans;

		public ReportTimeSpanAndZone()
		{
		}

		/// <summary>A trip's (or the trips') period, played from its start, in the time zone of the data it was computed from.</summary>
		public ReportTimeSpanAndZone(System.DateTime start, System.DateTime end, DataArrays arrays)
		{
			span = new ReportTimeSpan(start, end);
			initDateTime = start;
			zone = arrays?.computeInfo?.initInfo?.timeZoneInfo ?? System.TimeZoneInfo.Utc;
		}
	}
}
