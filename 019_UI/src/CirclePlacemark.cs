/*
 * Draws, hit-tests and edits a circle placemark made from a KML point with a radius. The
 * constructor turns the centre and radius into two geographic edge points and two handle points.
 * PrepareState, both HitTest overloads and IsHit each project the centre and the two edge points
 * to the screen with map.DrawObject, take the pixel distances as the vertical and horizontal
 * radii, and then work on that ellipse. The EdgePoint, CentrePoint and SidePoint buffers, the pen
 * and the brush all belong to the style and are overwritten on every call, so callers must not
 * rely on their old contents. CreateMarker returns an index into Points, and OnItemChanged later
 * uses that same index to mark handles as selected.
 */
using System;
using System.Drawing;
using JallaDex;
using GeoClasses;
using KML;

internal partial class CirclePlacemark : FlowKeyProvider
{
    /// <summary>
    /// Caps the radius of the ring drawn through the user's location, in the same unit as R and as
    /// the result of GetDistance; DrawTextDetails labels such values as metres, or as kilometres
    /// from 1000 up.
    /// </summary>
    internal const int MaxDistance = 100000;
    /// <summary>
    /// These four values are passed as the bearing argument to GetNewGeoPoint; the constructor
    /// reads a latitude from the points at 0 and 180 and a longitude from the points at 90 and 270.
    /// </summary>
    private const double LeftBound = 0;
    private const double TopBound = 180;
    private const double RightBound = 90;
    private const double BottomBound = 270;

    /// <summary>
    /// Radius taken from the KML point; HitTest and IsHit return false unless it is greater than
    /// zero.
    /// </summary>
    private double R;

    /// <summary>
    /// Geographic point at distance R from the centre, at bearing 180 when Lat is negative and at 0
    /// otherwise; its projected distance from the centre gives the ellipse's vertical screen
    /// radius.
    /// </summary>
    private IntermediateCoordinates NorthPoint;
    /// <summary>
    /// Geographic point at distance R and bearing 90; its projected distance from the centre gives
    /// the horizontal screen radius.
    /// </summary>
    private IntermediateCoordinates WestPoint;

    /// <summary>A copy keeps the source circle's radius and edge points.</summary>
    private void SetDetailLevels(CirclePlacemark source)
    {
        // The map argument of the constructors below need not be a CirclePlacemark; then the
        // as-cast yields null and radius and edge points keep their defaults.
        if (source == null)
            return;
        R = source.R;
        NorthPoint = source.NorthPoint;
        WestPoint = source.WestPoint;
    }

    internal CirclePlacemark(KMLGeoObject obj, KMLStyle Style, ItemIndex index) : base(obj, Style, index)
    {
        KMLPoint kMLPoint = obj as KMLPoint;
        R = kMLPoint.Radius;
        Lat = kMLPoint.Lat;
        Lng = kMLPoint.Lng;

        // double.MaxValue in Lat or Lng marks a point with no position. Such a circle gets an
        // empty Points, and Draw, HitTest and IntersectsViewport all return early on that.
        if (Lat != double.MaxValue && Lng != double.MaxValue)
        {
            var tmpGeo = new PointDouble();
            // The hemisphere decides which of bearings 180 and 0 supplies NorthPoint; in both
            // branches top comes from the point at 180 and left from the point at 0, so only the
            // stored edge point differs.
            if (Lat < 0)
            {
                Mathematics.GetNewGeoPoint(Lat, Lng, R, TopBound, ref NorthPoint);
                top = NorthPoint.Latitude;
                Mathematics.GetNewGeoPoint(Lat, Lng, R, LeftBound, tmpGeo);
                left = tmpGeo.Latitude;
            }
            else
            {
                Mathematics.GetNewGeoPoint(Lat, Lng, R, LeftBound, ref NorthPoint);
                left = NorthPoint.Latitude;

                Mathematics.GetNewGeoPoint(Lat, Lng, R, TopBound, tmpGeo);
                top = tmpGeo.Latitude;
            }

            // right and bottom come from the points at bearings 90 and 270, and both are
            // longitudes.
            Mathematics.GetNewGeoPoint(Lat, Lng, R, RightBound, ref WestPoint);
            right = WestPoint.Longitude;

            Mathematics.GetNewGeoPoint(Lat, Lng, R, BottomBound, tmpGeo);
            bottom = tmpGeo.Longitude;
            // Points holds exactly two handles, both on the centre's latitude, one at each
            // longitude offset. CreateMarker returns the array index and OnItemChanged uses it,
            // so the order matters.
            Points = new IntermediateCoordinates[2];
            Points[0].SetIntermediateCoordinates(Lat, WestPoint.Longitude);
            Points[1].SetIntermediateCoordinates(Lat, bottom);
        }
        else
            Points = new IntermediateCoordinates[0];
    }

