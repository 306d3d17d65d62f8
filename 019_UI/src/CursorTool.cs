using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;
using GeoClasses;
using KML;

#nullable enable

/// <summary>
///     Represents a renderable object used to measure distances on the map. </summary>
internal sealed class CursorTool : MapOverlayBase
{
    private LineSegment[]? segments;
    private LineSegment[]? hitSegments;
    private System.Drawing.PointF[]? screenPoints;
    private System.Drawing.PointF[]? hitScreenPoints;
    private bool isDragged;
    private bool isPressed;

    private const int HandleRadius = 8;
    private const int SnapDistanceSquared = HandleRadius * HandleRadius;
    private MapPoint? selectedPoint;
    private const float MoveThreshold = 0f;
    private EditMode mode;
    private ValueFormatter? areaResult;
    private Image startImage = JallaDex.UI.Properties.Resources.ResourceBitmap18;
    private Image endImage = JallaDex.UI.Properties.Resources.ResourceBitmap09;
    private Image middleImage = JallaDex.UI.Properties.Resources.ResourceBitmap12;

    /// <summary> Gets the selection area start point. </summary>
    private System.Drawing.PointF handlePosition = System.Drawing.PointF.Empty;
    private System.Drawing.PointF handleOffset = PointF.Empty;

    private List<MapPoint> points = new List<MapPoint>();
    private List<KMLSinglePoint> kmlPoints = new List<KMLSinglePoint>();

    internal string UnitSymbol = StringTable.Lookup(16606);
    internal string ShortUnit = StringTable.Lookup(16579);
    internal string LongUnit = StringTable.Lookup(16577);
    internal string LatitudeLabel = StringTable.Lookup(16582);
    internal string LongitudeLabel = StringTable.Lookup(16587);
    internal string EccentricityLabel = StringTable.Lookup(16584);

    /// <summary>
    ///     Initializes a new instance of the <see cref="CursorTool" /> class.</summary>
    internal CursorTool()
    {
        this.IsVisible = false;
        this.SecondaryStyle = HitKind.None;
    }


    internal override object ResolveValue(MapControl2 map, object overlay, float scale, bool useCache)
    {
        return new EditorState
        {
            Points = points.Count > 0 ? points.ToArray() : null,
            Context = map,
            Overlay = overlay,
            Segments = segments,
            ScreenPoints = screenPoints,
            Mode = mode,
            UnitSymbol = UnitSymbol,
            ShortUnit = ShortUnit,
            LongUnit = LongUnit,
            WasActive = IsVisible
        };
    }


