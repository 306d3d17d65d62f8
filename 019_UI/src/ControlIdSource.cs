/*
 * Renders a map polygon with interior holes and answers pointer queries on it. The constructor
 * turns the KML outer ring and holes into coordinate arrays and per-hole bounds, and builds
 * per-hole segment lengths when isClosed holds. Copies made through the other constructors share
 * these arrays with their source. PrepareState projects everything through MapControl2.DrawObject,
 * fills the ring minus the visible holes, outlines it, and draws vertex markers, anchor lines and
 * distance labels, polling a ProgressWorker so it can stop early. HitTest, IsHit and both
 * CreateMarker overloads use the same projection to find the polygon, a vertex or an edge under
 * the cursor or inside a drag rectangle, and OnItemChanged stores the IsSelect flags that drawing
 * reads back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using KML;
using JallaDex;
using GeoClasses;

/// <summary>
/// Polygon variant of FlowKeyProvider: the base supplies the outer ring (intermediatePoints, its
/// bounds, screen buffers and styling), and this class adds the holes, each with its own vertices,
/// bounds, screen buffers and optional segment lengths.
/// </summary>
internal class ControlIdSource : FlowKeyProvider
{
    /// <summary>
    /// Geographic vertices of each hole, one array per hole in the order of poly.Holes; null when
    /// the polygon has no holes, so the hole loops guard on it first.
    /// </summary>
    private IntermediateCoordinates[][] holes;
    /// <summary>
    /// описывает габариты дырок
    /// </summary>
    private struct Bounds2
    {
        /// <summary>
        /// Set from the hole's smallest and largest vertex latitude and longitude; projecting the
        /// min and max corners gives the hole's screen box used for culling.
        /// </summary>
        internal double minLatitude;
        internal double minLongitude;
        internal double maxLatitude;
        internal double maxLongitude;
    }

    /// <summary>
    /// One Bounds2 per hole, same index as holes; PrepareState and HitTest project these two
    /// corners to skip holes that are off screen or too small before they project every hole
    /// vertex.
    /// </summary>
    private Bounds2[] holesPrs;
    /// <summary>
    /// указывает на то, что центр полигона лежит внутри него и вне дырок
    /// </summary>
    private bool drawPolyCenter = true;

    /// <summary>
    /// Per-hole flag written by PrepareState when it draws with a worker: true when the hole's box
    /// was on screen and large enough, which decides whether its outline, markers and distance
    /// labels are drawn.
    /// </summary>
    private bool[] hovered;
    /// <summary>
    /// Per-hole screen-coordinate buffers that PrepareState reuses when a worker is given; without
    /// a worker it allocates fresh arrays instead.
    /// </summary>
    private PointF[][] holesPol;
    /// <summary>
    /// Per-hole screen-coordinate buffers written by the point HitTest and the point CreateMarker;
    /// the hole edge search in CreateMarker reads the values that its own vertex loop has just
    /// written.
    /// </summary>
    private PointF[][] holesPl;

    /// <summary>
    /// Per-hole segment lengths from Mathematics.GetDistance, built only when isClosed holds at
    /// construction; for a hole of more than two points the last entry is the closing segment back
    /// to the first point.
    /// </summary>
    private double[][] distances;

    internal ControlIdSource(KMLGeoObject obj, KMLStyle style, ItemIndex ps)
        : base(obj, style, ps)
    {
        // obj is expected to be a KMLPolygon; for other geometry poly stays null and the hole
        // setup below is skipped.
        KMLPolygon poly = obj as KMLPolygon;
        LoadPoints(poly);
        // rotation gets the mid latitude and originOffset the mid longitude of the outer ring's
        // bounds, the centre point tested next.
        rotation = (maxLatitude + minLatitude) / 2d;
        originOffset = (maxLongitude + minLongitude) / 2d;
        // Arguments go as (longitude, latitude), the x,y order used with pointInsidePoligon
        // throughout; a centre on the edge counts as inside, since only Outside clears the flag.
        drawPolyCenter = Mathematics.pointInsidePoligon(originOffset, rotation, intermediatePoints) != ePointToPoly.Outside;
        if (poly != null)
        {
            System.Collections.Generic.List<System.Collections.Generic.List<KMLSinglePoint>> _holes = poly.Holes;
            if (_holes.Count > 0)
            {
                // All per-hole arrays are sized together, so an index h refers to the same hole in
                // each of them.
                holes = new IntermediateCoordinates[_holes.Count][];
                holesPrs = new Bounds2[_holes.Count];
                hovered = new bool[_holes.Count];
                holesPol = new PointF[_holes.Count][];
                holesPl = new PointF[_holes.Count][];
                if (isClosed)
                {
                    // Hole segment lengths feed only the distance labels, which PrepareState draws
                    // only when isClosed holds.
                    distances = new double[_holes.Count][];
                }
                for (int i = 0; i < _holes.Count; i++)
                {
                    var hole = _holes[i];
                    // Bounds start at the opposite extremes so that the first vertex sets all
                    // four.
                    double MinLatH = double.MaxValue, MinLngH = double.MaxValue, MaxLatH = double.MinValue, MaxLngH = double.MinValue;
                    IntermediateCoordinates[] ics = holes[i] = new IntermediateCoordinates[hole.Count];
                    holesPol[i] = new PointF[hole.Count];
                    holesPl[i] = new PointF[hole.Count];
                    // True for three or more points: such a hole gets one extra distance for the
                    // segment from its last vertex back to its first. Example: 4 points give 4
                    // distances, 2 points give 1, and 1 point gives none (null).
                    bool unclosed = hole.Count > 2;
                    double[] pointsDist = null;
                    if (isClosed)
                    {
                        if (unclosed)
                        {
                            distances[i] = new double[hole.Count];
                        }
                        else
                        {
                            distances[i] = hole.Count > 1 ? new double[hole.Count - 1] : null;
                        }
                        pointsDist = distances[i];
                    }
                    // Previous vertex; it is read only from the second point on, so its zero start
                    // value never reaches a distance.
                    double lastLat = 0, lastLng = 0;
                    for (int point = 0; point < hole.Count; point++)
                    {
                        KMLSinglePoint g = hole[point];
                        double dlat = g.Lat, dlng = g.Lng;
                        if (MinLatH > dlat) { MinLatH = dlat; }
                        if (MinLngH > dlng) { MinLngH = dlng; }
                        if (MaxLatH < dlat) { MaxLatH = dlat; }
                        if (MaxLngH < dlng) { MaxLngH = dlng; }
                        // Each hole vertex keeps the slot index it has in poly.Holes, which the
                        // selection stops and HitResult indices rely on.
                        ics[point].SetIntermediateCoordinates(dlat, dlng);
                        if (point > 0)
                        {
                            if (pointsDist != null)
                            {
                                // The distance from the previous vertex goes into slot point-1, so
                                // slot k covers the segment from vertex k to vertex k+1.
                                pointsDist[point - 1] = Mathematics.GetDistance(lastLat, lastLng, dlat, dlng);
                            }
                        }
                        lastLat = dlat;
                        lastLng = dlng;
                    }
                    if (isClosed && unclosed)
                    {
                        // Closing segment; pointsDist is non-null here because isClosed and a hole
                        // of three or more points allocated it above.
                        pointsDist[pointsDist.Length - 1] = Mathematics.GetDistance(lastLat, lastLng, hole[0].Lat, hole[0].Lng);
                    }
                    holesPrs[i].minLatitude = MinLatH;
                    holesPrs[i].minLongitude = MinLngH;
                    holesPrs[i].maxLatitude = MaxLatH;
                    holesPrs[i].maxLongitude = MaxLngH;
                }
            }
        }
        // Keeps the field's meaning (inside the ring and outside every hole) by clearing it at the
        // first hole that contains the centre.
        if (drawPolyCenter && (holes != null))
        {
            for (int i = 0; i < holes.Length; i++)
            {
                if (holes[i] != null)
                {
                    if (Mathematics.pointInsidePoligon(originOffset, rotation, holes[i]) != ePointToPoly.Outside)
                    {
                        drawPolyCenter = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copy constructors: each one builds through the matching base copy and then takes this
    /// class's hole data from e. The cast result is dereferenced, so e must be a ControlIdSource.
    /// </summary>
    internal ControlIdSource(FlowKeyProvider e, PointDouble point)
        : base(e, point)
    {
        initParamsOnCopy(e as ControlIdSource);
    }

    internal ControlIdSource(FlowKeyProvider e, KMLStyle style)
        : base(e, style)
    {
        initParamsOnCopy(e as ControlIdSource);
    }

    internal ControlIdSource(FlowKeyProvider e, string text)
        : base(e, text)
    {
        initParamsOnCopy(e as ControlIdSource);
    }

    internal ControlIdSource(FlowKeyProvider e, ItemIndex ps)
        : base(e, ps)
    {
        initParamsOnCopy(e as ControlIdSource);
    }

    internal ControlIdSource(FlowKeyProvider e)
        : base(e)
    {
        initParamsOnCopy(e as ControlIdSource);
    }

    /// <summary>
    /// устанавливает внутренние параметры по внешним, если это копирование
    /// </summary>
    /// <param name="dest"></param>
    private void initParamsOnCopy(ControlIdSource dest)
    {
        // Array references are shared, not cloned, so a copy and its source see the same hole
        // vertices, selection flags, screen buffers and distances; the parameter is the object
        // being copied from.
        holes = dest.holes;
        holesPl = dest.holesPl;
        hovered = dest.hovered;
        holesPol = dest.holesPol;
        holesPrs = dest.holesPrs;
        drawPolyCenter = dest.drawPolyCenter;
        distances = dest.distances;
    }

    /// <summary>
    /// метод отрисовки полигона
    /// </summary>
    /// <param name="graphic">графический контекст</param>
    /// <param name="ps">конвертер координат</param>
    /// <param name="obj">доп. параметр</param>
    /// <param name="parcPrms">параметры отображения</param>
    /// <param name="worker">если указан, используются сохранённые буферы и проверяется прерывание</param>
    /// <returns></returns>
    internal override SessionState PrepareState(Graphics graphic, MapControl2 ps, object obj, PlacemarkStyle parcPrms, ProgressWorker worker)
    {
        // With a worker the shared state object is reused, and IsVisible is reset first. It stays
        // false on every early return, cancellation included.
        SessionState ptPrm = (worker == null) ? new SessionState() : state;
        ptPrm.IsVisible = false;
        if (intermediatePoints.Length == 0)
        {
            return ptPrm;
        }
        PointDouble MinPt = parcPrms.topLeft;
        PointDouble MaxPt = parcPrms.bottomRight;
        // DrawObject writes the screen position into the PointDouble passed in, X into Longitude
        // and Y into Latitude; topLeft and bottomRight are buffers from parcPrms, and they are
        // overwritten again later for each hole.
        ps.DrawObject(minLatitude, minLongitude, MinPt, obj);
        ps.DrawObject(maxLatitude, maxLongitude, MaxPt, obj);
        Pen pen = parcPrms.borderPen;

        // Tests the outer ring's screen box against the marker area. Screen Y grows downward, so
        // the min-latitude corner gives the bottom edge (MinPt.Latitude) and the max-latitude
        // corner gives the top edge.
        if ((parcPrms.markerX < MaxPt.Longitude) && (MinPt.Longitude < parcPrms.markerWidth) && (parcPrms.markerY < MinPt.Latitude) && (MaxPt.Latitude < parcPrms.markerHeight))
        {
            // Screen centre of the box; it becomes the label position stored in Offset and
            // Distance unless it is moved below.
            double Lng = (MaxPt.Longitude + MinPt.Longitude) / 2;
            double Lat = (MaxPt.Latitude + MinPt.Latitude) / 2;
            int mwdth = 10;
            // mwdth stays 10 unless TryGetImageWidth supplies another width; its result hbig
            // decides below whether a polygon too small to draw still reports a visible state.
            bool hbig = TryGetImageWidth(ref mwdth, parcPrms);

            double dLng = MaxPt.Longitude - MinPt.Longitude;
            double dLat = MinPt.Latitude - MaxPt.Latitude;
            // Full drawing happens when the box is over 10 px in either direction, or whenever
            // isClosed holds. Example: a 6x4 px box is drawn only when isClosed holds; otherwise
            // it falls through to the hbig branch.
            if ((dLng > 10) || (dLat > 10) || isClosed)
            {
                PointF[] holesPolygone;
                if (worker != null)
                {
                    // With a worker the base screenPoints buffer is reused; otherwise a new array
                    // is allocated for this call.
                    holesPolygone = screenPoints;
                }
                else
                {
                    holesPolygone = new PointF[intermediatePoints.Length];
                }
                PointF[][] holesPolUsed;
                bool[] hlhvrd;
                if (worker != null)
                {
                    holesPolUsed = holesPol;
                    hlhvrd = hovered;
                }
                else if (holes != null)
                {
                    // Fresh hole buffers sized to each hole's vertex count, so nothing written
                    // here touches holesPol or hovered.
                    holesPolUsed = new PointF[holes.Length][];
                    hlhvrd = new bool[holes.Length];
                    for (int hl = 0; hl < holes.Length; ++hl)
                    {
                        holesPolUsed[hl] = new PointF[holes[hl].Length];
                    }
                }
                else
                {
                    holesPolUsed = null;
                    hlhvrd = null;
                }

                for (int pointNum = 0; pointNum < intermediatePoints.Length; pointNum++)
                {
                    // Cancellation is polled on every 10th vertex (0, 10, 20, ...) and only when a
                    // worker is given; returning here leaves IsVisible false.
                    if ((pointNum % 10 == 0) && (worker != null) && worker.PollProgress())
                    {
                        return ptPrm;
                    }
                    ps.DrawObject(intermediatePoints[pointNum], MinPt, obj);
                    holesPolygone[pointNum].X = (float)MinPt.Longitude;
                    holesPolygone[pointNum].Y = (float)MinPt.Latitude;
                }
                SolidBrush brsh = parcPrms.textBrush;
                // The fill brush and pen come from parcPrms and are recoloured for this object on
                // every call.
                brsh.Color = strokeColor;
                pen.Color = hoverColor;
                pen.Width = lineWidth;
                if (intermediatePoints.Length > 2)
                {
                    // The fill region starts as the whole outer ring, and each visible hole is cut
                    // out of it so that holes show through.
                    GraphicsPath gp = new GraphicsPath();
                    gp.AddPolygon(holesPolygone);
                    Region reg = new Region(gp);

                    // вырезаем дырки из региона для закраски 
                    if (holes != null)
                    {
                        for (int h = 0; h < holes.Length; ++h)
                        {
                            if ((h % 10 == 0) && (worker != null) && worker.PollProgress())
                            {
                                return ptPrm;
                            }
                            // The same on-screen test as for the ring, but a hole must be over 5
                            // px (not 10) in either direction unless isClosed holds.
                            ps.DrawObject(holesPrs[h].minLatitude, holesPrs[h].minLongitude, MinPt, obj);
                            ps.DrawObject(holesPrs[h].maxLatitude, holesPrs[h].maxLongitude, MaxPt, obj);
                            if ((parcPrms.markerX < MaxPt.Longitude) && (MinPt.Longitude < parcPrms.markerWidth) && (parcPrms.markerY < MinPt.Latitude) && (MaxPt.Latitude < parcPrms.markerHeight)
                                && ((MaxPt.Longitude - MinPt.Longitude > 5) || (MinPt.Latitude - MaxPt.Latitude > 5) || isClosed))
                            {
                                // Records the decision so that the outline, marker and distance
                                // passes below handle exactly the holes cut here.
                                hlhvrd[h] = true;
                                var hl = holes[h];
                                var hlPol = holesPolUsed[h];
                                for (int pt = 0; pt < hl.Length; pt++)
                                {
                                    if ((pt % 10 == 0) && (worker != null) && worker.PollProgress())
                                    {
                                        return ptPrm;
                                    }
                                    ps.DrawObject(hl[pt], MinPt, obj);
                                    hlPol[pt].X = (float)MinPt.Longitude;
                                    hlPol[pt].Y = (float)MinPt.Latitude;
                                }
                                // A hole of two or fewer points cannot form a region and is not
                                // cut from the fill.
                                if (hlPol.Length > 2)
                                {
                                    gp = new GraphicsPath();
                                    gp.AddPolygon(hlPol);
                                    reg.Exclude(gp);
                                }
                            }
                            else
                            {
                                hlhvrd[h] = false;
                            }
                        }
                        // The region is filled before any outline so that the outlines are drawn
                        // on top of it.
                        graphic.FillRegion(brsh, reg);

                        // рисуем дырки
                        for (int h = 0; h < holesPolUsed.Length; ++h)
                        {
                            if ((h % 10 == 0) && (worker != null) && worker.PollProgress())
                            {
                                return ptPrm;
                            }
                            if (hlhvrd[h])// смотрим, входит ли внутренняя дырка в рамки для отображения
                            {
                                PointF[] hlPol = holesPolUsed[h];

                                if (hlPol.Length > 2)
                                {
                                    // With showLabels set, a wider outline (lineWidth + 4) in
                                    // selectedColor is drawn first and the normal pen is then
                                    // restored, so the normal border is drawn over the highlight.
                                    if (showLabels)
                                    {
                                        // разукрашиваем путем рисования контура повышенной толщины:
                                        pen.Color = selectedColor;
                                        pen.Width = lineWidth + 4f;
                                        graphic.DrawPolygon(pen, hlPol);// отрисовка дырочки в полигоне: 
                                        pen.Color = hoverColor;
                                        pen.Width = lineWidth;
                                    }
                                    graphic.DrawPolygon(pen, hlPol);// отрисовка дырочки в полигоне: 
                                }
                                else if (hlPol.Length == 2)
                                {
                                    // A two-point hole is drawn as a single segment; a one-point
                                    // hole draws nothing.
                                    graphic.DrawLine(pen, hlPol[0], hlPol[1]);// отрисовка линии если дырка имеет только две точки
                                }
                            }
                        }
                    }
                    else
                    {
                        graphic.FillRegion(brsh, reg);
                    }
                    // The outer ring gets the same highlight treatment as the holes, drawn after
                    // them.
                    if (showLabels)
                    {
                        // разукрашиваем путем рисования контура повышенной толщины:
                        pen.Color = selectedColor;
                        pen.Width = lineWidth + 4f;
                        graphic.DrawPolygon(pen, holesPolygone);
                        pen.Color = hoverColor;
                        pen.Width = lineWidth;
                    }
                    graphic.DrawPolygon(pen, holesPolygone);
                }
                else if (intermediatePoints.Length == 2)
                {
                    // Two outer points: only the segment is drawn, with no fill. hlhvrd is not
                    // updated in this case, so the later hole passes also require more than two
                    // outer points.
                    graphic.DrawLine(pen, holesPolygone[0], holesPolygone[1]);
                }

                if (!drawPolyCenter)
                {
                    // Example: with the default mwdth of 10, limit is 30. When the centre lies
                    // outside the polygon or inside a hole and the box is over 30 px wide or tall,
                    // the label moves to the first vertex's screen position.
                    int limit = 3 * mwdth;
                    if ((dLng > limit) || (dLat > limit))
                    {
                        Lng = holesPolygone[0].X;
                        Lat = holesPolygone[0].Y;
                    }
                }
                if (isClosed)
                {
                    // parcPrms.showShadow is the switch that turns the distance labels on.
                    bool drawDistances = parcPrms.showShadow;
                    // 16x16 marker box, centred on each vertex later by subtracting 8.
                    Rectangle rect = new Rectangle(0, 0, 16, 16);
                    float anchorX = 0f;
                    float anchorY = 0f;
                    // anchorPoint links the ring ends to an extra point: a line is drawn from the
                    // first vertex to it and, with two or more vertices, from it to the last
                    // vertex.
                    if (anchorPoint != null)
                    {
                        ps.DrawObject(anchorPoint.Latitude, anchorPoint.Longitude, MinPt, obj);
                        anchorX = (float)MinPt.Longitude;
                        anchorY = (float)MinPt.Latitude;
                        graphic.DrawLine(pen, holesPolygone[0].X, holesPolygone[0].Y, anchorX, anchorY);
                        if (intermediatePoints.Length > 1)
                        {
                            int endPtIndex = holesPolygone.Length - 1;
                            graphic.DrawLine(pen, anchorX, anchorY, holesPolygone[endPtIndex].X, holesPolygone[endPtIndex].Y);
                        }
                    }
                    for (int i = 0; i < holesPolygone.Length; i++)
                    {
                        if ((i % 10 == 0) && (worker != null) && worker.PollProgress())
                        {
                            return ptPrm;
                        }
                        rect.X = (int)(holesPolygone[i].X - 8f);
                        rect.Y = (int)(holesPolygone[i].Y - 8f);
                        if (intermediatePoints[i].IsSelect)
                        {
                            // Marker images come from parcPrms, and drawing from them is
                            // serialised with a lock on the image object.
                            lock (parcPrms.hoverImage)
                            {
                                graphic.DrawImageUnscaledAndClipped(parcPrms.hoverImage, rect);
                            }
                        }
                        else
                        {
                            lock (parcPrms.normalImage)
                            {
                                graphic.DrawImageUnscaledAndClipped(parcPrms.normalImage, rect);
                            }
                        }
                    }
                    // Hole markers require more than two outer points, the case in which hlhvrd
                    // was filled above.
                    if (holesPolygone.Length > 2)
                    {
                        if (holesPolUsed != null)
                        {
                            for (int h = 0; h < holesPolUsed.Length; ++h)
                            {
                                if ((h % 10 == 0) && (worker != null) && worker.PollProgress())
                                {
                                    return ptPrm;
                                }
                                if (hlhvrd[h])
                                {
                                    var hl = holes[h];
                                    var hlPol = holesPolUsed[h];
                                    for (int i = 0; i < hlPol.Length; i++)
                                    {
                                        if ((i % 10 == 0) && (worker != null) && worker.PollProgress())
                                        {
                                            return ptPrm;
                                        }
                                        rect.X = (int)(hlPol[i].X - 8f);
                                        rect.Y = (int)(hlPol[i].Y - 8f);
                                        if (hl[i].IsSelect)
                                        {
                                            lock (parcPrms.hoverImage)
                                            {
                                                graphic.DrawImageUnscaledAndClipped(parcPrms.hoverImage, rect);
                                            }
                                        }
                                        else
                                        {
                                            lock (parcPrms.normalImage)
                                            {
                                                graphic.DrawImageUnscaledAndClipped(parcPrms.normalImage, rect);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (drawDistances)
                    {
                        int Lft = parcPrms.markerX;
                        int Up = parcPrms.markerY;
                        int Rht = parcPrms.markerWidth;
                        int Dwn = parcPrms.markerHeight;
                        // DrawPolyline gets the outer screen points, the base segmentDistances and
                        // the marker-area edges; a true result ends drawing here with IsVisible
                        // still false.
                        if (DrawPolyline(graphic, holesPolygone, segmentDistances, parcPrms, Lft, Up, Rht, Dwn, worker, false))
                        {
                            return ptPrm;
                        }
                        if (holesPolUsed != null)
                        {
                            for (int h = 0; h < holesPolUsed.Length; ++h)
                            {
                                // Each visible hole is labelled with its own distances[h], which
                                // the constructor built when isClosed held.
                                if ((holesPolygone.Length > 2) && hlhvrd[h] && DrawPolyline(graphic, holesPolUsed[h], distances[h], parcPrms, Lft, Up, Rht, Dwn, worker, false))
                                {
                                    return ptPrm;
                                }
                            }
                        }
                        if (anchorPoint != null)
                        {
                            // Anchor segment lengths are measured between geographic coordinates
                            // and labelled along the screen segments drawn above.
                            double dist = Mathematics.GetDistance(intermediatePoints[0].Latitude, intermediatePoints[0].Longitude, anchorPoint.Latitude, anchorPoint.Longitude);
                            DrawDistanceLabels(graphic, parcPrms, dist, holesPolygone[0].X, holesPolygone[0].Y, anchorX, anchorY, false, Lft, Up, Rht, Dwn);
                            if (intermediatePoints.Length > 1)
                            {
                                int endPtIndex = intermediatePoints.Length - 1;
                                dist = Mathematics.GetDistance(intermediatePoints[endPtIndex].Latitude, intermediatePoints[endPtIndex].Longitude, anchorPoint.Latitude, anchorPoint.Longitude);
                                DrawDistanceLabels(graphic, parcPrms, dist, holesPolygone[endPtIndex].X, holesPolygone[endPtIndex].Y, anchorX, anchorY, false, Lft, Up, Rht, Dwn);
                            }
                        }
                    }
                }
                // Full-draw result: Level is the icon width, Offset and Distance are the label X
                // and Y, Ratio is the box width in px, and IsEnabled is the TryGetImageWidth
                // result.
                ptPrm.IsVisible = true;
                ptPrm.IsLocked = true;
                ptPrm.Level = mwdth;
                ptPrm.Offset = Lng;
                ptPrm.Distance = Lat;
                ptPrm.Ratio = dLng;
                ptPrm.IsEnabled = hbig;
            }
            else if (hbig)
            {
                // Too small to draw but TryGetImageWidth succeeded: the state is reported visible
                // with IsLocked false and carries the same position fields.
                ptPrm.IsVisible = true;
                ptPrm.IsLocked = false;
                ptPrm.Level = mwdth;
                ptPrm.Offset = Lng;
                ptPrm.Distance = Lat;
                ptPrm.Ratio = dLng;
                ptPrm.IsEnabled = hbig;
            }
            return ptPrm;
        }
        // The ring's box is off the marker area, so none of the polygon is drawn, but a closed
        // object's anchor lines can still cross the view and are drawn alone.
        if (!isClosed || (anchorPoint == null))
        {
            return ptPrm;
        }
        pen.Color = hoverColor;
        pen.Width = lineWidth;
        // MinPt and MaxPt serve only as buffers here: the first vertex and the anchor, then the
        // last vertex.
        ps.DrawObject(intermediatePoints[0], MinPt, obj);
        ps.DrawObject(anchorPoint.Latitude, anchorPoint.Longitude, MaxPt, obj);
        float firstX = (float)MinPt.Longitude;
        float firstY = (float)MinPt.Latitude;
        float anchX = (float)MaxPt.Longitude;
        float anchY = (float)MaxPt.Latitude;
        float lastX = 0f;
        float lastY = 0f;
        graphic.DrawLine(pen, firstX, firstY, anchX, anchY);
        if (intermediatePoints.Length > 1)
        {
            int endPtIndex = intermediatePoints.Length - 1;
            ps.DrawObject(intermediatePoints[endPtIndex], MinPt, obj);
            lastX = (float)MinPt.Longitude;
            lastY = (float)MinPt.Latitude;
            graphic.DrawLine(pen, anchX, anchY, lastX, lastY);
        }
        // Distance labels for the two anchor segments use the same showShadow switch as above.
        if (!parcPrms.showShadow)
        {
            return ptPrm;
        }
        int left = parcPrms.markerX;
        int top = parcPrms.markerY;
        int right = parcPrms.markerWidth;
        int bottom = parcPrms.markerHeight;
        double distance = Mathematics.GetDistance(intermediatePoints[0].Latitude, intermediatePoints[0].Longitude, anchorPoint.Latitude, anchorPoint.Longitude);
        DrawDistanceLabels(graphic, parcPrms, distance, firstX, firstY, anchX, anchY, false, left, top, right, bottom);
        if (intermediatePoints.Length > 1)
        {
            int endPtIndex = intermediatePoints.Length - 1;
            distance = Mathematics.GetDistance(intermediatePoints[endPtIndex].Latitude, intermediatePoints[endPtIndex].Longitude, anchorPoint.Latitude, anchorPoint.Longitude);
            DrawDistanceLabels(graphic, parcPrms, distance, lastX, lastY, anchX, anchY, false, left, top, right, bottom);
        }
        return ptPrm;
    }

    /// <summary>
    /// тест попадания точки в полигон
    /// </summary>
    /// <param name="x">экранная координата X</param>
    /// <param name="y">экранная координата Y</param>
    /// <param name="gmc">конвертер</param>
    /// <param name="obj">объект, внутри которого расположен полигон</param>
    /// <param name="prms">параметры отображения</param>
    /// <returns></returns>
    internal override bool HitTest(double x, double y, MapControl2 gmc, object obj, PlacemarkStyle prms)
    {
        // A ring of two or fewer points has no inside, so it never hits.
        if (intermediatePoints.Length <= 2)
        {
            return false;
        }
        PointDouble tl = prms.topLeft;
        PointDouble br = prms.bottomRight;
        gmc.DrawObject(minLatitude, minLongitude, tl, obj);
        gmc.DrawObject(maxLatitude, maxLongitude, br, obj);
        // The same on-screen test as in PrepareState: a ring outside the marker area cannot be
        // under the cursor.
        if (!((prms.markerX < br.Longitude) && (tl.Longitude < prms.markerWidth) && (prms.markerY < tl.Latitude) && (br.Latitude < prms.markerHeight)))
        {
            return false;
        }
        int width = 10;
        bool hasImage = TryGetImageWidth(ref width, prms);
        // The size threshold is the icon width, but never less than 10 px.
        if (width < 10)
        {
            width = 10;
        }
        // When both box sides are at or below the threshold, the polygon counts as its icon and is
        // hit by testing the box centre against (x, y). Example: a 6x8 px box with a 16 px icon
        // uses Intersects; without an image it returns false.
        if (!(br.Longitude - tl.Longitude > width) && !(tl.Latitude - br.Latitude > width))
        {
            if (hasImage)
            {
                return Intersects((br.Longitude + tl.Longitude) / 2d, (tl.Latitude + br.Latitude) / 2d, x, y);
            }
            return false;
        }
        // Projects the ring into textPoints, which CreateMarker also overwrites, so the buffer
        // holds only the latest projection.
        for (int pointNum = 0; pointNum < intermediatePoints.Length; pointNum++)
        {
            gmc.DrawObject(intermediatePoints[pointNum], tl, obj);
            textPoints[pointNum].X = (float)tl.Longitude;
            textPoints[pointNum].Y = (float)tl.Latitude;
        }
        // A point on the edge counts as inside, since only Outside rejects it.
        if (Mathematics.pointInsidePoligon(x, y, textPoints) == ePointToPoly.Outside)
        {
            return false;
        }
        if (holes == null)
        {
            return true;
        }
        for (int h = 0; h < holes.Length; ++h)
        {
            // Holes are culled as in PrepareState (off screen, or not over 5 px in either
            // direction) but without the isClosed exception, and holes of two or fewer points are
            // skipped.
            gmc.DrawObject(holesPrs[h].minLatitude, holesPrs[h].minLongitude, tl, obj);
            gmc.DrawObject(holesPrs[h].maxLatitude, holesPrs[h].maxLongitude, br, obj);
            if (!((prms.markerX < br.Longitude) && (tl.Longitude < prms.markerWidth) && (prms.markerY < tl.Latitude) && (br.Latitude < prms.markerHeight)))
            {
                continue;
            }
            if (!(br.Longitude - tl.Longitude > 5d) && !(tl.Latitude - br.Latitude > 5d))
            {
                continue;
            }
            var hl = holes[h];
            if (hl.Length <= 2)
            {
                continue;
            }
            var hlPol = holesPl[h];
            for (int pt = 0; pt < hl.Length; pt++)
            {
                gmc.DrawObject(hl[pt], tl, obj);
                hlPol[pt].X = (float)tl.Longitude;
                hlPol[pt].Y = (float)tl.Latitude;
            }
            // A cursor inside a visible hole lies in the empty part of the polygon, so it is a
            // miss.
            if (Mathematics.pointInsidePoligon(x, y, hlPol) != ePointToPoly.Outside)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// тест попадания полигона в прямоугольник выделения
    /// </summary>
    /// <param name="from">левый верхний угол</param>
    /// <param name="to">правый нижний угол</param>
    /// <param name="gmc">конвертер</param>
    /// <param name="obj">объект, внутри которого расположен полигон</param>
    /// <param name="prms">параметры отображения</param>
    /// <returns></returns>
    internal override bool HitTest(PointDouble from, PointDouble to, MapControl2 gmc, object obj, PlacemarkStyle prms)
    {
        if (intermediatePoints.Length <= 2)
        {
            return false;
        }
        PointDouble tl = prms.topLeft;
        PointDouble br = prms.bottomRight;
        gmc.DrawObject(minLatitude, minLongitude, tl, obj);
        gmc.DrawObject(maxLatitude, maxLongitude, br, obj);
        // Quick reject when the ring's box is off the marker area.
        if (!((prms.markerX < br.Longitude) && (tl.Longitude < prms.markerWidth) && (prms.markerY < tl.Latitude) && (br.Latitude < prms.markerHeight)))
        {
            return false;
        }
        double MinLng = double.MaxValue;
        double MaxLng = double.MinValue;
        double MinLat = double.MaxValue;
        double MaxLat = double.MinValue;
        // Builds the ring's screen box from every vertex; only the outer ring is measured.
        for (int pointNum = 0; pointNum < intermediatePoints.Length; pointNum++)
        {
            gmc.DrawObject(intermediatePoints[pointNum], tl, obj);
            double X = tl.Longitude;
            double Y = tl.Latitude;
            if (MinLng > X) { MinLng = X; }
            if (MaxLng < X) { MaxLng = X; }
            if (MinLat > Y) { MinLat = Y; }
            if (MaxLat < Y) { MaxLat = Y; }
        }
        // A hit only when the whole ring lies strictly inside the rectangle, with from as the
        // top-left corner (smaller X and Y) and to as the bottom-right; a partly covered polygon
        // is not selected.
        return (from.Longitude < MinLng) && (MaxLng < to.Longitude) && (from.Latitude < MinLat) && (MaxLat < to.Latitude);
    }

    /// <summary>
    /// поиск вершины или ребра полигона под курсором
    /// </summary>
    /// <param name="x">экранная координата X</param>
    /// <param name="y">экранная координата Y</param>
    /// <param name="gmc">конвертер</param>
    /// <param name="obj">объект, внутри которого расположен полигон</param>
    /// <returns></returns>
    internal override HitResult CreateMarker(double x, double y, MapControl2 gmc, object obj)
    {
        if (intermediatePoints.Length == 0)
        {
            return null;
        }
        // The clip area for the edge search is the whole control, 0..AreaWidth by 0..AreaHeight.
        int left = 0;
        int top = 0;
        int right = gmc.AreaWidth;
        int bottom = gmc.AreaHeight;
        PointDouble latLng = new PointDouble();
        for (int pointNum = 0; pointNum < intermediatePoints.Length; pointNum++)
        {
            gmc.DrawObject(intermediatePoints[pointNum], latLng, obj);
            float X = (float)latLng.Longitude;
            float Y = (float)latLng.Latitude;
            textPoints[pointNum].X = X;
            textPoints[pointNum].Y = Y;
            // Vertex hit: the cursor is within 8 px of the vertex on both axes, matching the 16x16
            // marker drawn for it; the returned offset is the vertex minus the cursor.
            if ((X - 8f < x) && (x < X + 8f) && (Y - 8f < y) && (y < Y + 8f))
            {
                return new HitResult(pointNum, true, intermediatePoints[pointNum], new PointF((float)(X - x), (float)(Y - y)), false, -1);
            }
        }
        // Hole vertices are tried only after all outer vertices and only for a ring of more than
        // two points; this loop also refreshes holesPl for the hole edge search below.
        if ((intermediatePoints.Length > 2) && (holes != null))
        {
            for (int h = 0; h < holes.Length; ++h)
            {
                var hl = holes[h];
                var hlPl = holesPl[h];
                for (int pt = 0; pt < hl.Length; pt++)
                {
                    gmc.DrawObject(hl[pt], latLng, obj);
                    float X = (float)latLng.Longitude;
                    float Y = (float)latLng.Latitude;
                    hlPl[pt].X = X;
                    hlPl[pt].Y = Y;
                    if ((X - 8f < x) && (x < X + 8f) && (Y - 8f < y) && (y < Y + 8f))
                    {
                        return new HitResult(pt, true, hl[pt], new PointF((float)(X - x), (float)(Y - y)), true, h);
                    }
                }
            }
        }
        // The edge search reads textPoints, which is complete here because the vertex loop above
        // finished without a hit.
        float prevX = textPoints[0].X;
        float prevY = textPoints[0].Y;
        // Outcode of the segment start: bit 1 means left of the area, 4 right, 2 above and 8
        // below.
        int _vl = 0;
        if (prevX < left) { _vl |= 1; }
        else if (prevX >= right) { _vl |= 4; }
        if (prevY < top) { _vl |= 2; }
        else if (prevY >= bottom) { _vl |= 8; }
        // vl runs from 1 to Length, and ind = vl % Length wraps the last step to vertex 0, so the
        // closing edge is tested too. Example: 4 vertices test edges 0-1, 1-2, 2-3 and 3-0 with vl
        // from 1 to 4.
        for (int vl = 1; vl < textPoints.Length + 1; vl++)
        {
            int ind = vl % textPoints.Length;
            float X = textPoints[ind].X;
            float Y = textPoints[ind].Y;
            int vrl = 0;
            if (X < left) { vrl |= 1; }
            else if (X >= right) { vrl |= 4; }
            if (Y < top) { vrl |= 2; }
            else if (Y >= bottom) { vrl |= 8; }
            // An edge whose two ends share an outcode bit lies wholly beyond one side of the area
            // and is skipped; other edges are hit when DistanceFromPointToLineSegment returns less
            // than 64.
            if (((_vl & vrl) == 0) && (Mathematics.DistanceFromPointToLineSegment(prevX, prevY, X, Y, x, y) < 64d))
            {
                PointDouble rb = new PointDouble();
                // The closest point on the edge is found in screen space. DrawLabel then fills rb,
                // whose fields are read as latitude and longitude for the returned coordinate,
                // while rbX and rbY keep the screen values for the offset.
                Mathematics.GetPointOnSegment(prevX, prevY, X, Y, x, y, rb);
                double rbX = rb.Longitude;
                double rbY = rb.Latitude;
                gmc.DrawLabel(rbX, rbY, rb, obj);
                IntermediateCoordinates ic = default(IntermediateCoordinates);
                ic.SetIntermediateCoordinates(rb.Latitude, rb.Longitude);
                // For an edge hit the index is vl, the end vertex of the edge; vl equal to Length
                // means the closing edge.
                return new HitResult(vl, false, ic, new PointF((float)(rbX - x), (float)(rbY - y)), false, -1);
            }
            // The end outcode becomes the next segment's start outcode, so each vertex is
            // classified only once.
            _vl = vrl;
            prevX = X;
            prevY = Y;
        }
        // The same condition as the hole vertex loop, which ensures that holesPl holds fresh
        // screen points for every hole.
        if ((intermediatePoints.Length <= 2) || (holes == null))
        {
            return null;
        }
        for (int h = 0; h < holes.Length; ++h)
        {
            PointF[] hlPl = holesPl[h];
            // A hole needs at least two screen points to have an edge.
            if (hlPl.Length <= 1)
            {
                continue;
            }
            prevX = hlPl[0].X;
            prevY = hlPl[0].Y;
            _vl = 0;
            if (prevX < left) { _vl |= 1; }
            else if (prevX >= right) { _vl |= 4; }
            if (prevY < top) { _vl |= 2; }
            else if (prevY >= bottom) { _vl |= 8; }
            for (int vl = 1; vl < hlPl.Length + 1; vl++)
            {
                int ind = vl % hlPl.Length;
                float X = hlPl[ind].X;
                float Y = hlPl[ind].Y;
                int vrl = 0;
                if (X < left) { vrl |= 1; }
                else if (X >= right) { vrl |= 4; }
                if (Y < top) { vrl |= 2; }
                else if (Y >= bottom) { vrl |= 8; }
                if (((_vl & vrl) == 0) && (Mathematics.DistanceFromPointToLineSegment(prevX, prevY, X, Y, x, y) < 64d))
                {
                    PointDouble rb = new PointDouble();
                    Mathematics.GetPointOnSegment(prevX, prevY, X, Y, x, y, rb);
                    double rbX = rb.Longitude;
                    double rbY = rb.Latitude;
                    gmc.DrawLabel(rbX, rbY, rb, obj);
                    IntermediateCoordinates ic = default(IntermediateCoordinates);
                    ic.SetIntermediateCoordinates(rb.Latitude, rb.Longitude);
                    // Hole edge hit: the same as for the outer ring, plus the hole flag and the
                    // hole index h.
                    return new HitResult(vl, false, ic, new PointF((float)(rbX - x), (float)(rbY - y)), true, h);
                }
                _vl = vrl;
                prevX = X;
                prevY = Y;
            }
        }
        return null;
    }

    /// <summary>
    /// выбор вершин, попавших в прямоугольник выделения
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="matrixX"></param>
    /// <param name="matrixY"></param>
    /// <param name="gmc"></param>
    /// <param name="obj"></param>
    /// <returns></returns>
    internal override HitResult CreateMarker(int x, int y, int matrixX, int matrixY, MapControl2 gmc, object obj)
    {
        if (intermediatePoints.Length <= 2)
        {
            return null;
        }
        // A zero-width or zero-height rectangle selects nothing.
        if ((x == matrixX) || (y == matrixY))
        {
            return null;
        }
        // Corners are swapped as needed so that (x, y) is the top-left and (matrixX, matrixY) the
        // bottom-right, whichever way the drag went.
        if (x > matrixX)
        {
            int p = matrixX;
            matrixX = x;
            x = p;
        }
        if (y > matrixY)
        {
            int p = matrixY;
            matrixY = y;
            y = p;
        }
        List<SelectionPoint> pp = new List<SelectionPoint>();
        PointDouble ll = new PointDouble();
        for (int pi = 0; pi < intermediatePoints.Length; pi++)
        {
            ps_DrawPoint(gmc, intermediatePoints[pi], ll, obj);
            float fLong = (float)ll.Longitude;
            float fLat = (float)ll.Latitude;
            // A vertex is taken only if its whole 16x16 marker lies strictly inside the rectangle.
            if ((fLong - 8f > x) && (matrixX > fLong + 8f) && (fLat - 8f > y) && (matrixY > fLat + 8f))
            {
                pp.Add(new SelectionPoint(pi, intermediatePoints[pi], false, -1));
            }
        }
        // Hole vertices are tested without any on-screen or size culling and are tagged with their
        // hole index.
        if (holes != null)
        {
            IntermediateCoordinates[][] hls = holes;
            for (int h = 0; h < hls.Length; ++h)
            {
                for (int pt = 0; pt < hls[h].Length; pt++)
                {
                    ps_DrawPoint(gmc, hls[h][pt], ll, obj);
                    float fLong = (float)ll.Longitude;
                    float fLat = (float)ll.Latitude;
                    if ((fLong - 8f > x) && (matrixX > fLong + 8f) && (fLat - 8f > y) && (matrixY > fLat + 8f))
                    {
                        pp.Add(new SelectionPoint(pt, hls[h][pt], true, h));
                    }
                }
            }
        }
        // A single HitResult carries all the chosen vertices; when none were chosen, null is
        // returned.
        if (pp.Count > 0)
        {
            return new HitResult(pp.ToArray(), new PointF(0f, 0f), true);
        }
        return null;
    }

    /// <summary>
    /// Projects one vertex into ll as screen coordinates; a thin wrapper over DrawObject.
    /// </summary>
    private static void ps_DrawPoint(MapControl2 gmc, IntermediateCoordinates point, PointDouble ll, object obj)
    {
        gmc.DrawObject(point, ll, obj);
    }

    /// <summary>
    /// Sets or clears IsSelect on every stop in e, the flag PrepareState reads to pick the hover
    /// marker. Hole stops use Rank as the hole index, and indices at or past the end of an array
    /// are ignored.
    /// </summary>
    internal override void OnItemChanged(HitResult e, bool selected)
    {
        SelectionPoint[] stops = e.Stops;
        for (int i = 0; i < stops.Length; i++)
        {
            int index = stops[i].StopId;
            if (stops[i].IsIntermediate)
            {
                int hole = stops[i].Rank;
                // holes is dereferenced for any hole stop, so such stops assume the polygon has
                // holes; copies share the holes arrays and see the change too.
                if ((hole < holes.Length) && (index < holes[hole].Length))
                {
                    holes[hole][index].IsSelect = selected;
                }
            }
            else if (index < intermediatePoints.Length)
            {
                intermediatePoints[index].IsSelect = selected;
            }
        }
    }

    internal override bool CanMergeWith(FlowKeyProvider sourceObj)
    {
        bool res = base.CanMergeWith(sourceObj);
        // Mergeable only when the base check passes, both objects are polygons with more than two
        // outer points, and their outer rings cross. The loop runs at most once and serves as a
        // block that can be left with break.
        while (res)
        {
            KMLPolygon poly = sourceObj.geoObject as KMLPolygon;
            KMLPolygon poly0 = geoObject as KMLPolygon;
            if ((poly0 == null) || (poly == null))
            {
                break;
            }
            if ((poly0.Points.Count <= 2) || (poly.Points.Count <= 2))
            {
                break;
            }
            return Mathematics.IsCrossPolygone(poly0.Points, poly.Points);
        }
        return false;
    }

    internal override bool IsOverlappingWith(FlowKeyProvider sourceObj)
    {
        KMLSinglePoint latLng;
        bool b = CompareBounds(sourceObj);
        // Overlap here means the source lies within this polygon: the bounds must pass
        // CompareBounds, the source's first point must be strictly Inside this ring (a point on
        // the edge fails), and the rings must not cross. Holes are not considered, and the loop
        // runs at most once.
        while (b)
        {
            KMLPolygon poly0 = geoObject as KMLPolygon;
            KMLPolygon poly = sourceObj.geoObject as KMLPolygon;
            if ((poly0 == null) || (poly == null))
            {
                b = false;
                break;
            }
            if ((poly0.Points.Count <= 2) || (poly.Points.Count <= 2))
            {
                b = false;
                break;
            }
            List<KMLSinglePoint> pts = poly.Points;
            latLng = pts[0];
            if (Mathematics.pointInsidePoligon(latLng.Lng, latLng.Lat, poly0.Points) != ePointToPoly.Inside)
            {
                b = false;
                break;
            }
            b = !Mathematics.IsCrossPolygone(poly0.Points, poly.Points);
            break;
        }
        return b;
    }

    /// <summary>
    /// сохранение полигона со стилем в текстовый файл
    /// </summary>
    /// <param name="filename">имя файла</param>
    /// <param name="poly">контур полигона</param>
    /// <param name="style">стиль</param>
    /// <returns></returns>
    internal static bool SaveAsKml(string filename, KMLPolygon poly, KMLStyle style)
    {
        // Writes only a polygon with more than two outer points; the loop acts as a block that can
        // be left with break, so every failure ends at return false.
        while (poly != null)
        {
            if (poly.Points == null)
            {
                break;
            }
            if (poly.Points.Count <= 2)
            {
                break;
            }
            try
            {
                List<List<KMLSinglePoint>> holes = poly.Holes;
                // ptNum first counts the points of holes with more than two points, the only holes
                // that are written.
                int ptNum = 0;
                if ((holes != null) && (holes.Count > 0))
                {
                    for (int i = 0; i < holes.Count; i++)
                    {
                        if (holes[i].Count > 2)
                        {
                            ptNum += holes[i].Count;
                        }
                    }
                }
                List<KMLSinglePoint> pts = poly.Points;
                // Six header lines, then one line per outer point, then the hole points. Example:
                // 5 outer points and holes of 4 and 2 points give 6 + 5 + 4 = 15 lines.
                string[] txtFile = new string[pts.Count + 0x6 + ptNum];
                txtFile[0] = "{";
                txtFile[1] = "\"properties\":";
                txtFile[2] = "{";
                txtFile[3] = "\"style\":";
                // Semicolons are removed from the name because the style line uses ';' as its
                // field separator.
                string nm = poly.Name.Replace(";", "");
                // Defaults used when the style, its fill or its line part is missing.
                int lineWidth = 3, lineColor = 0x7F00E2, fillColor = 0x1ED800;
                if (style != null)
                {
                    if (style.Fill != null)
                    {
                        Color c = style.Fill.Color;
                        // Colours are packed with blue in the high byte and red in the low byte.
                        // Example: R=255 alone gives 255, and B=255 alone gives 16711680.
                        fillColor = c.B << 0x10 | c.G << 0x08 | c.R;
                    }
                    if (style.Line != null)
                    {
                        lineWidth = (int)style.Line.Width;
                        Color c = style.Line.Color;
                        lineColor = c.B << 0x10 | c.G << 0x08 | c.R;
                    }
                }
                txtFile[4] = "\"" + lineWidth.ToString() + ";" + lineColor.ToString() + ";" + nm + ";" + fillColor.ToString() + ";\",";
                // The count line covers the outer ring only; the hole points follow without a
                // count.
                txtFile[5] = pts.Count.ToString();
                KMLSinglePoint loc;
                for (int point = 0; point < pts.Count; point++)
                {
                    loc = pts[point];
                    // Invariant culture keeps '.' as the decimal separator whatever the system
                    // locale.
                    txtFile[point + 0x6] = string.Format(CultureInfo.InvariantCulture, "{0};{1}", loc.Lat, loc.Lng);
                }
                if (ptNum > 0)
                {
                    // ptNum now becomes the write cursor, starting at the first line after the
                    // outer points.
                    ptNum = 0x6 + pts.Count;
                    for (int h = 0; h < holes.Count; ++h)
                    {
                        pts = holes[h];
                        if (pts.Count > 2)
                        {
                            for (int point = 0; point < pts.Count; point++)
                            {
                                // Within each hole the first point has no suffix and the rest end
                                // in _h, so each unsuffixed line after the outer points begins a
                                // new hole.
                                string suffix = point > 0 ? "_h" : "";
                                loc = pts[point];
                                txtFile[ptNum + point] = string.Format(CultureInfo.InvariantCulture, "{0};{1}{2}", loc.Lat, loc.Lng, suffix);
                            }
                            ptNum += pts.Count;
                        }
                    }
                }
                // The text is written in code page 1251; any exception from building or writing
                // the lines is traced and turns into false.
                File.WriteAllLines(filename, txtFile, Encoding.GetEncoding(1251));
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error in save polygone!\n" + ex.Message);
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Reports only whether a ring of more than two points has its screen box over the marker area;
    /// no vertex is projected.
    /// </summary>
    internal override bool IsHit(MapControl2 gmc, object obj, PlacemarkStyle prms)
    {
        if (intermediatePoints.Length <= 2)
        {
            return false;
        }
        PointDouble tl = prms.topLeft;
        PointDouble br = prms.bottomRight;
        gmc.DrawObject(minLatitude, minLongitude, tl, obj);
        gmc.DrawObject(maxLatitude, maxLongitude, br, obj);
        return (prms.markerX < br.Longitude) && (tl.Longitude < prms.markerWidth) && (prms.markerY < tl.Latitude) && (br.Latitude < prms.markerHeight);
    }

    /// <summary>Whether the object is made of points (a line or a polygon), as the merge commands need.</summary>
    internal static bool IsMultipoint(KMLGeoObject e)
    {
        return e is KMLMultipointObject;
    }

    internal static bool HasEnoughPoints(KMLGeoObject e)
    {
        // The same more-than-two-points rule that the hit tests, merge checks and SaveAsKml use;
        // objects that are not polygons give false.
        KMLPolygon poly = e as KMLPolygon;
        return (poly != null) && (poly.Points.Count > 2);
    }
}