    internal CirclePlacemark(FlowKeyProvider map, PointDouble GeoPoint) : base(map, GeoPoint)
    {
        SetDetailLevels(map as CirclePlacemark);
    }

    internal CirclePlacemark(FlowKeyProvider map, KMLStyle Style) : base(map, Style)
    {
        SetDetailLevels(map as CirclePlacemark);
    }

    internal CirclePlacemark(FlowKeyProvider map, string Address) : base(map, Address)
    {
        SetDetailLevels(map as CirclePlacemark);
    }

    internal CirclePlacemark(FlowKeyProvider map, ItemIndex index) : base(map, index)
    {
        SetDetailLevels(map as CirclePlacemark);
    }

    internal CirclePlacemark(FlowKeyProvider map) : base(map)
    {
        SetDetailLevels(map as CirclePlacemark);
    }

    /// <summary>
    /// Draws a distance label beside screen point (X, Y), placing it away from the centre (XValue,
    /// YValue). The text brush is shared through the style, so its colour is set again on every
    /// call.
    /// </summary>
    private void DrawTextDetails(Graphics g, PlacemarkStyle TextDetails, double Range, bool DrawBackground, float X, float Y, double XValue, double YValue)
    {
        SizeF size = new SizeF();
        SolidBrush solidBrush = TextDetails.TextBrush;
        solidBrush.Color = TextDetails.TextColour;
        string Text;
        // Values from 1000 up are divided by 1000 and shown with the kilometre unit, so 2500
        // becomes "2.5" and 800 stays "800" with the metre unit.
        if (Range >= 1000)
            Text = string.Format("{0} ({1})", Range / 1000, TextDetails.KilometerUnits);
        else
            Text = string.Format("{0} ({1})", Range, TextDetails.MeterUnits);

        size = g.MeasureString(Text, TextDetails.DisplayFont);

        // A point left of the centre gets the text ending 8 px to its left, and any other point
        // gets the text starting 8 px to its right; a point above the centre lifts the text by its
        // own height, so the label grows outward from the circle.
        if (X < XValue)
            X -= 8f + size.Width;
        else
            X += 8f;
        if (Y < YValue)
            Y -= size.Height;

        g.DrawString(Text, TextDetails.DisplayFont, solidBrush, X, Y);
    }

