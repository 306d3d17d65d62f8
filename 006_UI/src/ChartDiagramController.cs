/*
 * Drives a swift-plot chart: it binds the chart's diagram, sets up its axes, panes and scroll
 * bars, and handles zoom, panning, marker lines and tooltips for date-time or numeric X axes.
 * Series building, colouring and custom painting are handed to two managers, one for swift-plot
 * series and one for group (status-style) series, which share the same diagram. Most entry points
 * first read the first series' ActualArgumentScaleType and then branch into a DateTime path or a
 * Numerical path. The numeric path maps positions to dates through the toDate/toNumber delegates
 * passed to the constructor. InitializeDiagram must run before the zoom and navigation code can
 * act, because the diagram field stays null until then.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.ModuleProviders;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using IDataPoint = DevExpress.Charts.Native.IDataPoint;
using ChartLineHelper = IxdeLin.UI.ChartLineHelper;

#endregion

internal partial class ChartDiagramController {
  /// <summary>
  /// Smallest visible span a zoom may reach on a date-time axis, in 100-nanosecond ticks; 1e8 ticks
  /// is ten seconds.
  /// </summary>
  private const Double MinDateSpanTicks = 1e8;
  /// <summary>
  /// Smallest visible span a zoom may reach on a numeric axis, in axis units.
  /// </summary>
  private const Double MinNumericSpan = 100d;

  /// <summary>
  /// Lookup tables for the X-axis grid. Both are sorted by ascending GridValue, which the binary
  /// searches in ApplyDateTimeGrid and ApplyNumericGrid rely on.
  /// </summary>
  public static readonly DateTimeGridStep[] DateTimeGridSteps;
  public static readonly NumericGridStep[] NumericGridSteps;

  /// <summary>
  /// Time zone used to show UTC chart arguments as local text and to align date grid lines; always
  /// set it through DisplayTimeZone.
  /// </summary>
  private TimeZoneInfo timeZone;
  private Boolean scrollBarsEnabled, suppressLayout;
  private readonly ChartControl chart;
  private SwiftPlotDiagram diagram;
  private static readonly Font LabelFont;
  /// <summary>
  /// Marker position (selectedStart) and range end (selectedEnd) as dates, for both axis kinds.
  /// InitializeDiagram reapplies the start when the diagram is rebuilt.
  /// </summary>
  private DateTime? selectedStart, selectedEnd;
  private String dateFormat, hintFormat, valueFormat;
  /// <summary>
  /// Optional saved visible range. AdjustDateTimeRange and AdjustNumericRange use it only when it
  /// lies inside the whole range and its start is before its end; ClearCachedRange resets it to
  /// null.
  /// </summary>
  private DateSpan visibleSpan;
  private Boolean suppressUpdates;
  private readonly SwiftPlotChartManager swiftPlotManager;
  private readonly GroupChartManager groupManager;
  /// <summary>
  /// Private pane-layout field found by reflection in the static constructor; GetPaneSize reads it
  /// as a nullable Rectangle.
  /// </summary>
  private static readonly FieldInfo PaneLayoutField;
  /// <summary>
  /// Wrappers from CallbackForwarder that add an index of -1 before calling the owner's callbacks.
  /// </summary>
  private readonly Action<DateTime, PositionType> selectCallback;
  private readonly Action<DateTime, PositionType> changeCallback;
  /// <summary>
  /// Map between numeric axis positions and dates for charts whose argument axis is numerical.
  /// </summary>
  private readonly Func<Double, PositionType, DateTime> toDate;
  private readonly Func<DateTime, PositionType, Double> toNumber;
  /// <summary>
  /// Wheel zoom halves or doubles the visible span; holding Ctrl switches to the finer factor of
  /// 1.2.
  /// </summary>
  private const Double ZoomFactor = 2d;
  private const Double FineZoomFactor = 1.2;
  private const Int32 HintOffset = 30;
  private readonly IZennoDor shell;

  /// <summary>
  /// The setter updates the swift-plot manager before storing the zone, so both hold the same zone
  /// afterwards.
  /// </summary>
  internal TimeZoneInfo DisplayTimeZone {
    get => timeZone;
    set {
      swiftPlotManager.SetTimeZone(value);
      timeZone = value;
    }
  }

  /// <summary>
  /// Returns when the value is unchanged. Any real change removes the constant lines. Turning the
  /// flag on then adds date lines, or date-range lines on a numeric axis; turning it off leaves the
  /// lines removed. Nothing happens until a diagram and a first series exist.
  /// </summary>
  internal Boolean SuppressUpdates {
    set {
      if (suppressUpdates == value)
        return;

      this.suppressUpdates = value;

      if (diagram == null)
        return;

      if (chart?.Series.FirstOrDefault() is not Series s)
        return;

      DateAxisLineHelper.RemoveConstantLines(diagram);

      if (!suppressUpdates)
        return;

      if (s.ActualArgumentScaleType == ScaleType.DateTime)
        DateAxisLineHelper.AddDateConstantLines(diagram, DisplayTimeZone, LabelFont);
      else if (s.ActualArgumentScaleType == ScaleType.Numerical)
        DateAxisLineHelper.AddDateRangeLines(diagram, DisplayTimeZone, LabelFont, toDate, toNumber);
    }
  }

  /// <summary>
  /// Forwards the flag to both managers so swift-plot and group series stay consistent.
  /// </summary>
  internal Boolean TitlesVisible {
    set {
      swiftPlotManager.SetShowMarkers(value);
      groupManager.SetDrawMarkers(value);
    }
  }

  internal Boolean GridLinesVisible {
    set {
      swiftPlotManager.SetGridLinesVisible(value);
      groupManager.SetGridLinesVisible(value);
    }
  }

  #region показывать/скрывать скроллбар
  /// <summary>
  /// The value is stored even when no diagram exists yet; UpdateDiagram applies it later through
  /// UpdateScrollBars.
  /// </summary>
  internal Boolean ScrollBarsEnabled {
    private get => scrollBarsEnabled;
    set {
      scrollBarsEnabled = value;

      if (diagram != null) {
        UpdateScrollBars(value);
      }
    }
  }

  #endregion

  internal Boolean TooltipsEnabled {
    set {
      swiftPlotManager.SetUseDescriptionNames(value);
      groupManager.SetShortDescriptions(value);
    }
  }

  /// <summary>
  /// Forwards only to the swift-plot manager's SetMixColors; the group manager is not involved.
  /// </summary>
  internal Boolean CrosshairEnabled {
    set => swiftPlotManager.SetMixColors(value);
  }

  /// <summary>
  /// Sets zero-based Y scaling on the swift-plot manager, then recomputes the primary and secondary
  /// Y axes without clearing them. Caches are reset because their values depend on the axis layout.
  /// </summary>
  internal Boolean DiagramVisible {
    set {
      swiftPlotManager.SetZeroBased(value);

      if (diagram != null) {
        UpdateAxesY(false);
        ResetCaches();
      }
    }
  }

  /// <summary>
  /// On a real change, recomputes the visible X range and grid for the current scale type; nothing
  /// happens until a diagram and a first series exist.
  /// </summary>
  internal Boolean SuppressLayout {
    set {
      if (suppressLayout == value)
        return;

      this.suppressLayout = value;

      if (diagram == null)
        return;

      if (chart?.Series.FirstOrDefault() is not Series s)
        return;

      if (s.ActualArgumentScaleType == ScaleType.DateTime)
        AdjustDateTimeRange();
      else if (s.ActualArgumentScaleType == ScaleType.Numerical)
        AdjustNumericRange();
    }
  }

  #region Конструирование

  /// <summary>
  /// Both managers find series by name through the chart. Event handlers are attached last, once
  /// every field they use is set.
  /// </summary>
  internal ChartDiagramController(IZennoDor shell, ChartControl chart, Action<Int32, DateTime, PositionType> onSelect, Action<Int32, DateTime, PositionType> onChange, Func<Double, PositionType, DateTime> toDate, Func<DateTime, PositionType, Double> toNumber) {
    CallbackForwarder forwarder = new CallbackForwarder();
    forwarder.SelectCallback = onSelect;
    forwarder.ChangeCallback = onChange;

    this.shell = shell;
    this.chart = chart;

    swiftPlotManager = new SwiftPlotChartManager(this.chart.GetSeriesByName);
    groupManager = new GroupChartManager(this.chart.GetSeriesByName);

    selectCallback = forwarder.ForwardSelect;
    changeCallback = forwarder.ForwardChange;

    this.toDate = toDate;
    this.toNumber = toNumber;

    SubscribeEvents();
  }

  /// <summary>
  /// Builds the grid tables, the shared 7-point label font and the reflected pane-layout field once
  /// for all instances.
  /// </summary>
  static ChartDiagramController() {
    // Each entry is: threshold in seconds covered by about 120 pixels, unit alignment, spacing in
    // that unit, and minor tick count. For example, 3600 means one-hour major lines with one minor
    // tick.
    DateTimeGridSteps = new[] {
      new DateTimeGridStep(1d, DateTimeGridAlignment.Second, 1d, 1),
      new DateTimeGridStep(2d, DateTimeGridAlignment.Second, 2d, 1),
      new DateTimeGridStep(3d, DateTimeGridAlignment.Second, 3d, 2),
      new DateTimeGridStep(4d, DateTimeGridAlignment.Second, 4d, 3),
      new DateTimeGridStep(5d, DateTimeGridAlignment.Second, 5d, 4),
      new DateTimeGridStep(10d, DateTimeGridAlignment.Second, 10d, 1),
      new DateTimeGridStep(15d, DateTimeGridAlignment.Second, 15d, 2),
      new DateTimeGridStep(20d, DateTimeGridAlignment.Second, 20d, 1),
      new DateTimeGridStep(30d, DateTimeGridAlignment.Second, 30d, 2),
      new DateTimeGridStep(60d, DateTimeGridAlignment.Minute, 1d, 1),
      new DateTimeGridStep(120d, DateTimeGridAlignment.Minute, 2d, 1),
      new DateTimeGridStep(180d, DateTimeGridAlignment.Minute, 3d, 2),
      new DateTimeGridStep(240d, DateTimeGridAlignment.Minute, 4d, 3),
      new DateTimeGridStep(300d, DateTimeGridAlignment.Minute, 5d, 4),
      new DateTimeGridStep(600d, DateTimeGridAlignment.Minute, 10d, 1),
      new DateTimeGridStep(900d, DateTimeGridAlignment.Minute, 15d, 2),
      new DateTimeGridStep(1200d, DateTimeGridAlignment.Minute, 20d, 1),
      new DateTimeGridStep(1800d, DateTimeGridAlignment.Minute, 30d, 2),
      new DateTimeGridStep(3600d, DateTimeGridAlignment.Hour, 1d, 1),
      new DateTimeGridStep(7200d, DateTimeGridAlignment.Hour, 2d, 1),
      new DateTimeGridStep(10800d, DateTimeGridAlignment.Hour, 3d, 2),
      new DateTimeGridStep(14400d, DateTimeGridAlignment.Hour, 4d, 3),
      new DateTimeGridStep(21600d, DateTimeGridAlignment.Hour, 6d, 2),
      new DateTimeGridStep(28800d, DateTimeGridAlignment.Hour, 8d, 3),
      new DateTimeGridStep(43200d, DateTimeGridAlignment.Hour, 12d, 1),
      new DateTimeGridStep(86400d, DateTimeGridAlignment.Day, 1d, 1),
      new DateTimeGridStep(172800d, DateTimeGridAlignment.Day, 2d, 1),
      new DateTimeGridStep(259200d, DateTimeGridAlignment.Day, 3d, 2),
      new DateTimeGridStep(345600d, DateTimeGridAlignment.Day, 4d, 3),
      new DateTimeGridStep(604800d, DateTimeGridAlignment.Week, 1d, 6),
      new DateTimeGridStep(864000d, DateTimeGridAlignment.Month, 1d, 1),
      new DateTimeGridStep(2.592e+06, DateTimeGridAlignment.Month, 2d, 1),
      new DateTimeGridStep(5.184e+06, DateTimeGridAlignment.Month, 3d, 2),
      new DateTimeGridStep(6.912e+06, DateTimeGridAlignment.Month, 4d, 3),
      new DateTimeGridStep(1.3824e+07, DateTimeGridAlignment.Month, 6d, 2),
      new DateTimeGridStep(2.0736e+07, DateTimeGridAlignment.Year, 1d, 1),
      new DateTimeGridStep(4.1472e+07, DateTimeGridAlignment.Year, 2d, 1),
      new DateTimeGridStep(1.0368e+08, DateTimeGridAlignment.Year, 5d, 4),
      new DateTimeGridStep(2.0736e+08, DateTimeGridAlignment.Year, 10d, 1),
      new DateTimeGridStep(4.1472e+08, DateTimeGridAlignment.Year, 20d, 1),
      new DateTimeGridStep(1.0368e+09, DateTimeGridAlignment.Year, 50d, 4),
      new DateTimeGridStep(2.0736e+09, DateTimeGridAlignment.Year, 100d, 1),
      new DateTimeGridStep(4.1472e+09, DateTimeGridAlignment.Year, 200d, 1),
      new DateTimeGridStep(1.0368e+10, DateTimeGridAlignment.Year, 500d, 4)
    };

    // Each entry is: threshold in axis units covered by about 175 pixels, alignment, spacing in
    // that alignment, and a count that ApplyNumericGrid writes to the axis MinorCount.
    NumericGridSteps = new[] {
      new NumericGridStep(1d, NumericGridAlignment.Ones, 1d, 1),
      new NumericGridStep(2d, NumericGridAlignment.Ones, 2d, 1),
      new NumericGridStep(5d, NumericGridAlignment.Ones, 5d, 4),
      new NumericGridStep(10d, NumericGridAlignment.Ones, 10d, 1),
      new NumericGridStep(20d, NumericGridAlignment.Ones, 20d, 1),
      new NumericGridStep(50d, NumericGridAlignment.Ones, 50d, 4),
      new NumericGridStep(100d, NumericGridAlignment.Ones, 100d, 1),
      new NumericGridStep(200d, NumericGridAlignment.Ones, 200d, 1),
      new NumericGridStep(500d, NumericGridAlignment.Ones, 500d, 4),
      new NumericGridStep(1000d, NumericGridAlignment.Tens, 100d, 1),
      new NumericGridStep(2000d, NumericGridAlignment.Tens, 200d, 1),
      new NumericGridStep(5000d, NumericGridAlignment.Tens, 500d, 4),
      new NumericGridStep(10000d, NumericGridAlignment.Hundreds, 100d, 1),
      new NumericGridStep(20000d, NumericGridAlignment.Hundreds, 200d, 1),
      new NumericGridStep(50000d, NumericGridAlignment.Hundreds, 500d, 4),
      new NumericGridStep(100000d, NumericGridAlignment.Thousands, 100d, 1),
      new NumericGridStep(200000d, NumericGridAlignment.Thousands, 200d, 1),
      new NumericGridStep(500000d, NumericGridAlignment.Thousands, 500d, 4),
      new NumericGridStep(1e+06, NumericGridAlignment.Millions, 1d, 1),
      new NumericGridStep(2e+06, NumericGridAlignment.Millions, 2d, 1),
      new NumericGridStep(5e+06, NumericGridAlignment.Millions, 5d, 4),
      new NumericGridStep(1e+07, NumericGridAlignment.Millions, 10d, 1),
      new NumericGridStep(2e+07, NumericGridAlignment.Millions, 20d, 1),
      new NumericGridStep(5e+07, NumericGridAlignment.Millions, 50d, 4)
    };

    LabelFont = new Font(ResourceText.GetString(13926), 7f, FontStyle.Regular, GraphicsUnit.Point);

    PaneLayoutField = typeof(XYDiagramPaneBase).GetField(ResourceText.GetString(13935), BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
  }

  #endregion

  /// <summary>
  /// de is the date format used for marker labels and tooltip titles, df feeds the group hint
  /// header and dg the argument value hint. SetupDiagram copies dateFormat into the crosshair
  /// header pattern only once, so call this before the diagram is first set up.
  /// </summary>
  internal void ConfigureLabels(String de, String df, String dg) {
    dateFormat = de;
    hintFormat = df;
    this.valueFormat = dg;
  }

  /// <summary>
  /// Zooms about the cursor so it keeps the same relative place in the view. Example: the view is
  /// 10:00–11:00, the cursor is at 10:15 (ratio 0.25), delta is positive and the factor is 2. The
  /// span becomes 30 minutes, left is 7.5 minutes, and the new view is 10:07:30–10:37:30. A
  /// negative delta multiplies the span instead.
  /// </summary>
  private void ZoomDateTime(DiagramCoordinates coords, Double factor, Int32 delta) {
    DateTime wholeMin = (DateTime)coords.AxisX.WholeRange.MinValue;
    DateTime wholeMax = (DateTime)coords.AxisX.WholeRange.MaxValue;
    Int64 wholeTicks = wholeMax.Subtract(wholeMin).Ticks;

    DateTime visibleMin = (DateTime)coords.AxisX.VisualRange.MinValue;
    DateTime visibleMax = (DateTime)coords.AxisX.VisualRange.MaxValue;
    Int64 visibleTicks = visibleMax.Subtract(visibleMin).Ticks;

    Int64 cursorTicks = coords.DateTimeArgument.Ticks;

    // An empty visible range gives no ratio, since it would divide by zero.
    if (visibleTicks == 0)
      return;

    Double ratio = (Double)(cursorTicks - visibleMin.Ticks) / visibleTicks;
    Double span = delta > 0 ? visibleTicks / factor : visibleTicks * factor;

    // The new span is clamped between ten seconds and the whole data range.
    if (span > wholeTicks)
      span = wholeTicks;
    else if (span < MinDateSpanTicks)
      span = MinDateSpanTicks;

    // The start is placed so the cursor stays at the old ratio. Only the span is clamped; the
    // start is not limited to the whole range here.
    Double left = span * ratio;
    DateTime start = new DateTime((Int64)(cursorTicks - left));

    ResetCaches();

    // Gives the display zone's UTC offset at the start of the data: wholeMin minus the same clock
    // value read as local time in that zone. For UTC+3 this is +3 hours, and the grid receives -10
    // 800 000 ms so lines fall on local boundaries.
    TimeSpan offset = wholeMin - TimeZoneInfo.ConvertTimeToUtc(new DateTime(wholeMin.Ticks, DateTimeKind.Unspecified), DisplayTimeZone);

    // The grid is chosen before the range is set, so the new span and the current pane width
    // decide the step.
    ApplyDateTimeGrid(span, -offset.TotalMilliseconds, GetPaneSize().Width);

    diagram.AxisX.VisualRange.SetMinMaxValues(start, start.AddTicks((Int64)span));
  }

  /// <summary>
  /// Numeric version of ZoomDateTime with the same cursor-ratio rule. The span is clamped between
  /// MinNumericSpan and the whole span, and the grid offset is always zero.
  /// </summary>
  private void ZoomNumeric(DiagramCoordinates coords, Double factor, Int32 delta) {
    Double wholeMin = (Double)coords.AxisX.WholeRange.MinValue;
    Double wholeSpan = (Double)coords.AxisX.WholeRange.MaxValue - wholeMin;
    Double visibleMin = (Double)coords.AxisX.VisualRange.MinValue;
    Double visibleSpan = (Double)coords.AxisX.VisualRange.MaxValue - visibleMin;

    // Wheel events over negative arguments are ignored.
    if (coords.NumericalArgument < 0d)
      return;

    if (visibleSpan == 0d)
      return;

    Double argument = coords.NumericalArgument;
    Double ratio = (argument - visibleMin) / visibleSpan;
    // For example, a visible span of 1000 with factor 2 becomes 500 when zooming in (positive
    // delta) and 2000 when zooming out.
    Double span = delta > 0 ? visibleSpan / factor : visibleSpan * factor;

    if (span > wholeSpan)
      span = wholeSpan;
    else if (span < MinNumericSpan)
      span = MinNumericSpan;

    Double start = argument - span * ratio;

    ResetCaches();

    ApplyNumericGrid(span, 0d, GetPaneSize().Width);

    diagram.AxisX.VisualRange.SetMinMaxValues(start, start + span);
  }

  /// <summary>
  /// Picks the densest grid step that still gives about 120 pixels per major line. A pane width of
  /// zero or less, which GetPaneSize returns before layout, leaves the grid unchanged.
  /// </summary>
  private void ApplyDateTimeGrid(Double ticks, Double offset, Int32 width) {
    if (width <= 0)
      return;

    // Converts ticks to seconds (1e7 ticks per second), then scales seconds per pixel up to 120
    // pixels. Example: one hour (3.6e10 ticks) over 1200 px gives 360, which selects the
    // 300-second entry: 5-minute spacing with 4 minor ticks.
    Double step = 120d * ticks / 1e+07 / width;

    Int32 low = 0;
    Int32 high = DateTimeGridSteps.Length - 1;

    while (low < high) {
      // Uses the upper middle, (low + high + 1) / 2, because the else branch keeps low = middle; a
      // lower middle could loop forever. The search ends on the last entry whose GridValue is not
      // above step, or on entry 0 when step is below all entries.
      Int32 middle = low + high + 1 >> 1;

      if (step < DateTimeGridSteps[middle].GridValue)
        high = middle - 1;
      else
        low = middle;
    }

    // Steps beyond the last threshold reuse the largest entry.
    DateTimeGridStep gridStep = DateTimeGridSteps[low];

    DateTimeScaleOptions options = diagram.AxisX.DateTimeScaleOptions;
    options.GridAlignment = gridStep.GridAlignment;
    options.GridSpacing = gridStep.GridSpacing;
    options.GridOffset = offset;

    diagram.AxisX.MinorCount = gridStep.MinorCount;
  }

  /// <summary>
  /// Same search as ApplyDateTimeGrid, but on NumericGridSteps with about 175 pixels per major
  /// line. Example: a span of 10000 over 700 px gives 2500, which selects the 2000 entry (Tens
  /// alignment, spacing 200).
  /// </summary>
  private void ApplyNumericGrid(Double span, Double offset, Int32 width) {
    if (width <= 0)
      return;

    Double step = 175d * span / width;

    Int32 low = 0;
    Int32 high = NumericGridSteps.Length - 1;

    while (low < high) {
      Int32 middle = low + high + 1 >> 1;

      if (step < NumericGridSteps[middle].GridValue)
        high = middle - 1;
      else
        low = middle;
    }

    NumericGridStep gridStep = NumericGridSteps[low];

    NumericScaleOptions options = diagram.AxisX.NumericScaleOptions;
    options.GridAlignment = gridStep.GridAlignment;
    options.GridSpacing = gridStep.GridSpacing;
    options.GridOffset = offset;

    // The entry's fourth value, stored in GridOffset, becomes the minor tick count.
    diagram.AxisX.MinorCount = gridStep.GridOffset;
  }

  /// <summary>
  /// ClientSizeChanged and MarginChanged each get two handlers. Delegates run in the order they
  /// were added, so the layout handler runs before the one that only resets caches.
  /// </summary>
  private void SubscribeEvents() {
    chart.CustomPaint += OnCustomPaint;
    ((Control)chart).ClientSizeChanged += OnClientSizeChangedLayout;
    ((Control)chart).KeyDown += OnKeyDown;
    chart.CustomDrawAxisLabel += OnCustomDrawAxisLabel;
    ((Control)chart).MarginChanged += OnMarginChangedLayout;
    ((Control)chart).MouseWheel += OnMouseWheel;
    ((Control)chart).EnabledChanged += OnEnabledChanged;
    ((Control)chart).MouseDown += OnMouseDown;
    ((Control)chart).MouseMove += OnMouseMove;
    ((Control)chart).MouseUp += OnMouseUp;
    chart.Scroll += OnScroll;
    chart.CustomDrawCrosshair += OnCustomDrawCrosshair;
    ((Control)chart).MouseDoubleClick += OnMouseDoubleClick;
    ((Control)chart).MarginChanged += OnMarginChanged;
    ((Control)chart).ClientSizeChanged += OnClientSizeChanged;
  }

  /// <summary>
  /// Recomputes Y axes, colours and the X range after a size, margin or enabled change; returns
  /// early until a diagram is bound.
  /// </summary>
  private void UpdateLayout() {
    if (diagram is null)
      return;

    UpdateAxesY(false);

    ApplyPaletteColors();

    Series mm = (Series)chart.Series.FirstOrDefault();

    if (mm is null)
      return;

    ScaleType s = mm.ActualArgumentScaleType;

    if (s == ScaleType.DateTime)
      AdjustDateTimeRange();
    else if (s == ScaleType.Numerical)
      AdjustNumericRange();
  }

  /// <summary>
  /// Builds one colour scheme from the chart's look-and-feel and back colour. It is applied to the
  /// helper-drawn lines, the constant-line labels, the axes, the panes and the series, so all of
  /// them match.
  /// </summary>
  internal void ApplyPaletteColors() {
    if (diagram is null)
      return;

    ChartColorScheme colors = new ChartColorScheme(chart.LookAndFeel, chart.BackColor);

    ChartLineHelper.ApplyColorScheme(diagram, colors);

    DateAxisLineHelper.ColorConstantLines(diagram, colors.TextColor);

    ApplyColorScheme(colors);
  }

  /// <summary>
  /// Clears cached regions and pane values that depend on the current axis ranges and pane sizes.
  /// Any code that changes the visible range or layout calls this first.
  /// </summary>
  private void ResetCaches() {
    swiftPlotManager.ClearRegions();
    groupManager.ResetCache();
    ChartExtensions.ClearPaneValues();
  }

  /// <summary>
  /// Series whose chart type IsGroupChartType rejects are built by the swift-plot manager. For the
  /// remaining types, only Status, Event and Digital are built, by the group manager, and only when
  /// status info is present or the first abscissa value is a Boolean; otherwise the result is null.
  /// </summary>
  internal Series CreateSeries(DevPrmChartInfo info, GraphArrays arrays) {
    if (!IsGroupChartType(info.chartType))
      return swiftPlotManager.BuildSeries(info, arrays);

    if (!IsStatusChartType(info.chartType))
      return null;

    // GetValue(0) throws on an empty array, so this branch expects absciss to hold at least one
    // element.
    Object first = arrays.absciss.GetValue(0);

    if (info.onStatusesInfo != null && info.onStatusesInfo.Length != 0 || first is Boolean)
      return groupManager.BuildSeries(info, arrays);

    return null;
  }

  private static Boolean IsStatusChartType(ChartType type) =>
    type == ChartType.Status || type == ChartType.Event || type == ChartType.Digital;

  /// <summary>
  /// An unknown name does nothing. Otherwise the series is emptied, removed and disposed, and then
  /// both managers drop their state kept under that name.
  /// </summary>
  internal void RemoveSeries(String name) {
    Series series = chart.GetSeriesByName(name);

    if (series is null)
      return;

    series.Points.Clear();
    chart.Series.Remove(series);
    series.Dispose();

    swiftPlotManager.RemoveSeriesItem(name);
    groupManager.RemoveGroup(name);
  }

  #region Reset
  /// <summary>
  /// Caches are reset first, and all chart changes are grouped inside BeginInit/EndInit. The
  /// managers forget their series only after the chart no longer holds them.
  /// </summary>
  internal void ClearAllSeries() {
    ResetCaches();

    chart.BeginInit();

    ClearSecondaryElements();

    foreach (Series s in chart.Series) {
      s.Points.Clear();
    }

    chart.Series.Clear();

    // The series collection is disposed only while the chart itself is still alive.
    if (!chart.IsDisposed)
      chart.Series.Dispose();

    chart.EndInit();

    swiftPlotManager.ClearSeries();
    groupManager.ClearGroups();
  }
  #endregion

  /// <summary>
  /// Series colours come from the first palette entry; a chart with no palette entries keeps its
  /// series colours and only gets new axis colours.
  /// </summary>
  private void ApplyColorScheme(ChartColorScheme a) {
    ApplyAxisColors(a.TextColor);

    if (chart.GetPaletteEntries(1).FirstOrDefault() is { } entry) {
      swiftPlotManager.ApplySeriesColors(a, entry.Color);
    }
  }

  /// <summary>
  /// The end is applied after InitializeDiagram, so the range-end line is placed on the freshly
  /// set-up axis.
  /// </summary>
  internal void SetSelectedRange(DateTime? a, DateTime? b) {
    selectedStart = a;
    selectedEnd = b;

    InitializeDiagram();

    if (!b.HasValue)
      return;

    SetRangeEnd(b.Value);
  }

  /// <summary>
  /// With no series, it only clears secondary axes and panes. The diagram is bound and SetupDiagram
  /// runs once, on the first call that finds a SwiftPlotDiagram; later calls only refresh it. A
  /// chart with another diagram type leaves diagram null, and every path that checks for null then
  /// does nothing.
  /// </summary>
  internal void InitializeDiagram() {
    Series s = (Series)chart.Series.FirstOrDefault();

    if (s is null) {
      chart.BeginInit();
      ClearSecondaryElements();
      chart.EndInit();

      return;
    }

    if (diagram is null) {
      diagram = chart.Diagram as SwiftPlotDiagram;

      if (diagram is null)
        return;

      SetupDiagram();
    }

    ResetCaches();

    ScaleType type = s.ActualArgumentScaleType;

    if (type == ScaleType.DateTime)
      ShowDateTimeDiagram();
    else if (type == ScaleType.Numerical)
      ShowNumericDiagram();
  }

  /// <summary>
  /// Constant lines are rebuilt, so the date lines appear only while suppressUpdates is set.
  /// SelectDate places the marker, and AdjustDateTimeRange then sets the final visible range from
  /// the whole range or the saved span.
  /// </summary>
  private void ShowDateTimeDiagram() {
    DateAxisLineHelper.RemoveConstantLines(diagram);

    if (suppressUpdates)
      DateAxisLineHelper.AddDateConstantLines(diagram, DisplayTimeZone, LabelFont);

    UpdateDiagram();

    if (selectedStart.HasValue)
      SelectDate(selectedStart.Value);

    AdjustDateTimeRange();
  }

  /// <summary>
  /// Numeric counterpart of ShowDateTimeDiagram; it uses date-range lines, which convert through
  /// toDate/toNumber.
  /// </summary>
  private void ShowNumericDiagram() {
    DateAxisLineHelper.RemoveConstantLines(diagram);

    if (suppressUpdates)
      DateAxisLineHelper.AddDateRangeLines(diagram, DisplayTimeZone, LabelFont, toDate, toNumber);

    UpdateDiagram();

    if (selectedStart.HasValue)
      SelectDate(selectedStart.Value);

    AdjustNumericRange();
  }

  /// <summary>
  /// Order matters: both managers get the diagram before the axes and panes are rebuilt. Group pane
  /// visibility follows whether any swift-plot pane is visible. Scroll bars are set after panes
  /// exist, and stripes are redrawn last on the final axes.
  /// </summary>
  private void UpdateDiagram() {
    swiftPlotManager.SetDiagram(diagram);
    groupManager.AttachDiagram(diagram);
    groupManager.UpdateSecondaryAxis();

    UpdateAxesY(true);
    UpdatePanes();

    groupManager.SetPaneVisibility(swiftPlotManager.HasVisiblePanes());

    UpdateScrollBars(ScrollBarsEnabled);

    swiftPlotManager.ClearAxisLinesAndStrips();
    swiftPlotManager.ApplyAllStripes();
  }

  /// <summary>
  /// Y axes are sized from the current pane height. clearSecondary is true only on a full rebuild;
  /// layout-only refreshes keep the secondary axes.
  /// </summary>
  private void UpdateAxesY(Boolean clearSecondary) {
    Size size = GetPaneSize();
    Int32 height = size.Height;

    swiftPlotManager.RefreshAxisY(height);

    if (clearSecondary)
      swiftPlotManager.ClearSecondaryAxes();

    swiftPlotManager.UpdateSecondaryAxes(height);
  }

  private void UpdatePanes() {
    swiftPlotManager.ClearExtraPanes();
    swiftPlotManager.AssignSeriesToPanes();
    swiftPlotManager.UpdatePaneVisibility();
    swiftPlotManager.UpdateAxisXPanes();
  }

  #region показать/скрыть скроллбар
  /// <summary>
  /// Walks panes from last to first and shows the X scroll bar, when enabled, on the first visible
  /// pane that is not the group pane. Every other pane is hidden, so at most one pane shows an X
  /// scroll bar.
  /// </summary>
  private void UpdateScrollBars(Boolean a) {
    diagram.ScrollingOptions.UseScrollBars = a;

    Boolean first = true;
    List<XYDiagramPaneBase> panes = diagram.GetAllPanes();

    for (Int32 index = panes.Count - 1;
         index >= 0;
         --index) {
      XYDiagramPaneBase pane = panes[index];

      if (pane.Visible && first && pane.Name != groupManager.PaneName) {
        pane.ScrollBarOptions.XAxisScrollBarVisible = a;
        first = false;

        continue;
      }

      pane.ScrollBarOptions.XAxisScrollBarVisible = false;
    }
  }
  #endregion

  #region подсветка диаграммы
  /// <summary>
  /// When the chart back colour is empty, text and grid colours are empty as well, which leaves the
  /// library defaults. Otherwise the grid colour blends the back colour and the text colour with
  /// weight 50.
  /// </summary>
  private void ApplyAxisColors(Color textColor) {
    Color back = chart.BackColor;

    Color text = back.IsEmpty ? Color.Empty : textColor;

    Color grid = chart.BackColor.IsEmpty ? Color.Empty : chart.BackColor.mixedColor(textColor, 50);

    ApplyAxesColors(diagram.GetAllAxesX(), text, grid);
    ApplyAxesColors(diagram.GetAllAxesY(), text, grid);

    ApplyPaneColors(chart.BackColor, grid);
  }

  private static void ApplyAxesColors(IEnumerable<Axis2D> a, Color text, Color grid) {
    foreach (Axis2D axis in a)
      ApplyAxisColor(axis, text, grid);
  }

  private static void ApplyAxisColor(Axis2D axis, Color text, Color grid) {
    axis.Title.EnableAntialiasing = DefaultBoolean.False;

    axis.Title.TextColor = text;
    axis.Label.TextColor = text;

    axis.GridLines.Color = grid;

    axis.Color = text;
  }

  private void ApplyPaneColors(Color color, Color color2) {
    using var enumerator = diagram.GetAllPanes().GetEnumerator();
    while (enumerator.MoveNext()) {
      XYDiagramPaneBase xYDiagramPaneBase = enumerator.Current;
      xYDiagramPaneBase.BackColor = color;
      xYDiagramPaneBase.BorderColor = color2;
    }
  }
  #endregion

  private void ClearSecondaryElements() {
    SwiftPlotDiagram z = this.diagram;
    if (z == null) {
      return;
    }

    z.SecondaryAxesX.Clear();
    z.SecondaryAxesY.Clear();
    z.Panes.Clear();
  }

  /// <summary>
  /// Returns the default pane's layout size if it has one, otherwise the first extra pane's,
  /// otherwise Size.Empty. The zero width from Size.Empty makes the grid methods skip their update.
  /// </summary>
  private Size GetPaneSize() {
    Size size = Size.Empty;

    Rectangle? layout = (Rectangle?)PaneLayoutField.GetValue(diagram.DefaultPane);

    if (layout.HasValue)
      return layout.Value.Size;

    if (diagram.Panes.Count <= 0)
      return size;

    layout = (Rectangle?)PaneLayoutField.GetValue(diagram.Panes[0]);

    if (layout.HasValue)
      size = layout.Value.Size;

    return size;
  }

  /// <summary>
  /// Shows the whole data range, or the saved visibleSpan when it lies within that range. The grid
  /// is then aligned to the display zone at the range start, as in ZoomDateTime.
  /// </summary>
  private void AdjustDateTimeRange() {
    DateTime jz = (DateTime)diagram.AxisX.WholeRange.MinValue;
    DateTime ka = (DateTime)diagram.AxisX.WholeRange.MaxValue;

    DateSpan t = this.visibleSpan;
    if (t != null) {
      DateTime jx = visibleSpan.Start, dp = visibleSpan.End;
      // The saved span is used only when it is non-empty and fully inside the data; otherwise the
      // whole range is shown.
      if (jz <= jx && dp <= ka && jx < dp) {
        jz = jx; ka = dp;
      }
    }

    diagram.AxisX.VisualRange.SetMinMaxValues(jz, ka);

    Int64 ticks = ka.Subtract(jz).Ticks;

    TimeSpan offset = jz - TimeZoneInfo.ConvertTimeToUtc(new DateTime(jz.Ticks, DateTimeKind.Unspecified), DisplayTimeZone);
    Double offsetMilliseconds = offset.TotalMilliseconds;

    Size d = GetPaneSize();

    ApplyDateTimeGrid(ticks, -offsetMilliseconds, d.Width);

    RefreshVisibleRange();
  }

  /// <summary>
  /// Numeric counterpart of AdjustDateTimeRange. The saved date span is converted with toNumber
  /// using PositionType.Start for both ends, and the grid offset is zero.
  /// </summary>
  private void AdjustNumericRange() {
    Double jz = (Double)diagram.AxisX.WholeRange.MinValue;
    Double ka = (Double)diagram.AxisX.WholeRange.MaxValue;

    DateSpan t = this.visibleSpan;
    if (t != null) {
      Double jx = ToNumber(visibleSpan.Start), dp = ToNumber(visibleSpan.End);
      if (jz <= jx && dp <= ka && jx < dp) {
        jz = jx; ka = dp;
      }
    }

    diagram.AxisX.VisualRange.SetMinMaxValues(jz, ka);

    Double span = ka - jz;

    Size d = GetPaneSize();

    ApplyNumericGrid(span, 0d, d.Width);

    RefreshVisibleRange();
  }

  internal void ClearCachedRange() {
    visibleSpan = null;
  }

  /// <summary>
  /// Returns until both a first series and a diagram exist. Caches are reset after the move because
  /// the visible range has changed.
  /// </summary>
  internal void NavigateToPosition(PositionType a) {
    if (chart.Series.FirstOrDefault() is not Series tm)
      return;

    if (diagram is null)
      return;

    ScaleType s = tm.ActualArgumentScaleType;

    if (s == ScaleType.Numerical)
      MoveNumericTo(a);
    else if (s == ScaleType.DateTime)
      MoveDateTimeTo(a);

    ResetCaches();
  }

  /// <summary>
  /// Start and End center on the edges of the whole range. Any other position passes
  /// DateTime.MinValue, which CenterDateTimeOn clamps to the range start.
  /// </summary>
  private void MoveDateTimeTo(PositionType c) {
    DateTime ja;

    switch (c) {
      case PositionType.Start:
        ja = (DateTime)diagram.AxisX.WholeRange.MinValue;

        break;
      case PositionType.End:
        ja = (DateTime)diagram.AxisX.WholeRange.MaxValue;

        break;
      default:
        ja = DateTime.MinValue;
        break;
    }

    CenterDateTimeOn(ja);
  }

  /// <summary>
  /// Start and End use the earliest first point and the latest last point over all series, and
  /// CenterNumericOn receives them as dates.
  /// </summary>
  private void MoveNumericTo(PositionType c) {
    DateTime jb;

    switch (c) {
      case PositionType.Start:
        jb = this.GetFirstDate();

        break;
      case PositionType.End:
        jb = this.GetLastDate();

        break;
      default:
        jb = DateTime.MinValue;
        break;
    }

    CenterNumericOn(jb);
  }

  /// <summary>
  /// Compares the first point of each series and skips empty series. If no series has points,
  /// DateTime.MaxValue is returned.
  /// </summary>
  private DateTime GetFirstDate() {
    DateTime d = DateTime.MaxValue;

    foreach (Series s in chart.Series) {
      if (s.Points.Cast<IDataPoint>().FirstOrDefault() is not SeriesPoint p)
        continue;

      DateTime x = p.DateTimeValues[0];

      if (x < d)
        d = x;
    }

    return d;
  }

  /// <summary>
  /// Mirror of GetFirstDate using each series' last point; it returns DateTime.MinValue when no
  /// series has points.
  /// </summary>
  private DateTime GetLastDate() {
    DateTime d = DateTime.MinValue;

    foreach (Series s in chart.Series) {
      if (s.Points.Cast<IDataPoint>().LastOrDefault() is not SeriesPoint p)
        continue;

      DateTime x = p.DateTimeValues[0];

      if (x > d)
        d = x;
    }

    return d;
  }

  /// <summary>
  /// Centers the view and places the marker line on the date. The date is stored only after both a
  /// series and a diagram are found; otherwise the call does nothing.
  /// </summary>
  internal void SelectDate(DateTime a) {
    if (chart.Series.FirstOrDefault() is not Series tm)
      return;

    if (diagram is null)
      return;

    ScaleType s = tm.ActualArgumentScaleType;

    if (s == ScaleType.Numerical)
      CenterNumericOn(a);
    else if (s == ScaleType.DateTime)
      CenterDateTimeOn(a);

    ResetCaches();

    if (selectedStart != a)
      selectedStart = a;
  }

  /// <summary>
  /// Keeps the current visible width and centers it on the date, which is first clamped into the
  /// whole range. Near an edge, the window is pinned to that edge and stretched back to full width
  /// inside the data. Example: whole range 00:00–24:00, view 2 h, date 00:30. The left edge is hit,
  /// min becomes 00:00 and max grows from 01:30 to 02:00.
  /// </summary>
  private void CenterDateTimeOn(DateTime a) {
    DateTime jz = (DateTime)diagram.AxisX.WholeRange.MinValue;
    DateTime jb = (DateTime)diagram.AxisX.WholeRange.MaxValue;
    DateTime visibleMax = (DateTime)diagram.AxisX.VisualRange.MaxValue;
    DateTime visibleMin = (DateTime)diagram.AxisX.VisualRange.MinValue;

    if (a < jz)
      a = jz;

    if (a > jb)
      a = jb;

    // f is half the current visible width, and full is that width again.
    TimeSpan tj = visibleMax.Subtract(visibleMin);

    var f = TimeSpan.FromMilliseconds(Math.Abs(tj.TotalMilliseconds / 2d));
    var full = TimeSpan.FromMilliseconds(f.TotalMilliseconds * 2d);

    DateTime min = jz, max = jb;
    Boolean cb = false, cc = false;

    // The comparisons are strict, so a window touching an edge exactly also counts as hitting it.
    if (jz < a.Subtract(f)) {
      min = a.Subtract(f);
    }
    else {
      cb = true;
    }

    if (a.Add(f) < jb)
      max = a.Add(f);
    else {
      cc = true;
    }

    // Pinned at the left edge: the window is widened to the right, but never past the data end.
    if (cb) {
      if (max.Subtract(min) < full) {
        max = min.Add(full);
      }

      if (max > jb)
        max = jb;
    }

    // Pinned at the right edge: the window is widened to the left, but never before the data
    // start.
    if (cc) {
      if (max.Subtract(min) < full) {
        min = max.Subtract(full);
      }

      if (min < jz) {
        min = jz;
      }
    }

    diagram.AxisX.VisualRange.SetMinMaxValues(min, max);

    // The marker is placed at the UTC value, and its label shows the display-zone time in
    // dateFormat.
    DateTime t = TimeZoneInfo.ConvertTimeFromUtc(a, DisplayTimeZone);

    ChartLineHelper.SetConstantLine(diagram, a, t.ToString(dateFormat), LabelFont);
  }

  private Double ToNumber(DateTime d) => toNumber(d, PositionType.Start);

  /// <summary>
  /// Runs once per bound diagram, grouped in BeginInit/EndInit. The caller must ensure a first
  /// series exists, because its scale type is read without a null check.
  /// </summary>
  private void SetupDiagram() {
    chart.BeginInit();

    chart.CrosshairOptions.ShowCrosshairLabels = true;

    // Margins, pane distance and the zoom/scroll switches are changed only while the margins are
    // non-zero, and this block then sets them to zero.
    if (diagram.Margins.All != 0) {
      diagram.PaneDistance = 0;
      diagram.Margins.All = 0;
      diagram.EnableAxisXZooming = false;
      diagram.EnableAxisXScrolling = true;
    }

    SwiftPlotDiagramAxisX axisX = diagram.AxisX;
    Series series = (Series)chart.Series.FirstOrDefault();

    // Date axes may hide overlapping labels but may not rotate or stagger them, and they get no
    // automatic side margins. The crosshair header pattern is built once from dateFormat.
    if (series.ActualArgumentScaleType == ScaleType.DateTime) {
      axisX.Label.ResolveOverlappingOptions.AllowHide = true;
      axisX.Label.ResolveOverlappingOptions.AllowRotate =
      axisX.Label.ResolveOverlappingOptions.AllowStagger =
      axisX.VisualRange.AutoSideMargins =
      axisX.WholeRange.AutoSideMargins = false;

      chart.CrosshairOptions.GroupHeaderPattern = ResourceText.GetString(14023) + dateFormat + ResourceText.GetString(14019);
    }
    else if (series.ActualArgumentScaleType == ScaleType.Numerical) {
      axisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Custom;
      axisX.Label.TextPattern = ResourceText.GetString(14029);
      axisX.MinorCount = 3;
      chart.CrosshairOptions.GroupHeaderPattern = ResourceText.GetString(14026);
    }

    if (diagram.Margins.All != 0) {
      axisX.GridLines.Visible = true;
      axisX.Label.Font = diagram.AxisY.Label.Font = LabelFont;
    }

    // Both axes have zero side margins, so the data touches the pane edges and the range clamping
    // in the zoom code matches what is drawn.
    axisX.WholeRange.AutoSideMargins =
      diagram.AxisY.WholeRange.AutoSideMargins = false;

    axisX.WholeRange.SideMarginsValue =
      diagram.AxisY.WholeRange.SideMarginsValue = 0d;

    diagram.ScrollingOptions.UseMouse = true;
    diagram.ScrollingOptions.UseTouchDevice = true;
    diagram.ScrollingOptions.UseKeyboard = true;

    chart.EndInit();
  }

  /// <summary>
  /// The end is stored before the checks, so it is kept even when no diagram exists yet. On a
  /// numeric axis the date is first converted with toNumber.
  /// </summary>
  internal void SetRangeEnd(DateTime d) {
    selectedEnd = d;

    if (chart.Series.FirstOrDefault() is not Series tm)
      return;

    if (diagram is null)
      return;

    ScaleType s = tm.ActualArgumentScaleType;

    if (s == ScaleType.Numerical) {
      Double x = ToNumber(d);

      ZeroLineHelper.SetAxisValue(diagram, x);
    }
    else if (s == ScaleType.DateTime)
      ZeroLineHelper.SetAxisValue(diagram, d);
  }

  internal DateTime? GetSelectedStart() => selectedStart;

  internal DateTime? GetSelectedEnd() => selectedEnd;

  /// <summary>
  /// X-axis labels go to FormatAxisXLabel. Primary or secondary Y labels go to FormatAxisYLabel.
  /// Labels on other axes are left unchanged.
  /// </summary>
  private void OnCustomDrawAxisLabel(Object o, CustomDrawAxisLabelEventArgs e) {
    AxisLabelItemBase item = e.Item;

    if (item.Axis is SwiftPlotDiagramAxisX) {
      FormatAxisXLabel(item);

      return;
    }

    if (item.Axis is SwiftPlotDiagramAxisY || item.Axis is SwiftPlotDiagramSecondaryAxisY)
      FormatAxisYLabel(item);
  }

  /// <summary>
  /// On the group axis, the integer axis value selects a group description. Other Y axes get
  /// duration text only when their Tag is set.
  /// </summary>
  private void FormatAxisYLabel(AxisLabelItemBase item) {
    if (item.Axis.Name == groupManager.DefaultTitle) {
      item.Text = groupManager.GetGroupDescription((Int32)item.AxisValueInternal);

      return;
    }

    if (item.Axis.Tag != null)
      FormatDurationLabel(item);
  }

  /// <summary>
  /// Reads the axis value as a duration since DateTime.MinValue and picks the text by grid
  /// alignment. Ticks between major units are drawn with alpha 128: with Minute alignment, labels
  /// off whole hours; with Hour alignment, labels off whole days; otherwise, labels off whole
  /// minutes.
  /// </summary>
  private static void FormatDurationLabel(AxisLabelItemBase item) {
    TimeSpan span = (DateTime)item.AxisValue - DateTime.MinValue;
    DateTimeGridAlignment alignment = item.Axis.DateTimeScaleOptions.GridAlignment;

    if (alignment == DateTimeGridAlignment.Minute) {
      item.Text = String.Format(ResourceText.GetString(13878), (Int32)span.TotalHours, span.ToString(ResourceText.GetString(13887)));

      if (span.Minutes != 0)
        item.TextColor = Color.FromArgb(128, item.TextColor);

      return;
    }

    if (alignment == DateTimeGridAlignment.Hour) {
      item.Text = span.Days != 0
                    ? String.Format(ResourceText.GetString(13882), span.Days, span.ToString(ResourceText.GetString(13826)))
                    : String.Format(ResourceText.GetString(13878), (Int32)span.TotalHours, span.ToString(ResourceText.GetString(13887)));

      if (span.Hours != 0)
        item.TextColor = Color.FromArgb(128, item.TextColor);

      return;
    }

    item.Text = String.Format(ResourceText.GetString(13878), (Int32)span.TotalHours, span.ToString(ResourceText.GetString(13835)));

    if (span.Seconds != 0)
      item.TextColor = Color.FromArgb(128, item.TextColor);
  }

  private Boolean IsAnyManagerReady() => swiftPlotManager.IsDiagramReady() || groupManager.IsReady();

  /// <summary>
  /// Skips painting until a manager is ready. Series and groups are drawn before hover and click
  /// handling, which use the cursor in chart client coordinates and the label layout callbacks.
  /// </summary>
  private void OnCustomPaint(Object o, CustomPaintEventArgs p) {
    if (!IsAnyManagerReady())
      return;

    Graphics t = p.Graphics;

    t.CompositingQuality = CompositingQuality.HighSpeed;

    swiftPlotManager.DrawSeries(t);
    groupManager.RenderGroups(shell, t);

    Point cursor = chart.PointToClient(Control.MousePosition);

    groupManager.UpdateHover(t, cursor, LayoutGroupLabels);
    swiftPlotManager.ProcessPointClick(t, cursor, LayoutSeriesLabels);
  }

  /// <summary>
  /// The built-in crosshair header and elements are always hidden. A custom hint is shown only
  /// while the right button is held, unless Ctrl alone is pressed.
  /// </summary>
  private void OnCustomDrawCrosshair(object o, CustomDrawCrosshairEventArgs p) {
    foreach (CrosshairElementGroup x in p.CrosshairElementGroups) {
      x.HeaderElement.Visible = false;

      foreach (CrosshairElement d in x.CrosshairElements) {
        d.Visible = false;
      }
    }
    if (Control.MouseButtons != MouseButtons.Right || Control.ModifierKeys == Keys.Control)
      return;

    ShowPointHint((ChartControl)o);
  }

  /// <summary>
  /// Builds a tooltip at the cursor. The title is the argument as a date or number; then comes one
  /// line per series that has text, and then the group argument hint when the group manager has
  /// one. Outside the plot area the hint is hidden instead.
  /// </summary>
  private void ShowPointHint(ChartControl target) {
    if (target.Series.FirstOrDefault() is not Series ml)
      return;

    SwiftPlotDiagram tp = (SwiftPlotDiagram)target.Diagram;

    Point d = chart.PointToClient(Cursor.Position);
    DiagramCoordinates b = tp.PointToDiagram(d);

    if (b is null || b.IsEmpty) {
      chart.ToolTipController.HideHint();

      return;
    }

    using Graphics p = target.CreateGraphics();

    Font font = chart.ToolTipController.Appearance.Font;
    // The widest series label across both managers and 90% of a reference string's width are
    // passed on so the managers can align columns in the hint.
    Single bl = MeasureLabelWidth(p, font);
    SizeF f = p.MeasureString(ResourceText.GetString(13842), font);
    Single bn = f.Width * 0.9f;

    String bm = b.ArgumentScaleType == ScaleType.DateTime
                  ? FormatDateTitle(b)
                  : FormatNumericTitle(b, ml.Points);

    var ef = new StringBuilder();

    // Viewer parameters are looked up for the cursor's date; on a numeric axis the date comes from
    // toDate.
    SortedDictionary<String, Object> eg = ((IViewerProvider)shell.Viewer).GetParams(
      b.ArgumentScaleType == ScaleType.DateTime ? b.DateTimeArgument : toDate(b.NumericalArgument, PositionType.Start),
      false,
      null);

    // Series whose legend text equals a fixed resource string are group series and get group hint
    // text; all others are formatted by the swift-plot manager.
    foreach (Series series in chart.Series) {
      String tu = series.LegendText == ResourceText.GetString(13852)
                    ? groupManager.GetHintText(series, b, p, font, bl, bn)
                    : swiftPlotManager.FormatPointLabel(series, b, p, font, bl, bn, shell.GetFormatters(), eg);

      if (String.IsNullOrWhiteSpace(tu))
        continue;

      ef.AppendLine(tu);
    }

    if (groupManager.HasHint()) {
      String argument = b.ArgumentScaleType == ScaleType.DateTime
                          ? FormatArgumentHint(b.DateTimeArgument)
                          : FormatArgumentHint(b.NumericalArgument);

      ef.AppendLine();
      ef.AppendLine(argument);
    }

    chart.ToolTipController.ShowHint(ef.ToString(), bm, chart.PointToScreen(d));
  }

  private String FormatArgumentHint(ValueType d) {
    var l = new StringBuilder();
    l.AppendLine(groupManager.FormatHint(hintFormat));
    l.AppendLine(groupManager.FormatValueHint(d, valueFormat));
    return l.ToString();
  }

  private Single MeasureLabelWidth(Graphics g, Font font) =>
    Math.Max(swiftPlotManager.MeasureMaxLabelWidth(g, font), groupManager.MeasureMaxLabelWidth(g, font));

  private String FormatDateTitle(DiagramCoordinates coords) =>
    TimeZoneInfo.ConvertTimeFromUtc(coords.DateTimeArgument, DisplayTimeZone).ToString(dateFormat);

  /// <summary>
  /// The numeric argument is divided by 1000 and formatted with the invariant culture, followed by
  /// its mapped date in the display zone.
  /// </summary>
  private String FormatNumericTitle(DiagramCoordinates coords, SeriesPointCollection points) {
    String value = (coords.NumericalArgument / 1000d).ToString(ResourceText.GetString(13854), CultureInfo.InvariantCulture);
    DateTime date = ToDate(coords, points);
    return value + ResourceText.GetString(13851) + TimeZoneInfo.ConvertTimeFromUtc(date, DisplayTimeZone).ToString(dateFormat) + ResourceText.GetString(13924);
  }

  private DateTime ToDate(Double value, SeriesPointCollection points) => toDate(value, PositionType.Start);

  private DateTime ToDate(DiagramCoordinates coords, SeriesPointCollection points) => ToDate(coords.NumericalArgument, points);

  #region мышь

  /// <summary>
  /// A left-button drag resets caches and disables group hit testing until OnMouseUp turns it back
  /// on. Moving off the plot area hides the hint.
  /// </summary>
  private void OnMouseMove(Object o, MouseEventArgs e) {
    if (e.Button.HasFlag(MouseButtons.Left)) {
      ResetCaches();

      groupManager.HitTestDisabled = true;
    }

    if (!IsAnyManagerReady())
      return;

    if (diagram.PointToDiagram(e.Location).IsEmpty)
      chart.ToolTipController.HideHint();
  }

  /// <summary>
  /// Zooms about the cursor. A positive wheel delta zooms in, and Ctrl selects the fine factor.
  /// Points outside the plot area and axes of other scale types are ignored, and the visible range
  /// is refreshed only after a zoom.
  /// </summary>
  private void OnMouseWheel(Object o, MouseEventArgs d) {
    if (!IsAnyManagerReady())
      return;

    DiagramCoordinates t = diagram.PointToDiagram(d.Location);
    if (t.IsEmpty)
      return;

    Double factor = Control.ModifierKeys.HasFlag(Keys.Control) ? FineZoomFactor : ZoomFactor;

    if (t.ArgumentScaleType == ScaleType.DateTime) {
      this.ZoomDateTime(t, factor, d.Delta);
    }
    else if (t.ArgumentScaleType == ScaleType.Numerical) {
      this.ZoomNumeric(t, factor, d.Delta);
    }
    else
      return;

    RefreshVisibleRange();
  }

  /// <summary>
  /// A double-click with Ctrl alone sets the range end and reports it through changeCallback. A
  /// plain double-click places the marker and reports it through selectCallback. Both report
  /// PositionType.End. On a numeric axis, the date sent is toDate of the clicked position.
  /// </summary>
  private void OnMouseDoubleClick(Object o, MouseEventArgs e) {
    ChartControl x = chart;

    if (x is null)
      return;

    DiagramCoordinates bl = diagram.PointToDiagram(e.Location);

    if (bl is null || bl.IsEmpty)
      return;

    if (bl.ArgumentScaleType == ScaleType.DateTime) {
      // The range end is stored after the callback, so the callback runs before selectedEnd
      // changes.
      if (Control.ModifierKeys == Keys.Control) {
        SetRangeEnd(bl.DateTimeArgument);

        this.changeCallback(bl.DateTimeArgument, PositionType.End);

        selectedEnd = bl.DateTimeArgument;

        return;
      }

      DateTime t = TimeZoneInfo.ConvertTimeFromUtc(bl.DateTimeArgument, DisplayTimeZone);

      ChartLineHelper.SetConstantLine(diagram, bl.DateTimeArgument, t.ToString(dateFormat), LabelFont);

      this.selectCallback(bl.DateTimeArgument, PositionType.End);

      selectedStart = bl.DateTimeArgument;
    }
    else if (bl.ArgumentScaleType == ScaleType.Numerical) {
      if (chart.Series.FirstOrDefault() is not Series series)
        return;

      DateTime bw = ToDate(bl, series.Points);

      if (Control.ModifierKeys == Keys.Control) {
        ZeroLineHelper.SetAxisValue(diagram, bl.NumericalArgument);
        this.changeCallback(bw, PositionType.End);
        selectedEnd = bw;

        return;
      }

      DateTime t = TimeZoneInfo.ConvertTimeFromUtc(bw, DisplayTimeZone);

      ChartLineHelper.SetConstantLine(diagram, bl.NumericalArgument, t.ToString(dateFormat), LabelFont);

      this.selectCallback(bw, PositionType.End);

      selectedStart = bw;
    }
  }

  /// <summary>
  /// Keyboard-style zoom at the current mouse position with the coarse factor; the sign of d
  /// chooses zooming in or out, as with the wheel delta.
  /// </summary>
  private void ZoomAtCursor(Int32 d) {
    if (!IsAnyManagerReady())
      return;

    Point e = chart.PointToClient(Cursor.Position);
    DiagramCoordinates x = diagram.PointToDiagram(e);

    if (x.IsEmpty)
      return;

    if (x.ArgumentScaleType == ScaleType.DateTime)
      this.ZoomDateTime(x, ZoomFactor, d);
    else if (x.ArgumentScaleType == ScaleType.Numerical) {
      ZoomNumeric(x, ZoomFactor, d);
    }
    else return;

    RefreshVisibleRange();
  }

  /// <summary>
  /// The right button without Ctrl alone shows the point hint at once, without waiting for a
  /// crosshair redraw.
  /// </summary>
  private void OnMouseDown(Object o, MouseEventArgs e) {
    if (e.Button != MouseButtons.Right)
      return;

    if (Control.ModifierKeys == Keys.Control)
      return;

    ShowPointHint((ChartControl)o);
  }

  /// <summary>
  /// Releasing the left button ends a drag and re-enables group hit testing. Releasing the right
  /// button hides the hint.
  /// </summary>
  private void OnMouseUp(Object o, MouseEventArgs e) {
    if (e.Button.HasFlag(MouseButtons.Left)) {
      groupManager.HitTestDisabled = false;
      return;
    }

    if (e.Button.HasFlag(MouseButtons.Right))
      chart.ToolTipController.HideHint();
  }

  #endregion

  private void OnClientSizeChanged(Object o, EventArgs p) {
    ResetCaches();
  }

  private void OnMarginChanged(Object o, EventArgs p) {
    ResetCaches();
  }

  private void OnClientSizeChangedLayout(Object o, EventArgs p) {
    UpdateLayout();
  }

  private void OnMarginChangedLayout(Object o, EventArgs p) {
    UpdateLayout();
  }

  /// <summary>
  /// Scrolling only refreshes the visible range; the grid step keeps its value because the span is
  /// unchanged.
  /// </summary>
  private void OnScroll(Object o, ChartScrollEventArgs e) {
    RefreshVisibleRange();
  }

  private void OnEnabledChanged(Object o, EventArgs p) {
    UpdateLayout();
  }

  /// <summary>
  /// Both label layout callbacks forward to the swift-plot manager with the shell's formatters and
  /// the toDate mapping.
  /// </summary>
  private RectangleF LayoutGroupLabels(Graphics a, Int32 dz, ScaleType dy, DateTime dx, Double dw, Int32 df, Int32 dg, RectangleF dh, Boolean di) =>
    swiftPlotManager.LayoutLabels(a, dz, dy, dx, dw, df, dg, dh, di, shell.GetFormatters(), shell, toDate);

  private RectangleF LayoutSeriesLabels(Graphics a, Int32 dz, ScaleType dy, DateTime dx, Double dw, Int32 df, Int32 dg, RectangleF dh, Boolean di) =>
    swiftPlotManager.LayoutLabels(a, dz, dy, dx, dw, df, dg, dh, di, shell.GetFormatters(), shell, toDate);

  /// <summary>
  /// One row of NumericGridSteps. GridValue is the lower bound of axis units per 175 pixels at
  /// which the row applies, and GridOffset is used as the minor tick count.
  /// </summary>
  public struct NumericGridStep {
    public Double GridValue;
    public NumericGridAlignment GridAlignment;
    public Double GridSpacing;
    public Int32 GridOffset;

    public NumericGridStep(Double gridValue, NumericGridAlignment gridAlignment, Double gridSpacing, Int32 gridOffset) {
      GridValue = gridValue;
      GridAlignment = gridAlignment;
      GridSpacing = gridSpacing;
      GridOffset = gridOffset;
    }
  }

  /// <summary>
  /// Adapts the owner's three-argument callbacks to the two-argument form used here, always passing
  /// -1 as the first argument. Both delegates must be set before a double-click, because Invoke is
  /// called without a null check.
  /// </summary>
  private sealed class CallbackForwarder {
    public Action<Int32, DateTime, PositionType> SelectCallback;
    public Action<Int32, DateTime, PositionType> ChangeCallback;

    internal void ForwardSelect(DateTime kf, PositionType ug) {
      this.SelectCallback.Invoke(-1, kf, ug);
    }

    internal void ForwardChange(DateTime kf, PositionType ug) {
      this.ChangeCallback.Invoke(-1, kf, ug);
    }
  }

  public partial struct DateTimeGridStep {
    /// <summary>
    /// Lower bound, in seconds per 120 pixels, at which this row is chosen.
    /// </summary>
    public Double GridValue;
    public DateTimeGridAlignment GridAlignment;
    public Double GridSpacing;
    public Int32 MinorCount;

    public DateTimeGridStep(Double gridValue, DateTimeGridAlignment gridAlignment, Double gridSpacing, Int32 minorCount) {
      GridValue = gridValue;
      GridAlignment = gridAlignment;
      GridSpacing = gridSpacing;
      MinorCount = minorCount;
    }
  }
}
