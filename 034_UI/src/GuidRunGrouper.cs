using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class GuidRunGrouper
{
    /// <summary>
    /// Splits the values into runs of the same non-empty key,
    /// each run spanning from its first time to the time it ended
    /// </summary>
    internal static List<GuidRun> GroupByGuid(this Array values, DateTime[] times)
    {
        List<GuidRun> runs = new List<GuidRun>();
        GuidRun current = null;
        for (int i = 0; i < values.Length; i++)
        {
            // times must be at least as long as values; GetKey maps each element to a Guid, with
            // Guid.Empty meaning no key.
            Guid key = GetKey(values.GetValue(i));
            if (key == Guid.Empty)
            {
                if (current != null)
                {
                    // An empty key closes the open run at this sample's time, so the gap is not
                    // part of any run.
                    current.EndTime = times[i];
                    runs.Add(current);
                    current = null;
                }
            }
            else if (current == null)
            {
                current = new GuidRun(times[i], key);
            }
            else if (current.Key != key)
            {
                // A key change ends the old run and starts the new one at the same time, so
                // adjacent runs share that boundary. Example: A, A, B at t0, t1, t2 gives A from
                // t0 to t2 and B starting at t2.
                current.EndTime = times[i];
                runs.Add(current);
                current = new GuidRun(times[i], key);
            }
        }
        if (current != null)
        {
            // A run still open at the end closes at the last timestamp; with empty values this is
            // never reached.
            current.EndTime = times.Last();
            runs.Add(current);
        }
        return runs;
    }
}

internal static partial class GuidRunGrouper
{
    /// <summary>
    /// The key of a sample: the GUID it holds (a parameter whose value is the geofence the vehicle is in),
    /// Guid.Empty for any other value.
    /// </summary>
    private static Guid GetKey(object value) => value is Guid key ? key : Guid.Empty;
}
