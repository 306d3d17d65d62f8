// The vector map layer's lists and drawing its conversion window and the map view call, which no file holds: the
// palette's object types to pick for a conversion (each type, each group of types, the areas), and an external vector
// map drawn over a map picture at the view's centre and zoom, in its projection.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using GeoClasses;
using Maler;

internal sealed partial class CheckedItemHelper
{
    private static IEnumerable<PaletteInfo> AllPalettes() =>
        PaletteInfoArray.PolygonePalItems.Concat(PaletteInfoArray.PolylinePalItems).Concat(PaletteInfoArray.PointPalItems);

    /// <summary>Each object type of the palette (its value is the palette entry, as GetSelectedTypePelrimex reads it).</summary>
    internal static CheckedListBoxItem[] GetItems(GarraTix.IZennoDor shell) =>
        AllPalettes().Select(p => new CheckedListBoxItem(p, p.objectString)).ToArray();

    /// <summary>Each group of object types, by its first type.</summary>
    internal static CheckedListBoxItem[] GetCategories(GarraTix.IZennoDor shell) =>
        AllPalettes().GroupBy(p => p.objectTypeGroup).Select(g => new CheckedListBoxItem(g.First(), g.Key)).ToArray();

    /// <summary>The area types (the grid of areas is made of them).</summary>
    internal static CheckedListBoxItem[] GetGridItems(GarraTix.IZennoDor shell) =>
        PaletteInfoArray.PolygonePalItems.Select(p => new CheckedListBoxItem(p, p.objectString)).ToArray();

    /// <summary>Draws an external vector map over the picture, centred at the point given, at the zoom and in the projection.</summary>
    internal static void DrawPoint(Bitmap bitmap, int alpha, object mapObject, double latitude, double longitude, double zoomLevel, MapProjection projection, ProgressWorker worker)
    {
        IVectorMap map = mapObject as IVectorMap;
        if (map == null || (worker != null && worker.PollProgress()))
            return;
        map.ChangeProjection(projection);
        var settings = new SettingsVectorMaps { Zoom = zoomLevel, abortDrawEvent = null };
        map.SetParameters(settings);
        PointDouble centre = new PointDouble();
        map.GeoToScreen(latitude, longitude, centre, settings);
        map.DrawMap(bitmap, (int)(bitmap.Width / 2 - centre.Longitude), (int)(bitmap.Height / 2 - centre.Latitude), settings);
    }
}

internal sealed partial class CheckedItemHelper
{
    /// <summary>The module's palette written into the engine's object types (matched by position and type).</summary>
    internal static void CopyPaletteArray(PaletteInfo[] target, JallaDex.classPaletteVectorMaps[] source)
    {
        if (target == null || source == null)
            return;
        for (int i = 0; i < target.Length && i < source.Length; i++)
        {
            PaletteInfo info = target[i];
            JallaDex.classPaletteVectorMaps palette = source[i];
            if (info == null || palette == null || info.objectTypeInt != palette.oTypeInt)
                continue;
            info.objectColor = palette.oColor;
            info.objectTwoColor = palette.oTwoColor;
            info.objectWidth = palette.oWidth;
            info.objectTwoWidth = palette.oTwoWidth;
            info.objectLayerPriority = palette.oLayerPriority;
            info.objectFontColor = palette.oFontColor;
            info.objectlfWeight = palette.olfWeight;
            info.objectlfItalic = palette.olfItalic;
            info.objectlfUnderline = palette.olfUnderline;
            info.objectlfTypeFont = palette.olfTypeFont;
            info.objectTextSize = palette.oTextSize;
            info.objectTypeLine = palette.oTypeLine;
            info.objectTwoTypeLine = palette.oTwoTypeLine;
            info.objectYesNo = palette.oYesNo;
            info.objectZoomType = palette.oZoomType;
            info.objectVisibly = palette.oVisibly;
        }
    }
}
