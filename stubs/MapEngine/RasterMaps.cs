// Stand-in for the map engine's raster maps (not in the code): a raster map is a georeferenced
// picture whose file format and reader are not here. The loader finds no reader, so no raster map is
// made: CreateMap reports the map as not loaded, and the map panel shows that error. The zoom steps
// (percent of the picture's size) are the panel's scale list.
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using GeoClasses;
using Maler;

namespace RasterMaps
{
    /// <summary>Where and how a raster map is drawn: the picture's scale and its screen offset.</summary>
    public class SettingsRasterMaps : ICloneable
    {
        public double DeltaMouseX, DeltaMouseY;
        public double levelOfDetail = 1d;
        public ManualResetEvent abortDrawEvent;
        public AbortDelegate ExternalAbortDelegate;
        public object Clone() { return MemberwiseClone(); }
    }

    public interface IRasterMap
    {
        string lpMapName { get; }
        int widthImage { get; }
        int heigthImage { get; }
        double MinLat { get; }
        double MaxLat { get; }
        double MinLng { get; }
        double MaxLng { get; }
        double deviationAngleMeridian { get; }
        double deviationAngleParallel { get; }
        MapProjection TypeFormatProjection { get; }
        bool InsideCard(double latitude, double longitude);
        bool InsideCard(IntermediateCoordinates coordinates);
        bool InsideCardBorder(double latitude, double longitude);
        bool InsideCardBorder(IntermediateCoordinates coordinates);
        void GeoToScreen(double latitude, double longitude, PointDouble point, SettingsRasterMaps settings);
        void GeoToScreen(IntermediateCoordinates coordinates, PointDouble point, SettingsRasterMaps settings);
        void ScreenToGeo(PointDouble point, double x, double y, SettingsRasterMaps settings);
        double GetDegreePerPixel(SettingsRasterMaps settings);
        int ZoomConverter(double levelOfDetail);
        double ZoomConverterDbl(double degreesPerPixel);
        double ZoomConverterDbl(double minLat, double maxLat, double height, double longitude);
        int SearchNearestLevel(double levelOfDetail);
        double GetPixParallelCutRectangle(int width, int height);
        bool DrawMap(Bitmap bitmap, int offsetX, int offsetY, SettingsRasterMaps settings);
    }

    public static class RasterMapsInfo
    {
        /// <summary>The zoom steps, in percent of the picture's size (index 3 is the picture as it is).</summary>
        public static readonly double[] arrayZoomRasterMaps = { 12.5, 25, 50, 100, 200, 400, 800 };
    }

    public static class BaseLoader
    {
        /// <summary>The raster map's reader is not in the code: no map is made from the file.</summary>
        public static IRasterMap CreateMap(string mapName)
        {
            if (!File.Exists(mapName))
                throw new FileNotFoundException(mapName);
            throw new NotSupportedException("raster map not loaded: " + Path.GetFileName(mapName));
        }
    }
}
