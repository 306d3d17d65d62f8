using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class TripRangeExtenders
    {
        /// <summary>
        /// The trips of nested trip ranges in order, depth first: each range without ranges of its own.
        /// </summary>
        public static TripRange[] Flatten(this TripRange[] ranges)
        {
            var result = new List<TripRange>();
            void flatten(TripRange[] from)
            {
                foreach (var tr in from)
                    if (tr.tripRanges == null || tr.tripRanges.Length == 0)
                        result.Add(tr);
                    else
                        flatten(tr.tripRanges);
            }
            if (ranges != null)
                flatten(ranges);
            return result.ToArray();
        }
    }
}
