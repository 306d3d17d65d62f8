// The drawing helper's arrow and ring shapes its figures call, which no file holds: an arrow's four corners, a ring
// with its centre mark, and the route's direction arrows of the size the route layer sets.
using System.Drawing;

internal sealed partial class GraphicsHelper
{
    /// <summary>
    /// Point 0 is the tip, length ahead of (x, y); points 1 and 3 are the barbs, width to each side at back behind;
    /// point 2 is (x, y), the notch. Heading 0 points toward smaller y, as in SetFramePoints.
    /// </summary>
    private void SetArrowPoints(PointF[] e, float x, float y, float length, float back, float width, float sin, float cos)
    {
        e[0].X = x + length * sin;
        e[0].Y = y - length * cos;
        e[1].X = x - back * sin - width * cos;
        e[1].Y = y + back * cos - width * sin;
        e[2].X = x;
        e[2].Y = y;
        e[3].X = x - back * sin + width * cos;
        e[3].Y = y + back * cos + width * sin;
    }

    /// <summary>A ring of the radius round (x, y) stroked with the pen, and a centre dot from inner to outer across.</summary>
    private void DrawMarker(Pen pen, SolidBrush brush, float x, float y, float radius, float outer, float inner)
    {
        Canvas.DrawEllipse(pen, x - radius, y - radius, 2f * radius, 2f * radius);
        float dot = (outer - inner) / 2f;
        if (dot > 0f)
            Canvas.FillEllipse(brush, x - dot, y - dot, 2f * dot, 2f * dot);
    }

    /// <summary>A route arrow at (x, y) pointing along the unit direction, ArrowLength long and ArrowWidth wide.</summary>
    internal void DrawArrow(float x, float y, float directionX, float directionY, Color color)
    {
        float halfLength = ArrowLength / 2f;
        PointF tip = new PointF(x + directionX * halfLength, y + directionY * halfLength);
        float baseX = x - directionX * halfLength;
        float baseY = y - directionY * halfLength;
        PointF left = new PointF(baseX - directionY * ArrowWidth, baseY + directionX * ArrowWidth);
        PointF right = new PointF(baseX + directionY * ArrowWidth, baseY - directionX * ArrowWidth);
        fillBrush.Color = color;
        Canvas.FillPolygon(fillBrush, new[] { tip, left, right });
    }
}
