using System;

namespace GarraTix
{
	/// <summary>
	/// A period an implement (or a shared trip) was worked with, and for an implement its id and the sensors it was
	/// worked by.
	/// </summary>
	public class ImplementTimeSpan
	{
		public Guid ImplementId;
		public ReportTimeSpan Time;
		public string[] Sensors;

		public ImplementTimeSpan(DateTime startDateTime, DateTime endDateTime)
		{
			Time = new ReportTimeSpan(startDateTime, endDateTime);
		}

		public ImplementTimeSpan(Guid implementId, ReportTimeSpan time, string[] sensors)
		{
			ImplementId = implementId;
			Time = time;
			Sensors = sensors;
		}
	}
}