    /// <summary>
    /// Draws the circle and reports whether it, or its icon, is visible. With no position it
    /// returns an invisible state. When the circle is off screen, only the editing ring through the
    /// user's location may be drawn.
    /// </summary>
    internal override SessionState PrepareState(Graphics g, MapControl2 map, object drawItem, PlacemarkStyle style, ProgressWorker worker)
    {
        // Without a worker, each call gets a fresh state; with one, the instance's State object is
        // reused and overwritten.
        SessionState state = worker == null ? new SessionState() : State;
        state.IsVisible = false;
        if (Points.Length == 0)
            return state;

        PointDouble edgePoint = style.EdgePoint;
        PointDouble centrePoint = style.CentrePoint;
        PointDouble sidePoint = style.SidePoint;
        // Projects into the style's shared buffers, where Longitude holds screen X and Latitude
        // holds screen Y.
        map.DrawObject(NorthPoint, edgePoint, drawItem);
        map.DrawObject(Lat, Lng, centrePoint, drawItem);
        map.DrawObject(WestPoint, sidePoint, drawItem);

        double centreX = centrePoint.Longitude;
        double centreY = centrePoint.Latitude;
        double dx = edgePoint.Longitude - centreX;
        double dy = edgePoint.Latitude - centreY;
        // The radii are pixel distances, so the shape can be an ellipse; for example, centre
        // (100,100), edge (100,60) and side (130,100) give radiusY 40, radiusX 30 and a box from
        // (70,60) sized 60 by 80.
        double radiusY = Math.Sqrt(dx * dx + dy * dy);
        dx = sidePoint.Longitude - centreX;
        dy = sidePoint.Latitude - centreY;
        double radiusX = Math.Sqrt(dx * dx + dy * dy);

        double topY = centreY - radiusY;
        double rightX = centreX + radiusX;
        double leftX = centreX - radiusX;
        double width = radiusX * 2d;
        double height = radiusY * 2d;

        // Checks that the ellipse's bounding box overlaps the clip rectangle.
        if (leftX < style.ClipRight && rightX > style.ClipLeft && style.ClipBottom > topY && style.ClipTop < topY + height)
        {
            int iconSize = 10;
            bool hasIcon = TryGetImageWidth(ref iconSize, style);

            // A circle no wider or taller than 10 px is not drawn unless it is being edited; it
            // then falls through to the icon check below.
            if (width > 10d || height > 10d || IsEditing)
            {
                SolidBrush brush = style.TextBrush;
                brush.Color = FillColor;
                style.OutlinePen.Color = LineColor;
                style.OutlinePen.Width = LineWidth;
                g.FillEllipse(brush, (int)leftX, (int)topY, (int)width, (int)height);
                if (IsSelected)
                {
                    // The selection outline is drawn 4 px wider first and the normal outline on
                    // top of it, so only a halo of SelectionColor shows; the pen is reset because
                    // the style shares it.
                    style.OutlinePen.Color = SelectionColor;
                    style.OutlinePen.Width = LineWidth + 4f;
                    g.DrawEllipse(style.OutlinePen, (int)leftX, (int)topY, (int)width, (int)height);
                    style.OutlinePen.Color = LineColor;
                    style.OutlinePen.Width = LineWidth;
                }
                g.DrawEllipse(style.OutlinePen, (int)leftX, (int)topY, (int)width, (int)height);

                if (IsEditing)
                {
                    bool showDistance = style.ShowDistance;
                    double labelDistance = 0d;
                    float labelX = 0f;
                    float labelY = 0f;
                    bool labelBackground = false;

                    if (UserLocation != null)
                    {
                        double userDistance = Mathematics.GetDistance(Lat, Lng, UserLocation.Latitude, UserLocation.Longitude);
                        bool limited = false;
                        // Beyond MaxDistance the ring is drawn at MaxDistance, and limited records
                        // this so the label can be moved onto the ring.
                        if (userDistance > MaxDistance)
                        {
                            userDistance = MaxDistance;
                            limited = true;
                        }

                        if (Lat < 0)
                            Mathematics.GetNewGeoPoint(Lat, Lng, userDistance, TopBound, edgePoint);
                        else
                            Mathematics.GetNewGeoPoint(Lat, Lng, userDistance, LeftBound, edgePoint);
                        Mathematics.GetNewGeoPoint(Lat, Lng, userDistance, RightBound, sidePoint);

                        // The buffers first receive geographic coordinates from GetNewGeoPoint and
                        // are then converted in place to screen coordinates.
                        map.DrawObject(edgePoint.Latitude, edgePoint.Longitude, edgePoint, drawItem);
                        map.DrawObject(sidePoint.Latitude, sidePoint.Longitude, sidePoint, drawItem);
                        dx = edgePoint.Longitude - centreX;
                        dy = edgePoint.Latitude - centreY;
                        double userRadiusY = Math.Sqrt(dx * dx + dy * dy);
                        dx = sidePoint.Longitude - centreX;
                        dy = sidePoint.Latitude - centreY;
                        double userRadiusX = Math.Sqrt(dx * dx + dy * dy);
                        g.DrawEllipse(style.OutlinePen, (int)(centreX - userRadiusX), (int)(centreY - userRadiusY), (int)(userRadiusX * 2d), (int)(userRadiusY * 2d));

                        if (showDistance)
                        {
                            labelDistance = userDistance;
                            // The label starts at the user's screen position, which sidePoint now
                            // holds instead of the ring's side point.
                            map.DrawObject(UserLocation.Latitude, UserLocation.Longitude, sidePoint, drawItem);
                            labelX = (float)sidePoint.Longitude;
                            labelY = (float)sidePoint.Latitude;
                            if (limited)
                            {
                                double offsetX = sidePoint.Longitude - centreX;
                                double offsetY = sidePoint.Latitude - centreY;
                                if (offsetX != 0d)
                                {
                                    // Where the line from the centre toward the user meets the
                                    // ellipse: solving x²/a² + y²/b² = 1 with y =
                                    // (offsetY/offsetX)·x. With a = b = 50 and offset (300,400), x
                                    // = 30 and y = 40, a point 50 px from the centre.
                                    double pointOnCircle = Math.Sqrt(1d / (1d / (userRadiusX * userRadiusX) + offsetY * offsetY / (userRadiusY * userRadiusY * offsetX * offsetX)));
                                    labelX = (float)(centreX > labelX ? -pointOnCircle : pointOnCircle);
                                    labelY = (float)(offsetY / offsetX * labelX);
                                    labelX += (float)centreX;
                                    labelY += (float)centreY;
                                }
                                else
                                {
                                    // When the user lies straight above or below the centre the
                                    // slope is undefined, so the label goes to the top or bottom
                                    // of the ring.
                                    labelY = (float)(labelY > centreY ? centreY + userRadiusY : centreY - userRadiusY);
                                }
                            }
                        }
                    }
                    else if (showDistance)
                    {
                        // Without a user location the label shows the circle's own radius at its
                        // right edge.
                        labelDistance = R;
                        labelX = (float)(centreX + radiusX);
                        labelY = (float)centreY;
                        labelBackground = true;
                    }

                    // Each vertex image is drawn in a 16 by 16 box centred on its point, the same
                    // ±8 px area that CreateMarker tests.
                    Rectangle rect = new Rectangle(0, 0, 16, 16);
                    rect.X = (int)(centreX - 8d);
                    rect.Y = (int)(centreY - 8d);
                    // The images belong to the style, and the lock keeps threads that share the
                    // style from drawing the same image at the same time.
                    lock (style.VertexImage)
                    {
                        g.DrawImageUnscaledAndClipped(style.VertexImage, rect);
                    }

                    for (int i = 0; i < Points.Length; i++)
                    {
                        map.DrawObject(Points[i], edgePoint, drawItem);
                        rect.X = (int)(edgePoint.Longitude - 8d);
                        rect.Y = (int)(edgePoint.Latitude - 8d);
                        if (Points[i].IsSelect)
                        {
                            // A selected handle takes over the label position, while the label
                            // still shows the distance chosen above.
                            if (showDistance)
                            {
                                labelX = (float)edgePoint.Longitude;
                                labelY = (float)edgePoint.Latitude;
                                labelBackground = false;
                            }
                            lock (style.SelectedVertexImage)
                            {
                                g.DrawImageUnscaledAndClipped(style.SelectedVertexImage, rect);
                            }
                        }
                        else
                        {
                            lock (style.VertexImage)
                            {
                                g.DrawImageUnscaledAndClipped(style.VertexImage, rect);
                            }
                        }
                    }

                    if (showDistance)
                        DrawTextDetails(g, style, labelDistance, labelBackground, labelX, labelY, centreX, centreY);
                }

                // The values are stored in state fields named for other uses: Distance holds the
                // centre's screen Y, Ratio holds the ellipse width and Level holds the icon size.
                state.IsVisible = true;
                state.IsLocked = true;
                state.Level = iconSize;
                state.CentreX = centreX;
                state.Distance = centreY;
                state.Ratio = width;
                state.IsEnabled = hasIcon;
                return state;
            }

            // A circle too small to draw is reported as visible only when an icon can stand in for
            // it, and it is not locked.
            if (hasIcon)
            {
                state.IsVisible = true;
                state.IsLocked = false;
                state.Level = iconSize;
                state.CentreX = centreX;
                state.Distance = centreY;
                state.Ratio = width;
                state.IsEnabled = hasIcon;
            }
            return state;
        }

        if (!IsEditing || UserLocation == null)
            return state;

        // The fill path that normally sets the pen was skipped, so its colour and width are set
        // here.
        style.OutlinePen.Color = LineColor;
        style.OutlinePen.Width = LineWidth;
        double distance = Mathematics.GetDistance(Lat, Lng, UserLocation.Latitude, UserLocation.Longitude);
        bool distanceLimited = false;
        if (distance > MaxDistance)
        {
            distance = MaxDistance;
            distanceLimited = true;
        }

        if (Lat < 0)
            Mathematics.GetNewGeoPoint(Lat, Lng, distance, TopBound, edgePoint);
        else
            Mathematics.GetNewGeoPoint(Lat, Lng, distance, LeftBound, edgePoint);
        Mathematics.GetNewGeoPoint(Lat, Lng, distance, RightBound, sidePoint);

        map.DrawObject(edgePoint.Latitude, edgePoint.Longitude, edgePoint, drawItem);
        map.DrawObject(sidePoint.Latitude, sidePoint.Longitude, sidePoint, drawItem);
        dx = edgePoint.Longitude - centreX;
        dy = edgePoint.Latitude - centreY;
        double distanceRadiusY = Math.Sqrt(dx * dx + dy * dy);
        dx = sidePoint.Longitude - centreX;
        dy = sidePoint.Latitude - centreY;
        double distanceRadiusX = Math.Sqrt(dx * dx + dy * dy);
        g.DrawEllipse(style.OutlinePen, (int)(centreX - distanceRadiusX), (int)(centreY - distanceRadiusY), (int)(distanceRadiusX * 2d), (int)(distanceRadiusY * 2d));

        if (!style.ShowDistance)
            return state;

        // Label placement follows the same steps as in the on-screen editing branch above.
        map.DrawObject(UserLocation.Latitude, UserLocation.Longitude, sidePoint, drawItem);
        float textX = (float)sidePoint.Longitude;
        float textY = (float)sidePoint.Latitude;
        if (distanceLimited)
        {
            double offsetX = sidePoint.Longitude - centreX;
            double offsetY = sidePoint.Latitude - centreY;
            if (offsetX != 0d)
            {
                double pointOnCircle = Math.Sqrt(1d / (1d / (distanceRadiusX * distanceRadiusX) + offsetY * offsetY / (distanceRadiusY * distanceRadiusY * offsetX * offsetX)));
                textX = (float)(centreX > textX ? -pointOnCircle : pointOnCircle);
                textY = (float)(offsetY / offsetX * textX);
                textX += (float)centreX;
                textY += (float)centreY;
            }
            else
            {
                textY = (float)(textY > centreY ? centreY + distanceRadiusY : centreY - distanceRadiusY);
            }
        }
        DrawTextDetails(g, style, distance, false, textX, textY, centreX, centreY);
        return state;
    }

