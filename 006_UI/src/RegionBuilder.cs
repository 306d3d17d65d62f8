/*
 * Builds clickable status bars on a swift-plot chart pane, one for each chart segment that
 * overlaps the visible X range. The constructor converts the visible range edges to pixel points,
 * then builds the bars from the segments, then raises the pane's stored value so that later
 * builders stack below this one. TryGetBounds turns each segment into pixel columns, and
 * BuildRegions clamps those columns and sets their vertical layout. FindRegion then hit-tests the
 * finished bars against a point.
 */
using GarraTix;
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;
using System.Drawing;

internal sealed partial class RegionBuilder
{
    private const int BarHeight = 16;
    private const int BarOffset = 1;

    /// <summary>
    /// Holds bars in the same order as the input segments, without the ones that could not be
    /// placed.
    /// </summary>
    private readonly SwitchStatusBar[] regions;


    internal RegionBuilder(SwiftPlotDiagram diagram, XYDiagramPaneBase pane, Axis2D axis, ChartSegment[] segments, bool enabled)
    {
        // Each conversion uses MinimumValue as the second coordinate, so every point has the Y of
        // the axis's lower visible bound.
        var converter = new CoordinateConverter
        {
            Diagram = diagram,
            Axis = axis,
            Pane = pane,
            MinimumValue = (double)axis.VisualRange.MinValue
        };

        object visibleMin = diagram.AxisX.VisualRange.MinValue;
        object visibleMax = diagram.AxisX.VisualRange.MaxValue;

        Point start = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, visibleMin, converter.MinimumValue, axis, pane).Point;
        Point end = ChartExtensions.SwiftPlotObjectDoubleToPoint(diagram, visibleMax, (double)axis.VisualRange.MaxValue, axis, pane).Point;
        int paneValue = ChartExtensions.GetPaneValue(pane);

        // The two delegate types choose the DateTime and double overloads of the same converter
        // method.
        Func<DateTime, ControlCoordinates> dateToCoordinates = converter.ToControlCoordinates;
        Func<double, ControlCoordinates> valueToCoordinates = converter.ToControlCoordinates;

        regions = BuildRegions(segments, dateToCoordinates, valueToCoordinates, start, end, visibleMin, visibleMax, paneValue, enabled);
        // Raises the pane value by 18 after the bars are built, so these bars use the old value.
        ChartExtensions.SetPaneValue(pane, paneValue + 16 + 2);
    }

        
    private static SwitchStatusBar[] BuildRegions(ChartSegment[] segments, Func<DateTime, ControlCoordinates> dateToCoordinates, Func<double, ControlCoordinates> valueToCoordinates, Point start, Point end, object visibleMin, object visibleMax, int paneValue, bool enabled)
    {
        var result = new List<SwitchStatusBar>();

        foreach (ChartSegment segment in segments)
        {
            bool found = TryGetBounds(segment, dateToCoordinates, valueToCoordinates, start, end, visibleMin, visibleMax, out int left, out int right);
            if (!found) continue;

            // Clamping keeps a segment that reaches past the visible range inside the plot edges.
            if (left < start.X) left = start.X;
            if (right > end.X) right = end.X;

            // With end.Y = 40 and paneValue = 10, top is 50, barTop is 51 and barBottom is 53.
            int top = end.Y + paneValue;

            int barTop = end.Y + 1 + paneValue;
            int barBottom = barTop + 2;

            SwitchStatusBar bar = new SwitchStatusBar(left, right, top, start.Y, barTop, barBottom, segment.StatusInfo, enabled);
            result.Add(bar);
        }

        return result.ToArray();
    }

    private static bool TryGetBounds(ChartSegment segment, Func<DateTime, ControlCoordinates> dateToCoordinates, Func<double, ControlCoordinates> valueToCoordinates, Point start, Point end, object visibleMin, object visibleMax, out int left, out int right)
    {
        ControlCoordinates first;
        ControlCoordinates second;

        // Time segments convert their start and end times, and other segments convert their
        // minimum and maximum values.
        if (segment.Abscissa == AbscissType.Time)
        {
            first = dateToCoordinates(segment.StartTime);
            second = dateToCoordinates(segment.EndTime);
        }
        else
        {
            first = valueToCoordinates(segment.MinValue);
            second = valueToCoordinates(segment.MaxValue);
        }

        // A segment whose endpoints cannot be converted gets no bar.
        if (first is null || second is null)
        {
            left = 0;
            right = 0;
            return false;
        }

        // When neither endpoint is visible, the segment either lies wholly outside the range or
        // covers all of it.
        if (first.Visibility != ControlCoordinatesVisibility.Visible && second.Visibility != ControlCoordinatesVisibility.Visible)
        {
            Point firstPoint = first.Point;
            Point secondPoint = second.Point;
            // A bar is kept only if the first point is left of start and the second is right of
            // end, so the segment spans the view.
            if (firstPoint.X >= start.X || secondPoint.X <= end.X)
            {
                left = 0;
                right = 0;
                return false;
            }

            // A segment that spans the view is drawn across the whole visible range. The casts
            // expect visibleMin and visibleMax to match the segment's abscissa type.
            if (segment.Abscissa == AbscissType.Time)
            {
                first = dateToCoordinates((DateTime)visibleMin);
                second = dateToCoordinates((DateTime)visibleMax);
            }
            else
            {
                first = valueToCoordinates((double)visibleMin);
                second = valueToCoordinates((double)visibleMax);
            }
        }

        Point leftPoint = first.Point;
        left = leftPoint.X;
        Point rightPoint = second.Point;
        right = rightPoint.X;

        return true;
    }



    /// <summary>
    /// When bars overlap, the earliest matching segment wins, and null means no bar is hit.
    /// </summary>
    internal SwitchStatusBar FindRegion(Point location)
    {
        for (int index = 0; index < regions.Length; index++)
        {
            SwitchStatusBar region = regions[index];
            if (!region.HitTest(location)) continue;
            return regions[index];
        }

        return null;
    }

    private sealed class CoordinateConverter
    {
        public SwiftPlotDiagram Diagram;
        public Axis2D Axis;
        public XYDiagramPaneBase Pane;
        public double MinimumValue;

        internal ControlCoordinates ToControlCoordinates(DateTime argument)
        {
            return ChartExtensions.SwiftPlotDateDoubleToPoint(Diagram, argument, MinimumValue, Axis, Pane);
        }

        internal ControlCoordinates ToControlCoordinates(double argument)
        {
            return ChartExtensions.SwiftPlotDoubleDoubleToPoint(Diagram, argument, MinimumValue, Axis, Pane);
        }
    }
}
