/*
 * Draws a polyline placemark on the map control, tests pointer and rectangle hits against it,
 * picks vertices for editing, and writes a polyline to a text file. The constructors load the
 * points, set the center to the midpoint of the latitude and longitude bounds, and may compute
 * position and exterior zone points, which the copy constructors carry over. PrepareState projects
 * the bounds to the screen, skips shapes outside the clip rectangle, reduces tiny shapes to an
 * icon, and otherwise projects each vertex and passes them to DrawClippedPolyline. The hit tests
 * and CreateMarker use the same outcode clipping on projected vertices, and CreateMarker stores
 * them in HitPoints.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Diagnostics;

using KML;
using JallaDex;
using GeoClasses;
using System.Collections.Generic;
using System.Globalization;

internal class PolylineShape : FlowKeyProvider
{
    /// <summary>
    /// Pixel distance below which a segment between two on-screen points is not drawn. Its end
    /// point is then joined to the next segment instead.
    /// </summary>
    private const int SegmentThreshold = 2;
    /// <summary>
    /// Point from which PrepareState takes the exterior zone radius. It is set only when the
    /// polyline has more than one point and a positive Exterior value.
    /// </summary>
    private IntermediateCoordinates exteriorZone;
    /// <summary>
    /// Point from which PrepareState takes the position zone radius. It is computed from the center
    /// and index.Position only when that position is positive and there are at least two points.
    /// </summary>
    private IntermediateCoordinates positionZone;

    internal PolylineShape(KMLGeoObject geoObject, KMLStyle style, ItemIndex index) : base(geoObject, style, index)
    {
        // The cast assumes the geo object is a KMLPolyline, since LoadPoints and the Exterior read
        // below use it directly.
        KMLPolyline polyline = geoObject as KMLPolyline;

        LoadPoints(polyline);

        // The center is the midpoint of the bounds, not the average of the vertices. For example,
        // points at latitudes 10, 11 and 30 give a center latitude of 20.
        CenterLatitude = (MaxLatitude + MinLatitude) / 2d;

        CenterLongitude = (MaxLongitude + MinLongitude) / 2d;

        if (index != null && index.Position > 0 && Points.Length > 1)
            Mathematics.GetNewGeoPoint(CenterLatitude, CenterLongitude, index.Position, 0, ref positionZone);

        int exterior = polyline.Exterior;

        if (exterior > 0 && Points.Length > 1)
            Mathematics.GetNewGeoPoint(CenterLatitude, CenterLongitude, exterior, 0, ref exteriorZone);
    }

    internal PolylineShape(FlowKeyProvider source, PointDouble offset) : base(source, offset)
    {
        CopyPositionZone(source as PolylineShape);

        CopyExteriorZone(source as PolylineShape);
    }

    internal PolylineShape(FlowKeyProvider source, KMLStyle style) : base(source, style)
    {
        CopyPositionZone(source as PolylineShape);

        CopyExteriorZone(source as PolylineShape);
    }

    internal PolylineShape(FlowKeyProvider source, string name) : base(source, name)
    {
        CopyPositionZone(source as PolylineShape);

        CopyExteriorZone(source as PolylineShape);
    }

    /// <summary>
    /// Unlike the other copy constructors, this one recomputes the position zone from the new index
    /// instead of taking it from the source. When the index is null or its position is not
    /// positive, positionZone keeps its default value.
    /// </summary>
    internal PolylineShape(FlowKeyProvider source, ItemIndex index) : base(source, index)
    {
        if (index != null)
        {
            if (index.Position > 0 && Points.Length > 1)
                Mathematics.GetNewGeoPoint(CenterLatitude, CenterLongitude, index.Position, 0, ref positionZone);
        }

        CopyExteriorZone(source as PolylineShape);
    }

    internal PolylineShape(FlowKeyProvider source) : base(source)
    {
        CopyPositionZone(source as PolylineShape);

        CopyExteriorZone(source as PolylineShape);
    }

    private void CopyPositionZone(PolylineShape source)
    {
        positionZone = source.positionZone;
    }

    private void CopyExteriorZone(PolylineShape source)
    {
        exteriorZone = source.exteriorZone;
    }

    /// <summary>
    /// Draws the projected polyline with clipping against the given rectangle. Each point gets a
    /// four-bit outcode: 1 for left of left, 4 for at or past right, 2 for above top, 8 for at or
    /// below bottom. A segment is skipped when both ends share a bit, because it then lies entirely
    /// on one outer side. Returns false only when the worker asks to stop.
    /// </summary>
    private bool DrawClippedPolyline(Graphics graphics, Pen pen, PointF[] screenPoints, int left, int top, int right, int bottom, ProgressWorker worker)
    {
        float previousX = screenPoints[0].X;
        float previousY = screenPoints[0].Y;

        int previousCode = 0;

        if (previousX < left)
            previousCode |= 1;

        else if (previousX >= right)
            previousCode |= 4;

        if (previousY < top)
            previousCode |= 2;

        else if (previousY >= bottom)
            previousCode |= 8;

        // The loop is bounded by Points.Length, so screenPoints must have at least that many
        // entries.
        for (int last = Points.Length - 1, i = 1; i < Points.Length; i++)
        {
            // Progress is polled every tenth point to keep the checks cheap. A false poll aborts
            // the whole drawing.
            if (i % 10 == 0 && worker != null && !worker.PollProgress())
                return false;

            float currentX = screenPoints[i].X;

            float currentY = screenPoints[i].Y;

            int code = 0;

            if (currentX < left)
                code |= 1;

            else if (currentX >= right)
                code |= 4;

            if (currentY < top)
                code |= 2;

            else if (currentY >= bottom)
                code |= 8;

            // Example: with left 0, points at x -5 and x -20 both have code 1, so 1 & 1 is nonzero
            // and the segment is not drawn.
            if ((previousCode & code) == 0)
            {
                // A short segment lying fully inside is skipped without advancing the previous
                // point, so the next segment starts from the last drawn point. Several 1-pixel
                // steps therefore become one longer line. The test i != last makes sure the final
                // segment is never dropped this way.
                if (Math.Abs(currentX - previousX) <= SegmentThreshold && Math.Abs(currentY - previousY) <= SegmentThreshold
                    && i != last && code == 0 && previousCode == 0)
                    continue;

                graphics.DrawLine(pen, previousX, previousY, currentX, currentY);
            }

            // The previous point moves forward after a drawn segment and also after one rejected
            // by its outcodes, so rejected segments do not build up.
            previousX = currentX;

            previousY = currentY;

            previousCode = code;
        }

        return true;
    }

    /// <summary>
    /// Reuses LastState and ScreenPoints when a worker is supplied, and allocates new ones
    /// otherwise. Every early return leaves IsVisible false unless it is set below.
    /// </summary>
    internal override SessionState PrepareState(Graphics graphics, MapControl2 map, object context, PlacemarkStyle style, ProgressWorker worker)
    {
        SessionState result = worker != null ? LastState : new SessionState();

        result.IsVisible = false;

        if (Points.Length == 0)
            return result;

        PointDouble lower = style.LowerPoint;

        PointDouble upper = style.UpperPoint;

        // DrawObject writes the projected position into the given point, with Longitude as x and
        // Latitude as y. The maximum latitude ends up with the smaller y, so lower is the
        // bottom-left corner and upper is the top-right corner on screen.
        map.DrawObject(MinLatitude, MinLongitude, lower, context);
        map.DrawObject(MaxLatitude, MaxLongitude, upper, context);

        int left = style.ClipLeft;
        int top = style.ClipTop;
        int right = style.ClipRight;
        int bottom = style.ClipBottom;

        // The projected bounding box must overlap the clip rectangle on both axes.
        bool inView = left < upper.Longitude && lower.Longitude < right && top < lower.Latitude && upper.Latitude < bottom;

        // An off-screen polyline is still drawn partly while it is being edited with a pending
        // point. This covers only the line from the last vertex to that point and its distance
        // label, and the state stays not visible.
        if (!inView)
        {
            if (!IsEditing || PendingPoint == null)
                return result;

            style.LinePen.Color = LineColor;

            style.LinePen.Width = LineWidth;

            int lastIndex = Points.Length - 1;

            map.DrawObject(Points[lastIndex], lower, context);
            map.DrawObject(PendingPoint.Latitude, PendingPoint.Longitude, upper, context);

            float fromX = (float)lower.Longitude;
            float fromY = (float)lower.Latitude;
            float toX = (float)upper.Longitude;
            float toY = (float)upper.Latitude;

            graphics.DrawLine(style.LinePen, fromX, fromY, toX, toY);

            if (style.ShowLabels)
            {
                double distance = Mathematics.GetDistance(Points[lastIndex].Latitude, Points[lastIndex].Longitude,
                                    PendingPoint.Latitude, PendingPoint.Longitude);

                DrawDistanceLabels(graphics, style, distance, fromX, fromY, toX, toY, true, left, top, right, bottom);
            }

            return result;
        }

        double centerX = (upper.Longitude + lower.Longitude) / 2d;

        double centerY = (upper.Latitude + lower.Latitude) / 2d;

        int iconSize = 10;

        bool iconMode = TryGetImageWidth(ref iconSize, style);

        double width = upper.Longitude - lower.Longitude;
        double height = lower.Latitude - upper.Latitude;

        // Written as !(x > 10) so that a NaN extent also counts as small. Shapes no wider and no
        // taller than 10 pixels are reported only as an icon, and only when an image width is
        // available. Editing or ForceDetails bypasses this.
        if (!(width > 10d) && !(height > 10d) && !IsEditing && !style.ForceDetails)
        {
            if (!iconMode)
                return result;

            result.IsVisible = true;
            result.IsLocked = false;
            result.Level = iconSize;
            result.Anchor = centerX;
            result.Distance = centerY;
            // Fields set here match the full-draw result at the end, except IsLocked, which is
            // false for the icon-only case.
            result.Ratio = width;
            result.IsEnabled = iconMode;

            return result;
        }

        PointF[] screenPoints = worker != null ? ScreenPoints : new PointF[Points.Length];

        Pen zonePen = null;

        // The position zone takes priority. When ShowPositionZone is set but positionZone is not
        // ready, the exterior zone is not drawn either, because the else branch belongs to the
        // ShowPositionZone check.
        if (IsEditing)
        {
            if (style.ShowPositionZone)
            {
                if (positionZone.IsReady)
                {
                    map.DrawObject(CenterLatitude, CenterLongitude, lower, context);
                    // The zone radius in pixels is the vertical screen distance between the
                    // projected center and the projected zone point. The pen width is twice that,
                    // so the stroke reaches the radius on each side of the line.
                    double radius = lower.Latitude;
                    map.DrawObject(positionZone, lower, context);
                    radius -= lower.Latitude;

                    zonePen = style.ZonePen;
                    zonePen.Width = (float)radius * 2f;
                    zonePen.Color = Color.FromArgb(80, ZoneColor);
                }
            }

            else if (exteriorZone.IsReady)
            {
                map.DrawObject(CenterLatitude, CenterLongitude, lower, context);
                double radius = lower.Latitude;
                map.DrawObject(exteriorZone, lower, context);
                radius -= lower.Latitude;

                zonePen = style.ZonePen;
                zonePen.Width = (float)radius * 2f;
                zonePen.Color = Color.FromArgb(60, ZoneColor);
            }
        }

        // Projects every vertex into screenPoints. The shared upper point is reused as scratch
        // because the bounds are no longer needed.
        for (int i = 0; i < Points.Length; i++)
        {
            if (i % 10 == 0 && worker != null && !worker.PollProgress())
                return result;

            map.DrawObject(Points[i], upper, context);

            screenPoints[i].X = (float)upper.Longitude;
            screenPoints[i].Y = (float)upper.Latitude;
        }

        // Drawing order, bottom to top: the translucent zone stroke, then a highlight outline 4
        // pixels wider in OutlineColor, then the line itself. The pens come from the shared style,
        // so color and width are set again before each use.
        if (Points.Length > 1)
        {
            if (zonePen != null && !DrawClippedPolyline(graphics, zonePen, screenPoints, left, top, right, bottom, worker))
                return result;

            Pen linePen = style.LinePen;

            if (IsHighlighted)
            {
                linePen.Color = OutlineColor;

                linePen.Width = LineWidth + 4f;

                if (!DrawClippedPolyline(graphics, linePen, screenPoints, left, top, right, bottom, worker))
                    return result;
            }

            linePen.Color = LineColor;

            linePen.Width = LineWidth;

            if (!DrawClippedPolyline(graphics, linePen, screenPoints, left, top, right, bottom, worker))
                return result;
        }

        // Example: with an icon size of 10, a bounding box wider or taller than 30 pixels moves
        // the anchor from the box center to the first vertex.
        int threshold = 3 * iconSize;

        if (width > threshold || height > threshold)
        {
            centerX = screenPoints[0].X;

            centerY = screenPoints[0].Y;
        }

        if (IsEditing)
        {
            bool showLabels = style.ShowLabels;

            float pendingX = 0;
            float pendingY = 0;

            // Draws the line from the last vertex to the point that is still being placed.
            // pendingX and pendingY stay 0 when there is no pending point.
            if (PendingPoint != null)
            {
                Pen pendingPen = style.LinePen;

                pendingPen.Color = LineColor;

                pendingPen.Width = LineWidth;

                map.DrawObject(PendingPoint.Latitude, PendingPoint.Longitude, lower, context);

                pendingX = (float)lower.Longitude;
                pendingY = (float)lower.Latitude;

                int lastIndex = Points.Length - 1;

                graphics.DrawLine(pendingPen, screenPoints[lastIndex].X, screenPoints[lastIndex].Y, pendingX, pendingY);
            }

            // Vertex markers are 16 by 16 images centered on each vertex by shifting 8 pixels, and
            // selected vertices use the selected image.
            Rectangle markerBounds = new Rectangle(0, 0, 16, 16);

            for (int i = 0; i < screenPoints.Length; i++)
            {
                if (i % 10 == 0 && worker != null && !worker.PollProgress())
                    return result;

                markerBounds.X = (int)(screenPoints[i].X - 8);
                markerBounds.Y = (int)(screenPoints[i].Y - 8);

                if (Points[i].IsSelect)
                {
                    Image marker = style.SelectedPointImage;

                    lock (marker) graphics.DrawImageUnscaledAndClipped(style.SelectedPointImage, markerBounds);
                }

                else
                {
                    Image marker = style.PointImage;

                    lock (marker) graphics.DrawImageUnscaledAndClipped(style.PointImage, markerBounds);
                }
            }

            if (showLabels)
            {
                // When DrawPolyline returns true, the method returns here without drawing the
                // pending distance label or setting the visible state.
                if (DrawPolyline(graphics, screenPoints, SegmentLabels, style, left, top, right, bottom, worker, true))
                    return result;

                if (PendingPoint != null)
                {
                    int lastIndex = Points.Length - 1;

                    double distance = Mathematics.GetDistance(Points[lastIndex].Latitude, Points[lastIndex].Longitude,
                                        PendingPoint.Latitude, PendingPoint.Longitude);

                    DrawDistanceLabels(graphics, style, distance, screenPoints[lastIndex].X, screenPoints[lastIndex].Y, pendingX, pendingY, true, left, top, right, bottom);
                }
            }
        }

        result.IsVisible = true;
        result.IsLocked = true;
        result.Level = iconSize;
        result.Anchor = centerX;
        result.Distance = centerY;
        result.Ratio = width;
        result.IsEnabled = iconMode;

        return result;
    }

    /// <summary>
    /// Tests whether the screen point x, y hits the polyline. Large shapes are tested segment by
    /// segment using the same outcode rejection as drawing. Small shapes are tested against the
    /// icon at the box center, and only in icon mode.
    /// </summary>
    internal override bool HitTest(double x, double y, MapControl2 map, object context, PlacemarkStyle style)
    {
        if (Points.Length > 1)
        {
            PointDouble lower = style.LowerPoint;
            PointDouble upper = style.UpperPoint;

            map.DrawObject(MinLatitude, MinLongitude, lower, context);
            map.DrawObject(MaxLatitude, MaxLongitude, upper, context);

            int left = style.ClipLeft;
            int top = style.ClipTop;
            int right = style.ClipRight;
            int bottom = style.ClipBottom;

            if (left < upper.Longitude && lower.Longitude < right && top < lower.Latitude && upper.Latitude < bottom)
            {
                int iconSize = 10;

                bool iconMode = TryGetImageWidth(ref iconSize, style);

                // The hit size never goes below 10 pixels, so a small icon width does not shrink
                // the area used for segment testing.
                if (iconSize < 10) iconSize = 10;

                if (upper.Longitude - lower.Longitude > iconSize || lower.Latitude - upper.Latitude > iconSize)
                {
                    map.DrawObject(Points[0], lower, context);

                    double previousX = lower.Longitude;
                    double previousY = lower.Latitude;

                    int previousCode = 0;

                    if (previousX < left)
                        previousCode |= 1;

                    else if (previousX >= right)
                        previousCode |= 4;

                    if (previousY < top)
                        previousCode |= 2;

                    else if (previousY >= bottom)
                        previousCode |= 8;

                    for (int i = 1; i < Points.Length; i++)
                    {
                        map.DrawObject(Points[i], lower, context);

                        double currentX = lower.Longitude;
                        double currentY = lower.Latitude;

                        int code = 0;

                        if (currentX < left)
                            code |= 1;

                        else if (currentX >= right)
                            code |= 4;

                        if (currentY < top)
                            code |= 2;

                        else if (currentY >= bottom)
                            code |= 8;

                        // A segment counts as hit when Mathematics.DistanceFromPointToLineSegment
                        // returns less than 64. Segments that lie entirely outside one side of the
                        // clip rectangle are never tested.
                        if ((previousCode & code) == 0 && Mathematics.DistanceFromPointToLineSegment(
                                previousX, previousY, currentX, currentY, x, y) < 64) return true;

                        previousCode = code;

                        previousX = currentX;
                        previousY = currentY;
                    }

                    return false;
                }

                if (iconMode)
                    return Intersects((upper.Longitude + lower.Longitude) / 2, (upper.Latitude + lower.Latitude) / 2,
                        x, y);
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the bounding box is in view and every projected vertex lies strictly
    /// inside the given rectangle. A polyline that is only partly covered does not match.
    /// </summary>
    internal override bool HitTest(PointDouble topLeft, PointDouble bottomRight, MapControl2 map, object context, PlacemarkStyle style)
    {
        if (Points.Length > 1)
        {
            PointDouble lower = style.LowerPoint;

            PointDouble upper = style.UpperPoint;

            map.DrawObject(MinLatitude, MinLongitude, lower, context);
            map.DrawObject(MaxLatitude, MaxLongitude, upper, context);

            if (style.ClipLeft < upper.Longitude && lower.Longitude < style.ClipRight
                && style.ClipTop < lower.Latitude && upper.Latitude < style.ClipBottom)
            {
                double minX = double.MaxValue;
                double maxX = double.MinValue;

                double minY = double.MaxValue;
                double maxY = double.MinValue;

                for (int i = 0; i < Points.Length; i++)
                {
                    map.DrawObject(Points[i], lower, context);

                    double currentX = lower.Longitude;
                    double currentY = lower.Latitude;

                    if (minX > currentX)
                        minX = currentX;

                    if (maxX < currentX)
                        maxX = currentX;

                    if (minY > currentY)
                        minY = currentY;

                    if (maxY < currentY)
                        maxY = currentY;
                }

                return topLeft.Longitude < minX && maxX < bottomRight.Longitude
                    && topLeft.Latitude < minY && maxY < bottomRight.Latitude;
            }
        }

        return false;
    }

    /// <summary>
    /// Finds what the point x, y grabs. A vertex within 8 pixels on both axes wins first and
    /// returns its index and the offset from the pointer. Otherwise the first segment within range
    /// returns the index of its end vertex, the point on the segment, and false. Returns null when
    /// nothing is hit.
    /// </summary>
    internal override HitResult CreateMarker(double x, double y, MapControl2 map, object context)
    {
        if (Points.Length != 0)
        {
            // Clipping here uses the whole map area instead of the style clip rectangle.
            int left = 0;
            int top = 0;
            int right = map.AreaWidth;
            int bottom = map.AreaHeight;

            PointDouble screenPoint = new PointDouble();

            for (int i = 0; i < Points.Length; i++)
            {
                map.DrawObject(Points[i], screenPoint, context);

                float pointX = (float)screenPoint.Longitude;
                float pointY = (float)screenPoint.Latitude;

                // HitPoints is filled as vertices are projected. An early vertex hit leaves the
                // later entries holding older values, but nothing below reads them on that path.
                HitPoints[i].X = pointX;
                HitPoints[i].Y = pointY;

                if (pointX - 8 < x && x < pointX + 8 && pointY - 8 < y && y < pointY + 8)
                    return new HitResult(i, true, Points[i], new PointF((float)(pointX - x), (float)(pointY - y)), false, -1);
            }

            float previousX = HitPoints[0].X;
            float previousY = HitPoints[0].Y;

            int previousCode = 0;

            if (previousX < left)
                previousCode |= 1;

            else if (previousX >= right)
                previousCode |= 4;

            if (previousY < top)
                previousCode |= 2;

            else if (previousY >= bottom)
                previousCode |= 8;

            for (int i = 1; i < HitPoints.Length; i++)
            {
                float currentX = HitPoints[i].X;
                float currentY = HitPoints[i].Y;

                int code = 0;

                if (currentX < left)
                    code |= 1;

                else if (currentX >= right)
                    code |= 4;

                if (currentY < top)
                    code |= 2;

                else if (currentY >= bottom)
                    code |= 8;

                if ((previousCode & code) == 0 && Mathematics.DistanceFromPointToLineSegment(previousX, previousY, currentX, currentY, x, y) < 64)
                {
                    PointDouble segmentPoint = new PointDouble();

                    // GetPointOnSegment fills segmentPoint with the spot on the segment nearest
                    // the pointer.
                    Mathematics.GetPointOnSegment(previousX, previousY, currentX, currentY, x, y, segmentPoint);

                    // The screen values are read before DrawLabel is given segmentPoint. The
                    // returned offset therefore uses these values, while the coordinates take
                    // whatever segmentPoint holds after the call.
                    double segmentX = segmentPoint.Longitude;
                    double segmentY = segmentPoint.Latitude;

                    map.DrawLabel(segmentX, segmentY, segmentPoint, context);

                    IntermediateCoordinates coordinates = new IntermediateCoordinates();

                    coordinates.SetIntermediateCoordinates(segmentPoint.Latitude, segmentPoint.Longitude);

                    return new HitResult(i, false, coordinates, new PointF((float)(segmentX - x),
                            (float)(segmentY - y)), false, -1);
                }

                previousCode = code;

                previousX = currentX;
                previousY = currentY;
            }
        }

        return null;
    }

    /// <summary>
    /// Selects the vertices whose whole 16-pixel marker lies strictly inside the rectangle, after
    /// swapping the corners into order. A zero-width or zero-height rectangle, fewer than two
    /// points, or no enclosed vertex gives null.
    /// </summary>
    internal override HitResult CreateMarker(int left, int top, int right, int bottom, MapControl2 map, object context)
    {
        if (Points.Length > 1 && left != right && top != bottom)
        {
            if (left > right)
            {
                int swap = right;
                right = left;
                left = swap;
            }

            if (top > bottom)
            {
                int swap = bottom;
                bottom = top;
                top = swap;
            }

            List<SelectionPoint> selection = new List<SelectionPoint>();

            PointDouble screenPoint = new PointDouble();

            for (int i = 0; i < Points.Length; i++)
            {
                map.DrawObject(Points[i], screenPoint, context);

                float pointX = (float)screenPoint.Longitude;
                float pointY = (float)screenPoint.Latitude;

                HitPoints[i].X = pointX;
                HitPoints[i].Y = pointY;

                if (pointX - 8 > left && right > pointX + 8 && pointY - 8 > top && bottom > pointY + 8)
                    selection.Add(new SelectionPoint(i, Points[i], false, -1));
            }

            if (selection.Count > 0) return new HitResult(selection.ToArray(), new PointF(0, 0), true);
        }

        return null;
    }

    /// <summary>
    /// Applies the selected flag to each listed vertex. Indices past the end of Points are ignored,
    /// for example when the polyline has changed since the selection was made.
    /// </summary>
    internal override void OnItemChanged(HitResult hit, bool selected)
    {
        SelectionPoint[] selection = hit.SelectionPoints;

        for (int i = 0; i < selection.Length; i++)
        {
            int index = selection[i].Index;

            if (index < Points.Length)
                Points[index].IsSelect = selected;
        }
    }

    internal override bool CanMergeWith(FlowKeyProvider other)
    {
        return false;
    }

    /// <summary>
    /// Writes six header lines followed by one line per point, so 5 points give 11 lines. Returns
    /// false when there are fewer than two points or when writing throws.
    /// </summary>
    internal static bool ExportPolylineToFile(string path, KMLPolyline polyline, KMLStyle style)
    {
        if (polyline == null || polyline.Points == null || polyline.Points.Count <= 1)
            return false;

        try
        {
            List<KMLSinglePoint> points = polyline.Points;

            string[] lines = new string[points.Count + 6];

            lines[0] = StringTable.Lookup(9696);
            lines[1] = StringTable.Lookup(9739);
            lines[2] = StringTable.Lookup(9740);
            lines[3] = StringTable.Lookup(9752);

            string name = ((KMLBaseObject)polyline).Name.Replace(StringTable.Lookup(9733), "");

            int width = 3;
            int color = 8323298;

            // Without a style line, the width is 3 and the default color value is used.
            if (style != null && style.Line != null)
            {
                width = (int)style.Line.Width;
                Color abgr = style.Line.Color;
                // Packs the color with blue in the high byte and red in the low byte. For example,
                // pure red gives 255 and pure blue gives 16711680.
                color = (abgr.B << 16) + (abgr.G << 8) + (abgr.R);
            }

            lines[4] = StringTable.Lookup(9679) + width.ToString() + StringTable.Lookup(9733) + color.ToString() + StringTable.Lookup(9733) + name + StringTable.Lookup(9676);
            lines[5] = points.Count.ToString();

            KMLSinglePoint point;
            for (int v = 0; v < points.Count; v++)
            {
                point = points[v];
                // Formats with the invariant culture so that coordinates always use a dot as the
                // decimal separator, whatever the user's locale.
                lines[6 + v] = String.Format(CultureInfo.InvariantCulture, StringTable.Lookup(9659), point.Lat, point.Lng);
            }

            // The file is written with code page 1251.
            File.WriteAllLines(path, lines, Encoding.GetEncoding(1251));
            return true;
        }
        catch (Exception ex)
        {
            // Failures are only traced, and the method then falls through to return false.
            Trace.WriteLine(StringTable.Lookup(9622) + ex.Message);
        }

        return false;
    }

    /// <summary>
    /// Reports only whether the projected bounding box overlaps the clip rectangle. It does not
    /// test any individual segment.
    /// </summary>
    internal override bool IsHit(MapControl2 map, object context, PlacemarkStyle style)
    {
        if (Points.Length > 1)
        {
            PointDouble lower = style.LowerPoint;
            PointDouble upper = style.UpperPoint;

            map.DrawObject(MinLatitude, MinLongitude, lower, context);
            map.DrawObject(MaxLatitude, MaxLongitude, upper, context);

            return style.ClipLeft < upper.Longitude && lower.Longitude < style.ClipRight
                && style.ClipTop < lower.Latitude && upper.Latitude < style.ClipBottom;
        }

        return false;
    }

    /// <summary>
    /// True only for a KMLPolyline with at least two points.
    /// </summary>
    internal static bool IsMultiPointPolyline(KMLGeoObject geoObject)
    {
        return geoObject is KMLPolyline polyline && polyline.Points.Count > 1;
    }
}