    /// <summary>
    ///     Draws the measurement in progress.</summary>
    internal override void DrawHighlight(Graphics graphics, object? state, Color color, ProgressWorker? worker)
    {
        EditorState? editorState = state as EditorState;

        if (!editorState!.WasActive)
            return;

        MapPoint[]? statePoints = editorState.Points;
        if (statePoints == null)
            return;

        if (statePoints.Length == 0 || worker!.PollProgress())
            return;

        LineSegment[] stateSegments = editorState.Segments!;
        PointF[] stateScreenPoints = editorState.ScreenPoints!;
        if (!ProjectPoints(statePoints, stateSegments, stateScreenPoints, editorState.Context, editorState.Overlay, worker))
            return;

        EditMode stateMode = editorState.Mode;
        string longUnit = editorState.LongUnit;
        string shortUnit = editorState.ShortUnit;
        string unitSymbol = editorState.UnitSymbol;
        Rectangle markerBounds = new Rectangle(0, 0, 16, 16);
        using Pen pen = new Pen(Color.Red, 2f) { EndCap = LineCap.Round, StartCap = LineCap.Round };
        using Font font = new Font(StringTable.Lookup(16589), 8f);

        // A polygon needs at least three points to be filled.
        if (stateMode == EditMode.Area && stateScreenPoints.Length > 2)
        {
            using SolidBrush fill = new SolidBrush(Color.FromArgb(80, 255, 224, 192));
            graphics.FillPolygon(fill, stateScreenPoints);
        }

        // Distance mode draws one line fewer, leaving out the closing segment back to the first
        // point.
        int segmentCount = stateMode == EditMode.Distance ? stateSegments.Length - 1 : stateSegments.Length;
        for (int i = 0; i < segmentCount; i++)
        {
            // Cancellation is polled every 5 segments.
            if (i % 5 == 0 && worker.PollProgress())
                break;

            LineSegment segment = stateSegments[i];
            if (segment.IsSkipped)
                graphics.DrawLine(pen, segment.X1, segment.Y1, segment.X2, segment.Y2);
        }

        for (int i = 0; i < stateSegments.Length; i++)
        {
            if (i % 5 == 0 && worker.PollProgress())
                return;

            LineSegment segment = stateSegments[i];
            if (!segment.IsHidden)
                continue;

            float x = segment.X1;
            float y = segment.Y1;
            markerBounds.X = (int)x - HandleRadius;
            markerBounds.Y = (int)y - HandleRadius;

            if (i == 0)
            {
                // Each image is locked while drawn, because the same Image instance is shared by
                // every draw call.
                lock (startImage)
                    graphics.DrawImageUnscaledAndClipped(startImage, markerBounds);
            }
            else if (i == statePoints.Length - 1)
            {
                lock (endImage)
                    graphics.DrawImageUnscaledAndClipped(endImage, markerBounds);
            }
            else
            {
                lock (middleImage)
                    graphics.DrawImageUnscaledAndClipped(middleImage, markerBounds);
            }

            // Distance labels are drawn 8 pixels below the point, on a white box sized to the
            // text.
            if (stateMode != EditMode.Distance)
                continue;

            string label = statePoints[i].FormatDistance(true, longUnit, shortUnit, unitSymbol);
            SizeF labelSize = graphics.MeasureString(label, font);
            graphics.FillRectangle(Brushes.White, x, y + 8f, labelSize.Width, labelSize.Height);
            graphics.DrawString(label, font, Brushes.Black, x, y + 8f);
        }
    }


    /// <summary>
    ///     Moves the grabbed point, or inserts a new point on the grabbed segment once the pointer has moved.</summary>
    internal override bool OnMouseDoubleClick(MouseEventArgs e, MapControl2 map)
    {
        bool handled = false;
        if (!IsActive || !isPressed)
            return handled;

        // Marks the press as a drag so OnMouseUp does not also add a point.
        isDragged = true;
        if (handlePosition.IsEmpty || selectedPoint == null)
            return handled;

        int index = selectedPoint.SourceIndex;
        // SourceIndex above -1 means the point is already in the list, so it is moved instead of
        // inserted.
        if (index > -1)
        {
            GeoClasses.PointDouble location = new PointDouble();
            // Adding handleOffset keeps the point at the same offset from the cursor as when it
            // was grabbed.
            map.DrawLabel(e.X + handleOffset.X, e.Y + handleOffset.Y, location, map.GetOverlay());
            selectedPoint = UpdatePoints(index, true, location.Latitude, location.Longitude);
            ReportResult();
            handled = true;
            return handled;
        }

        // MoveThreshold is 0, so any pointer movement away from the handle inserts the candidate
        // point.
        if (!(Math.Abs(e.X + handleOffset.X - handlePosition.X) > MoveThreshold) &&
            !(Math.Abs(e.Y + handleOffset.Y - handlePosition.Y) > MoveThreshold))
            return handled;

        index = selectedPoint.Index;
        points.Insert(index, selectedPoint);
        kmlPoints.Insert(index, selectedPoint.KmlPoint);
        selectedPoint = UpdatePoints(index, false, 0d, 0d);
        ResizeArrays(points.Count);
        ReportResult();
        handled = true;
        return handled;
    }


    /// <summary>
    ///     Starts a pointer operation and selects the point or segment under the cursor.</summary>
    internal override bool OnMouseDown(MouseEventArgs e, MapControl2 map)
    {
        if (!IsActive) return false;
        // Both flags reset on every press, including non-left buttons, so a stale drag state never
        // carries over.
        isPressed = false;
        isDragged = false;

        if (e.Button != MouseButtons.Left)
            return false;

        isPressed = true;
        HitHandle hit = HitTest(e.X, e.Y, map, map.GetOverlay());
        selectedPoint = hit.Point;
        handlePosition = hit.HandlePosition;
        handleOffset = hit.AnchorPosition;
        // True only when a point, segment or area was hit.
        return !handlePosition.IsEmpty;
    }


