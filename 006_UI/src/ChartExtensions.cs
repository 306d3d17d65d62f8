/*
 * Keeps one integer per chart pane, converts argument/value pairs to control coordinates on a
 * swift plot diagram, and finds and interpolates series points. The pane integers live in one
 * static dictionary that every caller shares until ClearPaneValues empties it. The object-argument
 * converters check the argument's runtime type and pass it to a typed converter. The point lookups
 * binary-search a collection that must be sorted by the compared value, and return the exact
 * match, else the first later point, else the last point.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;

internal static class ChartExtensions
{
	internal static void ClearPaneValues()
	{
		paneValues.Clear();
	}

	/// <summary>
	/// A pane that was never set, or was set before ClearPaneValues, reads as 0.
	/// </summary>
	internal static int GetPaneValue(this XYDiagramPaneBase pane)
	{
		if (!paneValues.ContainsKey(pane))
		{
			return 0;
		}
		return paneValues[pane];
	}

	/// <summary>
	/// Adds a new entry or overwrites the old one, so each pane holds exactly one value.
	/// </summary>
	internal static void SetPaneValue(this XYDiagramPaneBase pane, int value)
	{
		if (!paneValues.ContainsKey(pane))
		{
			paneValues.Add(pane, value);
		}
		else
		{
			paneValues[pane] = value;
		}
	}

	internal static ControlCoordinates SwiftPlotDateDoubleToPoint(this SwiftPlotDiagram diagram, DateTime argument, double value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		SwiftPlotDiagramAxisX axisX = diagram.AxisX;
		// The explicit-axis overload is used when either axis is present; only when both are null
		// does it fall back to the default axes, and then the pane argument is ignored.
		if (axisX != null || axisY != null)
		{
			return diagram.DiagramToPoint(argument, value, axisX, axisY, pane);
		}
		return diagram.DiagramToPoint(argument, value);
	}

	internal static ControlCoordinates SwiftPlotDateDateToPoint(this SwiftPlotDiagram diagram, DateTime argument, DateTime value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		SwiftPlotDiagramAxisX axisX = diagram.AxisX;
		if (axisX != null || axisY != null)
		{
			return diagram.DiagramToPoint(argument, value, axisX, axisY, pane);
		}
		return diagram.DiagramToPoint(argument, value);
	}

	internal static ControlCoordinates SwiftPlotDoubleDoubleToPoint(this SwiftPlotDiagram diagram, double argument, double value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		SwiftPlotDiagramAxisX axisX = diagram.AxisX;
		if (axisX != null || axisY != null)
		{
			return diagram.DiagramToPoint(argument, value, axisX, axisY, pane);
		}
		return diagram.DiagramToPoint(argument, value);
	}

	internal static ControlCoordinates SwiftPlotDoubleDateToPoint(this SwiftPlotDiagram diagram, double argument, DateTime value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		SwiftPlotDiagramAxisX axisX = diagram.AxisX;
		if (axisX != null || axisY != null)
		{
			return diagram.DiagramToPoint(argument, value, axisX, axisY, pane);
		}
		return diagram.DiagramToPoint(argument, value);
	}

	/// <summary>
	/// The argument must be a boxed DateTime or a boxed double, because unboxing any other type,
	/// such as a boxed int, to double throws InvalidCastException.
	/// </summary>
	internal static ControlCoordinates SwiftPlotObjectDoubleToPoint(this SwiftPlotDiagram diagram, object argument, double value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		if (argument is DateTime)
		{
			return diagram.SwiftPlotDateDoubleToPoint((DateTime)argument, value, axisY, pane);
		}
		return diagram.SwiftPlotDoubleDoubleToPoint((double)argument, value, axisY, pane);
	}

	internal static ControlCoordinates SwiftPlotObjectDateToPoint(this SwiftPlotDiagram diagram, object argument, DateTime value, Axis2D axisY, XYDiagramPaneBase pane)
	{
		if (argument is DateTime)
		{
			return diagram.SwiftPlotDateDateToPoint((DateTime)argument, value, axisY, pane);
		}
		return diagram.SwiftPlotDoubleDateToPoint((double)argument, value, axisY, pane);
	}

	/// <summary>
	/// An empty point is never valid. A point not found in the collection (index -1) is valid. The
	/// first point is valid when the argument is at or after it. A later point is valid only when
	/// its predecessor is not empty, and the last point also needs an argument not beyond it. For
	/// example, with points at 10, 20 and 30, argument 35 rejects the point at 30.
	/// </summary>
	internal static bool IsValidForArguments(this SeriesPoint point, SeriesPointCollection points, ScaleType scaleType, DateTime dateArgument, double numericArgument)
	{
		if (point.IsEmpty)
		{
			return false;
		}
		int index = points.IndexOf(point);
		if (index > 0)
		{
			if (index == points.Count - 1)
			{
				if (scaleType == ScaleType.DateTime)
				{
					if (dateArgument > point.DateTimeArgument)
					{
						return false;
					}
				}
				else if (numericArgument > point.NumericalArgument)
				{
					return false;
				}
			}
			return !points[index - 1].IsEmpty;
		}
		if (index == 0)
		{
			if (scaleType == ScaleType.DateTime)
			{
				return dateArgument >= point.DateTimeArgument;
			}
			// Written as a negated less-than, so a NaN argument counts as valid.
			return !(numericArgument < point.NumericalArgument);
		}
		return true;
	}

	internal static SeriesPoint FindPointByCoordinates(this SeriesPointCollection points, DiagramCoordinates coordinates)
	{
		if (coordinates.ArgumentScaleType != ScaleType.DateTime)
		{
			return points.FindPointByValue(coordinates.NumericalArgument);
		}
		return points.FindPointByDate(coordinates.DateTimeArgument);
	}

	internal static SeriesPoint FindPointByScale(this SeriesPointCollection points, ScaleType scaleType, DateTime dateArgument, double numericArgument)
	{
		if (scaleType != ScaleType.DateTime)
		{
			return points.FindPointByValue(numericArgument);
		}
		return points.FindPointByDate(dateArgument);
	}

	private static SeriesPoint FindPointByDate(this SeriesPointCollection points, DateTime date)
	{
		// With no exact match, the loop ends with low on the first later point. For dates 1, 3 and
		// 5 and a target of 4, low ends at 2 and the point at 5 is returned. For a target of 6,
		// low is 3, so points[high] returns the point at 5.
		int low = 0;
		int high = points.Count - 1;
		while (low <= high)
		{
			// Addition binds tighter than the shift, so this is (low + high) / 2.
			int middle = low + high >> 1;
			SeriesPoint seriesPoint = points[middle];
			DateTime dateTime = seriesPoint.DateTimeArgument;
			if (dateTime == date)
			{
				return points[middle];
			}
			if (dateTime > date)
			{
				high = middle - 1;
			}
			else
			{
				low = middle + 1;
			}
		}
		if (low >= points.Count)
		{
			return points[high];
		}
		return points[low];
	}

	private static SeriesPoint FindPointByValue(this SeriesPointCollection points, double value)
	{
		int low = 0;
		int high = points.Count - 1;
		while (low <= high)
		{
			int middle = low + high >> 1;
			SeriesPoint seriesPoint = points[middle];
			double numericalArgument = seriesPoint.NumericalArgument;
			if (numericalArgument < value)
			{
				low = middle + 1;
			}
			else if (numericalArgument > value)
			{
				high = middle - 1;
			}
			else
			{
				return seriesPoint;
			}
		}
		if (low >= points.Count)
		{
			return points[high];
		}
		return points[low];
	}

	internal static SeriesPoint FindNearestPointByDate(this SeriesPointCollection points, DateTime date)
	{
		int high = points.Count - 1;
		int low = 0;
		while (low <= high)
		{
			int middle = low + high >> 1;
			SeriesPoint seriesPoint = points[middle];
			// Compares the point's first DateTime value, not its argument, so the collection must
			// be ordered by that value.
			DateTime dateTime = seriesPoint.DateTimeValues[0];
			if (dateTime < date)
			{
				low = middle + 1;
				continue;
			}
			if (dateTime > date)
			{
				high = middle - 1;
				continue;
			}
			return seriesPoint;
		}
		if (low >= points.Count)
		{
			return points[high];
		}
		return points[low];
	}

	internal static double InterpolateValueAtDate(this SeriesPoint point, SeriesPointCollection points, DateTime date)
	{
		// The last point returns its own value.
		int index = points.IndexOf(point);
		double result = point.Values[0];
		if (index == points.Count - 1)
		{
			return result;
		}
		int previousIndex = index;
		SeriesPoint previous = points[previousIndex];
		// Steps back past points with the same argument to find the previous distinct argument.
		while (previousIndex > 0 && previous.DateTimeArgument == point.DateTimeArgument)
		{
			previous = points[--previousIndex];
		}
		if (previous.Values[0] == point.Values[0])
		{
			return point.Values[0];
		}
		double spanTicks = point.DateTimeArgument.Subtract(previous.DateTimeArgument).Ticks;
		if (spanTicks == 0)
		{
			return result;
		}
		double offsetTicks = point.DateTimeArgument.Subtract(date).Ticks;
		if (offsetTicks == 0)
		{
			return result;
		}
		// This is a linear interpolation. With the previous point at t=0 holding 10, this point at
		// t=10 holding 20, and a date of t=5, span is 10, offset is 5 and ratio is 2, giving 20 -
		// 10/2 = 15.
		double ratio = spanTicks / offsetTicks;
		double previousValue = previous.Values[0];
		return result - (result - previousValue) / ratio;
	}

	/// <summary>
	/// Static and shared by every diagram; panes stay referenced here until ClearPaneValues runs.
	/// </summary>
	private static readonly Dictionary<XYDiagramPaneBase, int> paneValues = new Dictionary<XYDiagramPaneBase, int>();
}
