/*
 * Draws direction markers and position glyphs onto a shared System.Drawing.Graphics canvas. Most
 * shape drawers take an angle in degrees, a position and a color, and paint in layers: a black
 * shape, a white one shrunk by a fixed factor, then the colored core. The arrow, hex arrow and
 * frame split that core along their axis into a half blended toward white and a half blended
 * toward black, and the two halves swap with the sign of the cosine. Sizes come from a
 * per-instance Scale multiplied into constants, and the brush, pens and point buffers are shared
 * fields that each call overwrites. Callers pick shapes through delegate fields set in Initialize,
 * and through SelectDrawer and SelectSegments, which index the drawer array and the static glyph
 * table.
 */
using System;

internal sealed partial class GraphicsHelper
{
    private const double DegreesToRadians = 0.017453292519943295; // PI/180

    // --- state ---
    private System.Drawing.SolidBrush fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
    /// <summary>
    /// Reused point buffers sized to their shapes: four arrow corners, and three points for each
    /// arrow half and for DrawArrowHead.
    /// </summary>
    private System.Drawing.PointF[] arrowPoints = new System.Drawing.PointF[4];
    private System.Drawing.PointF[] trianglePoints = new System.Drawing.PointF[3];
    /// <summary>
    /// Eight frame points. The five-point buffer holds one half of the frame, either points 0 to 4
    /// or points 4 to 7 and back to 0, so both halves share the axis from point 0 to point 4.
    /// </summary>
    private System.Drawing.PointF[] framePoints = new System.Drawing.PointF[8];
    private System.Drawing.PointF[] frameShadePoints = new System.Drawing.PointF[5];
    /// <summary>
    /// Six hex points. The four-point buffer holds one half, either points 3, 4, 5, 0 or points 0,
    /// 1, 2, 3, so both halves share the tip-to-notch axis.
    /// </summary>
    private System.Drawing.PointF[] hexPoints = new System.Drawing.PointF[6];
    private System.Drawing.PointF[] hexShadePoints = new System.Drawing.PointF[4];

    /// <summary>
    /// Upper clamp bounds: MapOffsetPoint, BuildFramePath and DrawFrame clamp x to 0..MinValue and
    /// y to 0..MaxValue. The one-argument constructor leaves both at 0, which pins those
    /// coordinates to 0 until a caller assigns them.
    /// </summary>
    internal double MinValue;
    internal double MaxValue;

    /// <summary>
    /// outlinePen draws the wide black stroke and linePen the narrower colored stroke on top of it.
    /// Initialize gives both pens round caps.
    /// </summary>
    private System.Drawing.Pen outlinePen = new System.Drawing.Pen(System.Drawing.Color.Black);
    private System.Drawing.Pen linePen = new System.Drawing.Pen(System.Drawing.Color.Black);

    /// <summary>
    /// The glyph set chosen by SelectSegments. While it is null, DrawSegments draws nothing.
    /// </summary>
    private PointPath[] segments;

    internal System.Drawing.Graphics Canvas;

    private const float ShrinkFactor = 1.2f;

    /// <summary>
    /// The static constructor runs before these initializers, so Diagonal is already set. At Scale
    /// 1, Diagonal is about 20.52, which gives PrimaryUnit about 41.04, ShortUnit about 20.52,
    /// SecondaryUnit about 47.04 and ScaledExtent 24.
    /// </summary>
    internal float Scale = 1f;
    internal float ScaledExtent = ExtentSize;
    internal float PrimaryUnit = (float)(2d * Diagonal);
    internal float SecondaryUnit = (float)(2d * Diagonal + 6d);
    internal float ShortUnit = (float)Diagonal;
    /// <summary>
    /// These two size DrawArrowHead. SetScale leaves them alone; only ReduceScale changes them.
    /// </summary>
    internal float ShapeOffset = 10f;
    internal float ShapeSpacing = 10f;

