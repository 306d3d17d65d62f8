namespace Map.Extensions.Models
{
    using System;

    /// <summary>
    /// Bit flags; each added option must use the next free power of two, 4194304.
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
        // what MultitrackParams works out: statuses decoded from the history, the commands hidden or shown, analog values
        // highlighted, the extended object information and check points, the base stations' positions
        UseDecodedStatus = 32768,
        HideCommand = 65536,
        ShowCommand = 131072,
        Highlight = 262144,
        ObjectInfo = 524288,
        CheckPoint = 1048576,
        CacheDecrypt = 2097152,
        None = 0
    }
}
