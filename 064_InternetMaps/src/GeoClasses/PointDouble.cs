using System;

namespace GeoClasses
{
    /// <summary>
    /// A point in degrees, or in metres after LonLat2Metr (Longitude = x, Latitude = y). A class, so
    /// the map conversions can fill one that the caller passes in.
    /// </summary>
    public class PointDouble
    {
        public Double Latitude;
        public Double Longitude;
    }

    /// <summary>
    /// Language in which a map shows its names and texts.
    /// </summary>
    public enum MapLanguage
    {
        Native,
        LocalLanguage,
        English,
        International,
    }
}
