// Stand-in for the map engine's internet maps (not in the code; the tile servers can't be had): the
// Web Mercator grid of 256-pixel tiles is computed for real (screen <-> degrees at a level, the level
// for a span, the map's bounds); drawing fills the area with a blank surface and asks for no tiles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using GeoClasses;
using Maler;

namespace InternetMaps
{
    /// <summary>One tile of the grid at a level; centrDist is its distance from the view's centre.</summary>
    public class MapBlocks : ICloneable
    {
        public int X, Y, Level;
        public InternetMapType MapType;
        public double centrDist;
        public bool tileNotLoaded;
        public string tileErrorMessage;
        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>Where and how a map is drawn: the level, the map, and the screen offset of the grid.</summary>
    public class SettingsInternetMaps : ICloneable
    {
        public int Level;
        public InternetMapType MapType;
        public double DeltaMouseX, DeltaMouseY;
        public bool Reload, RewriteTile;
        public int ReloadTrafficInterval;
        public AbortDelegate ExternalAbortDelegate;
        public ManualResetEvent abortDrawEvent;
        /// <summary>How tiles are had (from the cache, the internet or both), the tiles already had, the labels'
        /// language, and how a tile's request is made (the program's proxy).</summary>
        public ModeLoadTile modeLoadTile;
        public MapBlocks[] externalArrayMapBlocks;
        public MapLanguage mapLanguage;
        public Func<string, System.Net.HttpWebRequest> ExternalGetHttpWebRequestDelegate;
        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>What a draw did: the tiles still to download and those drawn.</summary>
    public class ResultDrawInternetMap
    {
        public List<MapBlocks> downloadMapBlocks = new List<MapBlocks>();
        public List<MapBlocks> readyMapBlocks = new List<MapBlocks>();
    }

    public interface IInternetMaps
    {
        double MinLat { get; }
        double MaxLat { get; }
        double MinLng { get; }
        double MaxLng { get; }
        bool InsideCard(double latitude, double longitude);
        bool InsideCard(IntermediateCoordinates coordinates);
        void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsInternetMaps settings);
        void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsInternetMaps settings);
        void ScreenToGeo(PointDouble point, double x, double y, SettingsInternetMaps settings);
        int ZoomConverter(double degreesPerPixel);
        int ZoomConverter(double minLat, double maxLat, double height, SettingsInternetMaps settings);
        double GetDegreePerPixel(SettingsInternetMaps settings);
        MapProjection GetProjection(SettingsInternetMaps settings);
        Color GetColorLabels(SettingsInternetMaps settings);
        ResultDrawInternetMap DrawMap(Bitmap bitmap, double screenX, double screenY, SettingsInternetMaps settings);
        MapBlocks DownloadCashe(MapBlocks block, SettingsInternetMaps settings);
    }

    /// <summary>A blank internet map on the Web Mercator grid (levels 0 to 19).</summary>
    public class BlankInternetMap : IInternetMaps
    {
        public const int TileSize = 256, MaxLevel = 19;
        const double LatLimit = 85.05112877980659;

        public double MinLat => -LatLimit;
        public double MaxLat => LatLimit;
        public double MinLng => -180d;
        public double MaxLng => 180d;

        public bool InsideCard(double latitude, double longitude) =>
            latitude >= MinLat && latitude <= MaxLat && longitude >= MinLng && longitude <= MaxLng;

        public bool InsideCard(IntermediateCoordinates coordinates) => InsideCard(coordinates.Latitude, coordinates.Longitude);

        static double WorldSize(int level) => TileSize * Math.Pow(2d, Math.Max(0, Math.Min(MaxLevel, level)));

        static double MercatorY(double latitude)
        {
            double sin = Math.Sin(Math.Max(-LatLimit, Math.Min(LatLimit, latitude)) * Math.PI / 180d);
            return 0.5d - Math.Log((1d + sin) / (1d - sin)) / (4d * Math.PI);
        }

        /// <summary>Fills point with the screen place: Longitude = x, Latitude = y (down), the grid moved by the settings' delta.</summary>
        public void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsInternetMaps settings)
        {
            double size = WorldSize(settings.Level);
            point.Longitude = (longitude + 180d) / 360d * size + settings.DeltaMouseX;
            point.Latitude = MercatorY(latitude) * size + settings.DeltaMouseY;
        }

        public void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsInternetMaps settings) =>
            GeoToScreen(coordinates.Latitude, coordinates.Longitude, point, settings);

        public void ScreenToGeo(PointDouble point, double x, double y, SettingsInternetMaps settings)
        {
            double size = WorldSize(settings.Level);
            point.Longitude = (x - settings.DeltaMouseX) / size * 360d - 180d;
            double n = Math.PI * (1d - 2d * (y - settings.DeltaMouseY) / size);
            point.Latitude = Math.Atan(Math.Sinh(n)) * 180d / Math.PI;
        }

        public double GetDegreePerPixel(SettingsInternetMaps settings) => 360d / WorldSize(settings.Level);

        /// <summary>The deepest level whose pixel covers at least the degrees given.</summary>
        public int ZoomConverter(double degreesPerPixel)
        {
            if (degreesPerPixel <= 0d) return MaxLevel;
            int level = (int)Math.Floor(Math.Log(360d / (TileSize * degreesPerPixel), 2d));
            return Math.Max(0, Math.Min(MaxLevel, level));
        }

        /// <summary>The deepest level at which the latitudes given fit in the height given.</summary>
        public int ZoomConverter(double minLat, double maxLat, double height, SettingsInternetMaps settings)
        {
            double span = Math.Abs(MercatorY(minLat) - MercatorY(maxLat));
            if (span <= 0d || height <= 0d) return MaxLevel;
            int level = (int)Math.Floor(Math.Log(height / (span * TileSize), 2d));
            return Math.Max(0, Math.Min(MaxLevel, level));
        }

        public MapProjection GetProjection(SettingsInternetMaps settings) => MapProjection.MERC_1SHORT;

        public Color GetColorLabels(SettingsInternetMaps settings) => Color.Black;

        /// <summary>A blank surface: the area is filled with the map's background; no tile is asked for.</summary>
        public ResultDrawInternetMap DrawMap(Bitmap bitmap, double screenX, double screenY, SettingsInternetMaps settings)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.FromArgb(242, 239, 233));
            return new ResultDrawInternetMap();
        }

        /// <summary>No tile server can be had: the tile is not loaded (null).</summary>
        public MapBlocks DownloadCashe(MapBlocks block, SettingsInternetMaps settings) => null;
    }

    /// <summary>The engine's maps by server name: each is the blank Web Mercator map.</summary>
    public static class BaseLoader
    {
        public static IInternetMaps GetInternetMaps(string serverName) => new BlankInternetMap();
    }
}
