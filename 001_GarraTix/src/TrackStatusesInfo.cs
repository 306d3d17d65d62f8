using System;

namespace GarraTix
{
	/// <summary>
	/// The statuses of one status parameter over a trip: the stages of each status, the parameter's
	/// name and caption, how its statuses are defined, and the statuses of the trip's first and last
	/// stage.
	/// </summary>
	public class TrackStatusesInfo
	{
		public TrackStatuses[] trackStatuses;
		public string name;
		public string description;
		public StatusesDefinedType statusListType;
		public int firstStatusIndex;
		public int lastStatusIndex;

		public TrackStatusesInfo(TrackStatuses[] trackStatuses, string name, string description, StatusesDefinedType statusListType,
			int firstStatusIndex, int lastStatusIndex)
		{
			this.trackStatuses = trackStatuses;
			this.name = name;
			this.description = description;
			this.statusListType = statusListType;
			this.firstStatusIndex = firstStatusIndex;
			this.lastStatusIndex = lastStatusIndex;
		}
	}
}