    // Delegates
    internal ShapeDrawer[] Drawers;
    /// <summary>
    /// Delegate slots filled in Initialize. The order of Drawers (arrow, dot, hex arrow) fixes the
    /// indexes SelectDrawer accepts, and both ActiveDrawer and FaceDrawer start on DrawDot.
    /// </summary>
    internal ShapeDrawer ActiveDrawer;
    internal ShapeDrawer SpareDrawer;
    internal PathBuilder MainPath;
    internal ShapeDrawer OutlineDrawer;
    internal PathBuilder OutlinePath;
    internal ShapeDrawer HighlightDrawer;
    internal ShapeDrawer FaceDrawer;
    internal PointMapper OffsetMapper;
    internal PointMapper LocalMapper;

    internal float ArrowWidth = 6f; internal float ArrowLength = 15f; private const float ArrowBack = 14f;

    /// <summary>
    /// Set once, to the square root of 421, in the static constructor. The scaled units above are
    /// multiples of it.
    /// </summary>
    internal static double Diagonal;
    internal const float UnitSize = 6f; private const float FrameInset = 6f; private const float FrameLength = 12f; private const float FrameWidth = 12f; private const float FrameSide = 6f;
    internal static float ExtentSize;
    internal static double ExtentDiagonal;
    private const float RingRadius = 10f; private const float RingPenWidth = 8f; private const float RingBorder = 2f;

    /// <summary>
    /// Six glyph sets, each made of four paths placed around a square. SelectSegments picks one for
    /// DrawSegments.
    /// </summary>
    internal static EntryHolder[] Glyphs;

    /// <summary>
    /// Leaves Scale at 1 and both clamp bounds at 0.
    /// </summary>
    internal GraphicsHelper(System.Drawing.Graphics e)
    {
        Initialize(e);
    }

    /// <summary>
    /// Sets the clamp bounds and the scaled sizes, then wires the pens and delegates. Initialize
    /// does not touch the sizes, so the order of these two steps does not affect the result.
    /// </summary>
    internal GraphicsHelper(System.Drawing.Graphics e, float scale, double bs, double by)
    {
        MinValue = bs;
        MaxValue = by;
        SetScale(scale);
        Initialize(e);
    }

    /// <summary>
    /// Binds the canvas that every drawer paints on and assigns the default delegates. It also
    /// gives both pens round caps at both ends, so stroked glyph segments end in rounded tips.
    /// </summary>
    private void Initialize(System.Drawing.Graphics e)
    {
        Canvas = e;
        linePen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
        Drawers = new ShapeDrawer[] { DrawArrow, DrawDot, DrawHexArrow };
        outlinePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        linePen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        outlinePen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
        ActiveDrawer = DrawDot;
        SpareDrawer = DrawArrow;
        MainPath = BuildArrowPath;
        OutlineDrawer = DrawFrame;
        OutlinePath = BuildFramePath;
        HighlightDrawer = DrawSegments;
        OffsetMapper = MapOffsetPoint;
        LocalMapper = MapPoint;
        FaceDrawer = DrawDot;
    }

    /// <summary>
    /// Each size is rebuilt from its unscaled base times e, so calling SetScale(2) twice still
    /// gives twice the base, not four times. Example: e = 0.5 gives ShortUnit about 10.26 and
    /// ScaledExtent 12.
    /// </summary>
    internal void SetScale(float e)
    {
        Scale = e;
        PrimaryUnit = (float)(2d * Diagonal) * e;
        ShortUnit = (float)Diagonal * e;
        ScaledExtent = ExtentSize * e;
        SecondaryUnit = (float)(2d * Diagonal + 6d) * e;
    }

