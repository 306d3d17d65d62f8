/*
 * Bit flags, each a distinct power of two, so Points | Track combine to 3.
 */
namespace Map.Extensions.Models
{
    using System;

    [Flags]
    public enum ApiTrackFlags
    {
        Points = 1,

        Track = 2,

        Stops = 4,

        GeoLabels = 8,

        GeoImages = 16,

        CarFocusEnabled = 32
    }
}
