/*
 * Holds a visibility flag and latitude and longitude bounds, defaulting to false and zero.
 */
using GeoClasses;

internal class ViewBounds {

    internal bool IsVisible = false;
    internal double MinLatitude = 0f;
    internal double MaxLatitude = 0f;
    internal double MinLongitude = 0f;
    internal double MaxLongitude = 0f;

}