    // draws the selected glyph segments around the given position
    private void DrawSegments(double e, double latDeg, double lonNorm, System.Drawing.Color by)
    {
        // The angle argument is not used here, so glyphs keep a fixed orientation.
        if (segments == null) return;
        float bs = (float)latDeg;
        float by2 = (float)lonNorm;
        // ShortUnit is half of PrimaryUnit, so this shift centers the glyph square, of side
        // PrimaryUnit, on the position.
        bs -= ShortUnit;
        by2 -= ShortUnit;
        for (int i = 0; i < segments.Length; i++)
        {
            PointPath geometry = segments[i];
            if (geometry == null) continue;
            System.Drawing.PointF[] points = new System.Drawing.PointF[geometry.Points.Length];
            // Maps grid coordinates 0..Offset onto PrimaryUnit. Example at Scale 1: Offset 6 gives
            // a factor of about 6.84, so grid point (6, 6) lands about 20.52 right of and below
            // the position, and (0, 0) lands the same distance up and to the left.
            float scale = PrimaryUnit / geometry.Offset;
            for (int j = 0; j < geometry.Points.Length; j++)
            {
                points[j].X = bs + geometry.Points[j].X * scale;
                points[j].Y = by2 + geometry.Points[j].Y * scale;
            }
            // The black pen is twice as wide as the colored pen drawn after it, which leaves a
            // black rim of 1.5 * Scale on each side of the colored stroke.
            outlinePen.Color = System.Drawing.Color.Black;
            outlinePen.Width = 6f * Scale;
            linePen.Color = by;
            linePen.Width = 6f * Scale / 2f;
            if (geometry.IsClosed)
            {
                if (geometry.IsFilled)
                {
                    // Stroked as one connected polyline, black first, then color.
                    Canvas.DrawLines(outlinePen, points);
                    Canvas.DrawLines(linePen, points);
                }
                else
                {
                    // Each segment is stroked on its own, so every segment ends in round caps,
                    // including where a path doubles back on itself. All black strokes go first so
                    // that none of them covers a colored one.
                    for (int k = 1; k < points.Length; k++)
                        Canvas.DrawLine(outlinePen, points[k - 1], points[k]);
                    for (int k = 1; k < points.Length; k++)
                        Canvas.DrawLine(linePen, points[k - 1], points[k]);
                }
            }
            else
            {
                // When IsClosed is false, the points are outlined as a closed polygon and then
                // filled with the color. The fill covers the inner half of both outline strokes.
                Canvas.DrawPolygon(outlinePen, points);
                Canvas.DrawPolygon(linePen, points);
                fillBrush.Color = by;
                Canvas.FillPolygon(fillBrush, points);
            }
        }
    }

    private System.Drawing.PointF MapOffsetPoint(double angle, double x, double y)
    {
        if (x < 0d) x = 0d;
        else if (x > MinValue) x = MinValue;
        if (y < 0d) y = 0d;
        else if (y > MaxValue) y = MaxValue;
        angle *= DegreesToRadians;
        float sin = (float)Math.Sin(angle);
        float cos = (float)Math.Cos(angle);
        // After clamping, the point moves 12 * Scale against the direction (dx, dy) = 6 * Scale *
        // (sin, cos): x by -2dx and y by +2dy, plus one more pixel whenever the move goes toward
        // smaller x or y. Example at Scale 1: angle 0 maps (100, 100) to (100, 112), and angle 90
        // maps it to (87, 100).
        float distance = 6f * Scale;
        float dy = distance * cos;
        float dx = distance * sin;
        float px = (float)x - (dx > 0f ? dx + 1f : dx) - dx;
        float py = (float)y + (dy < 0f ? dy - 1f : dy) + dy;
        return new System.Drawing.PointF(px, py);
    }

    private void BuildFramePath(System.Drawing.PointF[] e, double a, double b, double c)
    {
        if (b < 0d) b = 0d;
        else if (b > MinValue) b = MinValue;
        if (c < 0d) c = 0d;
        else if (c > MaxValue) c = MaxValue;
        a *= DegreesToRadians;
        float sin = (float)Math.Sin(a);
        float cos = (float)Math.Cos(a);
        float length = 12f * Scale;
        float width = 12f * Scale;
        float tail = 6f * Scale;
        float edge = 6f * Scale;
        float dy = tail * cos;
        float dx = tail * sin;
        // Moves the anchor back by tail, so that point 0 of SetFramePoints, which lies tail ahead
        // of the anchor, lands on the clamped (b, c), give or take the one-pixel step toward
        // smaller x or y. Only the outermost outline is written, and the caller's array needs at
        // least eight points.
        float x = (float)b - (dx > 0f ? dx + 1f : dx);
        float y = (float)c + (dy < 0f ? dy - 1f : dy);
        SetFramePoints(e, x, y, length, tail, width, edge, sin, cos);
    }