    /// <summary>
    ///     Adds a new point at the cursor position when the click did not grab or drag anything.</summary>
    internal override bool OnMouseUp(MouseEventArgs e, MapControl2 map)
    {
        bool handled = false;
        if (!IsActive)
            return handled;

        // A point is added only for a plain left click that grabbed nothing and was not dragged.
        if (isPressed && e.Button == MouseButtons.Left && handlePosition.IsEmpty && selectedPoint == null && !isDragged)
        {
            GeoClasses.PointDouble location = new PointDouble();
            MapPoint? last = Enumerable.LastOrDefault(points);
            map.DrawLabel(e.X, e.Y, location, map.GetOverlay());
            // Distances are cumulative: the new point gets the last point's distance plus the leg
            // to it, and the first point gets 0.
            MapPoint point = new MapPoint(location.Latitude, location.Longitude,
                last != null ? JallaDex.Mathematics.GetDistanceEccentricity(last.Latitude, last.Longitude, location.Latitude, location.Longitude) + last.Distance : 0d,
                points.Count);
            points.Add(point);
            kmlPoints.Add(point.KmlPoint);
            ResizeArrays(points.Count);
            ReportResult();
            handled = true;
        }

        isPressed = false;
        return handled;
    }


    /// <summary>
    ///     Removes the point under the cursor, or inserts a new point on the segment under the cursor.</summary>
    internal override bool OnMouseMove(MouseEventArgs e, MapControl2 map)
    {
        if (!IsActive) return false;
        if (e.Button != MouseButtons.Left) return false;
        if (handlePosition.IsEmpty) return false;
        if (selectedPoint == null) return false;

        int index = selectedPoint.SourceIndex;
        if (index > -1)
        {
            // MapPoint does not override Equals, so Remove matches the exact instance held in the
            // list.
            points.Remove(selectedPoint);
            kmlPoints.Remove(selectedPoint.KmlPoint);
            UpdatePoints(index, false, 0d, 0d);
        }
        else
        {
            index = selectedPoint.Index;
            points.Insert(index, selectedPoint);
            kmlPoints.Insert(index, selectedPoint.KmlPoint);
            selectedPoint = UpdatePoints(index, false, 0d, 0d);
        }

        ResizeArrays(points.Count);
        ReportResult();
        return true;
    }


    /// <summary>
    ///     Removes the last point on Backspace, or all points on Escape.</summary>
    internal override bool OnKeyDown(KeyEventArgs e, MapControl2 map)
    {
        if (!IsActive) return false;

        switch (e.KeyCode)
        {
            case Keys.Back:
                // Keys are ignored while the left button is held down.
                if (isPressed || points.Count <= 0)
                    return false;

                // Removing only the last point needs no recalculation, since each remaining
                // distance depends only on earlier points.
                points.RemoveAt(points.Count - 1);
                kmlPoints.RemoveAt(kmlPoints.Count - 1);
                ResizeArrays(points.Count);
                ReportResult();
                return true;
            case Keys.Escape:
                if (isPressed || points.Count <= 0)
                    return false;

                points.Clear();
                kmlPoints.Clear();
                ResizeArrays(points.Count);
                ReportResult();
                return true;
            default:
                return false;
        }
    }


    /// <summary>
    ///     Clears the measurement.</summary>
    /// <returns>
    ///     Returns <see langword="true" /> if there were points to clear.</returns>
    internal override bool IsEditable()
    {
        // Records whether there was anything before clearing; the mode is left as it is.
        var e = points.Count > 0;
        points.Clear();
        kmlPoints.Clear();
        hitSegments = null;
        segments = null;
        screenPoints = null;
        hitScreenPoints = null;
        selectedPoint = null;
        handlePosition = System.Drawing.PointF.Empty;
        return e;
    }


