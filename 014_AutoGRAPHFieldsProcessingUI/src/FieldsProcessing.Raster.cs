/*
 * Stamps a map frame into a byte raster by setting or clearing bit 64 of cells, with the raster's
 * first index following X and its second following Y. BuildBindingPoints traces the boundary and
 * two inner lines in ten projected segments each. A dash pattern value is threaded through every
 * segment, and text labels are rendered to small bitmaps and copied in by RenderLabelMask. It
 * returns four points that pair raster positions with bound values. ComputeAxisPosition places
 * arrowhead triangles along a line, and MarkRasterBits fills them from per-column extents that
 * BuildPointRange collects. DrawLineIntoBins is the scanline variant, recording one X per row into
 * a slot chosen by a per-row counter.
 */
using System.Drawing;
using GarraTix;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Places a filled arrowhead every 100 units along start→end and returns 100 per arrowhead
        /// drawn. offset is the distance back from end where the first arrow sits. For example,
        /// length 250 and offset 250 place arrows at fractions 1.0, 0.6 and 0.2 back from end
        /// (start, then two more), returning 300; a negative offset draws nothing and returns 0.
        /// </summary>
        private static double ComputeAxisPosition(System.Collections.Generic.IList<int[]> bins, byte[,] raster,
            double length, double offset, AreaPoint start, AreaPoint end)
        {
            // The angle is measured with Y negated, so vertical lines get ∓π/2 and the wings land
            // behind the tip. For start (0,0) and end (0,10) the angle is −π/2, which puts both
            // wings near y−6.9 with the tip at the larger Y, pointing toward end.
            double angle;
            if (start.X.Equals(end.X))
            {
                angle = start.Y < end.Y
                    ? -System.Math.PI / 2
                    : System.Math.PI / 2;
            }
            else
            {
                angle = System.Math.Atan((end.Y - start.Y) / (start.X - end.X));
                // Atan only covers −π/2..π/2, so lines running toward smaller X are turned by π to
                // point the other way.
                if (start.X > end.X)
                    angle += System.Math.PI;
            }

            var total = 0.0;
            while (offset >= 0)
            {
                // Interpolates back from end: offset equal to length gives start, and offset 0
                // gives end.
                var y = end.Y - (end.Y - start.Y) * offset / length;
                var x = end.X - (end.X - start.X) * offset / length;
                // The tip is followed by two wing points 8 units back at ±30° from the reversed
                // direction. With angle 0, the wings are at (x−6.93, y±4).
                var arrow = new AreaPoint[]
                {
                    new AreaPoint(x, y),
                    new AreaPoint(x - 8 * System.Math.Cos(angle + System.Math.PI / 6),
                        y + 8 * System.Math.Sin(angle + System.Math.PI / 6)),
                    new AreaPoint(x - 8 * System.Math.Cos(angle - System.Math.PI / 6),
                        y + 8 * System.Math.Sin(angle - System.Math.PI / 6))
                };
                MarkRasterBits(bins, raster, arrow, 3);
                offset -= 100;
                total += 100;
            }

            return total;
        }

        /// <summary>
        /// Fills a polygon of the first count points by setting bit 64 in every raster cell between
        /// the two extents recorded per column. BuildPointRange is called with null counts, so the
        /// edges go through RasterizeLine into bins[0] (start) and bins[1] (end). Rows are clamped
        /// to 0..rows−1, with the end exclusive.
        /// </summary>
        private static void MarkRasterBits(
            System.Collections.Generic.IList<int[]> bins,
            byte[,] raster,
            System.Collections.Generic.IList<AreaPoint> points,
            int count)
        {
            var rows = raster.GetLength(0);
            var columns = raster.GetLength(1);
            var range = BuildPointRange(bins, null, points, count, columns);
            // Columns are indexed by the points' Y values; range.End is exclusive.
            for (var column = range.Start; column < range.End; column++)
            {
                var from = bins[0][column];
                if (from < 0)
                    from = 0;
                var to = bins[1][column];
                if (to > rows)
                    to = rows;
                for (var row = from; row < to; row++)
                    raster[row, column] |= 64;
            }
        }

        /// <summary>
        /// Walks the closed polygon edge by edge, feeding each edge to a line rasterizer and
        /// tracking the span of Y values it touches. The first edge is points[0]→points[count−1],
        /// then count−1→count−2 down to 1→0, so count edges close the shape. When counts is null,
        /// RasterizeLine fills the bins; otherwise DrawLineIntoBins appends one X per row using
        /// counts as the slot index.
        /// </summary>
        private static Range BuildPointRange(
            System.Collections.Generic.IList<int[]> bins,
            System.Collections.Generic.IList<byte> counts,
            System.Collections.Generic.IList<AreaPoint> points,
            int count,
            int limit)
        {
            var previous = points[0].ToPoint();
            var range = new Range(previous.Y, previous.Y);
            for (var index = count - 1; index >= 0; index--)
            {
                var current = points[index].ToPoint();
                if (counts == null)
                {
                    RasterizeLine(limit, bins, current, previous);
                }
                else
                {
                    DrawLineIntoBins(
                        limit,
                        counts,
                        bins,
                        current,
                        previous);
                }

                range.ExpandRange(current.Y);
                previous = current;
            }

            // The tracked Y span is finally combined with 0 and limit through ExpandRange before
            // the caller iterates over it.
            range.ExpandRange(0, limit);
            return range;
        }

        /// <summary>
        /// Draws the frame and labels into area.Transform.Bytes and returns four reference points.
        /// Values passed through ValueMapper.ProjectLatitude (Bottom, Span, Margin) set the level,
        /// and Left, Right and Top go in as ProjectCorner's third argument. Each line is split into
        /// ten projected segments so that it follows the projection instead of being a straight
        /// chord.
        /// </summary>
        private BindingPoint[] BuildBindingPoints(AreaAccumulator area)
        {
            var formatters = shell.GetFormatters();
            var raster = area.Transform.Bytes;
            var bounds = area.Bounds;
            var scale = area.ProjectionScale;
            var origin = area.Origin;
            // Dash state for RasterizeEdge, carried through every segment so the pattern continues
            // across segment and edge joins.
            var pattern = 858993459u;
            var width = bounds.Right - bounds.Left;
            var height = bounds.Span - bounds.Bottom;
            var level = ValueMapper.ProjectLatitude(bounds.Bottom);
            var current = ProjectCorner(scale, level, bounds.Left);
            current.Move(origin);
            var leftBottom = current.ToPoint();
            // The boundary runs in four legs: up the Left side from Bottom to Span, across at the
            // Span level to Right, down the Right side back to Bottom, then back to Left. The last
            // leg reuses the level left at Bottom by the third loop.
            for (var step = 1; step <= 10; step++)
            {
                var value = bounds.Bottom + height * step / 10.0;
                level = ValueMapper.ProjectLatitude(value);
                var next = ProjectCorner(scale, level, bounds.Left);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            for (var step = 1; step <= 10; step++)
            {
                var value = bounds.Left + width * step / 10.0;
                var next = ProjectCorner(scale, level, value);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            var rightSpan = current.ToPoint();
            for (var step = 9; step >= 0; step--)
            {
                var value = bounds.Bottom + height * step / 10.0;
                level = ValueMapper.ProjectLatitude(value);
                var next = ProjectCorner(scale, level, bounds.Right);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            var rightBottom = current.ToPoint();
            for (var step = 9; step >= 0; step--)
            {
                var value = bounds.Left + width * step / 10.0;
                var next = ProjectCorner(scale, level, value);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            // An inner line at the Margin level, from Left to Right.
            level = ValueMapper.ProjectLatitude(bounds.Margin);
            current = ProjectCorner(scale, level, bounds.Left);
            current.Move(origin);
            var leftMargin = current.ToPoint();
            for (var step = 1; step <= 10; step++)
            {
                var value = bounds.Left + width * step / 10.0;
                var next = ProjectCorner(scale, level, value);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            // An inner line at Top, from Bottom up to Span; its two ends anchor the vertical
            // labels and a binding point.
            level = ValueMapper.ProjectLatitude(bounds.Bottom);
            current = ProjectCorner(scale, level, bounds.Top);
            current.Move(origin);
            var topBottom = current.ToPoint();
            for (var step = 1; step <= 10; step++)
            {
                var value = bounds.Bottom + height * step / 10.0;
                level = ValueMapper.ProjectLatitude(value);
                var next = ProjectCorner(scale, level, bounds.Top);
                next.Move(origin);
                pattern = RasterizeEdge(raster, current, next, pattern);
                current = next;
            }

            var topSpan = current.ToPoint();

            var text = formatters.ToCustomString((object) bounds.Span, StringLookup.GetString(24258));
            var textSize = graphics.MeasureString(text, LabelFont);
            var label = formatters.ToCustomString((object) bounds.Top, StringLookup.GetString(24121));
            var labelSize = graphics.MeasureString(label, LabelFont);
            // Vertical labels are stacked across X just left of the point. Because RenderLabelMask
            // subtracts the rotated height, the text begins about 8 cells past the point in Y: y +
            // width + 8 − width.
            RenderLabelMask(raster, topSpan.X - labelSize.Height - textSize.Height - 4f,
                topSpan.Y + labelSize.Width + 8f, label, true);
            RenderLabelMask(raster, topSpan.X - textSize.Height - 4f,
                topSpan.Y + textSize.Width + 8f, text, true);

            label = formatters.ToCustomString((object) bounds.Right, StringLookup.GetString(24121));
            labelSize = graphics.MeasureString(label, LabelFont);
            RenderLabelMask(raster, rightSpan.X - labelSize.Height - textSize.Height - 4f,
                rightSpan.Y + labelSize.Width + 8f, label, true);
            RenderLabelMask(raster, rightSpan.X - textSize.Height - 4f,
                rightSpan.Y + textSize.Width + 8f, text, true);

            // A single caption placed vertically beside the lower end of the Top line.
            label = StringLookup.GetString(24303);
            var captionSize = graphics.MeasureString(label, LabelFont);
            var captionHeight = captionSize.Height;
            RenderLabelMask(raster, topBottom.X - captionHeight - 4f, topBottom.Y - 8, label, true);

            text = formatters.ToCustomString((object) bounds.Left, StringLookup.GetString(24121));
            var firstSize = graphics.MeasureString(text, LabelFont);
            label = formatters.ToCustomString((object) bounds.Margin, StringLookup.GetString(24258));
            var secondSize = graphics.MeasureString(label, LabelFont);
            // Both lines are right-aligned so that they end at the same X, leftMargin.X + maxWidth
            // + 8. Each block sits above its point, with a gap of 4.
            var maxWidth = firstSize.Width >= secondSize.Width ? firstSize.Width : secondSize.Width;
            RenderLabelMask(raster, leftMargin.X + maxWidth - firstSize.Width + 8f,
                leftMargin.Y - firstSize.Height - secondSize.Height - 4f, text, false);
            RenderLabelMask(raster, leftMargin.X + maxWidth - secondSize.Width + 8f,
                leftMargin.Y - secondSize.Height - 4f, label, false);

            // The bottom-left block reuses the Left text and its size. maxWidth can only grow
            // here, so this block is at least as wide as the one above it.
            label = formatters.ToCustomString((object) bounds.Bottom, StringLookup.GetString(24258));
            secondSize = graphics.MeasureString(label, LabelFont);
            if (maxWidth < secondSize.Width)
                maxWidth = secondSize.Width;
            RenderLabelMask(raster, leftBottom.X + maxWidth - firstSize.Width + 8f,
                leftBottom.Y - firstSize.Height - secondSize.Height - 4f, text, false);
            RenderLabelMask(raster, leftBottom.X + maxWidth - secondSize.Width + 8f,
                leftBottom.Y - secondSize.Height - 4f, label, false);

            // The label is built from the running assembly's major version between two looked-up
            // strings, and is right-aligned 8 cells inside the bottom-right corner.
            var prefix = StringLookup.GetString(24237);
            var major = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
            text = string.Concat(prefix, major.ToString(), StringLookup.GetString(24392));
            firstSize = graphics.MeasureString(text, LabelFont);
            label = StringLookup.GetString(24315);
            secondSize = graphics.MeasureString(label, LabelFont);
            RenderLabelMask(raster, rightBottom.X - firstSize.Width - 8f,
                rightBottom.Y - firstSize.Height - secondSize.Height - 4f, text, false);
            RenderLabelMask(raster, rightBottom.X - secondSize.Width - 8f,
                rightBottom.Y - secondSize.Height - 4f, label, false);

            // Each point pairs a raster position with two bound values. Two of them borrow their Y
            // from another corner: leftBottom and leftMargin.
            return new BindingPoint[]
            {
                new BindingPoint(topSpan.X, topSpan.Y, bounds.Span, bounds.Top),
                new BindingPoint(topSpan.X, leftBottom.Y, bounds.Bottom, bounds.Top),
                new BindingPoint(leftMargin.X, leftMargin.Y, bounds.Margin, bounds.Left),
                new BindingPoint(rightSpan.X, leftMargin.Y, bounds.Margin, bounds.Right)
            };
        }

        /// <summary>
        /// Renders text to a bitmap of its measured size and overwrites bit 64 across that whole
        /// box. Opaque black pixels set the bit and all other pixels clear it, so a label also
        /// erases earlier marks beneath it. Cells outside the raster are skipped.
        /// </summary>
        private void RenderLabelMask(byte[,] raster, float x, float y, string text,
            bool vertical = false)
        {
            var size = graphics.MeasureString(text, LabelFont);
            var bitmap = new Bitmap((int) size.Width, (int) size.Height,
                System.Drawing.Imaging.PixelFormat.Format16bppRgb565);
            using (var canvas = Graphics.FromImage(bitmap))
            {
                // Single-bit grid-fit rendering avoids antialiased shades, so the exact black
                // comparison below sees only text pixels or background.
                canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                canvas.Clear(Color.White);
                canvas.DrawString(text, LabelFont, TextBrush, 0f, 0f);
            }

            // The rotation swaps width and height, so the loops below use the rotated bitmap's
            // dimensions.
            if (vertical)
                bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            var rows = raster.GetLength(0);
            var columns = raster.GetLength(1);
            var bitmapWidth = bitmap.Width;
            var bitmapHeight = bitmap.Height;
            // Bitmap X walks the raster's first index and bitmap Y its second, matching the raster
            // layout used elsewhere.
            var row = (int) x;
            for (var pixelX = 0; pixelX < bitmapWidth; pixelX++, row++)
            {
                if (0 <= row && row < rows)
                {
                    var column = (int) y;
                    // For vertical labels, y marks the far end of the text in the second index, so
                    // copying starts bitmapHeight cells before it.
                    if (vertical)
                        column -= bitmapHeight;
                    for (var pixelY = 0; pixelY < bitmapHeight; pixelY++, column++)
                    {
                        if (0 <= column && column < columns)
                        {
                            var value = raster[row, column];
                            raster[row, column] = (byte) (bitmap.GetPixel(pixelX, pixelY) ==
                                                          Color.FromArgb(255, 0, 0, 0)
                                ? value | 64
                                : value & ~64);
                        }
                    }
                }
            }

            bitmap.Dispose();
        }

        /// <summary>
        /// Rotates a 32-bit value right by one bit, moving bit 0 into bit 31. For example, 1
        /// becomes 0x80000000 and 6 becomes 3.
        /// </summary>
        private static uint ShiftRightFlag(uint value)
        {
            var carry = (value & 0x1) != 0;
            value >>= 0x1;
            if (carry)
                value |= 0x80000000;
            return value;
        }

        /// <summary>
        /// Scan-converts one edge, storing an X for each row it crosses into bins[counts[row]],
        /// then bumping that row's counter. Rows between the smaller Y and the larger Y are
        /// covered, with the larger Y itself excluded, so a vertex shared by two edges is counted
        /// once. Horizontal edges add nothing, and rows outside 0..height−1 are skipped but still
        /// stepped through.
        /// </summary>
        private static void DrawLineIntoBins(int height, System.Collections.Generic.IList<byte> counts,
            System.Collections.Generic.IList<int[]> bins, Point from, Point to)
        {
            if (from.Y == to.Y)
                return;

            int dy;
            int step;
            // from and to are Point structs passed by value, so these decrements change only the
            // local copies.
            if (from.Y < to.Y)
            {
                dy = to.Y - from.Y;
                to.Y--;
                step = 1;
            }
            else
            {
                dy = from.Y - to.Y;
                from.Y--;
                step = -1;
            }

            int dx;
            int x;
            int row;
            int lastRow;
            // Stepping always starts at the endpoint with the smaller X, so X only increases. The
            // row direction is flipped when that endpoint is the other one.
            if (from.X < to.X)
            {
                dx = to.X - from.X;
                x = from.X;
                row = from.Y;
                lastRow = to.Y;
            }
            else
            {
                dx = from.X - to.X;
                x = to.X;
                row = to.Y;
                lastRow = from.Y;
                step = -step;
            }

            int error;
            // Shallow edges (more X than Y change) use run slices: each row advances X by the
            // whole run dx/dy plus one extra when the error goes negative. For (0,0)→(6,2), run is
            // 3, and rows 0 and 1 get X 1 and 4.
            if (dy < dx)
            {
                error = dy - dx;
                dx <<= 1;
                dy <<= 1;
                var run = dx / dy;
                var adjust = dx - dx % dy;
                // The first row gets half a run, centring the first slice on the edge.
                error += (run >> 1) * dy;
                x += run >> 1;
                if (error < 0)
                {
                    x++;
                    error += dy;
                }

                if (0 <= row && row < height)
                    bins[counts[row]++][row] = x;
                while (row != lastRow)
                {
                    row += step;
                    x += run;
                    error -= dx;
                    // adjust equals run×dy, so together with the line above this removes only the
                    // fractional part, dx mod dy, per row.
                    error += adjust;
                    if (error < 0)
                    {
                        x++;
                        error += dy;
                    }

                    if (0 <= row && row < height)
                        bins[counts[row]++][row] = x;
                }

                return;
            }

            // Steep edges use plain Bresenham, with X moving at most one per row. For (0,0)→(2,4),
            // rows 0 to 3 get X 0, 1, 1 and 2, and row 4 is excluded.
            error = dx - dy;
            dx <<= 1;
            dy <<= 1;
            if (0 <= row && row < height)
                bins[counts[row]++][row] = x;
            while (row != lastRow)
            {
                row += step;
                if ((error += dx) > 0)
                {
                    x++;
                    error -= dy;
                }

                if (0 <= row && row < height)
                    bins[counts[row]++][row] = x;
            }
        }
    }
}
