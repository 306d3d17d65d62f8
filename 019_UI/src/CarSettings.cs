/*
 * Draws a set of editable map shapes on a map control, finds the shape under a point and starts
 * shape edits on mouse-down. ResolveValue copies the current layers into a reused array and packs
 * the overlay flags into a RenderState. The drawing methods take that object as their state
 * argument. DrawHighlight paints open shapes before closed ones. DrawLabel and DrawMarker draw
 * per-shape states only when RenderState.IsLocked is set. DrawMarker needs the list from
 * CreateMarker, with one state per shape in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using KML;
using GarraTix;
using GarraTix.UI;
using JallaDex;

internal partial class CarSettings : MapOverlayBase
{
    internal ChpEditViewGeoСoordinates EditCoordinates;
    internal bool EnabledOnTheNose;
    /// <summary>
    /// Feeds RenderState.IsDragging, and so style.showShadow, but only while EditState has a single
    /// selected id.
    /// </summary>
    internal bool CanCopy;
    /// <summary>
    /// Feeds RenderState.IsHighlighted, and so style.isFlipped, under the same single-id condition
    /// as CanCopy.
    /// </summary>
    internal bool CanPaste;
    /// <summary>
    /// Copied into RenderState.IsDirty, which turns on style.showOutline.
    /// </summary>
    internal bool IsLocked;
    /// <summary>
    /// Copied into RenderState.IsLocked, which decides whether DrawLabel and DrawMarker draw
    /// anything and whether CreateMarker keeps states.
    /// </summary>
    internal bool IsSelectable;
    internal ModeViewGeoFence ViewMode;
    /// <summary>
    /// Copied into RenderState.IsSelected, which becomes style.showImage.
    /// </summary>
    internal bool IsSuspended;
    internal bool InternalPolygone;
    internal bool CloseStartEndTrack;
    internal DragHandler ErrorRaised;
    internal ProgressHandler LabelStyle;
    internal KeyHandler Completed;
    internal EditViewHandler FillStyle;
    internal ChpEditModeChangedHandler ModeChanged;
    internal CountHandler CountChanged;
    internal EditModeHandler ParamModeChanged;
    internal RefreshHandler Refreshed;
    internal ParamNewMode NewMode;
    /// <summary>
    /// Snapshot of layers handed to the drawing methods. It is reused between ResolveValue calls
    /// while the length stays the same.
    /// </summary>
    private FlowKeyProvider[] ShapesBackup;
    private KML.KMLFile kmlFile;
    private bool IsDragging;
    private bool IsRightButton;
    private bool IsMoving;
    /// <summary>
    /// Pixel position of the last press, taken from MouseEventArgs in OnMouseDown.
    /// </summary>
    private int MouseDownX;
    private int MouseDownY;
    private ProgressWorker worker;
    private KmlFeatureCopier[] Labels;
    /// <summary>
    /// Composite format string: {0} is the label, and {1} and {2} are written with six decimal
    /// places inside parentheses.
    /// </summary>
    private const string PoiTemplate = "[POI]\r\nType=0x2800\r\nLabel={0}\r\nData0=({1:f6},{2:f6})\r\n[END]\r\n";
    /// <summary>
    /// Here {1} is inserted as given, so the caller supplies the whole Data0 text.
    /// </summary>
    private const string PolygonTemplate = "[POLYGON]\r\nType=0x50\r\nLabel={0}\r\nData0={1}\r\n[END]\r\n";
    private const string PolylineTemplate = "[POLYLINE]\r\nType=0x0a\r\nLabel={0}\r\nData0={1}\r\n[END]\r\n";

    /// <summary>
    /// Builds the state object that the drawing methods read. Drawing then uses this snapshot, and
    /// later changes to the overlay fields do not reach it.
    /// </summary>
    internal override object ResolveValue(MapControl2 control, object tag, float scale, bool redraw)
    {
        if (layers == null)
        {
            ShapesBackup = null;
        }
        else
        {
            // The array is reallocated only when the count changes. For example, with 5 layers and
            // a 5-slot backup the array is reused, but 6 layers give a new array. Array.Copy
            // copies the references, not the shapes.
            if (ShapesBackup == null || ShapesBackup.Length != layers.Length)
                ShapesBackup = new FlowKeyProvider[layers.Length];

            Array.Copy(layers, ShapesBackup, ShapesBackup.Length);
        }

        // GetSingleId returns -1 when there is no single id, so both copy and paste flags end up
        // false in that case.
        bool hasSingle = EditState != null && EditState.GetSingleId() != -1;

        return new RenderState
        {
            Owner = control,
            Tag = tag,
            Shapes = ShapesBackup,
            Bounds = SelectionRect,
            NameStatus = FenceNameStatus,
            IsSelected = IsSuspended,
            IsVisible = AllowEditing,
            IsLocked = IsSelectable,
            Modules = HitRecords,
            IsDirty = IsLocked,
            IsDragging = CanCopy & hasSingle,
            IsHighlighted = CanPaste & hasSingle,
            Description = DefaultDescription,
            Title = DefaultTitle,
            Zoom = MapScale,
            IsRunning = IsVisible
        };
    }

    /// <summary>
    /// state must be the RenderState from ResolveValue. Any other object gives null here and fails
    /// on the next line.
    /// </summary>
    internal override void DrawHighlight(Graphics e, object state, Color color, ProgressWorker progress)
    {
        RenderState render = state as RenderState;

        if (!render.IsRunning)
            return;

        FlowKeyProvider[] shapes = render.Shapes;
        MapControl2 control = render.Owner;
        object tag = render.Tag;

        // The style covers the full control area at the zoom captured in the snapshot.
        FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, control.AreaWidth, control.AreaHeight, render.Zoom);
        style.showImage = render.IsSelected;
        style.fenceStatus = render.NameStatus;
        style.useImageBounds = render.IsVisible;
        style.isHighlighted = render.IsLocked;
        style.showOutline = render.IsDirty;
        style.showShadow = render.IsDragging;
        style.isFlipped = render.IsHighlighted;
        style.distanceUnitLong = render.Title;
        style.distanceUnitShort = render.Description;
        style.outlineColor = color;

        if (shapes != null)
        {
            HitRecord[] records = render.Modules;
            List<FlowKeyProvider> closed = new List<FlowKeyProvider>();

            for (int i = 0; i < shapes.Length; i++)
            {
                // Cancellation is polled only at indices 0, 10, 20 and so on. A true result ends
                // this pass only, not the whole method.
                if (i % 10 == 0 && progress.PollProgress())
                    break;

                FlowKeyProvider shape = shapes[i];

                // Shapes found in the hit records are prepared, or deferred if closed. All others
                // have their state reset.
                if (ContainsMatchingEntries(shape, records))
                {
                    if (shape.isClosed)
                        closed.Add(shape);
                    else
                        shape.PrepareState(e, control, tag, style, progress);
                }
                else
                {
                    shape.ResetState(progress);
                }
            }

            // Second pass draws every open shape with a null state. Closed shapes are prepared and
            // drawn in the two passes after it, so they paint over the open ones.
            for (int i = 0; i < shapes.Length; i++)
            {
                if (i % 10 == 0 && progress.PollProgress())
                    break;

                FlowKeyProvider shape = shapes[i];

                if (!shape.isClosed)
                    shape.Draw(e, null, style, progress);
            }

            for (int i = 0; i < closed.Count; i++)
            {
                if (i % 10 == 0 && progress.PollProgress())
                    break;

                closed[i].PrepareState(e, control, tag, style, progress);
            }

            for (int i = 0; i < closed.Count; i++)
            {
                if (i % 10 == 0 && progress.PollProgress())
                    break;

                closed[i].Draw(e, null, style, progress);
            }
        }

        // Checked again so a cancelled draw skips the selection frame.
        if (progress.PollProgress())
            return;

        Rectangle bounds = render.Bounds;

        if (bounds.IsEmpty)
            return;

        // Reuses the style's border pen, forcing it to a 1-pixel black line for the selection
        // rectangle.
        Pen pen = style.borderPen;
        pen.Width = 1f;
        pen.Color = Color.Black;
        e.DrawRectangle(pen, bounds);
    }

    internal override void DrawLabel(Graphics e, object state, ProgressWorker progress)
    {
        RenderState render = state as RenderState;

        if (!render.IsRunning)
            return;

        // Labels are drawn only when the IsSelectable flag was captured as IsLocked.
        if (!render.IsLocked)
            return;

        FlowKeyProvider[] shapes = render.Shapes;
        MapControl2 control = render.Owner;

        FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, control.AreaWidth, control.AreaHeight, render.Zoom);
        style.fenceStatus = render.NameStatus;

        if (shapes == null)
            return;

        for (int i = 0; i < shapes.Length; i++)
        {
            if (i % 10 == 0 && progress.PollProgress())
                return;

            // The state argument is null, so each shape draws from whatever it prepared during
            // DrawHighlight.
            shapes[i].DrawState(e, null, style, progress);
        }
    }

    /// <summary>
    /// Prepares and draws every shape into a surface of the given width and height. It passes no
    /// progress worker, so it cannot be cancelled. It returns the prepared states in shape order,
    /// or null if the snapshot is missing, not running, has no shapes or IsLocked is false.
    /// </summary>
    internal override object CreateMarker(Graphics e, object state, int width, int height, MapControl2 control, object tag, Color color)
    {
        RenderState render = state as RenderState;
        List<SessionState> result = null;

        if (render == null)
            return result;

        if (!render.IsRunning)
            return result;

        FlowKeyProvider[] shapes = render.Shapes;

        if (shapes == null)
            return result;

        FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, width, height, render.Zoom);
        style.showImage = render.IsSelected;
        style.fenceStatus = render.NameStatus;
        style.useImageBounds = render.IsVisible;
        bool keepStates = render.IsLocked;
        style.isHighlighted = keepStates;
        style.showOutline = render.IsDirty;
        style.showShadow = render.IsDragging;
        style.isFlipped = render.IsHighlighted;
        style.distanceUnitLong = render.Title;
        style.distanceUnitShort = render.Description;
        style.outlineColor = color;

        // Capacity equals the shape count, because DrawMarker rejects a list whose count differs.
        result = keepStates ? new List<SessionState>(shapes.Length) : null;

        for (int i = 0; i < shapes.Length; i++)
        {
            FlowKeyProvider shape = shapes[i];
            SessionState shapeState = shape.PrepareState(e, control, tag, style, null);

            if (keepStates)
                result.Add(shapeState);

            shape.Draw(e, shapeState, style, null);
        }

        return result;
    }

    internal override void DrawMarker(Graphics e, object state, int width, int height, MapControl2 control, object tag, object markers)
    {
        RenderState render = state as RenderState;

        if (!render.IsRunning)
            return;

        if (!render.IsLocked)
            return;

        FlowKeyProvider[] shapes = render.Shapes;
        List<SessionState> states = markers as List<SessionState>;

        FlowKeyProvider.PlacemarkStyle style = new FlowKeyProvider.PlacemarkStyle(0, 0, width, height, render.Zoom);
        style.fenceStatus = render.NameStatus;

        if (shapes == null)
            return;

        // States must match shapes one-to-one. For example, 4 shapes with 3 states draws nothing.
        if (states == null || states.Count != shapes.Length)
            return;

        for (int i = 0; i < shapes.Length; i++)
            shapes[i].DrawState(e, states[i], style, null);
    }

    internal override CodeHelper HitTest(double x, double y, float tolerance, MapControl2 control, HitKind kind)
    {
        // Only untyped or geofence queries are answered. Hit-testing works only while visible and
        // not active, the opposite of OnMouseDown, which needs IsActive.
        if (kind != HitKind.None && kind != HitKind.GeoFence)
            return null;

        if (!IsVisible)
            return null;

        if (IsActive)
            return null;

        EditCursor cursor = FindHit(x, y, control, control.GetOverlay());

        // The result identifies the hit object by name and id plus the file id, anchored at the
        // query point.
        if (cursor != null)
            return new CodeHelper(new MapItemRecord(cursor.GeoObject.Name, cursor.GeoObject.ID, kmlFile.ID), new PointF((float)x, (float)y), HitKind.GeoFence);

        return null;
    }

    /// <summary>
    /// Returns true only when a layer entry is rebuilt. A right press just sets IsRightButton and
    /// reports false.
    /// </summary>
    internal override bool OnMouseDown(MouseEventArgs e, MapControl2 control)
    {
        bool handled = false;

        if (!IsActive)
            return handled;

        if (!IsVisible)
            return handled;

        IsMoving = false;
        MouseDownX = e.X;
        MouseDownY = e.Y;
        // Each press clears any previous selection rectangle.
        SelectionRect = Rectangle.Empty;

        if (e.Button == MouseButtons.Left)
        {
            // Set before the EditState check, so dragging starts even with nothing being edited.
            IsDragging = true;

            if (EditState == null)
                return handled;

            object overlay = control.GetOverlay();
            int id = EditState.GetSingleId();
            // A hit on the single selected layer is tried only when there is one and Shift is not
            // held. Shift-click goes to FindHit instead.
            HitResult hit = id != -1 && (Control.ModifierKeys & Keys.Shift) != Keys.Shift ? layers[id].CreateMarker(e.X, e.Y, control, overlay) : null;
            HitResult reference = EditState.ReferenceSelection;

            if (hit != null)
            {
                EditState.ActiveTool = null;

                if (hit.IsOpen)
                {
                    // If the earlier reference selection contains the hit's first stop, the
                    // reference replaces the hit. It then seeds the new shape and becomes
                    // PrimarySelection.
                    if (reference != null && reference.ContainsStop(hit.Stops[0]))
                        hit = reference;

                    // The layer is rebuilt from the primary object and style at the current line
                    // width, then fed the hit. This replaces the shape at the selected id.
                    FlowKeyProvider shape = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
                    shape.OnItemChanged(hit, true);
                    layers[id] = shape;
                    handled = true;
                }
                else if (reference != null)
                {
                    layers[id] = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
                    handled = true;
                }
            }
            else
            {
                // Without a marker hit, the tool under the cursor becomes the active tool, or null
                // if none.
                EditState.ActiveTool = FindHit(e.X, e.Y, control, overlay);

                if (reference != null && id != -1)
                {
                    layers[id] = FlowKeyProvider.CreateFor(EditState.PrimaryGeoObject, EditState.PrimaryStyle, new ItemIndex(LineWidth));
                    handled = true;
                }
            }

            // PrimarySelection may end up null, the hit or the reference. The reference is always
            // cleared after a left press with EditState present.
            EditState.PrimarySelection = hit;
            EditState.ReferenceSelection = null;
        }
        else if (e.Button == MouseButtons.Right)
        {
            IsRightButton = true;
        }

        return handled;
    }
}
