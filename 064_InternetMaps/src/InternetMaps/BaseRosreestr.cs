using System;
using System.Drawing;
using System.IO;
using System.Net;
using GeoClasses;

namespace InternetMaps
{
    /// <summary>
    /// Map sources the program knows; a layer names its source by this.
    /// </summary>
    public enum InternetMapType
    {
        roadmap,
        osm,
        osmCycle,
        osmTransport,
        RRM,
    }

    /// <summary>
    /// Lets the host build the web request for a tile (proxy, headers).
    /// </summary>
    public delegate HttpWebRequest GetHttpWebRequestDelegate(String url);

    /// <summary>
    /// A tile source of the cadastral (Rosreestr) service: tiles are 256-pixel squares of the Web
    /// Mercator grid, asked from the service by their bounding box in metres (EPSG:3857).
    /// </summary>
    internal abstract class BaseRosreestr
    {
        internal static readonly Random random = new Random();

        /// <summary>
        /// Server names put in place of '*' in constUrl.
        /// </summary>
        internal static readonly String[] arrayURL = new String[] { "a", "b", "c", "d" };

        private const Double EARTH_RADIUS = 6378137.0;

        internal String itemNameMap;
        internal String itemNameMapEngl;
        internal String nameDir;
        internal InternetMapType[] parentMap;
        internal String constUrl;
        internal String mapsUrlsField;

        internal abstract String GetExtension(Int32 Level);
        internal abstract String GetBlockName(Int32 CurNum_X, Int32 CurNum_Y, Int32 Level);
        internal abstract String GetFullURL(String blockName, Int32 BLNumX, Int32 BLNumY, Int32 Level,
            GetHttpWebRequestDelegate ExternalGetHttpWebRequestDelegate, MapLanguage mapLanguage);
        internal abstract void SetConstUrl();
        internal abstract MemoryStream CheckDownloadStream(MemoryStream memoryStream);

        /// <summary>
        /// Pixel position on the world image of zoom Level (2^Level blocks of blockSize pixels a
        /// side, north-west corner at 0,0) to longitude and latitude in degrees.
        /// </summary>
        internal void Pos2LonLat(Point p, PointDouble lonLat, Int32 Level, Int32 blockSize)
        {
            Double worldSize = blockSize * Math.Pow(2, Level);
            lonLat.Longitude = p.X / worldSize * 360.0 - 180.0;
            Double n = Math.PI * (1.0 - 2.0 * p.Y / worldSize);
            lonLat.Latitude = Math.Atan(Math.Sinh(n)) * 180.0 / Math.PI;
        }

        /// <summary>
        /// Degrees to Web Mercator metres: Longitude becomes x, Latitude y.
        /// </summary>
        internal void LonLat2Metr(PointDouble lonLat, PointDouble metr)
        {
            metr.Longitude = EARTH_RADIUS * lonLat.Longitude * Math.PI / 180.0;
            metr.Latitude = EARTH_RADIUS * Math.Log(Math.Tan(Math.PI / 4.0 + lonLat.Latitude * Math.PI / 360.0));
        }
    }

    /// <summary>
    /// What a click on a map object found; ToString gives the text shown for it.
    /// </summary>
    public abstract class SelectMapObjectBase
    {
        public PointDouble pointClick;
        public Boolean isData;
        /// <summary>The search failed; the object's text (ToString) tells why (019's internet layer shows it).</summary>
        public Boolean isError;
    }

    /// <summary>
    /// One object of the cadastral map found at a click: its attributes by name.
    /// </summary>
    public class FeaturesParam
    {
        public System.Collections.Generic.Dictionary<String, String> Attributes = new System.Collections.Generic.Dictionary<String, String>();

        /// <summary>
        /// One "name: value" line per attribute; the service gives them in one language only.
        /// </summary>
        public String GetString(MapLanguage mapLanguage)
        {
            return String.Join(Environment.NewLine, System.Linq.Enumerable.Select(Attributes, p => p.Key + ": " + p.Value));
        }
    }
}
