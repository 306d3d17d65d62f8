using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A trip as the trips selector's sharers cut a device's entries: the positions of its first and last entry,
	/// its period as the sharer tells it, the sharer that made it and the trips the next sharer cut inside it.
	/// </summary>
	public class TripRange
	{
		public CustomSharerInfo sharer;
		public int startPos;
		public int endPos;
		public ReportTimeSpan timeSpanBySharer;
		public TripRange[] tripRanges;
		public TripRange parent;
		public ImplementTimeSpan implement;
		public SortedDictionary<string, StageArrays> tripStages;

		public TripRange(CustomSharerInfo sharer, int startPos, int endPos, DateTime startDateTime, DateTime endDateTime)
		{
			this.sharer = sharer;
			this.startPos = startPos;
			this.endPos = endPos;
			timeSpanBySharer = new ReportTimeSpan(startDateTime, endDateTime);
		}

		/// <summary>
		/// The sharers of this trip and of the trips it lies in, the outermost first.
		/// </summary>
		public CustomSharerInfo[] GetSharers()
		{
			var sharers = new List<CustomSharerInfo>();
			for (TripRange range = this; range != null; range = range.parent)
				sharers.Insert(0, range.sharer);
			return sharers.ToArray();
		}
	}
}
