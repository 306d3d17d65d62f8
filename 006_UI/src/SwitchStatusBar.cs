/*
 * Draws a coloured title bar for one switch status range on a chart, plus the shading and markers
 * that mark that range on the plot. The constructor builds the bar's rectangle and all pens and
 * brushes once from the status colour, so painting does no allocation. Paint draws the bar, dashed
 * range edges down to boxBottomY and, optionally, the icon and description; the icon's width
 * shifts the description right. PaintSeries shades the range on each pane, outlines the bar, then
 * asks a caller-supplied callback to draw the begin and end markers.
 */
using System;
using System.Drawing;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using DevExpress.XtraCharts;

internal sealed class SwitchStatusBar {
    /// <summary>
    /// Spans fromX to toX horizontally and is titleHeight + topMargin = 17 px tall.
    /// </summary>
    private readonly Rectangle bounds;
    private readonly Brush background;
    internal int LeftEdge => this.bounds.X;
    internal int RightEdge => this.bounds.X + this.bounds.Width;
    private const int titleHeight = 16;
    private const int topMargin = 1;
    private const int bottomMargin = 3;
    private const int intervalDescHeight = 16;
    private readonly StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
    private readonly int boxBottomY;
    private readonly int titleLableWidth;
    private readonly int standardTextY;
    private readonly Pen boundsPen;
    private readonly Pen chartRangePen;
    private readonly Brush rangeBackground;
    private readonly Brush titleBrush;
    private readonly DevSwitchPrmStatusInfo prm_stat;
    /// <summary>
    /// Every colour derives from prm_stat.color read as ARGB; e.g. fromX 100 and toX 250 give a 150
    /// px wide bar.
    /// </summary>
    internal SwitchStatusBar(int fromX, int toX, int topY, int boxBottomY, int standardTextY, int titleLableWidth, GarraTix.DevSwitchPrmStatusInfo prm_stat, bool showGradient) {
        this.boxBottomY = boxBottomY;
        this.titleLableWidth = titleLableWidth;
        this.standardTextY = standardTextY;
        Color color = Color.FromArgb(prm_stat.color);
        int width = toX - fromX;
        this.bounds = new Rectangle(fromX, topY, width, titleHeight + topMargin);
        // Alpha 160 is used for the bar and dashed edges, and alpha 20 for the faint range
        // shading.
        Color c1 = Color.FromArgb(160, color);
        this.boundsPen = new Pen(c1.mixedColor(Color.Black, 70));
        this.rangeBackground = new SolidBrush(Color.FromArgb(20, color));
        this.chartRangePen = new Pen(c1) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
        this.prm_stat = prm_stat as DevSwitchPrmStatusInfo;
        this.titleBrush = new SolidBrush(color.getInverted());
        // Without a gradient the bar is a solid darker fill; with one it shades vertically from c1
        // at the top to half as dark at the bottom.
        if (!showGradient)
            this.background = new SolidBrush(c1.darker(darkerRatio: 0.8, newAlpha: 160));
        else
            this.background = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(fromX, topY),
                new Point(fromX, topY + titleHeight + topMargin),
                    c1, c1.darker(0.5));
    }
    internal void Paint(Graphics g, Font titleFont, bool showTitle, bool showDescription) {
        g.FillRectangle(this.background, this.bounds);
        // The left dashed edge runs from the bar's top down to boxBottomY.
        g.DrawLine(this.chartRangePen, this.bounds.Left, bounds.Y, this.bounds.Left, this.boxBottomY);
        // Bars under 3 px get only a solid left line over the bar height: no right edge, shading
        // or outline.
        if (this.bounds.Width < 3) {
            g.DrawLine(this.boundsPen, this.bounds.Left, this.bounds.Top, this.bounds.Left, this.bounds.Bottom);
        } else {
            g.DrawLine(this.chartRangePen, this.bounds.Right, bounds.Y, this.bounds.Right, this.boxBottomY);
            // Shading starts 1 px inside the left edge and 1 px below the bar; e.g. Y 10 and
            // boxBottomY 200 give a rectangle from y 28, 172 px tall.
            g.FillRectangle(this.rangeBackground, new Rectangle(this.bounds.Left + 1, this.bounds.Y + titleHeight + topMargin + 1, this.bounds.Width - 1, this.boxBottomY - (this.bounds.Y + titleHeight + topMargin + 1)));
            g.DrawRectangle(this.boundsPen, this.bounds);
        }
        // Horizontal pixels taken by the icon, which pushes the description right.
        int n = 0;
        if (showTitle)
            n += this.drawTitle(g);
        if (showDescription)
            this.drawDescription(g, titleFont, n);
    }

    /// <summary>Draws the status icon, if there is one.</summary>
    private int drawTitle(Graphics g) {
        // Returns the width used: 0 without an image or when it does not fit. A 16 px image needs
        // a bar wider than 18 px and returns 18.
        int ncX = 0;
        if (this.prm_stat is null || this.prm_stat.smallImages is null || this.prm_stat.smallImages.Length == 0)
            return ncX;
        Image img = this.prm_stat.smallImages[0];
        // Locks the Image object so drawing it does not overlap other code that locks the same
        // instance.
        lock (img) {
            if (this.bounds.Width > topMargin + img.Width + topMargin) {
                g.DrawImageUnscaled(img, this.bounds.Left + topMargin, standardTextY);
                ncX += topMargin + img.Width + topMargin;
            }
        }
        return ncX;
    }

    /// <summary>Draws the description string at the beginning of the rangebox.</summary>
    private void drawDescription(Graphics g, Font titleFont, int ncX) {
        if (this.prm_stat is null)
            return;
        // Width left after the icon; e.g. a 30 px bar with an 18 px icon leaves 12, so no text is
        // drawn.
        int compressedWidth = this.bounds.Width - ncX;
        if (compressedWidth <= 16)
            return;
        // The text rectangle's vertical position comes from titleLableWidth; NoWrap keeps one
        // line, clipped to the remaining width.
        g.DrawString(this.prm_stat.description, titleFont, this.titleBrush, new RectangleF(this.bounds.Left + 1 + ncX, this.titleLableWidth, this.bounds.Width - ncX, intervalDescHeight), this.format);
    }

    internal bool HitTest(Point pt) {
        // Only the title bar counts as a hit, not the shading beneath it.
        return this.bounds.Contains(pt);
    }
    internal void PaintSeries(SwiftPlotDiagram diagram, Graphics g, XYDiagramPaneBase pane, DiagramCoordinates crd, Point startPoint, Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> drawMarkerForColor) {
        // Shading goes first so the outline and markers are drawn over it.
        DrawDevSwitchPrmStatus(diagram, g);
        drawBorderLines(g);
        drawWholeBeginningAndEnd(g, diagram, pane, startPoint, crd, drawMarkerForColor);
    }

    /// <summary>Hightlight the range with a rectangle.</summary>
    private void drawBorderLines(Graphics g) {
        // Grown 1 px on every side so the outline sits just outside the bar.
        Rectangle inflated = Rectangle.Inflate(this.bounds, topMargin, topMargin);
        g.DrawRectangle(this.boundsPen, inflated);
    }

    /// <summary>Draws the markers where the highlighted range starts and ends.</summary>
    private void drawWholeBeginningAndEnd(Graphics g, SwiftPlotDiagram diagram, XYDiagramPaneBase pane, Point startPoint, DiagramCoordinates crd, Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> drawMarkerForColor) {
        // The visible X range in pixels is passed to the marker callback with each edge.
        object vMin = diagram.AxisX.VisualRange.MinValue;
        object vMax = diagram.AxisX.VisualRange.MaxValue;
        int visualMinX = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, vMin, 0d, diagram.AxisY, pane).Point.X;
        int visualMaxX = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, vMax, 0d, diagram.AxisY, pane).Point.X;
        // Both pixel edges are mapped back to diagram coordinates at startPoint.Y to get their
        // date and numeric arguments.
        DiagramCoordinates beginPoint = diagram.PointToDiagram(new Point(this.LeftEdge, startPoint.Y));
        DiagramCoordinates endPoint = diagram.PointToDiagram(new Point(this.RightEdge, startPoint.Y));
        // The begin marker is drawn first with an empty rectangle; its returned rectangle goes to
        // the end marker's call.
        RectangleF beginRange = drawMarkerForColor(g, this.LeftEdge, crd.ArgumentScaleType, beginPoint.DateTimeArgument, beginPoint.NumericalArgument, visualMinX, visualMaxX, RectangleF.Empty, true);
        drawMarkerForColor(g, this.RightEdge, crd.ArgumentScaleType, endPoint.DateTimeArgument, endPoint.NumericalArgument, visualMinX, visualMaxX, beginRange, false);
    }

    /// <summary>Shades the switch range on every pane.</summary>
    private void DrawDevSwitchPrmStatus(SwiftPlotDiagram diagram, Graphics g) {
        // Pairs the whole X range with each Y axis' visible min and max to find the pane's bottom
        // and top pixel rows.
        object vMin = diagram.AxisX.WholeRange.MinValue;
        object vMax = diagram.AxisX.WholeRange.MaxValue;
        foreach (XYDiagramPaneBase innerPane in diagram.GetAllPanes()) {
            foreach (Axis2D ax in diagram.GetAllAxesY()) {
                Point switchVisualBegin = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, vMin, (double)ax.VisualRange.MinValue, ax, innerPane).Point;
                Point switchVisualEnd = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, vMax, (double)ax.VisualRange.MaxValue, ax, innerPane).Point;
                // Both points empty means this axis does not map on this pane, so the next axis is
                // tried.
                if (switchVisualBegin.IsEmpty && switchVisualEnd.IsEmpty)
                    continue;

                int beginY = switchVisualBegin.Y;
                int endY = switchVisualEnd.Y;

                // Only the height comes from the axis; the width is the bar's own columns, from
                // endY (top) down to beginY.
                Rectangle rangeRect = new Rectangle(this.LeftEdge, endY, this.bounds.Width, beginY - endY);
                g.FillRectangle(this.rangeBackground, rangeRect);
                g.DrawLine(this.chartRangePen, this.LeftEdge, endY, this.LeftEdge, beginY);
                g.DrawLine(this.chartRangePen, this.LeftEdge + this.bounds.Width, endY, this.LeftEdge + this.bounds.Width, beginY);
                // Stops after the first axis that maps, so each pane is shaded once.
                break;
            }
        }
    }
}
