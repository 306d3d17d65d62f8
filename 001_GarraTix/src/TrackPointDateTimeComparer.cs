using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Orders track points by their time (udt), for the binary searches of 004's implement switches and 066's stages.
	/// </summary>
	public sealed class TrackPointDateTimeComparer : IComparer<TrackPoint>
	{
		public int Compare(TrackPoint x, TrackPoint y) => x.udt.CompareTo(y.udt);
	}
}
