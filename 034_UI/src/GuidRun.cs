/*
 * Holds one run of samples sharing a GUID key, with start and end time.
 */
using System;

internal sealed class GuidRun
{
    internal readonly DateTime StartTime;
    internal DateTime EndTime;
    internal readonly Guid Key;

    internal GuidRun(DateTime startTime, Guid key)
    {
        this.StartTime = startTime;
        this.Key = key;
    }
}
