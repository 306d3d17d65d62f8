/*
 * Builds chart data for drawing and draws a per-series strip with its range labels.
 * ChartInfoSnapshot copies a DevPrmChartInfo and adds fill and line colors. AxisScaleRenderer is
 * built for either a date or a numeric span and fixes its strip rectangle from left, top and a
 * clamped width. DrawAxis paints the strip's background, outline, icons and caption. DrawScale
 * works against a SwiftPlotDiagram: it highlights the visible Y ranges, frames the strip, then has
 * a caller-supplied delegate draw the start and end labels. Contains, IsBeforeStart and
 * IsBeyondEnd hit-test an x coordinate against the strip.
 */
using System;
using System.Drawing;
using GarraTix;
using DevExpress.XtraCharts;


internal sealed class ChartInfoSnapshot : DevPrmChartInfo
   { public Color FillColor;
      public Color LineColor;

      /// <summary>
      /// Copies each listed member from the source one to one and adds the two given colors. No
      /// assignment reads another member, so their order does not matter.
      /// </summary>
      public ChartInfoSnapshot(DevPrmChartInfo source, Color fillColor, Color lineColor)
         { name = source.name;
            onStatusesInfo = source.onStatusesInfo;
            min = source.min;
            LineColor = lineColor;
            group = source.group;
            FillColor = fillColor;
            max = source.max;
            unit = source.unit;
            format = source.format;
            offStatusInfo = source.offStatusInfo;
            ordinate = source.ordinate;
            devPrmInfoArray = source.devPrmInfoArray;
            lineThickness = source.lineThickness;
            chartType = source.chartType;
            description = source.description;
            graphColor = source.graphColor; } }