    /// <summary>
    ///     Gets the tooltip for the selected point or the measured area.</summary>
    /// <returns>
    ///     When there is no active tooltip to display, <see langword="null" /> is returned.</returns>
    internal override CodeHelper? HitTest(double x, double y, float scale, MapControl2 map, HitKind kind)
    {
        // Only Default and Point tooltip kinds are served, and only while a handle is grabbed.
        if (kind != HitKind.Default && kind != HitKind.Point)
            return null;

        if (handlePosition.IsEmpty)
            return null;

        if (mode != EditMode.Distance)
        {
            if (areaResult != null)
                return new CodeHelper(areaResult.FormatLabel(string.Empty, LatitudeLabel, LongitudeLabel, UnitSymbol, ShortUnit, EccentricityLabel), handlePosition, HitKind.Point);

            return null;
        }

        if (selectedPoint == null)
            return null;

        return new CodeHelper(selectedPoint.FormatDistance(false, LongUnit, ShortUnit, UnitSymbol), handlePosition, HitKind.Point);
    }


    internal string BuildLabel()
    {
        return mode == EditMode.Distance
            ? string.Format(StringTable.Lookup(16566), ShortUnit)
            : string.Format(StringTable.Lookup(16568), LatitudeLabel, ShortUnit, LongitudeLabel, EccentricityLabel);
    }


    internal bool SetMode(EditMode e)
    {
        // Returns false when the mode is unchanged; a change reports again so the status bar
        // matches the new mode.
        if (mode == e) return false;

        mode = e;
        ReportResult();
        return true;
    }


    /// <summary>
    ///     Projects the points to the screen and fills the segments with their visibility flags.</summary>
    /// <returns>
    ///     Returns <see langword="false" /> if the work was cancelled.</returns>
    private bool ProjectPoints(IList<MapPoint> source, LineSegment[] target, PointF[]? outline, MapControl2 map, object overlay, ProgressWorker? worker)
    {
        GeoClasses.PointDouble location = new GeoClasses.PointDouble();
        int left = 0;
        int top = 0;
        int right = map.AreaWidth;
        int bottom = map.AreaHeight;

        if (source.Count > 1)
        {
            MapPoint first = source[0];
            // DrawObject writes the screen position into location, with X in Longitude and Y in
            // Latitude.
            map.DrawObject(first.Latitude, first.Longitude, location, overlay);
            float startX = (float)location.Longitude;
            float startY = (float)location.Latitude;
            // Outcode bits: 1 left of, 4 right of, 2 above and 8 below the map area; 0 means
            // inside. Right and bottom edges are exclusive, so x == AreaWidth counts as outside.
            int startCode = 0;
            if (startX < left) startCode |= 1;
            else if (startX >= right) startCode |= 4;
            if (startY < top) startCode |= 2;
            else if (startY >= bottom) startCode |= 8;

            MapPoint next = source[1];
            map.DrawObject(next.Latitude, next.Longitude, location, overlay);
            float endX = (float)location.Longitude;
            float endY = (float)location.Latitude;
            int endCode = 0;
            if (endX < left) endCode |= 1;
            else if (endX >= right) endCode |= 4;
            if (endY < top) endCode |= 2;
            else if (endY >= bottom) endCode |= 8;

            // IsHidden gets startCode == 0, so it is true when the segment's start point lies
            // inside the map area and a marker is drawn. IsSkipped is true unless both ends lie
            // beyond the same edge, and only such segments are line-drawn or hit-tested.
            target[0].SetCoordinatesAndFlags(startX, startY, endX, endY, startCode == 0, (startCode & endCode) == 0);
            if (outline != null)
            {
                outline[0].X = startX;
                outline[0].Y = startY;
            }

            if (source.Count > 2)
            {
                startCode = endCode;
                startX = endX;
                startY = endY;
                for (int i = 1; i < source.Count; i++)
                {
                    if (i % 5 == 0 && worker != null && worker.PollProgress())
                        break;

                    // The modulo wraps the last point back to point 0, so the final segment closes
                    // the polygon. DrawHighlight and HitTest leave that closing segment out in
                    // Distance mode.
                    next = source[(i + 1) % source.Count];
                    map.DrawObject(next.Latitude, next.Longitude, location, overlay);
                    endX = (float)location.Longitude;
                    endY = (float)location.Latitude;
                    endCode = 0;
                    if (endX < left) endCode |= 1;
                    else if (endX >= right) endCode |= 4;
                    if (endY < top) endCode |= 2;
                    else if (endY >= bottom) endCode |= 8;

                    target[i].SetCoordinatesAndFlags(startX, startY, endX, endY, startCode == 0, (startCode & endCode) == 0);
                    if (outline != null)
                    {
                        outline[i].X = startX;
                        outline[i].Y = startY;
                    }

                    startCode = endCode;
                    startX = endX;
                    startY = endY;
                }
            }
            else
            {
                // With two points the second entry runs back from point 1 to point 0 with
                // IsSkipped false, so it is never drawn as a line and only carries point 1's
                // marker flag.
                target[1].SetCoordinatesAndFlags(endX, endY, startX, startY, endCode == 0, false);
                if (outline != null)
                {
                    outline[1].X = endX;
                    outline[1].Y = endY;
                }
            }
        }
        else
        {
            MapPoint single = source[0];
            map.DrawObject(single.Latitude, single.Longitude, location, overlay);
            float x = (float)location.Longitude;
            float y = (float)location.Latitude;
            int code = 0;
            if (x < left) code |= 1;
            else if (x >= right) code |= 4;
            if (y < top) code |= 2;
            else if (y >= bottom) code |= 8;

            // A single point becomes a zero-length segment that only carries a marker.
            target[0].SetCoordinatesAndFlags(x, y, x, y, code == 0, false);
            if (outline != null)
            {
                outline[0].X = x;
                outline[0].Y = y;
            }
        }

        // Polls once more, so a cancel seen in the loop or after it still returns false.
        return worker == null || !worker.PollProgress();
    }


