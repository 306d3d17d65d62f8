/*
 * Converts between the map overlay's shape list and KML documents, and handles hit-testing and
 * selection for editing. LoadDocument reads a KML file and builds one FlowKeyProvider per drawable
 * object, ApplyFile installs that pair as the shared layers and kmlFile state, and
 * ExportDescriptions writes items back out as comma-separated text. FindHit and SelectInRange test
 * layers from the last index down to the first and hand results to EditState. CloseSession and
 * ApplySelection manage the edit session together with undoStack and the CountChanged, BusyChanged
 * and SelectionChanged events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using GeoClasses;
using Maler;
using RasterMaps;
using KML;
using JallaDex;
#nullable disable warnings

internal partial class CarSettings : MapOverlayBase {

    /// <summary>
    /// Returns null for a null or empty list; otherwise the stream's position is left at the end of
    /// the written data.
    /// </summary>
    System.IO.MemoryStream ExportDescriptions(System.Collections.Generic.List<KML.KMLBaseObject> items) {
        if ((items == null) || (items.Count <= 0)) return null;
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        string title = this.GetWindowTitle();
        // The header line is assembled from three string-table entries with the window title
        // inserted twice.
        string line = StringTable.Lookup(17070) + title + StringTable.Lookup(17054) + title + StringTable.Lookup(16990);
        // Each line is encoded with SourceEncoding and then converted to code page 1251, so the
        // stream's bytes are in that code page.
        byte[] bytes = Encoding.Convert(SourceEncoding, Encoding.GetEncoding(1251), SourceEncoding.GetBytes(line));
        stream.Write(bytes, 0, bytes.Length);
        for (int index = 0; index < items.Count; index++) {
            KMLBaseObject item = items[index];
            line = String.Empty;
            KMLPolygon polygon = item as KMLPolygon;
            if (polygon != null) {
                string txt = String.Empty;
                // Coordinates are joined as "lat, lng, lat, lng" with the invariant culture, so
                // decimals always use a dot, e.g. two points give "59.9, 10.7, 60.1, 10.9".
                for (int num = 0; num < polygon.Points.Count; num++) {
                    KMLSinglePoint point = polygon.Points[num];
                    if (num > 0) txt += ", ";
                    txt += String.Format(CultureInfo.InvariantCulture, "{0}, {1}", point.Lat, point.Lng);
                }
                line = String.Format("Polygon,\"{0}\",\"{1}\"", polygon.Name, txt);
            } else {
                KMLPolyline polyline = item as KMLPolyline;
                KMLPoint placemark = item as KMLPoint;
                if (polyline != null) {
                    string txt2 = String.Empty;
                    for (int num2 = 0; num2 < polyline.Points.Count; num2++) {
                        KMLSinglePoint point2 = polyline.Points[num2];
                        if (num2 > 0) txt2 += ", ";
                        txt2 += String.Format(CultureInfo.InvariantCulture, "{0}, {1}", point2.Lat, point2.Lng);
                    }
                    line = String.Format("Polyline,\"{0}\",\"{1}\"", polyline.Name, txt2);
                } else if (placemark != null) {
                    // A point with Name "A", Lat 59.9 and Lng 10.7 yields Point,"A","59.9, 10.7".
                    line = String.Format(CultureInfo.InvariantCulture, "Point,\"{0}\",\"{1}, {2}\"", placemark.Name, placemark.Lat, placemark.Lng);
                }
            }
            // Items that are not polygons, polylines or points leave line empty and are skipped;
            // each written line is prefixed with CRLF so the header ends without one.
            if (!String.IsNullOrEmpty(line)) {
                bytes = Encoding.Convert(SourceEncoding, Encoding.GetEncoding(1251), SourceEncoding.GetBytes("\r\n" + line));
                stream.Write(bytes, 0, bytes.Length);
            }
        }
        return stream;
    }

    /// <summary>
    /// Returns false only when both arguments are non-null and there are more shapes than file
    /// items; in that case nothing is changed.
    /// </summary>
    bool ApplyFile(KML.KMLFile file, FlowKeyProvider[] shapes) {
        if ((file != null) && (shapes != null)) {
            int i = shapes.Length, j = file.Items.Count;
            if (i <= j) {
                layers = shapes;
                kmlFile = file;
                // Replacing or clearing the document invalidates undo history, and any open edit
                // session with items is closed.
                undoStack.Clear();
                if (EditState != null) {
                    if (EditState.GetCount() != 0) { CloseSession(); }
                }
                return true;
            } else { return false; }
        } else {
            // A null file or null shapes clears the overlay and still returns true.
            layers = null;
            kmlFile = null;
            undoStack.Clear();
            if (EditState != null) {
                if (EditState.GetCount() != 0) { CloseSession(); }
            }
        }
        return true;
    }

    ExportRequest LoadDocument(string path, bool ignoreStyles) {
        try {
            // Any exception while reading or building shapes is traced and makes the method return
            // null.
            KML.KMLFile file = new KML.KMLFile(path, 30);
            file.ID = Guid.NewGuid();
            // Coordinate-only objects are excluded, so shapes[i] matches geoObjects[i] rather than
            // file.Items[i].
            KML.KMLGeoObject[] geoObjects = file.Items.OfType<KML.KMLGeoObject>().Where(i => !(i is KML.KMLCoordinatesObject)).ToArray();
            FlowKeyProvider[] shapes = new FlowKeyProvider[geoObjects.Length];
            for (int index = 0; (index >= 0) && (index < shapes.Length); index++) {
                KML.KMLGeoObject geoObject = geoObjects[index];
                if (geoObject is KML.KMLPolygon) {
                    KML.KMLPolygon polygon = geoObject as KML.KMLPolygon;
                    KML.KMLStyle style = null;
                    try {
                        // The style object is taken from the file and, when Fill or Line is
                        // missing, a default is added to that shared style, so other objects using
                        // it see the default as well.
                        if (!(String.IsNullOrEmpty(polygon.StyleID) || ignoreStyles)) style = file[polygon.StyleID];
                        if (style != null) {
                            if ((style.Fill == null)) {
                                style.Fill = new KMLStylePolygon();
                                style.Fill.Color = Color.FromArgb(128, 255, 0, 0);
                            }
                            if ((style.Line == null)) {
                                style.Line = new KMLStyleLine();
                                style.Line.Color = Color.Green;
                                style.Line.Width = 1.0;
                            }
                        }
                    } catch (Exception ex) { style = null; Trace.WriteLine("w.w:ahu - " + ex.Message); }
                    shapes[index] = FlowKeyProvider.CreateFor(polygon, style, null);
                    continue;
                } else if ((geoObject is KML.KMLPoint)) {
                    KML.KMLPoint point = geoObject as KML.KMLPoint;
                    KML.KMLStyle pointStyle = null;
                    try {
                        if (!(String.IsNullOrEmpty(point.StyleID) || ignoreStyles)) pointStyle = file[point.StyleID];
                        if (pointStyle != null) {
                            if ((pointStyle.Fill == null)) {
                                pointStyle.Fill = new KMLStylePolygon();
                                pointStyle.Fill.Color = Color.Red;
                            }
                            if ((pointStyle.Line == null)) {
                                pointStyle.Line = new KMLStyleLine();
                                pointStyle.Line.Color = Color.Red;
                                pointStyle.Line.Width = 1.0;
                            }
                        }
                    } catch (Exception ex2) { pointStyle = null; Trace.WriteLine("w.w:ahu - " + ex2.Message); }
                    shapes[index] = FlowKeyProvider.CreateFor(point, pointStyle, null);
                } else {
                    // Geo objects other than polygons and points get no style.
                    shapes[index] = FlowKeyProvider.CreateFor(geoObject, null, null);
                }
            }
            return new ExportRequest(shapes, file);
        } catch (Exception ex3) { Trace.WriteLine("w.w:ahu - " + ex3.Message); return null; }
    }

    EditCursor FindHit(double x, double y, MapControl2 map, object context) {
        FlowKeyProvider found = null;
        int foundIndex = 0;
        if (layers != null)
            if (layers.Length != 0) {
                // The style carries the map area size and scale for the hit tests; with
                // AllowEditing set, image bounds are also used for hits.
                FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, map.AreaWidth, map.AreaHeight, MapScale);
                style.useImageBounds = AllowEditing;
                // Without Ctrl held, a closed shape that is hit wins at once while the overlay is
                // active.
                bool closedFirst = (Control.ModifierKeys & Keys.Control) != Keys.Control;
                // Scanning runs from the last layer to the first, so higher indices take priority.
                for (int i = layers.Length - 1; (i >= 0) && (i < layers.Length); i--) {
                    FlowKeyProvider shape = layers[i];
                    if (!shape.HitTest(x, y, map, context, style)) continue;
                    // When inactive, the first hit in this order is returned. When active, a later
                    // hit replaces the current one only if the current one is not a PolylineShape
                    // and the new one is a polyline or passes CompareBounds; e.g. with Ctrl held,
                    // polygon B at index 1 and polyline A at index 0 both hit gives A.
                    if (IsActive) {
                        if (closedFirst && shape.isClosed) { found = shape; foundIndex = i; break; }
                        if (found == null) {
                            found = shape; foundIndex = i; continue;
                        } else {
                            if (!(shape is PolylineShape) && !found.CompareBounds(shape)) continue;
                        }
                        if (!(found is PolylineShape)) { found = shape; foundIndex = i; }
                    } else { found = shape; foundIndex = i; break; }
                }
            }
        if (found != null) return new EditCursor(found.geoObject, foundIndex);
        return null;
    }

    void ApplySelection(KML.KMLGeoObject source, KML.KMLStyle style) {
        // A new empty document with a fresh ID is created when none is loaded.
        if (kmlFile == null) { kmlFile = new KML.KMLFile("ePUB Points and Lines", new KML.KMLBaseObject[0]); kmlFile.ID = System.Guid.NewGuid(); }
        GeometryEditMode editMode = new GeometryEditMode();
        editMode.IsDirty = MoveNewChp;
        KML.KMLGeoObject created = editMode.CreateGeoObject(NewMode, LineWidth);
        if (source != null) created.Name = source.Name;
        KML.KMLStyle newStyle = null;
        // The given style is copied; without one, a red fill at alpha 100, a green line and width
        // 1.0 are used.
        if (style != null) newStyle = new KML.KMLStyle(style); else newStyle = new KML.KMLStyle(Color.FromArgb(100, Color.Red), Color.Green, 1.0);
        EditState = editMode;
        // TryApplyStyle receives layers by reference and may replace the array.
        EditState.TryApplyStyle(ref layers, kmlFile, undoStack, AppShell, false, created, newStyle, new ItemIndex(LineWidth));
        // The events are raised after the new session is installed, reporting one item and not
        // busy.
        if (CountChanged != null) CountChanged(1);
        if (BusyChanged != null) BusyChanged(false);
        if (SelectionChanged != null) SelectionChanged(null);
    }

    void ResetEditor() {
        EditState = new KmlFeatureEditor();
        EditState.IsDirty = Draft;
    }

    /// <summary>
    /// Dereferences EditState, so it must be non-null; ApplyFile checks this before calling.
    /// </summary>
    void CloseSession() {
        // Listeners are reset before the mode switch, which may then raise the events again
        // through ApplySelection.
        if (SelectionChanged != null) SelectionChanged(null);
        if (CountChanged != null) CountChanged(0);
        if (BusyChanged != null) BusyChanged(false);
        switch (EditState.Mode) {
            case ChpEditMode.New:
                // In New mode a fresh creation session starts, carrying over the primary object's
                // name and a copy of its style.
                ApplySelection(EditState.PrimaryGeoObject, EditState.PrimaryStyle);
                break;
            case ChpEditMode.Edit:
                ResetEditor();
                break;
            default:
                EditState = null;
                break;
        }
    }

    bool SelectInRange(MapControl2 map, object context, int left, int top, int right, int bottom) {
        bool result = false;
        // A rectangle of zero width or height selects nothing.
        if ((left == right) || (top == bottom)) return result;
        if (layers != null) {
            if (layers.Length != 0) {
                // The corners are swapped as needed so left/top is the minimum and right/bottom
                // the maximum.
                if (left > right) { int num = right; right = left; left = num; }
                if (top > bottom) { int num2 = bottom; bottom = top; top = num2; }
                FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, map.AreaWidth, map.AreaHeight, MapScale);
                // Pixel coordinates are carried in the Longitude and Latitude fields of
                // PointDouble.
                PointDouble first = new PointDouble() { Longitude = left, Latitude = top };
                PointDouble second = new PointDouble() { Longitude = right, Latitude = bottom };
                // With Ctrl held, the selection adds to the existing one from the first hit on.
                bool additive = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                int index = layers.Length - 1;
                for (; (index >= 0) && (index < layers.Length); index--) {
                    FlowKeyProvider shape = layers[index];
                    if (!shape.HitTest(first, second, map, context, style)) continue;
                    // Every intersecting shape becomes the active tool in turn; EditState must be
                    // non-null here.
                    result = true; EditState.ActiveTool = new EditCursor(shape.geoObject, index);
                    // After one successful apply, later hits are added to the selection rather
                    // than replacing it.
                    if (EditState.TryApplyStyle(ref layers, kmlFile, undoStack, AppShell, additive, null, null, new ItemIndex(LineWidth)))
                        additive = true;
                }
                return result;
            }
        }
        return result;
    }
}
