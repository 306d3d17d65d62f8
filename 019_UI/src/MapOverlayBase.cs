/*
 * Base for map overlays that holds the host shell, menu, renderer, symbology and status callback
 * shared by subclasses. Every virtual member has a do-nothing default that returns false or null,
 * so a subclass overrides only the drawing, hit-testing or input handling it needs.
 * ShowContextMenu records the menu, host control and bar manager in fields. GetWindowTitle reads
 * the name from AppShell, so it falls back to a second lookup once ReleaseShell has cleared the
 * shell.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarraTix.UI;
using KML;

using DevExpress.XtraBars;

internal class MapOverlayBase
    {
    internal IZennoDor AppShell;

    internal BarManager BarManager;

    internal Control HostControl;
    internal PopupMenu ContextMenu;
    internal ClickHandler Renderer;
    internal MapSymbology Symbology;
    internal ActionCallback Selection;
    internal Action<string> StatusReporter;
    internal HitKind PrimaryStyle;
    internal HitKind SecondaryStyle;
    internal bool IsActive;
    internal bool IsVisible = true;


    internal virtual void DrawHighlight(Graphics g, object o, Color c, ProgressWorker worker) { }
    internal virtual void DrawLabel(Graphics dest, object pPage, ProgressWorker worker) { }
    internal virtual CodeHelper HitTest(double x, double y, float zoom, MapControl2 mapControl, HitKind kind) { return null; }
    internal virtual object ResolveValue(MapControl2 mapControl, object oLayer, float Zoom, bool AggregateNewLayer) { return null; }

    internal virtual bool CanZoom() { return false; }
    internal virtual bool CanPan() { return false; }
    internal virtual bool IsEditable() { return false; }

    internal virtual bool OnMouseDown(MouseEventArgs e, MapControl2 mapControl) { return false; }
    internal virtual bool OnMouseUp(MouseEventArgs e, MapControl2 mapControl) { return false; }
    internal virtual bool OnMouseMove(MouseEventArgs e, MapControl2 mapControl) { return false; }
    internal virtual bool OnMouseDoubleClick(MouseEventArgs e, MapControl2 mapControl) { return false; }
    internal virtual bool OnMouseWheel(MouseEventArgs e, MapControl2 mapControl) { return false; }
    internal virtual bool OnKeyDown(KeyEventArgs e, MapControl2 mapControl) { return false; }

    /// <summary>
    /// The base version shows nothing. It only keeps the three references in fields for later use.
    /// </summary>
    internal virtual void ShowContextMenu(PopupMenu popupMenu, Control cControl, BarManager barManager)
        {
        this.ContextMenu = popupMenu;
        this.HostControl = cControl;
        this.BarManager = barManager;
        }
    internal virtual object GetTag() { return null; }
    internal virtual void ApplyState(object oLayer) { }
    internal virtual KMLGeoObject GetGeoObjectAt(int i) { return null; }
    internal virtual KMLStyle GetDefaultStyle() { return null; }
    /// <summary>
    /// Passes the distance into ResolveValue's zoom argument, with no map control, no layer and
    /// AggregateNewLayer false. The settings argument is not used.
    /// </summary>
    internal virtual object ResolveDefaultValue(float iDistanceMeters, MapSettings settings)
    {
       return ResolveValue(null, null, iDistanceMeters, false);
    }

    internal virtual object CreateMarker(Graphics pDest, object oSource, int iLeft, int iTop, MapControl2 MapCo, object oTemp, Color Colorize) { return null; }
    internal virtual void DrawMarker(Graphics pDest, object oSource, int iLeft, int iTop, MapControl2 MapCo, object oSelect, object oZone) { }

    internal virtual void ReleaseShell()
        {
        AppShell = null;
        }

    /// <summary>
    /// Gives null for a null or empty array, or as soon as any element is not a
    /// GarraTix.UI.ImageProperties. For example, if the second of three items fails the cast, the
    /// method returns null rather than a partly filled array.
    /// </summary>
    internal static GarraTix.UI.ImageProperties[] ToUiImageProperties(GarraTix.ImageProperties[] images)
        {
        if (images == null)
            return null;
        if (images.Length == 0)
            return null;
        var result = new GarraTix.UI.ImageProperties[images.Length];
        for (var i = 0; i < images.Length; i++)
            {
            // Going through object lets the as cast be checked at run time even when the two types
            // have no static relation.
            object item = images[i];
            var uiImage = item as GarraTix.UI.ImageProperties;
            if (uiImage == null)
                return null;
            result[i] = uiImage;
            }
        return result;
        }

    internal string GetWindowTitle()
        {
        string title;
        if (AppShell == null)
            title = string.Empty;
        else
            title = AppShell.GetApplicationName(StringTable.Lookup(17381));
        // The fallback is used when there is no shell, when the name is empty, or when it holds a
        // comma, newline, carriage return or tab.
        if (string.IsNullOrEmpty(title) || title.IndexOfAny(new[] { ',', '\n', '\r', '\t' }) >= 0)
            title = StringTable.Lookup(17386);
        return title;
        }
    }
