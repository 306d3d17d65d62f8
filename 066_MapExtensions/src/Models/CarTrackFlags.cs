namespace Map.Extensions.Models
{
    using System;

    /// <summary>
    /// Bit flags; each added option must use the next free power of two, 32768.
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
        IncludeCharts = 128,
        // what TrackParams works out from the organisation's flags, the user's rights and the system's flags
        BlockOutdated = 256,
        SeeRoutes = 512,
        NoRoutes = 1024,
        CanDeleteTracks = 2048,
        CanManageCars = 4096,
        CanManageChannels = 8192,
        GetAddress = 16384,
        None = 0
    }
}
