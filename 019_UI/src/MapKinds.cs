// The map view's drawing and measuring kinds (in no file): written from the values the map panel, its
// view and the measuring cursor name.
namespace JallaDex
{
    /// <summary>How the cars' layer draws the devices.</summary>
    internal enum DrawModeCar
    {
        Normal,
        Simple,
        NoStyle,
        Icon,
        Current,
        OneCar,
        OnTrack
    }
}

/// <summary>What the measuring cursor measures: a path's length or a polygon's area.</summary>
internal enum EditMode
{
    None,
    Distance,
    Area
}
