/*
 * Two sealed holders pair a car's map info with an array of track points: one bounds it by start
 * and end times, the other adds a display name, note and status.
 */
using System;
using GarraTix;
using JallaDex.UI;

internal sealed class TrackWindow
{
    internal DateTime StartTime;
    internal DateTime EndTime;
    internal CarInfoForMap CarInfo;
    internal TrackPoint[] TrackPoints;

    /// <summary>
    /// Stores each argument as given, with no range or null checks, so the caller keeps sharing the
    /// array.
    /// </summary>
    internal TrackWindow(CarInfoForMap carInfo, TrackPoint[] trackPoints, DateTime startTime, DateTime endTime)
    {
        CarInfo = carInfo;
        StartTime = startTime;
        EndTime = endTime;
        TrackPoints = trackPoints;
    }
}

internal sealed class CarStatusRecord
{
    internal string DisplayName;
    internal string Note;
    internal StatusPoint Status;
    internal CarInfoForMap CarInfo;
    internal TrackPoint[] TrackPoints;

    /// <summary>
    /// Assigns fields directly; nothing ties Status to the points.
    /// </summary>
    internal CarStatusRecord(CarInfoForMap carInfo, TrackPoint[] trackPoints, string displayName, string note, StatusPoint status)
    {
        CarInfo = carInfo;
        DisplayName = displayName;
        Note = note;
        Status = status;
        TrackPoints = trackPoints;
    }
}