    /// <summary>
    ///     Finds the point, segment or area under the given screen position.</summary>
    private HitHandle HitTest(int x, int y, MapControl2 map, object overlay)
    {
        if (points.Count <= 0)
            return new HitHandle(System.Drawing.PointF.Empty, System.Drawing.PointF.Empty, null);

        if (!ProjectPoints(points, hitSegments!, hitScreenPoints, map, overlay, null))
            return new HitHandle(System.Drawing.PointF.Empty, System.Drawing.PointF.Empty, null);

        // Markers are tested last to first, because later markers are drawn on top. The open 16 x
        // 16 square matches the marker bounds drawn around each point.
        for (int i = hitSegments!.Length - 1; i > -1; i--)
        {
            LineSegment segment = hitSegments[i];
            if (!segment.IsHidden)
                continue;

            float pointX = segment.X1;
            float pointY = segment.Y1;
            if (pointX - HandleRadius < x && x < pointX + HandleRadius &&
                pointY - HandleRadius < y && y < pointY + HandleRadius)
                return new HitHandle(new System.Drawing.PointF(pointX, pointY), new System.Drawing.PointF(pointX - x, pointY - y), points[i]);
        }

        // In Distance mode the closing segment from the last point back to the first is not
        // grabbable.
        for (int i = mode == EditMode.Distance ? hitSegments.Length - 2 : hitSegments.Length - 1; i > -1; i--)
        {
            LineSegment segment = hitSegments[i];
            if (segment.IsSkipped &&
                JallaDex.Mathematics.DistanceFromPointToLineSegment(segment.X1, segment.Y1, segment.X2, segment.Y2, x, y) < SnapDistanceSquared)
            {
                MapPoint start = points[i];
                GeoClasses.PointDouble location = new GeoClasses.PointDouble();
                JallaDex.Mathematics.GetPointOnSegment(segment.X1, segment.Y1, segment.X2, segment.Y2, x, y, location);
                float snapX = (float)location.Longitude;
                float snapY = (float)location.Latitude;
                map.DrawLabel(snapX, snapY, location, overlay);
                // SourceIndex -1 marks a candidate not yet in the list; its index i + 1 is where
                // it will be inserted. The second position is handle minus cursor, so a drag keeps
                // the same grab offset.
                return new HitHandle(new System.Drawing.PointF(snapX, snapY), new System.Drawing.PointF(snapX - x, snapY - y),
                    new MapPoint(location.Latitude, location.Longitude,
                        JallaDex.Mathematics.GetDistanceEccentricity(start.Latitude, start.Longitude, location.Latitude, location.Longitude) + start.Distance,
                        i + 1, -1));
            }
        }

        // The result is compared with the enum's default value. A hit inside the polygon returns a
        // handle with no point, which makes GetToolTip show the area result.
        if (mode == EditMode.Area && points.Count > 2 &&
            JallaDex.Mathematics.pointInsidePoligon(x, y, hitScreenPoints) == default(ePointToPoly))
            return new HitHandle(new System.Drawing.PointF(x, y), new System.Drawing.PointF(0f, 0f), null);

        return new HitHandle(System.Drawing.PointF.Empty, System.Drawing.PointF.Empty, null);
    }


