/*
 * Turns one chart series' status values into horizontal colored bars within a visible argument
 * range, then draws them and finds the bar under a mouse position. The constructor converts the
 * range ends and the series row into pixel bounds, builds a style for each status code whose info
 * is a DevSwitchPrmStatusInfo, and then calls CreateMarkers. That order matters, because
 * CreateMarkers reads colorTop and the style map. CreateMarkers groups runs of equal status values
 * into one bar each, and MarkerAt searches those bars by x.
 */
using GarraTix;
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class SeriesLayout //开关图
{
    /// <summary>
    /// Pixel X of the range start and end, both taken at value 0. DefineCoordinate clamps bar
    /// starts to these bounds.
    /// </summary>
    internal readonly int MinX; //左侧位置
    internal readonly int MaxX; //右侧位置
    private const int BAR_HEIGHT = 17;  //图形的高度
    private const int COLOR_HEIGHT = 8; //颜色的高度
    private const int NO_RANGE = -1;
    /// <summary>
    /// Pixel X of the range end on this series' row, minus one. Bar ends are clipped to it.
    /// </summary>
    private readonly int rightEdge;
    /// <summary>
    /// Vertical band of COLOR_HEIGHT on each side of the row center; for example, a center of 50
    /// gives 42..58. MarkerAt hit-tests against this band.
    /// </summary>
    private readonly int colorTop;
    private readonly int colorBottom;
    private readonly AxisScaleRenderer[] series;
    private readonly Dictionary<int, SeriesStyle> switchPrmStatusTypes;

    internal SeriesLayout(IZennoDor host, SwiftPlotDiagram diagram,
        ValueType fromValue, ValueType toValue, ChartSeries seriesData,
        Series protoSeries, Axis2D axis, XYDiagramPaneBase pane)
    {
        Point temp = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, fromValue, 0.0, axis, pane).Point;
        MinX = temp.X;
        temp = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, toValue, 0.0, axis, pane).Point;
        MaxX = temp.X;
        int sortOrder = seriesData.SortOrder;
        temp = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, fromValue, sortOrder, axis, pane).Point;
        int centerY = temp.Y;
        temp = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, toValue, sortOrder, axis, pane).Point;
        rightEdge = temp.X - 1;
        colorTop = centerY - COLOR_HEIGHT;
        colorBottom = centerY + COLOR_HEIGHT;

        // Only status codes kept here get bars; any other code makes CreateMarker return null.
        // Alpha is raised to at least half: A=0 becomes 127, and A=255 stays 255.
        switchPrmStatusTypes = seriesData.StatusMap
            .Where(o => o.Value is GarraTix.DevSwitchPrmStatusInfo)
            .ToDictionary(o => o.Key, o =>
            {
                Color color = Color.FromArgb(o.Value.color);
                return new SeriesStyle(Color.FromArgb((color.A + 255) / 2, color),
                    centerY,
                    o.Value.smallImages,
                    seriesData.IsEnabled,
                    o.Value.description);
            });

        series = CreateMarkers(host, diagram, fromValue, toValue, protoSeries.Points,
            protoSeries.ActualArgumentScaleType, pane, axis);
    }

    private AxisScaleRenderer[] CreateMarkers(IZennoDor host,
        SwiftPlotDiagram diagram, ValueType fromValue, ValueType toValue,
        SeriesPointCollection precalculatedPoints, ScaleType argScale,
        XYDiagramPaneBase pane, Axis2D axis)
    {
        SeriesPoint beginPoint, endPoint;
        if (argScale == ScaleType.DateTime)
        {
            beginPoint = ChartExtensions.FindPointByScale(precalculatedPoints, argScale, (DateTime)fromValue, 0.0);
            endPoint = ChartExtensions.FindPointByScale(precalculatedPoints, argScale, (DateTime)toValue, 0.0);
        }
        else
        {
            beginPoint = ChartExtensions.FindPointByScale(precalculatedPoints, argScale, DateTime.MinValue, (double)fromValue);
            endPoint = ChartExtensions.FindPointByScale(precalculatedPoints, argScale, DateTime.MinValue, (double)toValue);
        }
        int from = precalculatedPoints.IndexOf(beginPoint);
        int to = precalculatedPoints.IndexOf(endPoint);
        int last = precalculatedPoints.Count - 1;
        // Widens the range to the neighbouring point when it holds the same value, so a run cut by
        // the range edge stays in one piece.
        if (from > 0 && precalculatedPoints[from - 1].Values[0] == beginPoint.Values[0])
            from--;
        if (to < last && endPoint.Values[0] == precalculatedPoints[to + 1].Values[0])
            to++;
        List<AxisScaleRenderer> points = new List<AxisScaleRenderer>();
        // Every bar shares the same inner strip, from colorTop+1 to colorTop+3.
        int curAreaFrom = colorTop + 1;
        int curAreaTo = curAreaFrom + 2;
        int i = from;
        // Each pass consumes one run of equal values, and the next pass starts at the first
        // unequal point. For values [1,1,2], points 0..1 become one bar for value 1. The last
        // point then reaches ++i > to with no partner, so no bar is made for it.
        while (i <= to)
        {
            SeriesPoint preendPoint = precalculatedPoints[i];
            double curPtData = preendPoint.Values[0];
            SeriesPoint firstPoint = preendPoint;
            if (++i > to)
                break;
            SeriesPoint subsequentPoint = precalculatedPoints[i];
            // For a run of one point, preendPoint stays firstPoint, so the bar has zero length and
            // later gets width 1.
            while (subsequentPoint.Values[0] == curPtData)
            {
                preendPoint = subsequentPoint;
                if (++i > to)
                    break;
                subsequentPoint = precalculatedPoints[i];
            }
            AxisScaleRenderer childSeries = argScale == ScaleType.DateTime ?
                CreateMarker(host, diagram, axis, pane, firstPoint.DateTimeArgument, preendPoint.DateTimeArgument, (int)curPtData, curAreaFrom, curAreaTo, firstPoint.ToolTipHint) :
                CreateMarker(host, diagram, axis, pane, firstPoint.NumericalArgument, preendPoint.NumericalArgument, (int)curPtData, curAreaFrom, curAreaTo, firstPoint.ToolTipHint);
            if (childSeries == null)
                continue;
            points.Add(childSeries);
        }
        return points.ToArray();
    }

    private AxisScaleRenderer CreateMarker(IZennoDor host, SwiftPlotDiagram diagram,
        Axis2D axis, XYDiagramPaneBase pane, DateTime timeFrom, DateTime timeTo, int prmStatusType,
        int curAreaFrom, int curAreaTo, string hint)
    {
        if (switchPrmStatusTypes.ContainsKey(prmStatusType) == false)
            return null;
        // The status code is passed as the Y value, but only the X of the result is used.
        int from = DefineCoordinate(diagram, timeFrom, prmStatusType, axis, pane);
        Point point = ChartExtensions.SwiftPlotDateDoubleToPoint(diagram, timeTo, prmStatusType, axis, pane).Point;
        int toX = point.X;
        // A result of int.MinValue means the end could not be mapped; only this DateTime overload
        // checks for it.
        if (toX == int.MinValue)
            return null;
        int width = DefineCoordinate(from, toX);
        if (width == NO_RANGE) return null;
        SeriesStyle type = switchPrmStatusTypes[prmStatusType];
        return new AxisScaleRenderer(host, type, hint, from, colorTop, curAreaFrom, curAreaTo, timeFrom, timeTo, width);
    }

    private AxisScaleRenderer CreateMarker(IZennoDor host, SwiftPlotDiagram diagram,
        Axis2D axis, XYDiagramPaneBase pane, double timeFrom, double timeTo, int prmStatusType,
        int curAreaFrom, int curAreaTo, string hint)
    {
        if (switchPrmStatusTypes.ContainsKey(prmStatusType) == false)
            return null;
        int from = DefineCoordinate(diagram, timeFrom, prmStatusType, axis, pane);
        Point point = ChartExtensions.SwiftPlotDoubleDoubleToPoint(diagram, timeTo, prmStatusType, axis, pane).Point;
        int toX = point.X;
        int width = DefineCoordinate(from, toX);
        if (width == NO_RANGE) return null;
        SeriesStyle type = switchPrmStatusTypes[prmStatusType];
        return new AxisScaleRenderer(host, type, hint, from, colorTop, curAreaFrom, curAreaTo, timeFrom, timeTo, width);
    }

    /// <summary>
    /// Maps an argument to pixel X, clamped to [MinX, MaxX].
    /// </summary>
    private int DefineCoordinate(SwiftPlotDiagram diagram, object daytime, double prmStatusType,
        Axis2D axis, XYDiagramPaneBase pane)
    {
        Point point = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, daytime, prmStatusType, axis, pane).Point;
        int temp = point.X;
        if (temp < MinX)
            temp = MinX;
        if (temp > MaxX)
            temp = MaxX;
        return temp;
    }

    /// <summary>
    /// Turns a start X and an end X into a width, with the end clipped to rightEdge. A start of 100
    /// and an end of 90 gives NO_RANGE, so no bar is made. Equal ends give width 1, so a single
    /// point stays visible.
    /// </summary>
    private int DefineCoordinate(int left, int right)
    {
        int end = right > rightEdge ? rightEdge : right;
        int delta = end - left;
        if (delta < 0) return NO_RANGE;
        if (delta == 0) return 1;
        return delta;
    }

    internal bool HasMarkers() => series.Any();

    internal void DrawMarkers(Graphics g, Font timeFont, bool numerated, bool excelMode)
    {
        // Two passes: the first draws every bar except those whose text equals two resource
        // strings. The second draws the bars matching two other resource strings, which paints
        // them over the rest.
        foreach (AxisScaleRenderer glyph in series.Where(o => !o.RangeText.Equals(ResourceText.GetString(14061)) && !o.RangeText.Equals(ResourceText.GetString(14069))))
            glyph.DrawAxis(g, timeFont, numerated, excelMode);
        foreach (AxisScaleRenderer glyph in series.Where(o => o.RangeText.Equals(ResourceText.GetString(14064)) || o.RangeText.Equals(ResourceText.GetString(14072))))
            glyph.DrawAxis(g, timeFont, numerated, excelMode);
    }

    /// <summary>
    /// Returns null outside the colorTop..colorBottom band, ends included.
    /// </summary>
    internal AxisScaleRenderer MarkerAt(Point point)
    {
        if (point.Y < colorTop)
            return null;
        if (point.Y > colorBottom)
            return null;
        return GetPointUnderMouse(point.X);
    }

    /// <summary>
    /// Binary search over series, which assumes the bars lie in ascending, non-overlapping x order
    /// as CreateMarkers adds them. Returns null once i passes j.
    /// </summary>
    private AxisScaleRenderer GetPointUnderMouse(int x)
    {
        for (int i = 0, j = series.Length - 1; ;)
        {
            if (i > j)
                return null;

            int index = (i + j) >> 1;
            AxisScaleRenderer point = series[index];
            if (point.IsBeyondEnd(x))
            {
                i = index + 1;
                continue;
            }
            if (point.IsBeforeStart(x))
            {
                j = index - 1;
                continue;
            }
            return point;
        }
    }
}
