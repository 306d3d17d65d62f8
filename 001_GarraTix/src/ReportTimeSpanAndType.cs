using System;

namespace GarraTix
{
	/// <summary>
	/// A stretch of a viewer's period that the player passes over (a park it skips), with the zone its times are
	/// shown in.
	/// </summary>
	public class ReportTimeSpanAndType
	{
		public ReportTimeSpan span;
		public TimeZoneInfo zone;
		/// <summary>The span's kind (019's map shows the report info by it).</summary>
		public ReportTimeSpanType type;

		public ReportTimeSpanAndType(ReportTimeSpan span, TimeZoneInfo zone)
		{
			this.span = span;
			this.zone = zone;
		}
	}
}
