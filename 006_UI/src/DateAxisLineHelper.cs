/*
 * Adds dashed, titled vertical lines at date boundaries in a given time zone along a SwiftPlot
 * diagram's X axis, and later recolors or removes them. The step between lines is days, month
 * starts or year starts, chosen from the width of the axis range. Each added line's name goes into
 * a shared static list, which the remove and color methods use to find lines by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraCharts;
using GarraTix;

static class DateAxisLineHelper {
	private const string DateFormat = "dd.MM.yyyy";
	private const int MonthStepDays = 93;
	private const int YearStepDays = 366;

	static internal void AddDateConstantLines(SwiftPlotDiagram diagram, TimeZoneInfo timeZone, Font font) {
		DateTime minValue = (DateTime)diagram.AxisX.WholeRange.MinValue;
		DateTime maxValue = (DateTime)diagram.AxisX.WholeRange.MaxValue;
		DateTime localMin = TimeZoneInfo.ConvertTimeFromUtc(minValue, timeZone);
		DateTime current = localMin.Date;
		DateTime end = TimeZoneInfo.ConvertTimeFromUtc(maxValue, timeZone);
		// The span from local midnight of the start to the end fixes one step size for the whole
		// loop.
		TimeSpan span = end.Subtract(current);
		while (current < end) {
			// The loop steps before adding a line, so the first line falls after the range start
			// and the last may fall at or past the end.
			current = GetNextLineDate(current, span);
			AddDateLine(diagram, current, timeZone, font, (DateTime utc) => utc);
		}
	}

	/// <summary>
	/// For a numeric X axis: toDate maps axis values to UTC dates and toValue maps line dates back
	/// to axis values.
	/// </summary>
	static internal void AddDateRangeLines(SwiftPlotDiagram diagram, TimeZoneInfo timeZone, Font font, Func<double, PositionType, DateTime> toDate, Func<DateTime, PositionType, double> toValue) {
		double minValue = (double)diagram.AxisX.WholeRange.MinValue;
		double maxValue = (double)diagram.AxisX.WholeRange.MaxValue;
		DateTime localMin = TimeZoneInfo.ConvertTimeFromUtc(toDate(minValue, PositionType.Begin), timeZone);
		DateTime current = localMin.Date;
		DateTime end = TimeZoneInfo.ConvertTimeFromUtc(toDate(maxValue, PositionType.End), timeZone);
		TimeSpan span = end.Subtract(current);
		while (current < end) {
			current = GetNextLineDate(current, span);
			AddDateLine(diagram, current, timeZone, font, (DateTime utc) => toValue(utc, PositionType.End));
		}
	}

	static DateTime GetNextLineDate(DateTime date, TimeSpan span) {
		// A 400-day span gives Jan 1 lines, a 200-day span gives month starts, and a 30-day span
		// gives daily lines.
		if (span.Days > YearStepDays) {
			return new DateTime(date.Year, 1, 1).AddYears(1);
		}
		if (span.Days > MonthStepDays) {
			return new DateTime(date.Year, date.Month, 1).AddMonths(1);
		}
		return date.AddDays(1);
	}

	private static void AddDateLine(SwiftPlotDiagram diagram, DateTime date, TimeZoneInfo timeZone, Font font, Func<DateTime, object> valueSelector) {
		string name = date.ToString(DateFormat);
		// Names are the date text, so a second line for the same day is skipped.
		ConstantLine existing = diagram.AxisX.ConstantLines.GetConstantLineByName(name);
		if (existing != null) {
			return;
		}
		// ConvertTimeToUtc throws for a local time inside a daylight-saving gap.
		if (timeZone.IsInvalidTime(date)) {
			return;
		}
		// Unspecified kind makes the conversion read the date as a time in timeZone.
		DateTime utc = TimeZoneInfo.ConvertTimeToUtc(new DateTime(date.Ticks, DateTimeKind.Unspecified), timeZone);
		ConstantLine line = new ConstantLine(name) {
			AxisValue = valueSelector(utc)
		};
		line.Title.Visible = true;
		line.Title.Font = font;
		line.Title.Alignment = ConstantLineTitleAlignment.Far;
		line.LineStyle.DashStyle = DashStyle.Dash;
		diagram.AxisX.ConstantLines.Add(line);
		lineNames.Add(name);
	}

	static internal void RemoveConstantLines(SwiftPlotDiagram diagram) {
		// Names are removed after the loop because changing lineNames while enumerating it would
		// throw.
		List<string> removed = new List<string>();
		foreach (string name in lineNames) {
			ConstantLine line = diagram.AxisX.ConstantLines.GetConstantLineByName(name);
			if (line != null) {
				diagram.AxisX.ConstantLines.Remove(line);
				removed.Add(line.Name);
			}
		}
		foreach (string name in removed) {
			lineNames.Remove(name);
		}
	}

	static internal void ColorConstantLines(SwiftPlotDiagram diagram, Color color) {
		// Lines get half opacity, and titles get the same RGB at alpha 192.
		Color lineColor = Color.FromArgb(128, color);
		Color titleColor = Color.FromArgb(192, lineColor);
		if (diagram == null) {
			return;
		}
		foreach (string name in lineNames) {
			ConstantLine line = diagram.AxisX.ConstantLines.GetConstantLineByName(name);
			if (line != null) {
				line.Color = lineColor;
				line.Title.TextColor = titleColor;
			}
		}
	}

	/// <summary>
	/// Static, so one list is shared by every diagram these methods are called with.
	/// </summary>
	private static readonly List<string> lineNames = new List<string>();
}
