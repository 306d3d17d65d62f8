using System;

namespace GarraTix
{
	/// <summary>A point of a trip's track: the time of the record it comes from.</summary>
	public class TrackPoint
	{
		public DateTime udt;
	}
}