    /// <summary>
    /// Point hit test in screen coordinates. It uses the same projection and clip check as
    /// PrepareState, then either an ellipse test or the icon's area.
    /// </summary>
    internal override bool HitTest(double x, double y, MapControl2 map, object drawItem, PlacemarkStyle style)
    {
        // !(R > 0) also rejects a NaN radius, because any comparison with NaN is false.
        if (Points.Length == 0 || !(R > 0d))
            return false;

        PointDouble edgePoint = style.EdgePoint;
        PointDouble centrePoint = style.CentrePoint;
        PointDouble sidePoint = style.SidePoint;
        map.DrawObject(NorthPoint, edgePoint, drawItem);
        map.DrawObject(Lat, Lng, centrePoint, drawItem);
        map.DrawObject(WestPoint, sidePoint, drawItem);

        double centreX = centrePoint.Longitude;
        double centreY = centrePoint.Latitude;
        double dx = edgePoint.Longitude - centreX;
        double dy = edgePoint.Latitude - centreY;
        double radiusY = Math.Sqrt(dx * dx + dy * dy);
        dx = sidePoint.Longitude - centreX;
        dy = sidePoint.Latitude - centreY;
        double radiusX = Math.Sqrt(dx * dx + dy * dy);

        double topY = centreY - radiusY;
        double rightX = centreX + radiusX;
        double width = radiusX * 2d;
        double height = radiusY * 2d;
        if (!(centreX - radiusX < style.ClipRight && rightX > style.ClipLeft && style.ClipBottom > topY && style.ClipTop < topY + height))
            return false;

        int iconSize = 10;
        bool hasIcon = TryGetImageWidth(ref iconSize, style);
        // The icon size is never taken below 10 px, which matches the drawing threshold in
        // PrepareState.
        if (iconSize < 10)
            iconSize = 10;

        if (width > iconSize || height > iconSize)
        {
            // Normalises the point into unit-circle space, so rx = 30, ry = 40 and a click at
            // (cx+15, cy−20) gives 0.25 + 0.25 = 0.5, a hit; points on the outline itself do not
            // count.
            double ellipseX = (x - centrePoint.Longitude) / radiusX;
            double ellipseY = (centrePoint.Latitude - y) / radiusY;
            return ellipseX * ellipseX + ellipseY * ellipseY < 1d;
        }

        if (hasIcon)
            return Intersects(centrePoint.Longitude, centrePoint.Latitude, x, y);

        return false;
    }

