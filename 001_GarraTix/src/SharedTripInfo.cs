using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A trip of the trips' table: the positions and files of its first and last entry, its period and the period its
	/// sharer gave, what was computed over it, its stages, and the files of its processed area.
	/// </summary>
	public class SharedTripInfo
	{
		public int startPos;
		public int endPos;
		public int startFileID;
		public int endFileID;
		public ReportTimeSpan timeSpan;
		public ReportTimeSpan timeSpanBySharer;
		public TripInfo rangeInfo;
		public SortedDictionary<string, StageArrays> rangeStages;
		public string areaMapFileName;
		public string areaImgFileName;
		/// <summary>The trip as each slave device made it, by the slave's GUID.</summary>
		public Dictionary<Guid, TripInfo> multiTripInfo;
		/// <summary>The marks of the range (null: none). Only read: no code sets it yet.</summary>
		public SharedTripState tripState;

		public SharedTripInfo()
		{
		}

		public SharedTripInfo(SharedTripInfo source)
		{
			startPos = source.startPos;
			endPos = source.endPos;
			startFileID = source.startFileID;
			endFileID = source.endFileID;
			timeSpan = source.timeSpan;
			timeSpanBySharer = source.timeSpanBySharer;
			rangeInfo = source.rangeInfo;
			rangeStages = source.rangeStages;
			areaMapFileName = source.areaMapFileName;
			areaImgFileName = source.areaImgFileName;
			multiTripInfo = source.multiTripInfo;
			tripState = source.tripState;
		}
	}
}