internal sealed class AxisScaleRenderer
   { internal readonly string RangeText;
      /// <summary>
      /// Fixed height of the strip rectangle, in pixels.
      /// </summary>
      private const int RowHeight = 17;
      private const int MinWidth = 2;
      private const int TextMargin = 1;
      /// <summary>
      /// IconSize plus IconSpacing gives a 19-pixel step per icon.
      /// </summary>
      private const int IconSize = 16;
      private const int IconSpacing = 3;
      private readonly int left;
      private readonly int right;
      private readonly int width;
      private readonly ScaleType scaleType;
      private readonly DateTime startDate;
      private readonly DateTime endDate;
      private readonly double startValue;
      private readonly double endValue;
      private readonly SeriesStyle style;
      private readonly string caption;
      private readonly Rectangle bounds;
      private readonly int iconTop;
      private readonly int textTop;
      private readonly IZennoDor shell;
      private readonly IDataViewerFormatters formatters;
      private readonly StringFormat captionFormat
        = new StringFormat(StringFormatFlags.NoWrap);

      /// <summary>
      /// Shared setup for both public constructors. A width below MinWidth is clamped only for
      /// bounds and right, and the width field keeps the raw value. For example, with left 100 and
      /// width 0, bounds is 2 wide and right is 102. DrawRange would still place the end label at
      /// 100.
      /// </summary>
      private AxisScaleRenderer(IZennoDor shell, SeriesStyle style, string caption,
         int left, int top, int iconTop, int textTop, int width)
        { this.shell = shell;
           formatters = this.shell.GetFormatters();
           this.style = style;
           this.caption = caption;
           this.width = width;
           int boundsWidth = this.width >= MinWidth ? this.width : MinWidth;
           this.left = left;
           right = left + boundsWidth;
           this.iconTop = iconTop;
           this.textTop = textTop;
           bounds = new Rectangle(this.left, top, boundsWidth, RowHeight); }

      /// <summary>
      /// The chained constructor runs first, so formatters is already set when RangeText formats
      /// the TimeSpan from endDate minus startDate.
      /// </summary>
      internal AxisScaleRenderer(IZennoDor shell, SeriesStyle style, string caption,
           int left, int top, int iconTop, int textTop, DateTime startDate, DateTime endDate, int width) : this(shell, style, caption, left, top, iconTop, textTop, width)
        { scaleType = ScaleType.DateTime;
           this.startDate = startDate;
           this.endDate = endDate;
           RangeText = formatters.ToCustomString((object)endDate.Subtract(startDate), ResourceText.GetString(13952)); }

      /// <summary>
      /// RangeText formats the plain difference; a start of 10 and an end of 35 give 25 before
      /// formatting.
      /// </summary>
      internal AxisScaleRenderer(IZennoDor shell, SeriesStyle style, string caption,
         int left, int top, int iconTop, int textTop, double startValue, double endValue, int width) : this(shell, style, caption, left, top, iconTop, textTop, width)
        { scaleType = ScaleType.Numerical;
           this.startValue = startValue;
           this.endValue = endValue;
           RangeText = formatters.ToCustomString((object)(endValue - startValue), ResourceText.GetString(13975)); }

      /// <summary>
      /// Any exception from the background or outline is swallowed, so icons and caption still
      /// draw. The icons' total width shifts the caption to the right.
      /// </summary>
      internal void DrawAxis(Graphics g, Font font, bool drawIcons, bool drawCaption)
        { try
                 { FillBackground(g);
                    DrawOutline(g); } catch
         { }
         int offset = 0;
         if (drawIcons) offset += DrawIcons(g);
         if (drawCaption) DrawCaption(g, font, offset); }

      private void FillBackground(Graphics g) { g.FillRectangle(style.BackgroundBrush, bounds); }

      private void DrawOutline(Graphics g) { g.DrawRectangle(style.OutlinePen, bounds); }

      /// <summary>
      /// Returns the pixels the drawn icons use, or 0 when there are none. It stops before the
      /// first icon whose step would exceed the strip width. For a width of 40, icons are drawn at
      /// offsets 0 and 19, then 38 + 19 = 57 &gt; 40 stops the loop, and 38 is returned. The lock
      /// serializes drawing with any other code that locks the same Image.
      /// </summary>
      private int DrawIcons(Graphics g)
        { int offset = 0;
           Image[] icons = style.Icons;
           if (icons == null) { return offset; }
           foreach (Image icon in icons)
              { if (offset + IconSize + IconSpacing > bounds.Width) { break; }
                 lock (icon)
                    { g.DrawImageUnscaled(icon, bounds.Left + IconSpacing + offset, iconTop, 0, 0); }
                 offset += IconSize + IconSpacing; }
           return offset; }

      /// <summary>
      /// Skips the caption when 16 pixels or fewer remain after the icons. For example, a width of
      /// 50 with an offset of 38 leaves 12, so nothing is drawn. A non-null caption is appended to
      /// the style description after a resource separator.
      /// </summary>
      private void DrawCaption(Graphics g, Font font, int offset)
        { if (bounds.Width - offset <= 16)
                 { return; }
            g.DrawString(caption != null
               ? style.Description + ResourceText.GetString(14048) + caption : style.Description, font, style.InvertedBrush,
               new RectangleF(bounds.Left + TextMargin + offset, textTop, bounds.Width -
               offset, 16f), captionFormat); }

      /// <summary>
      /// Later steps paint over earlier ones: highlights first, then the frame, then the labels.
      /// </summary>
      internal void DrawScale(SwiftPlotDiagram diagram,
         Graphics g, int top, int bottom, Func<Graphics, int,
         ScaleType, DateTime,
         double, int, int, RectangleF, bool, RectangleF> drawLabel)
        { DrawVisibleRanges(diagram, g);
           DrawFrame(g);
           DrawRange(g, top, bottom, drawLabel); }

      /// <summary>
      /// For each pane, it takes the first Y axis whose mapped range is not entirely empty, then
      /// breaks out of the inner loop only. An axis with a null Tag is read as numeric, otherwise
      /// as DateTime. The visible maximum maps to the top edge and the minimum to the bottom edge,
      /// and border lines are drawn at both x edges of the strip.
      /// </summary>
      private void DrawVisibleRanges(SwiftPlotDiagram diagram, Graphics g)
         { foreach (XYDiagramPaneBase pane in ((XYDiagram2D)diagram).GetAllPanes())
              { foreach (Axis2D axis in ((XYDiagram2D)diagram).GetAllAxesY())
                   { Point lowPoint, highPoint;
                      if (axis.Tag == null)
                         { lowPoint = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, diagram.AxisX.WholeRange.MinValue, (double)axis.VisualRange.MinValue, axis, pane).Point;
                            highPoint = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, diagram.AxisX.WholeRange.MaxValue, (double)axis.VisualRange.MaxValue, axis, pane).Point; }
                      else
                         { lowPoint = ChartExtensions.SwiftPlotObjectDateToPoint(diagram, diagram.AxisX.WholeRange.MinValue, (DateTime)axis.VisualRange.MinValue, axis, pane).Point;
                            highPoint = ChartExtensions.SwiftPlotObjectDateToPoint(diagram, diagram.AxisX.WholeRange.MaxValue, (DateTime)axis.VisualRange.MaxValue, axis, pane).Point; }
                      if (lowPoint.IsEmpty && highPoint.IsEmpty) { continue; }
                      int bottom = lowPoint.Y;
                      int top = highPoint.Y;
                      Rectangle area = new Rectangle(bounds.Left, top, bounds.Width, bottom - top);
                      g.FillRectangle(style.HighlightBrush, area);
                      g.DrawLine(style.BorderPen, bounds.Left, top, bounds.Left, bottom);
                      g.DrawLine(style.BorderPen, bounds.Left + bounds.Width, top, bounds.Left + bounds.Width, bottom);
                      break; } } }

      /// <summary>
      /// Grows bounds by one pixel on each side, so the thick frame surrounds the outline.
      /// </summary>
      private void DrawFrame(Graphics g) {
        Rectangle frame =
            Rectangle.Inflate(bounds, 1, 1);
        g.DrawRectangle(style.ThickPen, frame); }

      /// <summary>
      /// The start label is drawn first with an empty previous rectangle and true. Its returned
      /// rectangle is then passed to the end-label call, so the delegate can take the start label's
      /// placement into account. The end x uses the unclamped width.
      /// </summary>
      internal void DrawRange(Graphics g,
         int top, int bottom, Func<Graphics, int,
         ScaleType, DateTime,
         double, int, int, RectangleF, bool, RectangleF> drawLabel)
        { RectangleF startLabel = drawLabel.Invoke(g, left, scaleType, startDate, startValue,
            top, bottom, RectangleF.Empty, true);
            drawLabel.Invoke(g, left + width, scaleType, endDate, endValue, top, bottom, startLabel, false); }

      /// <summary>
      /// Strictly past the clamped right edge; x equal to bounds.Right is not beyond.
      /// </summary>
      internal bool IsBeyondEnd(int x) { return bounds.Right < x; }

      internal bool IsBeforeStart(int x) { return x < bounds.Left; }

      /// <summary>
      /// Containment uses left and right, which include the MinWidth clamp, and is inclusive at
      /// both ends.
      /// </summary>
      /// <summary>
      /// The span from the strip's start to a value on its scale (a date, or a number), formatted as RangeText is
      /// (the group chart's hint at the cursor).
      /// </summary>
      internal string CalculateValue(ValueType value)
        { return scaleType == ScaleType.DateTime
              ? formatters.ToCustomString((object)((DateTime)value).Subtract(startDate), ResourceText.GetString(13952))
              : formatters.ToCustomString((object)(Convert.ToDouble(value) - startValue), ResourceText.GetString(13975)); }

      /// <summary>
      /// With left 100 and width 0, right is 102, so x = 102 still counts as inside.
      /// </summary>
      internal bool Contains(int x) { return (x >= left) && (x <= right); } }