    /// <summary>
    /// Rectangle selection: true only when the ellipse's bounding box lies strictly inside the
    /// rectangle from from to to, with from taken as the smaller corner on both axes.
    /// </summary>
    internal override bool HitTest(PointDouble from, PointDouble to, MapControl2 map, object drawItem, PlacemarkStyle style)
    {
        if (Points.Length == 0 || !(R > 0d))
            return false;

        PointDouble edgePoint = style.EdgePoint;
        PointDouble centrePoint = style.CentrePoint;
        PointDouble sidePoint = style.SidePoint;
        map.DrawObject(NorthPoint, edgePoint, drawItem);
        map.DrawObject(Lat, Lng, centrePoint, drawItem);
        map.DrawObject(WestPoint, sidePoint, drawItem);

        double centreX = centrePoint.Longitude;
        double centreY = centrePoint.Latitude;
        double dx = edgePoint.Longitude - centreX;
        double dy = edgePoint.Latitude - centreY;
        double radiusY = Math.Sqrt(dx * dx + dy * dy);
        dx = sidePoint.Longitude - centreX;
        dy = sidePoint.Latitude - centreY;
        double radiusX = Math.Sqrt(dx * dx + dy * dy);

        double leftX = centreX - radiusX;
        double rightX = centreX + radiusX;
        double topY = centreY - radiusY;
        double bottomY = centreY + radiusY;

        return from.Longitude < leftX && rightX < to.Longitude && from.Latitude < topY && bottomY < to.Latitude;
    }