    /// <summary>
    ///     Rebuilds the points from the given index onwards and recalculates their distances.</summary>
    /// <returns>
    ///     The point at <paramref name="startIndex" />, or <see langword="null" /> if there is none.</returns>
    private MapPoint? UpdatePoints(int startIndex, bool useLocation, double latitude, double longitude)
    {
        // Each distance builds on points[i - 1], which was already rewritten in the previous pass,
        // so the whole cumulative chain stays consistent. Example: distances 0 and 120, with point
        // 2 lying 80 from point 1, give point 2 a distance of 200.
        for (int i = startIndex; i < points.Count; i++)
        {
            MapPoint current = points[i];
            double pointLatitude;
            double pointLongitude;
            if (useLocation && i == startIndex)
            {
                pointLatitude = latitude;
                pointLongitude = longitude;
            }
            else
            {
                pointLatitude = current.Latitude;
                pointLongitude = current.Longitude;
            }

            double distance;
            if (i > 0)
            {
                MapPoint previous = points[i - 1];
                distance = JallaDex.Mathematics.GetDistanceEccentricity(previous.Latitude, previous.Longitude, pointLatitude, pointLongitude) + previous.Distance;
            }
            else
            {
                distance = 0d;
            }

            // Rebuilt points get Index == SourceIndex == i, so a point inserted from a segment
            // stops being a candidate and is moved rather than inserted again.
            MapPoint updated = new MapPoint(pointLatitude, pointLongitude, distance, i);
            points[i] = updated;
            // kmlPoints must stay index-aligned with points because ReportResult hands that list
            // to the polygon calculation.
            kmlPoints[i] = updated.KmlPoint;
        }

        if (startIndex >= points.Count) return null;

        return points[startIndex];
    }


    /// <summary>
    ///     Reports the current measurement through the status reporter.</summary>
    private void ReportResult()
    {
        if (mode == EditMode.Distance)
        {
            if (StatusReporter == null)
                return;

            // The last point's cumulative distance is the total path length; with no points the
            // prompt from BuildLabel is shown.
            StatusReporter.Invoke(points.Count > 0 ? points.Last().FormatDistance(false, LongUnit, ShortUnit, UnitSymbol) : BuildLabel());
            return;
        }

        GarraTix.UI.IZennoDor agv = AppShell;
        // An area is computed only from three points upward; otherwise areaResult is cleared, so
        // the tooltip and status show the prompt.
        if (agv != null && points.Count > 2)
        {
            KMLPolygon e = new KMLPolygon();
            e.Points = kmlPoints;
            System.Tuple<double, double> @as = AppShell.CalculateSquarePerimeter(e);
            areaResult = new ValueFormatter(@as.Item2, @as.Item1);
        }
        else
        {
            areaResult = null;
        }

        if (StatusReporter != null)
            StatusReporter.Invoke(areaResult != null ? areaResult.FormatLabel(string.Empty, LatitudeLabel, LongitudeLabel, UnitSymbol, ShortUnit, EccentricityLabel) : BuildLabel());
    }


    /// <summary>
    ///     Resizes the segment and point arrays.</summary>
    /// <param name="e">The new length.</param>
    private void ResizeArrays(int e)
    {
        // Arrays are replaced, not reused, so a snapshot taken by ResolveValue keeps its own
        // arrays. Their length must equal points.Count, because ProjectPoints writes one entry per
        // point. HitTest projects into the hit arrays so it never writes into the arrays handed to
        // DrawHighlight.
        hitSegments = new LineSegment[e];
        segments = new LineSegment[e];
        screenPoints = new System.Drawing.PointF[e];
        hitScreenPoints = new System.Drawing.PointF[e];
    }


    #region Nested types
    /// <summary>Represents a measured point with its cumulative distance.</summary>
    private sealed class MapPoint
    {
        private double latitude, longitude, distance;
        private int index;
        private int sourceIndex;
        private KML.KMLSinglePoint kmlPoint = null!;

