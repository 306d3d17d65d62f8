/*
 * Holds a timed interval's settings and status flags as public fields; the constructor fills the
 * first four, leaving the rest at defaults.
 */
using System;

internal sealed class IntervalTimer
{
	public bool Enabled;
	public DateTime StartTime;
	public TimeSpan Interval;
	public readonly TimeSpan Timeout;
	public bool IsLocked;
	public TimeSpan? OptionalDuration;
	public bool IsRunning;
	public bool IsCompleted;
	public bool IsCancelled;
	public int RetryCount;

	public IntervalTimer( bool enabled, TimeSpan interval, TimeSpan timeout )
	{
		this.Enabled = enabled;
		// Uses local time, not UTC, so intervals measured from this start shift across clock
		// changes.
		this.StartTime = DateTime.Now;
		this.Interval = interval;
		this.Timeout = timeout;
	}
}
