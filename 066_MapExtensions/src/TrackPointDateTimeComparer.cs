using System.Collections.Generic;
using GarraTix;

namespace Map.Extensions {
    /// <summary>
    /// Orders track points by their UTC time, for the binary search of a stage's first and last point.
    /// </summary>
    internal sealed class TrackPointDateTimeComparer : IComparer<TrackPoint> {
        public int Compare(TrackPoint x, TrackPoint y) => x.udt.CompareTo(y.udt);
    }
}
