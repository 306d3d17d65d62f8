namespace Map.Extensions.Models
{
    using System;

    /// <summary>
    /// Bit flags; each added option must use the next free power of two, 256.
    /// </summary>
    [Flags]
    public enum CarTrackFlags
    {
        IncludeTrack = 1,
        OnlyLastPosition = 2,
        UseAnyDT = 4,
        ShortDT = 8,
        MobileDevice = 16,
        IncludeTrips = 32,
        IncludeStages = 64,
        IncludeCharts = 128
    }
}
