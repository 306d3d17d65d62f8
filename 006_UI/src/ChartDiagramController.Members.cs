using System;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using ChartLineHelper = IxdeLin.UI.ChartLineHelper;
using GarraTix;

// The controller's members its other parts name and no file holds: key navigation, which kinds the group chart
// draws, the X axis labels in the display time zone, the kept visible span and centring on a numeric axis.
internal partial class ChartDiagramController {
  /// <summary>Home and End go to the start and the end of the data.</summary>
  private void OnKeyDown(Object o, KeyEventArgs e) {
    if (e.KeyCode == Keys.Home)
      NavigateToPosition(PositionType.Start);
    else if (e.KeyCode == Keys.End)
      NavigateToPosition(PositionType.End);
  }

  /// <summary>The kinds drawn as group rows (the group manager's states, events and periods).</summary>
  private static Boolean IsGroupChartType(ChartType type) =>
    type == ChartType.State || type == ChartType.Event || type == ChartType.Period;

  /// <summary>A date label of the X axis shows its time in the display time zone (the axis values are UTC).</summary>
  private void FormatAxisXLabel(AxisLabelItemBase item) {
    if (item.AxisValue is DateTime d && DisplayTimeZone != null)
      item.Text = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(d.Ticks, DateTimeKind.Utc), DisplayTimeZone).ToString(dateFormat);
  }

  /// <summary>
  /// Keeps the X axis' visible part as dates (a numeric axis' bounds through toDate), so the range is shown again
  /// when the chart is rebuilt (AdjustDateTimeRange and AdjustNumericRange read it).
  /// </summary>
  private void RefreshVisibleRange() {
    if (diagram is null)
      return;

    Object min = diagram.AxisX.VisualRange.MinValue, max = diagram.AxisX.VisualRange.MaxValue;

    if (min is DateTime a && max is DateTime b)
      visibleSpan = new DateSpan(a, b);
    else if (min is Double x && max is Double y)
      visibleSpan = new DateSpan(toDate(x, PositionType.Start), toDate(y, PositionType.End));
  }

  /// <summary>
  /// Centres the visible part of a numeric X axis on the value of a date, keeping its width within the whole range,
  /// and marks it with the position line, as CenterDateTimeOn does on a date axis.
  /// </summary>
  private void CenterNumericOn(DateTime a) {
    Double whole0 = (Double)diagram.AxisX.WholeRange.MinValue;
    Double whole1 = (Double)diagram.AxisX.WholeRange.MaxValue;
    Double width = (Double)diagram.AxisX.VisualRange.MaxValue - (Double)diagram.AxisX.VisualRange.MinValue;
    Double value = Math.Min(Math.Max(ToNumber(a), whole0), whole1);

    Double min = Math.Max(whole0, value - width / 2d);
    Double max = Math.Min(whole1, min + width);
    min = Math.Max(whole0, max - width);

    diagram.AxisX.VisualRange.SetMinMaxValues(min, max);

    DateTime t = TimeZoneInfo.ConvertTimeFromUtc(new DateTime(a.Ticks, DateTimeKind.Utc), DisplayTimeZone ?? TimeZoneInfo.Utc);
    ChartLineHelper.SetConstantLine(diagram, value, t.ToString(dateFormat), LabelFont);
  }

  /// <summary>Keeps the span just shown and draws the chart again (the panel calls it after choosing a start time).</summary>
  internal void RefreshChart() {
    RefreshVisibleRange();
    chart.Invalidate();
  }
}
