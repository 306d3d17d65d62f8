/*
 * Holds one schedule's flags and timings as public fields. The constructor sets StartTime to the
 * current local time, and only Interval is fixed after construction.
 */
using System;

internal sealed class ScheduleState {
    public bool IsEnabled;
    public DateTime StartTime;
    public TimeSpan Offset;
    public readonly TimeSpan Interval;
    public bool IsPaused;
    public TimeSpan? Timeout;
    public bool IsActive;
    public bool IsReady;
    public bool IsLoaded;
    public int Retries;

    public ScheduleState(bool isEnabled, TimeSpan offset, TimeSpan interval) {
        IsEnabled = isEnabled;
        StartTime = DateTime.Now;
        Offset = offset;
        Interval = interval;
    }
}