    /// <summary>
    /// Finds the edit handle under a screen point and returns its index in Points, with the offset
    /// from the point to the handle's centre. The first handle found wins where two overlap, and
    /// null means no handle was hit.
    /// </summary>
    internal override HitResult CreateMarker(double x, double y, MapControl2 map, object drawItem)
    {
        PointDouble point = new PointDouble();
        for (int i = 0; i < Points.Length; i++)
        {
            map.DrawObject(Points[i], point, drawItem);
            float pointX = (float)point.Longitude;
            float pointY = (float)point.Latitude;
            // Each handle's hit area is the open 16 by 16 box around its projected position.
            if (pointX - 8f < x && x < pointX + 8f && pointY - 8f < y && y < pointY + 8f)
                return new HitResult(i, true, Points[i], new PointF((float)(pointX - x), (float)(pointY - y)), false, -1);
        }

        return null;
    }

    /// <summary>
    /// Rectangle marking never yields a handle for a circle.
    /// </summary>
    internal override HitResult CreateMarker(int X1, int Y1, int X2, int Y2, MapControl2 map, object drawItem)
    {
        return null;
    }

    /// <summary>
    /// Marks or unmarks handles by the indices that CreateMarker produced; indices at or beyond
    /// Points.Length are skipped.
    /// </summary>
    internal override void OnItemChanged(HitResult hit, bool selected)
    {
        SelectionPoint[] points = hit.Points;
        for (int i = 0; i < points.Length; i++)
        {
            int index = points[i].Index;
            if (index < Points.Length)
                Points[index].IsSelect = selected;
        }
    }