        /// <summary>
        /// Lets the caller give a SourceIndex different from the index, as HitTest does with -1 for
        /// a candidate point.
        /// </summary>
        internal MapPoint(double e, double @as, double bs, int by, int @do)
        {
            this.Latitude = e;
            this.Longitude = @as;
            this.Distance = bs;
            this.Index = by;
            this.SourceIndex = @do;
            this.KmlPoint = new KML.KMLSinglePoint(e, @as, 0d);
        }

        internal MapPoint(double e, double @as, double bs, int by)
        {
            this.Latitude = e;
            this.Longitude = @as;
            this.Distance = bs;
            this.Index = by;
            // Points built here count as already in the list.
            this.SourceIndex = by;
            this.KmlPoint = new KML.KMLSinglePoint(e, @as, 0d);
        }


        internal double Latitude
        {
            get => latitude;
            private set => latitude = value;
        }

        internal double Longitude
        {
            get => longitude;
            private set => longitude = value;
        }

        internal double Distance
        {
            get => distance;
            private set => distance = value;
        }

        internal int Index
        {
            get => index;
            private set => index = value;
        }

        internal int SourceIndex
        {
            get => sourceIndex;
            private set => sourceIndex = value;
        }

        internal KML.KMLSinglePoint KmlPoint
        {
            get => kmlPoint;
            private set => kmlPoint = value;
        }


        internal string FormatDistance(bool includeIndex, string longUnit, string shortUnit, string unitSymbol)
        {
            string text;
            // Example: 0.42 is shown as 42 with longUnit, and 2500 is shown as 2.5 with
            // unitSymbol.
            if (Distance == 0)
                text = string.Format(StringTable.Lookup(16556), shortUnit);
            else if (Distance < 1)
                text = string.Format(StringTable.Lookup(16534), Distance * 100, longUnit);
            else if (Distance < 10)
                text = string.Format(StringTable.Lookup(16515), Distance, shortUnit);
            else if (Distance < 1000)
                text = string.Format(StringTable.Lookup(16534), Distance, shortUnit);
            else if (Distance < 1000000)
                text = string.Format(StringTable.Lookup(16515), Distance / 1000, unitSymbol);
            else
                text = string.Format(StringTable.Lookup(16534), Distance / 1000, unitSymbol);

            // Appends the point's index when a label is requested.
            if (includeIndex)
                text += string.Format(StringTable.Lookup(16520), Index);

            return text;
        }
    }


    /// <summary>Stores a line segment containing the actual rendering points.</summary>
    private struct LineSegment
    {
        internal float X1, Y1, X2, Y2;
        internal bool IsHidden, IsSkipped;

        internal void SetCoordinates(float e, float @as, float bs, float by, bool @do)
        {
            X1 = e;
            Y1 = @as;
            X2 = bs;
            Y2 = by;
            IsSkipped = @do;
        }


        /// <summary>
        /// The struct is changed in place through target[i]. A copy in a local would lose the
        /// update.
        /// </summary>
        internal void SetCoordinatesAndFlags(float e, float @as, float bs, float by, bool @do, bool @if)
        {
            X1 = e;
            Y1 = @as;
            X2 = bs;
            Y2 = by;
            IsHidden = @do;
            IsSkipped = @if;
        }
    }


    /// <summary>
    /// Snapshot taken by ResolveValue and read by DrawHighlight.
    /// </summary>
    private sealed class EditorState
    {
        internal MapPoint[]? Points;
        internal bool WasActive;
        internal MapControl2 Context = null!;
        internal object Overlay = null!;
        internal LineSegment[]? Segments;
        internal string UnitSymbol = null!;
        internal string ShortUnit = null!;
        internal string LongUnit = null!;
        internal EditMode Mode;
        internal System.Drawing.PointF[]? ScreenPoints;
    }


    /// <summary>Stores a hit test result.</summary>
    private sealed class HitHandle
    {
        /// <summary>
        /// Empty when nothing was hit. AnchorPosition is handle minus cursor.
        /// </summary>
        internal System.Drawing.PointF HandlePosition;
        internal System.Drawing.PointF AnchorPosition;
        internal MapPoint? Point;

        internal HitHandle(System.Drawing.PointF e, System.Drawing.PointF @as, MapPoint? bs)
        {
            this.HandlePosition = e;
            this.AnchorPosition = @as;
            this.Point = bs;
        }
    }
    #endregion
}
