namespace JallaDex
{
    /// <summary>
    /// Set SettingsRoute
    /// </summary>
    public class SettingsRouteLayer
    {
        /// <summary>
        /// Ширина области GeoFence
        /// </summary>
        public float widthRouteGeoFence { get; set; }
    }
}
