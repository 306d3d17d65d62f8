/*
 * A mutable interval with an id, a start and an end, stored as given with no check that Start
 * precedes End.
 */
using System;

/// <summary>
/// Временной интервал
/// </summary>
internal sealed class TimeRange
{
    public int Id;
    public TimeSpan Start;
    public TimeSpan End;

    public TimeRange(int id, TimeSpan start, TimeSpan end)
    {
        Id = id;
        Start = start;
        End = end;
    }
}