    private void DrawFrame(double angle, double lat, double lon, System.Drawing.Color by)
    {
        if (lat < 0d) lat = 0d;
        else if (lat > MinValue) lat = MinValue;
        if (lon < 0d) lon = 0d;
        else if (lon > MaxValue) lon = MaxValue;
        angle *= DegreesToRadians;
        float sin = (float)Math.Sin(angle);
        float cos = (float)Math.Cos(angle);
        // shade is 1 - 0.125 * (1 + |cos|). It lies between 0.75, pointing straight along y, and
        // 0.875, pointing along x, and it is the weight the base color keeps in both halves.
        double shade = 1d - 0.125 * (cos >= 0f ? 1f + cos : 1f - cos);
        float length = 12f * Scale;
        float width = 12f * Scale;
        float tail = 6f * Scale;
        float edge = 6f * Scale;
        float dy = tail * cos;
        float dx = tail * sin;
        // Same anchor as BuildFramePath, so the outer tip sits on the clamped position.
        float x = (float)lat - (dx > 0f ? dx + 1f : dx);
        float y = (float)lon + (dy < 0f ? dy - 1f : dy);

        SetFramePoints(framePoints, x, y, length, tail, width, edge, sin, cos);
        fillBrush.Color = System.Drawing.Color.Black;
        Canvas.FillPolygon(fillBrush, framePoints);
        // Only tail, width and edge shrink, by 1.3 each pass, while the anchor stays put. The
        // inner tips therefore fall back from the outer one (6, 4.62, 3.55 ahead at Scale 1), and
        // the black and white layers show around the front as well as the sides.
        tail /= 1.3f;
        width /= 1.3f;
        edge /= 1.3f;
        SetFramePoints(framePoints, x, y, length, tail, width, edge, sin, cos);
        fillBrush.Color = System.Drawing.Color.White;
        Canvas.FillPolygon(fillBrush, framePoints);
        width /= 1.3f;
        tail /= 1.3f;
        edge /= 1.3f;
        SetFramePoints(framePoints, x, y, length, tail, width, edge, sin, cos);
        CopyPoints(framePoints, 0, frameShadePoints);

        // The half from point 0 to point 4 is blended toward white when cos >= 0 and toward black
        // otherwise, and the other half gets the opposite. Example: base red 200 with shade 0.75
        // gives 255 + (200 - 255) * 0.75 = 213 toward white, and 200 * 0.75 = 150 toward black.
        int val = cos >= 0f ? 255 : 0;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (by.R - val) * shade), (int)(val + (by.G - val) * shade), (int)(val + (by.B - val) * shade));
        Canvas.FillPolygon(fillBrush, frameShadePoints);
        CopyPoints(framePoints, 4, frameShadePoints);
        val = 255 - val;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (by.R - val) * shade), (int)(val + (by.G - val) * shade), (int)(val + (by.B - val) * shade));
        Canvas.FillPolygon(fillBrush, frameShadePoints);
    }

    /// <summary>
    /// Builds eight points from the forward direction (sin, -cos) and the side direction (cos,
    /// sin). Point 0 is the tip, tail ahead of (x, y). Points 1 and 7 are the wing corners, width
    /// to each side and tail behind. Points 2, 3 and 5, 6 bound a stem edge wide on each side,
    /// reaching back to tail + length. Point 4 is the stem's rear center. In default GDI+
    /// coordinates, angle 0 points up and 90 points right.
    /// </summary>
    private void SetFramePoints(System.Drawing.PointF[] e, float x, float y, float length, float tail, float width, float edge, float sin, float cos)
    {
        float reach = tail + length;
        e[0].X = x + tail * sin;
        e[0].Y = y - tail * cos;
        e[1].X = x - tail * sin - width * cos;
        e[1].Y = y + tail * cos - width * sin;
        e[2].X = x - tail * sin - edge * cos;
        e[2].Y = y + tail * cos - edge * sin;
        e[3].X = x - reach * sin - edge * cos;
        e[3].Y = y + reach * cos - edge * sin;
        e[4].X = x - reach * sin;
        e[4].Y = y + reach * cos;
        e[5].X = x - reach * sin + edge * cos;
        e[5].Y = y + reach * cos + edge * sin;
        e[6].X = x - tail * sin + edge * cos;
        e[6].Y = y + tail * cos + edge * sin;
        e[7].X = x - tail * sin + width * cos;
        e[7].Y = y + tail * cos + width * sin;
    }

    /// <summary>
    /// Identity mapping: it ignores the angle, does no clamping and only narrows the coordinates to
    /// float.
    /// </summary>
    private System.Drawing.PointF MapPoint(double angle, double x, double y)
    {
        return new System.Drawing.PointF((float)x, (float)y);
    }

    /// <summary>
    /// Uses the same sizes as DrawArrow's outer layer, at the unclamped position, and writes them
    /// into the caller's array.
    /// </summary>
    private void BuildArrowPath(System.Drawing.PointF[] e, double a, double b, double c)
    {
        a *= DegreesToRadians;
        float sin = (float)Math.Sin(a);
        float cos = (float)Math.Cos(a);
        float x = (float)b;
        float y = (float)c;
        float length = 15f * Scale;
        float back = 14f * Scale;
        float width = 6f * Scale;
        SetArrowPoints(e, x, y, length, back, width, sin, cos);
    }

    private void DrawArrow(double a, double b, double c, System.Drawing.Color by)
    {
        a *= DegreesToRadians;
        float sin = (float)Math.Sin(a);
        float cos = (float)Math.Cos(a);
        double shade = 1d - 0.125 * (cos >= 0f ? 1f + cos : 1f - cos);
        float x = (float)b;
        float y = (float)c;
        float length = 15f * Scale;
        float back = 14f * Scale;
        float width = 6f * Scale;

        SetArrowPoints(arrowPoints, x, y, length, back, width, sin, cos);
        fillBrush.Color = System.Drawing.Color.Black;
        Canvas.FillPolygon(fillBrush, arrowPoints);
        // The sizes shrink by 1.2 per pass around one anchor. At Scale 1 they go from 15, 14, 6 to
        // 12.5, 11.67, 5 and then to 10.42, 9.72, 4.17.
        length /= 1.2f;
        back /= 1.2f;
        width /= 1.2f;
        SetArrowPoints(arrowPoints, x, y, length, back, width, sin, cos);
        fillBrush.Color = System.Drawing.Color.White;
        Canvas.FillPolygon(fillBrush, arrowPoints);
        length /= 1.2f;
        back /= 1.2f;
        width /= 1.2f;
        SetArrowPoints(arrowPoints, x, y, length, back, width, sin, cos);
        // The core's four points split into triangles 2, 3, 0 and 0, 1, 2, which share the
        // diagonal from point 0 to point 2.
        CopyPoints(arrowPoints, 2, trianglePoints);

        // Triangle 2, 3, 0 takes the blend toward white when cos >= 0, and triangle 0, 1, 2 takes
        // the opposite, with the same shade weight as DrawFrame.
        int val = cos >= 0f ? 255 : 0;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (by.R - val) * shade), (int)(val + (by.G - val) * shade), (int)(val + (by.B - val) * shade));
        Canvas.FillPolygon(fillBrush, trianglePoints);
        CopyPoints(arrowPoints, 0, trianglePoints);
        val = 255 - val;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (by.R - val) * shade), (int)(val + (by.G - val) * shade), (int)(val + (by.B - val) * shade));
        Canvas.FillPolygon(fillBrush, trianglePoints);
    }

    // copies consecutive points of a shape, wrapping around its end
    private void CopyPoints(System.Drawing.PointF[] e, int s, System.Drawing.PointF[] bs)
    {
        // Copies bs.Length points starting at index s, wrapping with modulo. Example: an
        // eight-point source, start 4 and a five-point target copy points 4, 5, 6, 7, 0.
        for (int i = 0, j = s; i < bs.Length; i++, j++)
        {
            bs[i].X = e[j % e.Length].X;
            bs[i].Y = e[j % e.Length].Y;
        }
    }

    /// <summary>
    /// Shrinks the DrawArrowHead sizes by 1.2 per call, and the effect compounds: 10, then 8.33,
    /// then 6.94. SetScale does not restore them.
    /// </summary>
    internal void ReduceScale()
    {
        ShapeSpacing /= 1.2f;
        ShapeOffset /= 1.2f;
    }

    /// <summary>
    /// Takes sin and cos already computed rather than an angle, and fills a single flat triangle
    /// with no layers. The tip is ShapeOffset ahead of (x, y) along (sin, -cos), and the base
    /// corners are ShapeOffset behind and ShapeSpacing to each side. At the defaults that gives a
    /// triangle 20 wide and 20 long, centered on the point.
    /// </summary>
    internal void DrawArrowHead(float x, float y, float sin, float cos, System.Drawing.Color color)
    {
        fillBrush.Color = color;
        trianglePoints[0].X = x + ShapeOffset * sin;
        trianglePoints[0].Y = y - ShapeOffset * cos;
        trianglePoints[1].X = x + ShapeSpacing * cos - ShapeOffset * sin;
        trianglePoints[1].Y = y + ShapeSpacing * sin + ShapeOffset * cos;
        trianglePoints[2].X = x - ShapeSpacing * cos - ShapeOffset * sin;
        trianglePoints[2].Y = y - ShapeSpacing * sin + ShapeOffset * cos;
        Canvas.FillPolygon(fillBrush, trianglePoints);
    }

    /// <summary>
    /// The angle is not used. DrawMarker runs three times with the same radius (10 * Scale), outer
    /// (15 * Scale) and inner (10 * Scale) sizes, in black, white and then the color. The pen gets
    /// 2 * Scale narrower each time: 8, 6, 4 at Scale 1.
    /// </summary>
    private void DrawRing(double a, double b, double g, System.Drawing.Color hx)
    {
        float x = (float)b;
        float y = (float)g;
        float inner = 10f * Scale;
        float penWidth = 8f * Scale;
        outlinePen.Color = System.Drawing.Color.Black;
        outlinePen.Width = penWidth;
        fillBrush.Color = System.Drawing.Color.Black;
        float radius = 10f * Scale;
        float outer = radius * 1.5f;
        DrawMarker(outlinePen, fillBrush, x, y, radius, outer, inner);
        outlinePen.Color = System.Drawing.Color.White;
        fillBrush.Color = System.Drawing.Color.White;
        outlinePen.Width = penWidth - 2f * Scale;
        DrawMarker(outlinePen, fillBrush, x, y, radius, outer, inner);
        outlinePen.Color = hx;
        fillBrush.Color = hx;
        outlinePen.Width = penWidth - 4f * Scale;
        DrawMarker(outlinePen, fillBrush, x, y, radius, outer, inner);
    }

    /// <summary>
    /// Concentric black, white and colored disks. The radius shrinks by 1.2 per layer, to 14, 11.67
    /// and 9.72 at Scale 1, which leaves rims about 2.33 and 1.94 wide. The angle is not used.
    /// </summary>
    private void DrawDot(double a, double b, double g, System.Drawing.Color hx)
    {
        float x = (float)b;
        float y = (float)g;
        float radius = 14f * Scale;
        float size = 2f * radius;
        fillBrush.Color = System.Drawing.Color.Black;
        Canvas.FillEllipse(fillBrush, x - radius, y - radius, size, size);
        radius /= 1.2f;
        size = 2f * radius;
        fillBrush.Color = System.Drawing.Color.White;
        Canvas.FillEllipse(fillBrush, x - radius, y - radius, size, size);
        radius /= 1.2f;
        size = 2f * radius;
        fillBrush.Color = hx;
        Canvas.FillEllipse(fillBrush, x - radius, y - radius, size, size);
    }

    private void DrawHexArrow(double a, double b, double g, System.Drawing.Color hx)
    {
        a *= DegreesToRadians;
        float sin = (float)Math.Sin(a);
        float cos = (float)Math.Cos(a);
        double shade = 1d - 0.125 * (cos >= 0f ? 1f + cos : 1f - cos);
        float x = (float)b;
        float y = (float)g;
        float length = 15f * Scale;
        float back = 14f * Scale;
        float width = 6f * Scale;

        // Same three-pass layering and 1.2 shrink as DrawArrow, on the six-point hex outline.
        SetHexPoints(hexPoints, x, y, length, back, width, sin, cos);
        fillBrush.Color = System.Drawing.Color.Black;
        Canvas.FillPolygon(fillBrush, hexPoints);
        length /= 1.2f;
        back /= 1.2f;
        width /= 1.2f;
        SetHexPoints(hexPoints, x, y, length, back, width, sin, cos);
        fillBrush.Color = System.Drawing.Color.White;
        Canvas.FillPolygon(fillBrush, hexPoints);
        length /= 1.2f;
        back /= 1.2f;
        width /= 1.2f;
        SetHexPoints(hexPoints, x, y, length, back, width, sin, cos);
        // The core splits along the axis from tip 0 to notch 3. Points 3, 4, 5, 0 take the blend
        // toward white when cos >= 0, and points 0, 1, 2, 3 take the opposite.
        CopyPoints(hexPoints, 3, hexShadePoints);

        int val = cos >= 0f ? 255 : 0;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (hx.R - val) * shade), (int)(val + (hx.G - val) * shade), (int)(val + (hx.B - val) * shade));
        Canvas.FillPolygon(fillBrush, hexShadePoints);
        CopyPoints(hexPoints, 0, hexShadePoints);
        val = 255 - val;
        fillBrush.Color = System.Drawing.Color.FromArgb((int)(val + (hx.R - val) * shade), (int)(val + (hx.G - val) * shade), (int)(val + (hx.B - val) * shade));
        Canvas.FillPolygon(fillBrush, hexShadePoints);
    }

    /// <summary>
    /// A six-point arrowhead with a notched tail, built from the forward direction (sin, -cos) and
    /// the side direction (cos, sin). Example, outer layer at Scale 1: the tip is 9 ahead, the
    /// shoulders are 14 out and 3 ahead, the rear corners are 14 out and 15 behind, and notch 3 is
    /// 9 behind.
    /// </summary>
    private void SetHexPoints(System.Drawing.PointF[] e, float x, float y, float length, float back, float width, float sin, float cos)
    {
        float narrow = length - 2f * width;
        float reach = length - width;
        e[0].X = x + reach * sin;
        e[0].Y = y - reach * cos;
        e[1].X = x + back * cos + narrow * sin;
        e[1].Y = y + back * sin - narrow * cos;
        e[2].X = x + back * cos - length * sin;
        e[2].Y = y + back * sin + length * cos;
        e[3].X = x - reach * sin;
        e[3].Y = y + reach * cos;
        e[4].X = x - back * cos - length * sin;
        e[4].Y = y - back * sin + length * cos;
        e[5].X = x - back * cos + narrow * sin;
        e[5].Y = y - back * sin - narrow * cos;
    }

    /// <summary>
    /// Index 0 selects DrawArrow, 1 DrawDot and 2 DrawHexArrow, and any larger index falls back to
    /// DrawDot. A negative index passes the check, and the array access then throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal void SelectDrawer(int e)
    {
        if (e < Drawers.Length) ActiveDrawer = Drawers[e];
        else ActiveDrawer = DrawDot;
    }

    /// <summary>
    /// Indexes 0 to 5 pick that glyph set, and larger ones fall back to set 0. As in SelectDrawer,
    /// a negative index throws at the array access.
    /// </summary>
    internal void SelectSegments(int e)
    {
        if (e < Glyphs.Length) segments = Glyphs[e].Entries;
        else segments = Glyphs[0].Entries;
    }

    /// <summary>
    /// Runs before any instance exists, so the instance field initializers that read Diagonal see
    /// its value.
    /// </summary>
    static GraphicsHelper()
    {
        Diagonal = Math.Sqrt(421d);
        ExtentSize = 24f;

        // In each set, four paths sit one per corner or one per side, with coordinates spanning 0
        // to 6 or 0 to 8, matching the number passed after each point list. Set 0 holds corner
        // brackets, set 1 corner triangles, set 2 diagonal corner ticks, set 3 side triangles, set
        // 4 side ticks, and set 5 side marks whose points run out to a spur and back.
        Glyphs = new EntryHolder[]
        {
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(0f,1f), new System.Drawing.PointF(0f,0f), new System.Drawing.PointF(1f,0f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(5f,0f), new System.Drawing.PointF(6f,0f), new System.Drawing.PointF(6f,1f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(6f,5f), new System.Drawing.PointF(6f,6f), new System.Drawing.PointF(5f,6f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(1f,6f), new System.Drawing.PointF(0f,6f), new System.Drawing.PointF(0f,5f)}, 6, true, true)
            }),
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(0f,1f), new System.Drawing.PointF(0f,0f), new System.Drawing.PointF(1f,0f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(7f,0f), new System.Drawing.PointF(8f,0f), new System.Drawing.PointF(8f,1f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(8f,7f), new System.Drawing.PointF(8f,8f), new System.Drawing.PointF(7f,8f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(1f,8f), new System.Drawing.PointF(0f,8f), new System.Drawing.PointF(0f,7f)}, 8, false, true)
            }),
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(0f,0f), new System.Drawing.PointF(1f,1f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(6f,0f), new System.Drawing.PointF(5f,1f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(6f,6f), new System.Drawing.PointF(5f,5f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(0f,6f), new System.Drawing.PointF(1f,5f)}, 6, true, true)
            }),
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(0f,5f), new System.Drawing.PointF(0f,3f), new System.Drawing.PointF(1f,4f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(3f,8f), new System.Drawing.PointF(4f,7f), new System.Drawing.PointF(5f,8f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(7f,4f), new System.Drawing.PointF(8f,3f), new System.Drawing.PointF(8f,5f)}, 8, false, true),
                new PointPath(new[]{new System.Drawing.PointF(3f,0f), new System.Drawing.PointF(5f,0f), new System.Drawing.PointF(4f,1f)}, 8, false, true)
            }),
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(3f,0f), new System.Drawing.PointF(3f,1f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(6f,3f), new System.Drawing.PointF(5f,3f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(3f,6f), new System.Drawing.PointF(3f,5f)}, 6, true, true),
                new PointPath(new[]{new System.Drawing.PointF(0f,3f), new System.Drawing.PointF(1f,3f)}, 6, true, true)
            }),
            new EntryHolder(new PointPath[]
            {
                new PointPath(new[]{new System.Drawing.PointF(0f,5f), new System.Drawing.PointF(0f,4f), new System.Drawing.PointF(1f,4f), new System.Drawing.PointF(0f,4f), new System.Drawing.PointF(0f,3f)}, 8, true, false),
                new PointPath(new[]{new System.Drawing.PointF(3f,0f), new System.Drawing.PointF(4f,0f), new System.Drawing.PointF(4f,1f), new System.Drawing.PointF(4f,0f), new System.Drawing.PointF(5f,0f)}, 8, true, false),
                new PointPath(new[]{new System.Drawing.PointF(8f,3f), new System.Drawing.PointF(8f,4f), new System.Drawing.PointF(7f,4f), new System.Drawing.PointF(8f,4f), new System.Drawing.PointF(8f,5f)}, 8, true, false),
                new PointPath(new[]{new System.Drawing.PointF(3f,8f), new System.Drawing.PointF(4f,8f), new System.Drawing.PointF(4f,7f), new System.Drawing.PointF(4f,8f), new System.Drawing.PointF(5f,8f)}, 8, true, false)
            })
        };

        // Must follow the assignment of ExtentSize; placed before it, the value would be sqrt(36)
        // = 6. Here it is sqrt(36 + 24 * 24) = sqrt(612), about 24.74.
        ExtentDiagonal = Math.Sqrt(36f + ExtentSize * ExtentSize);
    }

    /// <summary>
    /// Takes an angle in degrees, x, y and a color. Every drawer above matches this signature,
    /// though several ignore the angle.
    /// </summary>
    internal delegate void ShapeDrawer(double p0, double p1, double p2, System.Drawing.Color p3);
    /// <summary>
    /// Fills the given point array for an angle in degrees at x, y.
    /// </summary>
    internal delegate void PathBuilder(System.Drawing.PointF[] p0, double p1, double p2, double p3);
    /// <summary>
    /// Maps an angle in degrees and a position to a point.
    /// </summary>
    internal delegate System.Drawing.PointF PointMapper(double p0, double p1, double p2);
}
