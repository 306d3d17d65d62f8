// Stand-in for the vector map engine's palette (Maler.PaletteInfo, Maler.PaletteInfoArray), which no file
// of the code holds: the engine's built-in object types of polygons, lines and points with their drawing
// styles. Their table is part of the engine and not in the code, so the stand-in's lists are empty.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Maler
{
    /// <summary>One object type of the palette and how it is drawn (the fields of 018's classPaletteVectorMaps).</summary>
    public class PaletteInfo
    {
        public int objectTypeInt;
        public string objectType;
        public string objectString;
        public string objectStringEngl;
        public string objectTypeGroup;
        public string objectTypeGroupEngl;
        public Bitmap objectImage;
        public int objectColor;
        public int objectTwoColor;
        public int objectWidth;
        public int objectTwoWidth;
        public int objectFontColor;
        public int objectLayerPriority;
        public bool objectlfWeight;
        public bool objectlfItalic;
        public bool objectlfUnderline;
        public int objectlfTypeFont;
        public int objectTextSize;
        public DashStyle objectTypeLine;
        public DashStyle objectTwoTypeLine;
        public bool objectYesNo;
        public int objectZoomType;
        public bool objectVisibly;

        // the columns of the conversion form's type lists
        public int Type => objectTypeInt;
        public Bitmap Figure => objectImage;
        public string Name => objectString;
    }

    public static class PaletteInfoArray
    {
        public static PaletteInfo[] PolygonePalItems = new PaletteInfo[0];
        public static PaletteInfo[] PolylinePalItems = new PaletteInfo[0];
        public static PaletteInfo[] PointPalItems = new PaletteInfo[0];

        // The fonts the engine draws labels with: the stand-in draws with the system's fonts.
        public static int VHLFontsLength => System.Drawing.FontFamily.Families.Length;

        public static string GetItemVHLFonts(int index) => System.Drawing.FontFamily.Families[index].Name;

        // The engine's kinds of zoom dependence of an object (Russian and English names); the engine is not in the
        // code, so it has none.
        public static MalerZoomType[] arrayMalerZoomType = new MalerZoomType[0];
        public static MalerZoomType[] arrayMalerZoomTypeEngl = new MalerZoomType[0];
    }

    /// <summary>A kind of zoom dependence of a map object: its number and its name.</summary>
    public class MalerZoomType
    {
        public int Index;
        public string Name;
    }
}

namespace Maler
{
    /// <summary>
    /// What the engine reads from a source file of a vector map through its loader (064's BaseLoader
    /// stand-in): the file's figure and its table fields. The engine is not in the code, so each read fails
    /// as for a file it cannot read.
    /// </summary>
    public static class BaseLoaderReads
    {
        public static TypeGeoObject GetTypeGeoObject(this BaseLoader loader, string file)
        {
            throw new System.NotSupportedException("The vector map engine is not available: " + file);
        }

        public static string[] GetNameGridColumn(this BaseLoader loader, string file)
        {
            throw new System.NotSupportedException("The vector map engine is not available: " + file);
        }

        public static object[] GetGridDataBase(this BaseLoader loader, string file)
        {
            throw new System.NotSupportedException("The vector map engine is not available: " + file);
        }
    }
}
