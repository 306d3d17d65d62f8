/*
 * Stores settings for an internet map layer: offsets, level, map type, tile-loading mode, traffic
 * reload interval and overlay switches. The empty constructor leaves every value at its default.
 */
using InternetMaps;
using System;

namespace JallaDex
{
    public class SettingsInternetMapLayer
    {
        public SettingsInternetMapLayer()
        { }
        public int Dx { get; set; }
        public int Dy { get; set; }
        public int Level { get; set; }
        /// <summary>
        /// Marked Obsolete, so any use draws a warning. iTypeMap keeps the map type as a plain int.
        /// </summary>
        [Obsolete]
        public InternetMaps.InternetMapType TypeMap { get; set; }
        public int iTypeMap { get;set; }
        public InternetMaps.ModeLoadTile modeLoadTile { get; set; }
        public int ReloadTrafficInterval { get; set; }
        public Boolean IsShowAdditionalLayers { get; set; }
        public Boolean IsShowTraffic { get; set; }
    }
}
