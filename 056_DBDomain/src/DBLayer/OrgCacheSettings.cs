namespace DBLayer
{
    /// <summary>
    /// Cache settings of an organisation or group, stored as JSON.
    /// </summary>
    public class OrgCacheSettings
    {
        /// <summary>
        /// The stored settings, or new default settings when none are stored.
        /// </summary>
        public static OrgCacheSettings Load(OrgCacheSettings stored) => stored ?? new OrgCacheSettings();

        /// <summary>New settings: nothing is kept in the cache.</summary>
        public static OrgCacheSettings Default() => new OrgCacheSettings();

        /// <summary>How long the last positions and the refreshed times (066's organisation editor) are kept (none when not set).</summary>
        public System.TimeSpan LastPosition { get; set; }
        public System.TimeSpan TimeRefresh { get; set; }

        /// <summary>How long a built track is kept in the cache (none when not set).</summary>
        public System.TimeSpan Track { get; set; }

        /// <summary>How long the geofence tree and the device tree the web service API builds are kept (none when not set).</summary>
        public System.TimeSpan GeoSubnodes { get; set; }
        public System.TimeSpan CarSubnodes { get; set; }
    }
}