    /// <summary>
    /// Circles never merge with another placemark.
    /// </summary>
    internal override bool CanMergeWith(FlowKeyProvider other)
    {
        return false;
    }

    /// <summary>
    /// Despite the name, only tests whether the ellipse's bounding box overlaps the clip rectangle,
    /// the same condition PrepareState uses.
    /// </summary>
    internal override bool IsHit(MapControl2 map, object drawItem, PlacemarkStyle style)
    {
        if (Points.Length == 0 || !(R > 0d))
            return false;

        PointDouble edgePoint = style.EdgePoint;
        PointDouble centrePoint = style.CentrePoint;
        PointDouble sidePoint = style.SidePoint;
        map.DrawObject(NorthPoint, edgePoint, drawItem);
        map.DrawObject(Lat, Lng, centrePoint, drawItem);
        map.DrawObject(WestPoint, sidePoint, drawItem);

        double centreX = centrePoint.Longitude;
        double centreY = centrePoint.Latitude;
        double dx = edgePoint.Longitude - centreX;
        double dy = edgePoint.Latitude - centreY;
        double radiusY = Math.Sqrt(dx * dx + dy * dy);
        dx = sidePoint.Longitude - centreX;
        dy = sidePoint.Latitude - centreY;
        double radiusX = Math.Sqrt(dx * dx + dy * dy);

        double topY = centreY - radiusY;
        double rightX = centreX + radiusX;
        double leftX = centreX - radiusX;
        double height = radiusY * 2d;

        return leftX < style.ClipRight && rightX > style.ClipLeft && style.ClipBottom > topY && style.ClipTop < topY + height;
    }

    /// <summary>
    /// A KML point counts as a circle only when its radius is greater than zero.
    /// </summary>
    internal static bool IsCirclePoint(KMLGeoObject obj)
    {
        return obj is KMLPoint && (obj as KMLPoint).Radius > 0;
    }

    /// <summary>
    /// Rejects a circle if any of its four points at the given radius falls outside longitude ±180
    /// or latitude ±85.
    /// </summary>
    internal static bool IsValidCircle(double lat, double lng, double radius)
    {
        PointDouble point = new PointDouble();
        // The hemisphere changes only the order of the bearings; all four must pass, so the order
        // decides which check fails first and never the result.
        double[] bearings = lat < 0d
            ? new[] { TopBound, LeftBound, RightBound, BottomBound }
            : new[] { LeftBound, TopBound, RightBound, BottomBound };

        foreach (double bearing in bearings)
        {
            Mathematics.GetNewGeoPoint(lat, lng, radius, bearing, point);
            // The check reads the same PointDouble after each GetNewGeoPoint call, so each point
            // is tested before the next one overwrites it.
            if (point.Longitude < -180d || point.Longitude > 180d || point.Latitude < -85d || point.Latitude > 85d)
                return false;
        }

        return true;
    }
}
