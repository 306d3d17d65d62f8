// The track layer's dashed long-segment stroke and the segment painter's flagged append (in no file), written from
// their callers: a segment longer than the painter's limit is stroked clipped to the drawing box and dashed; a
// flagged append is the styled one whose end is the previous point and that is not highlighted.
using System.Drawing;
using System.Drawing.Drawing2D;

internal sealed partial class PanTool
{
    private static void DrawDashedLine(Pen pen, DrawContext context, PointF from, PointF to)
    {
        PointF[] part = JallaDex.Mathematics.TrimmingSegmentBoundaries(context.Left, context.Top, context.Right, context.Bottom, from.X, from.Y, to.X, to.Y);
        DashStyle style = pen.DashStyle;
        pen.DashStyle = DashStyle.Dash;
        context.Graphics.DrawLine(pen, part[0], part[1]);
        pen.DashStyle = style;
    }

    private partial struct SegmentPainter
    {
        internal float AppendPointFlagged(float x, float y, float previousX, float previousY, float pending, bool marker, bool visible, Color color)
        {
            return AppendPointStyled(x, y, previousX, previousY, previousX, previousY, pending, marker, visible, color, false);
        }
    }
}
