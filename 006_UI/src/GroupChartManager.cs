/*
 * Keeps an ordered list of chart groups and shows them as rows in one pane of a SwiftPlot diagram,
 * bound to a secondary Y axis. AttachDiagram must run first to store the diagram and create the
 * pane. UpdateSecondaryAxis and SetPaneVisibility then size the axis range and the pane height
 * from the group count, and bind each group's series to that axis and pane; the series is fetched
 * by name through the injected factory. Static builders turn parallel sample arrays into
 * SeriesPoint arrays for state, event and period charts, with DateTime.MinValue marking gaps.
 * RenderGroups draws markers for each group and caches its layout on the group. UpdateHover
 * hit-tests those cached layouts and stores the marker under the cursor, which the hint-formatting
 * methods then read.
 */
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal partial class GroupChartManager : ChartHostBase
{
    /// <summary>
    /// Shared 7-point font with a family name taken from resource text, used both for secondary
    /// axis labels and for the markers drawn in RenderGroups.
    /// </summary>
    static readonly Font AXIS_LABEL_FONT = new Font(ResourceText.GetString(14089), 7, FontStyle.Regular, GraphicsUnit.Point);

    /// <summary>
    /// Passed to DrawMarkers in RenderGroups; set only through SetDrawMarkers.
    /// </summary>
    bool isShowHoverPointIndexes = false;

    /// <summary>
    /// Passed to DrawMarkers in RenderGroups as its last flag; set through SetShowSinglePoint.
    /// </summary>
    bool isShowSinglePointInMouseMove = false;

    /// <summary>
    /// When true, GetGroupDescription prefixes a group's description with its group text.
    /// </summary>
    bool showShortDescriptions;

    /// <summary>
    /// When true, UpdateHover skips marker hit-testing, so no hover hint is recorded.
    /// </summary>
    bool hitTestDisabled;

    /// <summary>
    /// Looks up the chart Series for a group name; may return null, which SetAxisPresentation
    /// skips.
    /// </summary>
    private readonly Func<string, Series> seriesFactory;

    /// <summary>
    /// First diagram passed to AttachDiagram; later calls do not replace it. Must be set before the
    /// axis, pane and hover methods run.
    /// </summary>
    private SwiftPlotDiagram _diagram;

    /// <summary>
    /// Pane holding every group row; created by AttachDiagram only when the diagram has no panes
    /// yet.
    /// </summary>
    private XYDiagramPane pane;

    private XYDiagramPane scopeChartPane
    {
        get
        {
            return pane;
        }

        set
        {
            pane = value;
        }
    }

    internal string DefaultTitle
    {
        get
        {
            return ResourceText.GetString(14300);
        }
    }

    /// <summary>
    /// Reads the pane's name, so it throws NullReferenceException until AttachDiagram has created
    /// the pane.
    /// </summary>
    internal string PaneName
    {
        get
        {
            return scopeChartPane.Name;
        }
    }

    private const string NO_DESCRIPTION = "-";

    /// <summary>
    /// Extra pane height added in SetPaneVisibility on top of 21 pixels per group.
    /// </summary>
    private const int ADDITIONAL_PIXEL = 4;

    /// <summary>
    /// The order of this list defines each group's SortOrder, which GetGroupDescription looks up by
    /// index.
    /// </summary>
    private readonly List<ChartSeries> chartInfoList = new List<ChartSeries>();

    /// <summary>
    /// Marker found under the cursor by the last UpdateHover call, or null; the hint methods return
    /// empty text while it is null.
    /// </summary>
    private AxisScaleRenderer hoverPointInfo;

    internal GroupChartManager(Func<string, Series> seriesFactory)
    {
        this.seriesFactory = seriesFactory;
    }

    public void SetShowSinglePoint(bool value)
    {
        isShowSinglePointInMouseMove = value;
    }

    public void SetDrawMarkers(bool value)
    {
        isShowHoverPointIndexes = value;
    }

    public void SetShortDescriptions(bool value)
    {
        showShortDescriptions = value;
    }

    public bool HitTestDisabled
    {
        get
        {
            return hitTestDisabled;
        }
        set
        {
            hitTestDisabled = value;
        }
    }

    /// <summary>
    /// Calls ClearSelectedItem on each group; RenderGroups and UpdateHover both read that item
    /// through GetSelectedItem.
    /// </summary>
    public void ClearSelection()
    {
        foreach (var chartInfo in chartInfoList)
        {
            chartInfo.ClearSelectedItem();
        }
    }

    /// <summary>
    /// True only once groups exist and AttachDiagram has supplied both the diagram and the pane.
    /// </summary>
    public bool IsReady()
    {
        return chartInfoList.Any() && scopeChartPane != null && _diagram != null;
    }

    /// <summary>
    /// Returns the first group whose Info.name equals the given name, or null; with duplicate names
    /// only the first is ever found.
    /// </summary>
    private ChartSeries FindGroup(string name)
    {
        return chartInfoList.FirstOrDefault(e => e.Info.name.Equals(name));
    }

    /// <summary>
    /// Unknown names are ignored. After removal the remaining groups are renumbered so SortOrder
    /// stays 0 to Count - 1 with no holes; removing the middle of three groups turns orders 0,1,2
    /// into 0,1.
    /// </summary>
    public void RemoveGroup(string name)
    {
        var group = FindGroup(name);
        if (group == null)
            return;
        chartInfoList.Remove(group);
        UpdateSortOrder();
    }

    private void UpdateSortOrder()
    {
        foreach (var chartInfo in chartInfoList)
        {
            chartInfo.SortOrder = chartInfoList.IndexOf(chartInfo);
        }
    }

    /// <summary>
    /// Returns the description of the group whose SortOrder equals index, or an empty string if
    /// none does. With short descriptions on and non-blank group text, the result is the group
    /// text, a separator from resources, then the description.
    /// </summary>
    internal string GetGroupDescription(int index)
    {
        foreach (var chartInfo in chartInfoList)
        {
            if (chartInfo.SortOrder != index)
                continue;
            if (showShortDescriptions == false || string.IsNullOrWhiteSpace(chartInfo.Info.group))
                return chartInfo.Info.description;
            return chartInfo.Info.group + ResourceText.GetString(14302) + chartInfo.Info.description;
        }
        return String.Empty;
    }

    /// <summary>
    /// Builds a SwiftPlot series from prebuilt points; its view color is transparent, so the
    /// plotted line itself is not visible.
    /// </summary>
    private static Series CreateSeries(string name, SeriesPoint[] points)
    {
        Series series = new Series(name, ViewType.SwiftPlot);
        series.LegendText = ResourceText.GetString(14299);
        series.Points.AddRange(points);
        ((SwiftPlotSeriesView)series.View).Color = Color.Transparent;
        return series;
    }

    /// <summary>
    /// Dispatches on chart type for time arguments. The arrays are read in parallel by index;
    /// updates is used only for Period and hints may be null. Other chart types yield an empty
    /// array.
    /// </summary>
    private static SeriesPoint[] CreatePoints(DateTime[] times, int[] values, ChartType chartType, ValueUpdateType[] updates, string[] hints)
    {
        switch (chartType)
        {
            case ChartType.State:
                return CreateStepPoints(times, values, hints);
            case ChartType.Event:
                return CreateEventPoints(times, values, hints);
            case ChartType.Period:
                return CreatePeriodPoints(times, values, updates, hints);
            default:
                return new SeriesPoint[0];
        }
    }

    /// <summary>
    /// Numeric-argument counterpart of the overload above; dates is read in parallel and copied
    /// into each point's first DateTimeValues entry.
    /// </summary>
    private static SeriesPoint[] CreatePoints(double[] arguments, int[] values, ChartType chartType, DateTime[] dates, ValueUpdateType[] updates, string[] hints)
    {
        switch (chartType)
        {
            case ChartType.State:
                return CreateStepPoints(arguments, values, dates, hints);
            case ChartType.Event:
                return CreateEventPoints(arguments, values, dates, hints);
            case ChartType.Period:
                return CreatePeriodPoints(arguments, values, dates, updates, hints);
            default:
                return new SeriesPoint[0];
        }
    }

    /// <summary>
    /// Builds a step line in which each value change becomes two points at the same time, old value
    /// then new, giving a vertical jump. Samples equal to the current value or timed at
    /// DateTime.MinValue are skipped. The last sample is never compared and only supplies the end
    /// time. Example: times t0..t3 with values 0,0,1,1 give (t0,0),(t2,0),(t2,1),(t2,1),(t3,1). An
    /// empty array throws at times[0].
    /// </summary>
    private static SeriesPoint[] CreateStepPoints(DateTime[] times, int[] values, string[] hints)
    {
        var points = new List<SeriesPoint>();
        int current = 0;
        var from = new SeriesPoint(times[current], new double[] { values[current] });
        if (hints != null)
            from.ToolTipHint = hints[current];
        points.Add(from);
        SeriesPoint to;
        // Stops before the last index; the tail below extends the current value to the final time.
        for (int index = 1; index < times.Length - 1; index++)
        {
            if (values[index] == values[current])
                continue;
            DateTime time = times[index];
            if (time == DateTime.MinValue)
                continue;
            from = new SeriesPoint(time, new double[] { values[current] });
            to = new SeriesPoint(time, new double[] { values[index] });
            if (hints != null)
            {
                from.ToolTipHint = hints[current];
                to.ToolTipHint = hints[index];
            }
            points.Add(from);
            points.Add(to);
            current = index;
        }
        // The tail repeats the last point's time, then holds the current value out to the final
        // sample's time, producing a flat segment even when no change occurred.
        from = new SeriesPoint(points[points.Count - 1].DateTimeArgument, new double[] { values[current] });
        to = new SeriesPoint(times.LastOrDefault(), new double[] { values[current] });
        if (hints != null)
        {
            from.ToolTipHint = hints[current];
            to.ToolTipHint = hints[current];
        }
        points.Add(from);
        points.Add(to);
        return points.ToArray();
    }

    /// <summary>
    /// Same step shape on numeric arguments, with a date on each point. The initial point gets
    /// dates[0]. A step's old-value point gets the date just before the change (see
    /// GetPreviousValidIndex), and its new-value point gets dates[index].
    /// </summary>
    private static SeriesPoint[] CreateStepPoints(double[] arguments, int[] values, DateTime[] dates, string[] hints)
    {
        var points = new List<SeriesPoint>();
        int current = 0;
        var from = new SeriesPoint(arguments[current], new double[] { values[current] });
        if (hints != null)
            from.ToolTipHint = hints[current];
        from.DateTimeValues[0] = dates[current];
        points.Add(from);
        SeriesPoint to;
        for (int index = 1; index < arguments.Length - 1; index++)
        {
            if (values[index] == values[current])
                continue;
            if (dates[index] == DateTime.MinValue)
                continue;
            double argument = arguments[index];
            from = new SeriesPoint(argument, new double[] { values[current] });
            to = new SeriesPoint(argument, new double[] { values[index] });
            if (hints != null)
            {
                from.ToolTipHint = hints[current];
                to.ToolTipHint = hints[index];
            }
            // Takes the sample right before the change, skipping one gap, so the old-value point
            // shows when that value was last seen; a change at 3 with dates[2] a gap yields
            // dates[1].
            int previous = GetPreviousValidIndex(dates, index);
            from.DateTimeValues[0] = dates[previous];
            to.DateTimeValues[0] = dates[index];
            points.Add(from);
            points.Add(to);
            current = index;
        }
        int last = arguments.Length - 1;
        // The tail's start date is dates[current], the sample where the held value began, while
        // its argument repeats the last point's.
        from = new SeriesPoint(points[points.Count - 1].NumericalArgument, new double[] { values[current] });
        to = new SeriesPoint(arguments[last], new double[] { values[current] });
        if (hints != null)
        {
            from.ToolTipHint = hints[current];
            to.ToolTipHint = hints[current];
        }
        from.DateTimeValues[0] = dates[current];
        to.DateTimeValues[0] = dates[last];
        points.Add(from);
        points.Add(to);
        return points.ToArray();
    }

    /// <summary>
    /// When index is 1 and dates[0] is a gap, the result is 0.
    /// </summary>
    private static int GetPreviousValidIndex(DateTime[] dates, int index)
    {
        // Steps back at most two places; if index - 2 is also a gap, that index is returned as is.
        // Index must be at least 1.
        if (dates[index - 1] != DateTime.MinValue)
            return index - 1;
        return Math.Max(index - 2, 0);
    }

    /// <summary>
    /// Draws each event as a vertical segment at its own time, from its value to the value of the
    /// following non-gap sample. Example: times t0,t1,t2 with values 0,1,0 give
    /// (t0,0),(t0,1),(t1,1),(t1,0),(t2,0). Gap samples start no segment. The final sample adds one
    /// closing point even if its time is DateTime.MinValue.
    /// </summary>
    private static SeriesPoint[] CreateEventPoints(DateTime[] times, int[] values, string[] hints)
    {
        var points = new List<SeriesPoint>();
        SeriesPoint point;
        for (int index = 0; index < times.Length - 1; index++)
        {
            DateTime time = times[index];
            if (time == DateTime.MinValue)
                continue;
            point = new SeriesPoint(time, new double[] { values[index] });
            if (hints != null)
                point.ToolTipHint = hints[index];
            points.Add(point);
            // When the following sample is a gap, the one after it is used. If the gap is the last
            // sample, the gap itself is used.
            int next = times[index + 1] == DateTime.MinValue ? Math.Min(index + 2, times.Length - 1) : index + 1;
            point = new SeriesPoint(time, new double[] { values[next] });
            // Both points of a segment share hints[index], the hint of the sample that starts it.
            if (hints != null)
                point.ToolTipHint = hints[index];
            points.Add(point);
        }
        int last = times.Length - 1;
        point = new SeriesPoint(times[last], new double[] { values[last] });
        if (hints != null)
            point.ToolTipHint = hints[last];
        points.Add(point);
        return points.ToArray();
    }

    /// <summary>
    /// Numeric version of the event builder. The first point of each segment carries dates[index]
    /// and the second carries dates[next], matching the value it shows.
    /// </summary>
    private static SeriesPoint[] CreateEventPoints(double[] arguments, int[] values, DateTime[] dates, string[] hints)
    {
        var points = new List<SeriesPoint>();
        SeriesPoint point;
        for (int index = 0; index < arguments.Length - 1; index++)
        {
            if (dates[index] == DateTime.MinValue)
                continue;
            double argument = arguments[index];
            point = new SeriesPoint(argument, new double[] { values[index] });
            if (hints != null)
                point.ToolTipHint = hints[index];
            point.DateTimeValues[0] = dates[index];
            points.Add(point);
            // Same gap rule as the time-based builder: one gap after the sample is skipped,
            // clamped to the last index.
            int next = dates[index + 1] == DateTime.MinValue ? Math.Min(index + 2, dates.Length - 1) : index + 1;
            point = new SeriesPoint(argument, new double[] { values[next] });
            if (hints != null)
                point.ToolTipHint = hints[index];
            point.DateTimeValues[0] = dates[next];
            points.Add(point);
        }
        int last = arguments.Length - 1;
        point = new SeriesPoint(arguments[last], new double[] { values[last] });
        if (hints != null)
            point.ToolTipHint = hints[last];
        point.DateTimeValues[0] = dates[last];
        points.Add(point);
        return points.ToArray();
    }

    /// <summary>
    /// Builds period transitions between samples. The index runs through the last sample and
    /// previous stays index - 1, so each change spans the interval from the prior sample to the
    /// changed one. When both values are non-zero, the line dips to zero across that interval:
    /// values 2 then 3 at t0,t1 add (t0,2),(t0,0),(t1,0),(t1,3). When one side is zero the change
    /// collapses to a vertical step: values 0 then 3 add (t1,0),(t1,3).
    /// </summary>
    private static SeriesPoint[] CreatePeriodPoints(DateTime[] times, int[] values, ValueUpdateType[] updates, string[] hints)
    {
        var points = new List<SeriesPoint>();
        int current = 0;
        var from = new SeriesPoint(times[current], new double[] { values[current] });
        if (hints != null)
            from.ToolTipHint = hints[current];
        points.Add(from);
        SeriesPoint to;
        int previous = 0;
        for (int index = 1; index < times.Length; index++, previous++)
        {
            if (values[index] == values[current])
                continue;
            if (times[index] == DateTime.MinValue)
                continue;
            DateTime start = times[previous];
            DateTime end = times[index];
            // End on the changed sample pins both ends to its own time; otherwise Begin on the
            // previous sample pins both to the previous time. End is checked first, so it wins
            // when both flags are set.
            if (updates[index].HasFlag(ValueUpdateType.End))
                start = times[index];
            else if (updates[index - 1].HasFlag(ValueUpdateType.Begin))
                end = times[previous];
            from = new SeriesPoint(start, new double[] { values[current] });
            to = new SeriesPoint(end, new double[] { values[index] });
            if (hints != null)
            {
                from.ToolTipHint = hints[current];
                // The new value's hint comes from the previous sample whenever that sample carries
                // Begin, independent of which branch above ran.
                to.ToolTipHint = hints[updates[index - 1].HasFlag(ValueUpdateType.Begin) ? previous : index];
            }
            // A zero side is moved onto the other side's time, so leaving or reaching zero happens
            // at one instant instead of through the dip below.
            if (from.Values[0] == 0d)
                from.DateTimeArgument = to.DateTimeArgument;
            else if (to.Values[0] == 0d)
                to.DateTimeArgument = from.DateTimeArgument;
            points.Add(from);
            // Arguments still differ only when neither side is zero and no flag pinned them; the
            // inserted points draw the dip, since new double[1] holds a single 0.
            if (from.DateTimeArgument != to.DateTimeArgument)
            {
                points.Add(new SeriesPoint(start, new double[1]));
                points.Add(new SeriesPoint(end, new double[1]));
            }
            points.Add(to);
            current = index;
        }
        // The tail holds the current value from the last added point's time out to the last
        // sample's time.
        from = new SeriesPoint(points[points.Count - 1].DateTimeArgument, new double[] { values[current] });
        to = new SeriesPoint(times.LastOrDefault(), new double[] { values[current] });
        if (hints != null)
        {
            from.ToolTipHint = hints[current];
            to.ToolTipHint = hints[current];
        }
        points.Add(from);
        points.Add(to);
        return points.ToArray();
    }

    /// <summary>
    /// Numeric period builder with the same dip and zero-collapse shape, each point also carrying a
    /// date. Begin on the previous sample is checked before End on the changed one. When neither
    /// flag applies and the previous sample is a gap, the start moves back one more sample, to
    /// previous - 1.
    /// </summary>
    private static SeriesPoint[] CreatePeriodPoints(double[] arguments, int[] values, DateTime[] dates, ValueUpdateType[] updates, string[] hints)
    {
        var points = new List<SeriesPoint>();
        int current = 0;
        var from = new SeriesPoint(arguments[current], new double[] { values[current] });
        if (hints != null)
            from.ToolTipHint = hints[current];
        from.DateTimeValues[0] = dates[current];
        points.Add(from);
        SeriesPoint to;
        int previous = 0;
        for (int index = 1; index < arguments.Length; index++, previous++)
        {
            if (values[index] == values[current])
                continue;
            if (dates[index] == DateTime.MinValue)
                continue;
            double endArgument = arguments[index];
            double startArgument = arguments[previous];
            DateTime startDate = dates[previous];
            DateTime endDate = dates[index];
            if (updates[index - 1].HasFlag(ValueUpdateType.Begin))
            {
                endDate = dates[previous];
                endArgument = arguments[previous];
            }
            else if (updates[index].HasFlag(ValueUpdateType.End))
            {
                startDate = dates[index];
                startArgument = arguments[index];
            }
            else if (startDate == DateTime.MinValue)
            {
                startDate = dates[previous - 1];
                startArgument = arguments[previous - 1];
            }
            from = new SeriesPoint(startArgument, new double[] { values[current] });
            to = new SeriesPoint(endArgument, new double[] { values[index] });
            if (hints != null)
            {
                from.ToolTipHint = hints[current];
                to.ToolTipHint = hints[updates[index - 1].HasFlag(ValueUpdateType.Begin) ? previous : index];
            }
            from.DateTimeValues[0] = startDate;
            to.DateTimeValues[0] = endDate;
            // Zero-collapse as in the time version, moving both the numeric argument and the date.
            if (from.Values[0] == 0d)
            {
                from.DateTimeValues[0] = endDate;
                from.NumericalArgument = endArgument;
            }
            else if (to.Values[0] == 0d)
            {
                to.DateTimeValues[0] = startDate;
                to.NumericalArgument = startArgument;
            }
            points.Add(from);
            if (from.NumericalArgument != to.NumericalArgument)
            {
                var startZero = new SeriesPoint(startArgument, new double[1]);
                startZero.DateTimeValues[0] = startDate;
                var endZero = new SeriesPoint(endArgument, new double[1]);
                endZero.DateTimeValues[0] = endDate;
                points.Add(startZero);
                points.Add(endZero);
            }
            points.Add(to);
            current = index;
        }
        int last = arguments.Length - 1;
        from = new SeriesPoint(points[points.Count - 1].NumericalArgument, new double[] { values[current] });
        to = new SeriesPoint(arguments[last], new double[] { values[current] });
        if (hints != null)
        {
            from.ToolTipHint = hints[current];
            to.ToolTipHint = hints[current];
        }
        // The tail start copies the date of the last added point rather than dates[current].
        from.DateTimeValues[0] = points[points.Count - 1].DateTimeValues[0];
        to.DateTimeValues[0] = dates[last];
        points.Add(from);
        points.Add(to);
        return points.ToArray();
    }

    /// <summary>
    /// Empties the group list without touching the diagram; a later UpdateSecondaryAxis or
    /// SetPaneVisibility then hides the axis and the pane.
    /// </summary>
    public void ClearGroups()
    {
        chartInfoList.Clear();
    }

    /// <summary>
    /// Keeps only the first diagram it receives, but adds the new pane to whichever diagram is
    /// passed, and only if that diagram has no panes. When the diagram already has panes, the pane
    /// field keeps its earlier value, which is null on a fresh instance, and IsReady stays false.
    /// </summary>
    public void AttachDiagram(SwiftPlotDiagram diagram)
    {
        if (_diagram == null)
            _diagram = diagram;

        if (diagram.Panes.Count != 0)
            return;
        scopeChartPane = new XYDiagramPane(ResourceText.GetString(14117));
        diagram.Panes.Add(scopeChartPane);
    }

    /// <summary>
    /// Needs AttachDiagram first. With no groups, the named axis is hidden if present and nothing
    /// else changes. Otherwise it is shown or created, its range is fitted to the group count, and
    /// each group's series is bound to it and to the pane.
    /// </summary>
    internal void UpdateSecondaryAxis()
    {
        SwiftPlotDiagramSecondaryAxisY axisY = _diagram.SecondaryAxesY.GetAxisByName(ResourceText.GetString(14124));

        if (chartInfoList.Any() == false)
        {
            if (axisY != null)
                axisY.Visibility = DefaultBoolean.False;
            return;
        }

        if (axisY != null)
        {
            axisY.Visibility = DefaultBoolean.True;
        }
        else
        {
            axisY = AddSecondaryAxisY(ResourceText.GetString(14124));
        }

        SetAxisRange(axisY.WholeRange);

        SetAxisPresentation(axisY);
    }

    /// <summary>
    /// Creates the axis in the pane with labels that are never hidden for overlap, no tick marks or
    /// grid lines, and a fixed grid spacing of 1.
    /// </summary>
    private SwiftPlotDiagramSecondaryAxisY AddSecondaryAxisY(String name)
    {
        SwiftPlotDiagramSecondaryAxisY result = new SwiftPlotDiagramSecondaryAxisY(name);
        result.Label.ResolveOverlappingOptions.AllowHide = false;
        result.Label.Font = AXIS_LABEL_FONT;
        result.NumericScaleOptions.AutoGrid = false;
        result.GridLines.MinorVisible = false;
        result.SetVisibilityInPane(true, scopeChartPane);
        result.Tickmarks.Visible = false;
        result.Alignment = AxisAlignment.Near;
        _diagram.SecondaryAxesY.Add(result);
        result.GridLines.Visible = false;
        result.NumericScaleOptions.GridSpacing = 1.0;
        result.Tickmarks.MinorVisible = false;
        return result;
    }

    /// <summary>
    /// Fits the Y range to the number of groups. One group gets -1 to 1, and two and three groups
    /// get fixed ranges. From four groups on, the range is -0.2 to Count - 0.85, so 4 groups give
    /// -0.2 to 3.15 and 6 give -0.2 to 5.15.
    /// </summary>
    private void SetAxisRange(Range range)
    {
        switch (chartInfoList.Count)
        {
            case 1:
                range.SetMinMaxValues(-1, 1);
                break;
            case 2:
                range.SetMinMaxValues(-0.40, 1.35);
                break;
            case 3:
                range.SetMinMaxValues(-0.40, 2.35);
                break;
            default:
                range.SetMinMaxValues(-0.2, chartInfoList.Count - .85);
                break;
        }
    }

    /// <summary>
    /// Groups whose factory lookup returns null are skipped.
    /// </summary>
    private void SetAxisPresentation(SwiftPlotDiagramAxisYBase axisY)
    {
        foreach (var chartInfo in chartInfoList)
        {
            Series seri = seriesFactory.Invoke(chartInfo.Info.name);
            if (seri != null)
            {
                SwiftPlotSeriesView view = (SwiftPlotSeriesView)seri.View;
                view.AxisY = axisY;
                view.Pane = scopeChartPane;
            }
        }
    }

    /// <summary>
    /// The pane is shown only when groups exist. Its height is 21 pixels per group plus
    /// ADDITIONAL_PIXEL, so 3 groups give 67 pixels. The X axis is shown in this pane only when b
    /// is false.
    /// </summary>
    internal void SetPaneVisibility(Boolean b)
    {
        scopeChartPane.Visible = chartInfoList.Any();

        bool isVisiable = scopeChartPane.Visible;
        if (isVisiable == false)
            return;

        scopeChartPane.SizeMode = PaneSizeMode.UseSizeInPixels;
        scopeChartPane.SizeInPixels = 21 * chartInfoList.Count + ADDITIONAL_PIXEL;
        _diagram.AxisX.SetVisibilityInPane(b == false, scopeChartPane);
    }

    /// <summary>
    /// Returns the widest group title, as measured by each group with the given graphics and font;
    /// 0 when there are no groups.
    /// </summary>
    internal float MeasureMaxLabelWidth(Graphics g, Font font)
    {
        if (chartInfoList.Any() == false)
            return 0;
        return chartInfoList.Max(e => e.MeasureTitleWidth(g, font));
    }

    /// <summary>
    /// Returns empty text when the series is not a known group or no valid point lies at the
    /// coordinates. Otherwise it pads the title with spaces so the status text lines up at width:
    /// width 120, a title 80 wide and charWidth 8 insert five spaces. A width below the title width
    /// makes the count negative, and the string constructor then throws. The point's value,
    /// truncated to int, selects the status description; unknown values use a fallback resource
    /// text.
    /// </summary>
    internal String GetHintText(Series series, DiagramCoordinates diagramCoordinates, Graphics g, Font font, float width, float charWidth)
    {
        var info = FindGroup(series.Name);
        if (info == null)
            return String.Empty;
        var point = ChartExtensions.FindPointByCoordinates(series.Points, diagramCoordinates);
        if (ChartExtensions.IsValidForArguments(point, series.Points, diagramCoordinates.ArgumentScaleType,
            diagramCoordinates.DateTimeArgument, diagramCoordinates.NumericalArgument) == false)
            return String.Empty;
        var text = info.Title;
        var reminder = (int)point.Values[0];
        var diff = info.MeasureTitleWidth(g, font);
        var whiteSpace = new string(' ', (int)Math.Round((double)((width - diff) / charWidth)));
        return String.Format(ResourceText.GetString(14126), text, whiteSpace, info.StatusMap.ContainsKey(reminder) == true ?
            info.StatusMap[reminder].description : ResourceText.GetString(14131));
    }

    /// <summary>
    /// True after UpdateHover has found a marker under the cursor.
    /// </summary>
    internal bool HasHint()
    {
        return hoverPointInfo != null;
    }

    internal string FormatHint(string v)
    {
        if (hoverPointInfo != null)
        {
            return String.Format(ResourceText.GetString(14141), v, hoverPointInfo.RangeText);
        }
        return String.Empty;
    }

    /// <summary>
    /// Like FormatHint, returns empty text unless UpdateHover stored a marker; here the marker
    /// computes the value for the given type.
    /// </summary>
    internal String FormatValueHint(ValueType valueType, string v)
    {
        if (hoverPointInfo != null)
        {
            return String.Format(ResourceText.GetString(14084), v, hoverPointInfo.CalculateValue(valueType));
        }
        return String.Empty;
    }

    /// <summary>
    /// Works on the X axis's current visible range. Returns early without groups or when the named
    /// secondary axis is absent. Each group reuses its cached layout or gets a new one. Only
    /// layouts that report markers are drawn and cached back, so a new layout without markers is
    /// built again on the next call.
    /// </summary>
    internal void RenderGroups(IZennoDor shell, Graphics g)
    {
        if (chartInfoList.Any() == false)
            return;

        ValueType argumentMin = (ValueType)((Range)_diagram.AxisX.VisualRange).MinValue;
        ValueType argumentMax = (ValueType)((Range)_diagram.AxisX.VisualRange).MaxValue;

        SwiftPlotDiagramSecondaryAxisY axisY = _diagram.SecondaryAxesY.GetAxisByName(ResourceText.GetString(14095));

        if (axisY == null)
            return;

        foreach (var chartInfo in chartInfoList)
        {
            SeriesLayout tmp = chartInfo.GetSelectedItem();
            if (tmp == null)
            {
                tmp = new SeriesLayout(shell, _diagram, argumentMin, argumentMax, chartInfo, seriesFactory.Invoke(chartInfo.Info.name), axisY, scopeChartPane);
            }
            SeriesLayout cInfo = tmp;

            if (cInfo.HasMarkers())
            {
                cInfo.DrawMarkers(g, AXIS_LABEL_FONT, isShowHoverPointIndexes, isShowSinglePointInMouseMove);

                chartInfo.SetSelectedItem(cInfo);
            }
        }
    }

    /// <summary>
    /// Clears the stored marker first, so any early return or miss leaves no hint. Only layouts
    /// cached by RenderGroups are tested. Every hit draws its scale and the loop does not stop, so
    /// when several groups hit, the last one in list order is kept. With hit testing disabled
    /// nothing is tested and the hint stays empty.
    /// </summary>
    internal void UpdateHover(Graphics g, Point point, Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> createMinimalCursorInLine)
    {
        this.hoverPointInfo = null;
        if (((XYDiagram2D)_diagram).PointToDiagram(point).IsEmpty)
            return;
        if (chartInfoList.Any() == false)
            return;

        foreach (var chartInfo in chartInfoList)
        {
            SeriesLayout tmp = chartInfo.GetSelectedItem();
            if (tmp == null)
                continue;
            if (HitTestDisabled == false)
            {
                var tmpHoverPointInfo = tmp.MarkerAt(point);
                if (tmpHoverPointInfo == null)
                    continue;

                tmpHoverPointInfo.DrawScale(_diagram, g, tmp.MinX, tmp.MaxX, createMinimalCursorInLine);

                this.hoverPointInfo = tmpHoverPointInfo;
            }
        }
    }
}
