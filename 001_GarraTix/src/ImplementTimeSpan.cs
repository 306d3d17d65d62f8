using System;

namespace GarraTix
{
	/// <summary>
	/// A period an implement (or a shared trip) was worked with, from start to end.
	/// </summary>
	public class ImplementTimeSpan
	{
		public DateTime startDateTime;
		public DateTime endDateTime;

		public ImplementTimeSpan(DateTime startDateTime, DateTime endDateTime)
		{
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;
		}
	}
}
