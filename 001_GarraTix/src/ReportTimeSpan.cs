using System;

namespace GarraTix
{
	public class ReportTimeSpan
	{
		public DateTime startDateTime;
		public DateTime endDateTime;

		public ReportTimeSpan()
		{
		}

		public ReportTimeSpan(DateTime startDateTime, DateTime endDateTime)
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}
	}
}
