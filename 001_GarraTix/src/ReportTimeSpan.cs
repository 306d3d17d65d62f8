using System;

namespace GarraTix
{
	/// <summary>
	/// A period of time a report or a data request covers, from startDateTime to endDateTime.
	/// Two periods are equal when their bounds are; Empty has both bounds at DateTime.MinValue. A value: 035's report
	/// engine copies a period and widens the copy (ReportInfo.RouteReport), which must leave the original and Empty as they are.
	/// </summary>
	public struct ReportTimeSpan
	{
		public static readonly ReportTimeSpan Empty = new ReportTimeSpan();

		public DateTime startDateTime;
		public DateTime endDateTime;

		public ReportTimeSpan(DateTime startDateTime, DateTime endDateTime)
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}

		public TimeSpan Length
		{
			get { return endDateTime - startDateTime; }
		}

		public bool Contains(DateTime dateTime)
		{
			return dateTime >= startDateTime && dateTime <= endDateTime;
		}

		public override bool Equals(object obj)
		{
			return obj is ReportTimeSpan other && startDateTime == other.startDateTime && endDateTime == other.endDateTime;
		}

		public override int GetHashCode()
		{
			return startDateTime.GetHashCode() ^ (endDateTime.GetHashCode() * 397);
		}

		public static bool operator ==(ReportTimeSpan a, ReportTimeSpan b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(ReportTimeSpan a, ReportTimeSpan b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return startDateTime + " - " + endDateTime;
		}
	}
}
