using System;

namespace GarraTix
{
	/// <summary>
	/// The points of a graph of a parameter over a trip: the time zone, the time of each point, its
	/// value (ordinate) and abscissa (time, run…), and, for a parameter with statuses, the status,
	/// update kind and caption of each point.
	/// </summary>
	public class GraphArrays
	{
		public TimeZoneInfo timeZoneInfo;
		public DateTime[] udt;
		public Array ordinate;
		public Array abscissa;
		public int[] statuses;
		public ValueUpdateType[] updated;
		public string[] captions;
		/// <summary>The abscissa and the update kinds under the names the charts viewer reads them by.</summary>
		public Array absciss => abscissa;
		public ValueUpdateType[] updates => updated;

		public GraphArrays(TimeZoneInfo timeZoneInfo, DateTime[] udt, Array ordinate, Array abscissa, int[] statuses, ValueUpdateType[] updated, string[] captions)
		{
			this.timeZoneInfo = timeZoneInfo;
			this.udt = udt;
			this.ordinate = ordinate;
			this.abscissa = abscissa;
			this.statuses = statuses;
			this.updated = updated;
			this.captions = captions;
		}
	}
}
