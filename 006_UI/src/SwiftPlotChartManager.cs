/*
 * Builds DevExpress swift-plot series from parameter arrays and then keeps the diagram's panes, Y
 * axes, colours, stripes, hover tooltips and segment regions in step with the graphs collected in
 * Graphs. BuildSeries converts each graph's ordinate into doubles or DateTimes, shapes the points
 * by chart kind, records a DataSeries in Graphs and returns a new Series; the host then looks live
 * series up again by name through GetChartSeries. SetDiagram must run first, because the pane,
 * axis and drawing methods dereference the stored diagram and default pane without checking them.
 * Axis methods tag time axes with Tag = 1, and ApplyAxisRange and LayoutLabels branch on that tag.
 * DrawSeries caches one RegionBuilder per graph in Regions, and ProcessPointClick reuses that
 * cache until ClearRegions empties it.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.UI.ModuleProviders;

using DevExpress.XtraCharts;
using DevExpress.Utils;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using FillMode = DevExpress.XtraCharts.FillMode;
using System.Linq;
using System.Text;


internal partial class SwiftPlotChartManager : ChartHostBase
{
    /// <summary>
    /// Диапазон значений времени допустимый к отображению
    /// </summary>
    private static readonly TimeSpan DateRange = DateTime.MaxValue - DateTime.MinValue;
    /// <summary>
    /// Resolves a graph name to the chart's live Series. Colouring, pane assignment, axis binding
    /// and the hover labels all fetch series through it, and each of them skips a graph when it
    /// returns null.
    /// </summary>
    private readonly Func<string, Series> GetChartSeries;
    /// <summary>
    /// Both this pane and _diagram are assigned once by SetDiagram and never reset, so every later
    /// diagram passed to SetDiagram is ignored.
    /// </summary>
    private XYDiagramPaneBase _defaultPane;
    private SwiftPlotDiagram _diagram;
    /// <summary>
    /// These option flags are only stored by the setters below. They take effect at the next call
    /// that reads them: labels and markers in DrawSeries, description names in BuildAxisTitle,
    /// colour mixing in ApplySeriesColors, and zero-based ranges in ApplyAxisRange.
    /// </summary>
    private bool _showLabels;
    private bool _showMarkers;
    private bool _useDescriptionNames;
    private bool _mixColors;
    private bool _zeroBased;
    /// <summary>
    /// Until SetTimeZone supplies a zone, LayoutLabels returns an empty rectangle and draws
    /// nothing.
    /// </summary>
    private TimeZoneInfo _zone;

    /// <summary>
    /// Шрифт для отрисовки торкера при наведении курсора
    /// </summary>
    private static readonly Font LocationDrawerTextFont = new Font(ResourceText.GetString(14284), 7f, FontStyle.Regular, GraphicsUnit.Point);
    /// <summary>
    /// PointRadius is half of PointSize, so the 8-pixel disc that LayoutLabels draws at (px - 4, y
    /// - 4) is centred on the cursor column and the point's height.
    /// </summary>
    private const int PointRadius = 4;
    private const int PointSize = 8;
    private const int PieStartAngle = 0;
    private const int LineOffset = 4;
    /// <summary>
    /// Tooltip spacing in pixels. TipDistance plus TipMargin sets the horizontal gap to the right
    /// of the cursor and the vertical lift above the anchor. TipMargin is also the text inset and
    /// the smallest allowed top. TipPadding is added to the measured text width and height to give
    /// the box size.
    /// </summary>
    private const int TipDistance = 20;
    private const int TipMargin = 3;
    private const int TipPadding = 6;
    /// <summary>
    /// The arrow cap sits at the line's end point, and the tooltip code always draws from the box
    /// corner to the data point, so the arrowhead lands on the point.
    /// </summary>
    private static readonly Pen locatorTipMainPen = new Pen(Color.Gray) { EndCap = LineCap.ArrowAnchor, DashStyle = DashStyle.Dot };
    private static readonly Brush LocationDrawerTextBrush = Brushes.SeaShell;
    private static readonly Pen LocationDrawerTextPen = Pens.Gray;
    private static readonly Brush LocationDrawerForeBrush = Brushes.Black;

    private DevExpress.XtraCharts.XYDiagramPaneBase DefaultPane
    {
        get => _defaultPane;
        set => _defaultPane = value;
    }
    /// <summary>
    /// Only panes created by GetOrCreatePane go in this list and only they are removed by
    /// ClearExtraPanes. The list order also decides which pane shows the X axis in
    /// UpdateAxisXPanes. secondaryAxesY plays the same role for axes made by
    /// GetOrCreateSecondaryAxis.
    /// </summary>
    private readonly List<XYDiagramPaneBase> contolPanes = new();
    private readonly List<SwiftPlotDiagramSecondaryAxisY> secondaryAxesY = new();
    /// <summary>
    /// Коллекция графиков
    /// </summary>
    private readonly HashSet<DataSeries> Graphs = new();
    /// <summary>
    /// Области отрисовки участков графиков
    /// </summary>
    private readonly Dictionary<DataSeries, RegionBuilder> Regions = new();

    /// <summary>
    /// The manager owns no series. It reaches the chart's series only through this lookup delegate,
    /// which may return null for names it does not know.
    /// </summary>
    internal SwiftPlotChartManager(Func<string, Series> getChartSeries)
    {
        GetChartSeries = getChartSeries;
    }


    /// <summary>
    /// Установить выбранный часовой пояс
    /// </summary>
    /// <param name="zone">Выбранный часовой пояс к отображению</param>
    public void SetTimeZone(TimeZoneInfo zone) => _zone = zone;
    /// <summary>
    /// Setting a flag does not redraw anything; the new value is seen only by the next refresh or
    /// paint that reads it.
    /// </summary>
    public void SetShowLabels(bool status) => _showLabels = status;
    public void SetShowMarkers(bool status) => _showMarkers = status;
    public void SetUseDescriptionNames(bool status) => _useDescriptionNames = status;
    public void SetMixColors(bool status) => _mixColors = status;
    public void SetZeroBased(bool status) => _zeroBased = status;

    /// <summary>
    /// Очищает области отрисовки участков
    /// </summary>
    public void ClearRegions()
    {
        // Cached builders keep the axis and pane they were created with. Clearing forces
        // DrawSeries to rebuild them against the current layout, and ProcessPointClick sees no
        // regions until DrawSeries has run again.
        Regions.Clear();
    }
    public bool IsDiagramReady()
    {
        // True only once at least one graph is stored and SetDiagram has supplied both the diagram
        // and its default pane.
        return Graphs.Any() && DefaultPane != null && _diagram != null;
    }
    private DataSeries GetGraphDataByGraph(string GraphName)
    {
        // Uses an ordinal, case-sensitive match on Info.name and returns the first hit in set
        // enumeration order, or null when no graph has that name.
        return Graphs.FirstOrDefault(g => g.Info.name.Equals(GraphName));
    }

    /// <summary>
    /// Удаляет заданный график из коллекции
    /// </summary>
    /// <param name="GraphName">Имя графика</param>
    public void RemoveSeriesItem(string GraphName)
    {
        // An unknown name is a no-op. Only the Graphs entry is removed; any cached RegionBuilder
        // for that graph stays in Regions until ClearRegions is called.
        var existingGraph = GetGraphDataByGraph(GraphName);
        if (existingGraph == null) return;
        Graphs.Remove(existingGraph);
    }
    /// <summary>
    /// Добавляет данные в коллекцию графиков
    /// </summary>
    /// <param name="info">Описание графика</param>
    /// <param name="display">Массивы данных графика</param>
    public Series BuildSeries(DevPrmChartInfo info, GraphArrays display)
    {
        // The graph is added to Graphs before its points are built, so it takes part in later axis
        // and pane refreshes even though this method only returns the series for the caller to
        // place on the chart.
        DataSeries gd = null;
        DevExpress.XtraCharts.SeriesPoint[] points;
        var scale = DevExpress.XtraCharts.ScaleType.Numerical;

        // TimeSpan ordinates become DateTimes offset from DateTime.MinValue and the series gets a
        // DateTime value scale. Every other ordinate type becomes doubles on a numerical scale.
        if (display.ordinate is TimeSpan[])
        {
            // Интерпретируем временной промежуток как унифицированное время
            DateTime[] ordinate = ToConvertTimeToDatetime(display.ordinate);
            gd = new(info, display, ordinate);
            _ = Graphs.Add(gd);
            // The abscissa array is cast according to the kind DataSeries reports. If the array's
            // real element type differs, the cast throws InvalidCastException.
            if (gd.Abscissa == AbscissType.date)
                points = ConvertToPoints((DateTime[])display.absciss, ordinate, DateTime.MinValue, info.chartType);
            else
                points = ConvertToPoints((double[])display.absciss, ordinate, double.MinValue, info.chartType);
            scale = DevExpress.XtraCharts.ScaleType.DateTime;
        }
        else
        {
            // Numbers, flags and identifiers all reach the chart as doubles here;
            // ToConvertTimeToDouble decides how each element type maps to a value.
            var ordinate = ToConvertTimeToDouble(display.ordinate);
            gd = new(info, display, ordinate);
            _ = Graphs.Add(gd);
            if (gd.Abscissa == AbscissType.date)
                points = ConvertToPoints((DateTime[])display.absciss, ordinate, DateTime.MinValue, info.chartType);
            else
                points = ConvertToPoints((double[])display.absciss, ordinate, double.MinValue, info.chartType);
        }

        // A thickness of zero or less falls back to a 1-pixel line.
        int lineThickness = info.lineThickness > 0 ? info.lineThickness : 1;
        // Antialiasing is switched on only for the two displacement kinds; the stepped kinds draw
        // only horizontal and vertical segments.
        var s = CreateSeries(info.name, points, scale, lineThickness,
            info.chartType == ChartType.Displacement || info.chartType == ChartType.Diplacement2);
        return s;
    }
    private static double[] ToConvertTimeToDouble(Array array)
    {
        // An empty input returns an empty array at once. TimeSpans become total seconds, for
        // example 90 seconds gives 90.0. Booleans become 1 or 0, and Guid and Quadro<Guid>
        // elements become 0 when empty and 1 otherwise.
        double[] result = new double[array.Length];
        if (array.Length == 0) return result;
        if (array is TimeSpan[] list1)
        {
            for (int i = 0; i < list1.Length; i++)
            {
                result[i] = list1[i].TotalSeconds;
            }
        }
        else if (array is bool[] list2)
        {
            for (int i = 0; i < list2.Length; i++)
            {
                result[i] = list2[i] ? 1.0 : 0.0;
            }
        }
        else if (array is Guid[] list3)
        {
            for (int i = 0; i < list3.Length; i++)
            {
                result[i] = (list3[i] == Guid.Empty) ? 0d : 1d;
            }
        }
        else if (array is Quadro<Guid>[] list4)
        {
            for (int i = 0; i < list4.Length; i++)
            {
                result[i] = (list4[i].IsEmpty) ? 0d : 1d;
            }
        }
        else
        {
            try
            {
                // Any other array is copied element by element through Array.CopyTo. That works
                // for numeric types that widen to double, such as int[], and throws for element
                // types that cannot be converted.
                array.CopyTo(result, 0);
            }
            catch (InvalidCastException)
            {
                throw;
            }
        }
        return result;
    }
    private static DateTime[] ToConvertTimeToDatetime(Array array)
    {
        // Offsets each TimeSpan from DateTime.MinValue so that durations can be plotted on a
        // DateTime value scale.
        DateTime[] result = new DateTime[array.Length];
        if (array.Length == 0) return result;
        if (array is TimeSpan[] list1)
        {
            for (int i = 0; i < list1.Length; i++)
            {
                // DateRange is DateTime.MaxValue minus DateTime.MinValue, so any span below it can
                // be added to MinValue without overflow. Spans at or above it map to MaxValue and
                // negative spans clamp to MinValue; for example, 90 minutes becomes MinValue plus
                // 90 minutes.
                result[i] = (list1[i] < DateRange)
                    ? (list1[i] >= TimeSpan.Zero) ? DateTime.MinValue.Add(list1[i]) : DateTime.MinValue
                    : DateTime.MaxValue;
            }
        }
        else
        {
            try
            {
                array.CopyTo(result, 0);
            }
            catch (InvalidCastException)
            {
                throw;
            }
        }
        return result;
    }
    /// <summary>
    /// Построение отбражаемой серии
    /// </summary>
    /// <param name="name">Имя серии</param>
    /// <param name="points">Коллекция точек</param>
    /// <param name="scale">вид ординатной шкалы</param>
    /// <param name="width">Толщина линии</param>
    /// <param name="aliasing">Сглаживание линии</param>
    /// <returns>Отображаемая серия</returns>
    private static Series CreateSeries(string name, SeriesPoint[] points, ScaleType scale, int width, bool aliasing)
    {
        // Builds a swift-plot series with the chosen value scale and adds all points at once. The
        // view cast holds because the series is created with ViewType.SwiftPlot.
        var s = new Series(name, ViewType.SwiftPlot) { ValueScaleType = scale };
        s.Points.AddRange(points);
        var view = (SwiftPlotSeriesView)s.View;
        view.Antialiasing = aliasing;
        view.LineStyle.Thickness = width;
        return s;
    }
    /// <summary>
    /// Переконвертирование исходной коллекции в коллекцию точек серии по типу графика
    /// </summary>
    /// <typeparam name="T0">Тип данных исходной абсциссы</typeparam>
    /// <typeparam name="T1">Тип данных исходной ординаты</typeparam>
    /// <param name="absciss">исходная абцисса</param>
    /// <param name="ordinate">исходная ордината</param>
    /// <param name="error">Значение ошибки</param>
    /// <param name="chartType">Тип серии данных</param>
    /// <returns>Выборка точек серии</returns>
    private static SeriesPoint[] ConvertToPoints<T0, T1>(T0[] absciss, T1[] ordinate, T0 error, ChartType chartType) => chartType switch
    {
        ChartType.Displacement or ChartType.Diplacement2 => ConvertToDisplacementPoints(absciss, ordinate, error),
        ChartType.From0 => ConvertToInitialPoints(absciss, ordinate, error),
        ChartType.FromN => ConvertToRspFinalPoints(absciss, ordinate, error),
        _ => new SeriesPoint[0],
    };
    /// <summary>
    /// Переконвертирование исходной коллекции в коллекцию точек серии
    /// </summary>
    /// <typeparam name="T0">Тип данных исходной абсциссы</typeparam>
    /// <typeparam name="T1">Тип данных исходной ординаты</typeparam>
    /// <param name="absciss">исходная абцисса</param>
    /// <param name="ordinate">исходная ордината</param>
    /// <param name="error">Значение ошибки</param>
    /// <returns>Выборка точек серии</returns>
    private static SeriesPoint[] ConvertToDisplacementPoints<T0, T1>(T0[] absciss, T1[] ordinate, T0 error)
    {
        // Produces one point per sample, so the output length always equals the abscissa length.
        var points = new SeriesPoint[absciss.Length];
        for (int i = 0; i < absciss.Length; i++)
        {
            // A sample whose abscissa equals the error marker becomes a point with an argument
            // only, taken from the previous abscissa (or index 0 when i is 0), which leaves a gap
            // in the line instead of a value.
            points[i] = EqualityComparer<T0>.Default.Equals(absciss[i], error)
                ? new SeriesPoint(absciss[Math.Max(i - 1, 0)])
                : new SeriesPoint(absciss[i], ordinate[i]);
        }
        return points;
    }
    /// <summary>
    /// Переконвертирование исходной коллекции в ступенчатую коллекцию точек с отсчетом от первой точки
    /// </summary>
    /// <typeparam name="T0">Тип данных исходной абсциссы</typeparam>
    /// <typeparam name="T1">Тип данных исходной ординаты</typeparam>
    /// <param name="absciss">исходная абцисса</param>
    /// <param name="ordinate">исходная ордината</param>
    /// <param name="error">Значение ошибки</param>
    /// <returns>Выборка точек серии</returns>
    private static SeriesPoint[] ConvertToInitialPoints<T0, T1>(T0[] absciss, T1[] ordinate, T0 error)
    {
        // Each value is held until the next valid abscissa. For absciss [0,1,2] and ordinate
        // [5,7,9] the output is (0,5),(1,5),(1,7),(2,7),(2,9), a staircase rising at each new x.
        int last = 0;

        if (absciss.Length == 0) return new SeriesPoint[0];
        if (absciss.Length < 2)
        {
            return new[]
            {
                new SeriesPoint(absciss[last], ordinate[last]),
            };
        }
        // The first sample takes one slot and every later sample takes two, so n samples need 1 +
        // 2(n - 1) points; for n = 3 that is 5.
        var points = new SeriesPoint[1 + (absciss.Length - 1) * 2];
        int k = 0;
        points[k++] = new SeriesPoint(absciss[last], ordinate[last]);
        for (int i = last + 1; i < absciss.Length; i++)
        {
            if (EqualityComparer<T0>.Default.Equals(absciss[i], error))
            {
                // An error abscissa writes two argument-only points at the last valid x and does
                // not advance last. The next valid sample therefore steps from the value held
                // before the error; with the middle x above marked as an error the result is
                // (0,5), gap, gap, (2,5), (2,9).
                points[k++] = new SeriesPoint(absciss[last]);
                points[k++] = new SeriesPoint(absciss[last]);
            }
            else
            {
                points[k++] = new SeriesPoint(absciss[i], ordinate[last]);
                points[k++] = new SeriesPoint(absciss[i], ordinate[i]);
                last = i;
            }
        }
        return points;
    }
    /// <summary>
    /// Переконвертирование исходной коллекции в ступенчатую коллекцию точек с отсчетом от конечной точки
    /// </summary>
    /// <typeparam name="T0">Тип данных исходной абсциссы</typeparam>
    /// <typeparam name="T1">Тип данных исходной ординаты</typeparam>
    /// <param name="absciss">исходная абцисса</param>
    /// <param name="ordinate">исходная ордината</param>
    /// <param name="error">Значение ошибки</param>
    /// <returns>Выборка точек серии</returns>
    private static SeriesPoint[] ConvertToRspFinalPoints<T0, T1>(T0[] absciss, T1[] ordinate, T0 error)
    {
        // This is the mirror of the forward staircase: each value covers the interval that ends at
        // its own x. The array is filled from the end, with last starting at the final index.
        int last = absciss.Length - 1;

        if (absciss.Length == 0) return new SeriesPoint[0];
        if (absciss.Length < 2)
        {
            return new[]
            {
                new SeriesPoint(absciss[last], ordinate[last]),
            };
        }
        var points = new SeriesPoint[1 + (absciss.Length - 1) * 2];
        // k starts one past the end and is pre-decremented, so every slot from the last down to
        // index 0 is written exactly once.
        int k = points.Length;
        points[--k] = new SeriesPoint(absciss[last], ordinate[last]);
        // For absciss [0,1,2] and ordinate [5,7,9] the result is (0,5),(0,7),(1,7),(1,9),(2,9), so
        // the value 9 spans from x = 1 to x = 2.
        for (int i = last - 1; i >= 0; i--)
        {
            if (EqualityComparer<T0>.Default.Equals(absciss[i], error))
            {
                points[--k] = new SeriesPoint(absciss[last]);
                points[--k] = new SeriesPoint(absciss[last]);
            }
            else
            {
                points[--k] = new SeriesPoint(absciss[i], ordinate[last]);
                points[--k] = new SeriesPoint(absciss[i], ordinate[i]);
                last = i;
            }
        }
        return points;
    }

    /// <summary>
    /// Изменяет цвета серий и их осей ординат.
    /// </summary>
    /// <param name="scheme">Цветовая схема</param>
    /// <param name="defulatColor">Цвет серии по умолчанию</param>
    internal void ApplySeriesColors(ChartColorScheme scheme, Color defulatColor)
    {
        // Walks Graphs in reverse enumeration order and skips graphs whose series the lookup does
        // not find.
        foreach (var s in Graphs.Reverse())
        {
            var chartSeries = GetChartSeries(s.Info.name);
            if (chartSeries == null) continue;

            // A stored colour of 0 means no colour was set, and the caller's default is used
            // instead. Any other value is read as a packed ARGB integer.
            Color color = s.Info.graphColor == 0
                            ? defulatColor
                            : Color.FromArgb(s.Info.graphColor);

            // With mixing on, the colour for the series and its axis is blended with the scheme's
            // text colour, while the colour stored on the graph is blended with the scheme's
            // original text colour, both at MixRatio. With mixing off, both are the raw graph
            // colour.
            Color aliasingColor = _mixColors
                ? ColorExtenders.mixedColor(scheme.TextColor, color, scheme.MixRatio)
                : color;
            Color lineColor = _mixColors
                ? ColorExtenders.mixedColor(scheme.OriginalTextColor, color, scheme.MixRatio)
                : color;
            s.SetLineColor(lineColor);

            // The series colour is copied onto the series' own Y axis line, labels and title, so
            // each axis takes the colour of whichever graph is assigned to it last.
            if (chartSeries.View is SwiftPlotSeriesView view)
            {
                view.Color = aliasingColor;
                view.AxisY.Color = aliasingColor;
                view.AxisY.Label.TextColor = aliasingColor;
                view.AxisY.Title.TextColor = aliasingColor;
            }
        }
    }

    /// <summary>
    /// Очищает коллекцию графиков
    /// </summary>
    public void ClearChartItems()
    {
        // Removes the graph records only. Panes, secondary axes, strips and cached regions stay
        // until their own Clear methods are called.
        Graphs.Clear();
    }
    internal bool HasVisiblePanes()
    {
        // Needs SetDiagram to have run, since DefaultPane is dereferenced directly.
        return DefaultPane.Visible || contolPanes.Any(x => x.Visible);
    }
    internal void ClearSecondaryAxes()
    {
        // Removes only the axes this manager created, leaving any other secondary axes on the
        // diagram untouched.
        foreach (var axis in secondaryAxesY)
        {
            _diagram.SecondaryAxesY.Remove(axis);
        }
        secondaryAxesY.Clear();
    }
    internal void ClearExtraPanes()
    {
        // Every pane in the list was created as an XYDiagramPane by GetOrCreatePane, so this cast
        // holds.
        foreach (var pane in contolPanes)
        {
            _diagram.Panes.Remove((XYDiagramPane)pane);
        }
        contolPanes.Clear();
    }
    public void SetDiagram(SwiftPlotDiagram diagram)
    {
        // The first non-null diagram wins, and later calls only fill in DefaultPane if it is still
        // null.
        if (_diagram == null) _diagram = diagram;
        if (DefaultPane != null) return;
        DefaultPane = diagram.DefaultPane;
    }
    /// <summary>
    /// Обновляет основную ось ординат
    /// </summary>
    /// <param name="size">Размер области построения</param>
    internal void RefreshAxisY(int size)
    {
        // The primary axis serves graphs without a caption, since captioned graphs get secondary
        // axes. With no such graphs the axis and its grid lines are hidden and no range is set.
        var axis = _diagram.AxisY;
        var graphs = Graphs.Where(x => !x.HasCaption).ToArray();
        if (!graphs.Any())
        {
            axis.GridLines.Visible = false;
            axis.Visibility = DefaultBoolean.False;
            return;
        }
        axis.GridLines.Visible = true;
        axis.Visibility = DefaultBoolean.True;
        var infos = graphs.Select(x => x.Info).ToArray();
        // The title comes from the first uncaptioned graph only, even when several graphs share
        // the axis.
        string title = BuildAxisTitle(infos.FirstOrDefault());
        axis.Name = title;
        axis.Title.Text = title;
        axis.Title.Visibility = DefaultBoolean.True;
        // Tag = 1 marks an axis whose graphs are all time-valued. ApplyAxisRange and LayoutLabels
        // take their DateTime paths only when this tag is set.
        if (graphs.All(x => x.IsTimeAxis))
            axis.Tag = 1;
        else
            axis.Tag = null;
        ApplyAxisRange(axis, graphs, _zeroBased, size);
    }
    private string BuildAxisTitle(DevPrmChartInfo info)
    {
        // With description names on and a non-blank group, the title is the group, a resource
        // separator and the description; otherwise it is the description alone. A resource
        // separator and the unit are appended when a unit exists, and a null info gives an empty
        // title.
        if (info == null) return string.Empty;
        string title = _useDescriptionNames && !string.IsNullOrWhiteSpace(info.group)
            ? info.group + ResourceText.GetString(13890) + info.description
            : info.description;
        if (!string.IsNullOrWhiteSpace(info.unit))
            title = title + ResourceText.GetString(13903) + info.unit;
        return title;
    }
    private static void ApplyAxisRange(AxisBase axis, DataSeries[] graphs, bool zeroBased, int size)
    {
        // The numeric branch keeps only graphs that are not time-valued. With none left the range
        // is 0 to 0, and reversed extremes are swapped before use.
        if (axis.Tag == null)
        {
            graphs = graphs.Where(x => !x.IsTimeAxis).ToArray();
            double min = graphs.Any() ? graphs.Select(x => x.GetClampedMin(zeroBased)).Min() : 0d;
            double max = graphs.Any() ? graphs.Select(x => x.GetMaxValue()).Max() : 0d;
            if (max < min)
            {
                double swap = min;
                min = max;
                max = swap;
            }
            double range = max - min;
            axis.WholeRange.AlwaysShowZeroLevel = true;
            axis.WholeRange.SetMinMaxValues(min, max);
            // Leaves a side margin of 1% of the value span; for example, a span of 50 gives a 0.5
            // margin.
            axis.WholeRange.SideMarginsValue = range * 0.01;
            if (size <= 0) return;

            // Turns the span into a value per 100 pixels, for example a range of 50 over 500
            // pixels gives 10. The binary search below then finds the last entry whose GridValue
            // is at most that step, or index 0 when every entry is larger. It relies on
            // NumericGridSteps being sorted by GridValue in ascending order.
            double step = 100d * range / size;
            int low = 0;
            int high = ChartDiagramController.NumericGridSteps.Length - 1;
            while (low < high)
            {
                // Rounding the midpoint up keeps low = middle moving forward, so the loop cannot
                // stall when high is low + 1.
                int middle = (low + high + 1) >> 1;
                if (step < ChartDiagramController.NumericGridSteps[middle].GridValue)
                    high = middle - 1;
                else
                    low = middle;
            }
            var gridStep = ChartDiagramController.NumericGridSteps[low];
            var options = axis.NumericScaleOptions;
            options.GridAlignment = gridStep.GridAlignment;
            options.GridSpacing = gridStep.GridSpacing;
            options.GridOffset = 0d;
            axis.MinorCount = gridStep.GridOffset;
            return;
        }

        // The time branch keeps only time-valued graphs. When none are left, both ends fall to
        // DateTime.MinValue, giving a zero span.
        graphs = graphs.Where(x => x.IsTimeAxis).ToArray();
        DateTime minDate = graphs.Any() ? graphs.Select(x => x.GetMinTime()).Min() : DateTime.MinValue;
        DateTime maxDate = graphs.Any() ? graphs.Select(x => x.GetMaxTime()).Max() : DateTime.MinValue;
        if (maxDate < minDate)
        {
            DateTime swap = minDate;
            minDate = maxDate;
            maxDate = swap;
        }
        TimeSpan span = maxDate - minDate;
        axis.WholeRange.AlwaysShowZeroLevel = true;
        axis.WholeRange.SetMinMaxValues(minDate, maxDate);
        if (size <= 0) return;

        // Uses span seconds per 60 pixels, for example 3600 seconds over 600 pixels gives 360. The
        // same upper-biased search picks the grid step, assuming DateTimeGridSteps is sorted by
        // GridValue.
        double timeStep = 60d * span.TotalSeconds / size;
        int first = 0;
        int last = ChartDiagramController.DateTimeGridSteps.Length - 1;
        while (first < last)
        {
            int middle = (first + last + 1) >> 1;
            if (timeStep < ChartDiagramController.DateTimeGridSteps[middle].GridValue)
                last = middle - 1;
            else
                first = middle;
        }
        var timeGridStep = ChartDiagramController.DateTimeGridSteps[first];
        var timeOptions = axis.DateTimeScaleOptions;
        timeOptions.GridAlignment = timeGridStep.GridAlignment;
        timeOptions.GridSpacing = timeGridStep.GridSpacing;
        timeOptions.GridOffset = 0d;
        axis.MinorCount = timeGridStep.MinorCount;
    }
    /// <summary>
    /// Обновляет видимость панелей
    /// </summary>
    internal void UpdatePaneVisibility()
    {
        // The default pane is visible only while some graph has no prefix, and each named pane
        // only while some graph's prefix matches its name. Panes with no matching graph are hidden
        // rather than removed.
        DefaultPane.Visible = Graphs.Any(x => !x.HasPrefix);
        foreach (XYDiagramPaneBase pane in _diagram.Panes)
        {
            pane.Visible = Graphs.Any(x => pane.Name == x.Prefix);
        }
    }
    /// <summary>
    /// Распределяет серии по панелям
    /// </summary>
    internal void AssignSeriesToPanes()
    {
        // Each prefixed graph's series is moved to the pane named by its prefix, and that pane is
        // created on first use. The X axis is then hidden on it; UpdateAxisXPanes decides later
        // which pane finally shows it.
        foreach (var group in Graphs.Where(x => x.HasPrefix))
        {
            var pane = GetOrCreatePane(group.Prefix);
            var chartSeries = GetChartSeries(group.Info.name);
            if (chartSeries != null)
                ((SwiftPlotSeriesView)chartSeries.View).Pane = pane;
            SetAxisVisibility(pane, _diagram.AxisX, false);
        }
    }
    private XYDiagramPane GetOrCreatePane(string name)
    {
        // An existing pane with that name is reused, so graphs with the same prefix share one pane
        // and the list never holds two panes with the same name.
        var pane = _diagram.Panes.GetPaneByName(name);
        if (pane != null) return pane;
        pane = new XYDiagramPane(name);
        contolPanes.Add(pane);
        // The new pane goes before the last pane in the diagram's collection, or at index 0 when
        // the collection is empty.
        _diagram.Panes.Insert(Math.Max(_diagram.Panes.Count - 1, 0), pane);
        return pane;
    }
    private static Axis2D GetSeriesAxis(SwiftPlotDiagram diagram, DataSeries group)
    {
        // Uncaptioned graphs use the primary axis. Captioned ones use the Y axis named by
        // DisplayName, which can be null if UpdateSecondaryAxes has not created it yet.
        if (!group.HasCaption) return diagram.AxisY;
        return diagram.FindAxisYByName(group.DisplayName);
    }
    private static XYDiagramPaneBase GetSeriesPane(SwiftPlotDiagram diagram, DataSeries group)
    {
        // Returns the default pane for graphs without a prefix; otherwise the pane found by
        // prefix, which may be null.
        if (!group.HasPrefix) return diagram.DefaultPane;
        return diagram.FindPaneByName(group.Prefix);
    }
    /// <summary>
    /// Обновляет отображение оси абсцисс на панелях
    /// </summary>
    internal void UpdateAxisXPanes()
    {
        // With no extra panes, the X axis follows the default pane's visibility. Otherwise it is
        // hidden on the default pane and on every extra pane except the last in creation order, so
        // it appears once at the bottom.
        var axisX = _diagram.AxisX;
        if (!contolPanes.Any())
        {
            SetAxisVisibility(DefaultPane, axisX, DefaultPane.Visible);
            return;
        }
        SetAxisVisibility(DefaultPane, axisX, false);
        for (int i = 0; i < contolPanes.Count - 1; i++)
        {
            SetAxisVisibility(contolPanes[i], axisX, false);
        }
        SetAxisVisibility(contolPanes.LastOrDefault(), axisX, true);
    }
    private static void SetAxisVisibility(XYDiagramPaneBase pane, Axis2D axis, bool visible)
    {
        // Hidden panes are left alone, so a pane that later becomes visible keeps whatever axis
        // visibility it had before.
        if (!pane.Visible) return;
        if (axis.GetVisibilityInPane(pane) != visible)
            axis.SetVisibilityInPane(visible, pane);
    }
    /// <summary>
    /// Обновляет дополнительные оси ординат
    /// </summary>
    /// <param name="size">Размер области построения</param>
    internal void UpdateSecondaryAxes(int size)
    {
        // Each captioned graph gets a secondary axis named by its DisplayName. The first such axis
        // in each prefixed pane counts as first, and so does the first in the default pane when no
        // uncaptioned graph already holds the primary axis there.
        bool hasPrimary = Graphs.Any(x => !x.HasCaption);
        var usedPanes = new HashSet<string>();
        foreach (var group in Graphs.Where(x => x.HasCaption))
        {
            // first only shapes an axis when it is created, giving it the near side with grid
            // lines. An axis that already exists is returned unchanged.
            bool first = false;
            if (group.HasPrefix)
            {
                if (!usedPanes.Contains(group.Prefix))
                {
                    first = true;
                    usedPanes.Add(group.Prefix);
                }
            }
            else if (!hasPrimary)
            {
                if (!usedPanes.Contains(DefaultPane.Name))
                {
                    first = true;
                    usedPanes.Add(DefaultPane.Name);
                }
            }
            // The axis is created even when the series lookup then fails, so secondary axes can
            // exist without any series bound to them.
            var axis = GetOrCreateSecondaryAxis(group, first);
            var chartSeries = GetChartSeries(group.Info.name);
            if (chartSeries == null) continue;
            ((SwiftPlotSeriesView)chartSeries.View).AxisY = axis;
        }

        // Ranges are set once per distinct axis name over all graphs sharing it, and the same
        // all-time rule sets Tag as on the primary axis.
        foreach (string axisName in Graphs.Where(x => x.HasCaption).Select(x => x.DisplayName).Distinct())
        {
            var axis = _diagram.FindAxisYByName(axisName);
            var graphs = Graphs.Where(x => x.DisplayName == axisName).ToArray();
            if (graphs.All(x => x.IsTimeAxis))
                axis.Tag = 1;
            else
                axis.Tag = null;
            ApplyAxisRange(axis, graphs, _zeroBased, size);
        }
    }
    private SwiftPlotDiagramSecondaryAxisY GetOrCreateSecondaryAxis(DataSeries group, bool first)
    {
        // Reuses an axis with the same name, so graphs with equal DisplayName share one axis.
        var axis = _diagram.SecondaryAxesY.GetAxisByName(group.DisplayName);
        if (axis != null) return axis;
        axis = new SwiftPlotDiagramSecondaryAxisY(group.DisplayName);
        secondaryAxesY.Add(axis);
        // Automatic side margins are turned off on both ranges, so the margins come only from
        // ApplyAxisRange, which sets them on the numeric path.
        axis.WholeRange.AutoSideMargins = false;
        axis.VisualRange.AutoSideMargins = false;
        axis.VisualRange.Auto = true;
        // Visibility is switched on for the default pane only, whatever pane the graph was
        // assigned to.
        axis.SetVisibilityInPane(true, DefaultPane);
        axis.Visibility = DefaultBoolean.True;
        if (first)
        {
            axis.Alignment = AxisAlignment.Near;
            axis.GridLines.Visible = true;
        }
        else
        {
            axis.Alignment = AxisAlignment.Far;
            axis.GridLines.Visible = false;
        }
        // The title is the caption, followed by a resource separator and the unit when a unit is
        // present.
        axis.Title.Text = group.Caption + (string.IsNullOrEmpty(group.Unit) ? string.Empty : ResourceText.GetString(13896) + group.Unit);
        axis.Title.Visibility = DefaultBoolean.True;
        _diagram.SecondaryAxesY.Add(axis);
        return axis;
    }
    /// <summary>
    /// Наносит полосы и линии уровней всех графиков
    /// </summary>
    internal void ApplyAllStripes()
    {
        // Graphs with a null stripes list are skipped. Stripes are added without removing older
        // ones, so ClearAxisLinesAndStrips should run before a repeated call or the lines and
        // strips pile up.
        foreach (var group in Graphs.Where(x => x.Info.stripes != null))
        {
            ApplyStripes(group);
        }
    }
    private void ApplyStripes(DataSeries group)
    {
        // Stripes are drawn only on an axis that exists and is not hidden. Stripes with neither
        // bound set are ignored.
        var axis = GetSeriesAxis(_diagram, group);
        if (axis == null || axis.Visibility == DefaultBoolean.False) return;
        foreach (var stripe in group.Info.stripes.Where(x => x.ValueFrom.HasValue || x.ValueTo.HasValue))
        {
            // A missing bound takes the axis's whole-range limit, so this should run after the
            // range has been set. The cast assumes the axis holds numeric values.
            double from = stripe.ValueFrom ?? (double)axis.WholeRange.MinValue;
            double to = stripe.ValueTo ?? (double)axis.WholeRange.MaxValue;
            if (to < from)
            {
                double swap = to;
                to = from;
                from = swap;
            }
            Color color = Color.FromArgb(stripe.FillColor);
            // With ShowLines on, each end of the band gets a 1-pixel untitled line in the full
            // stripe colour, on top of the band itself.
            if (stripe.ShowLines)
            {
                var fromLine = new ConstantLine(stripe.Name + ResourceText.GetString(13909), from);
                SetupConstantLine(fromLine, color);
                axis.ConstantLines.Add(fromLine);
                var toLine = new ConstantLine(stripe.Name + ResourceText.GetString(13904), to);
                SetupConstantLine(toLine, color);
                axis.ConstantLines.Add(toLine);
            }
            // When both bounds are equal, a strip would have zero height, so a 2-pixel constant
            // line is drawn instead and the loop moves on.
            if (to == from)
            {
                var line = new ConstantLine(ResourceText.GetString(13919));
                line.Title.Visible = false;
                line.Title.Alignment = ConstantLineTitleAlignment.Far;
                line.LineStyle.Thickness = 2;
                line.AxisValue = from;
                // Opacity is read as a percentage of transparency; for example, opacity 40 gives
                // alpha 255 × 60 / 100 = 153.
                line.Color = Color.FromArgb((int)(255d * ((100d - stripe.Opacity) / 100d)), color);
                axis.ConstantLines.Add(line);
                continue;
            }
            var strip = new Strip(stripe.Name, from, to);
            strip.Color = Color.FromArgb((int)(255d * ((100d - stripe.Opacity) / 100d)), color);
            // A non-negative HatchStyle switches to a hatch fill with the stripe colour as the
            // second colour and a transparent first colour. Otherwise the strip is a solid fill in
            // the alpha-blended colour.
            if (stripe.HatchStyle >= 0)
            {
                strip.FillStyle.FillMode = FillMode.Hatch;
                var options = (HatchFillOptions)strip.FillStyle.Options;
                options.HatchStyle = (HatchStyle)stripe.HatchStyle;
                options.Color2 = color;
                strip.Color = Color.Transparent;
            }
            else
            {
                strip.FillStyle.FillMode = FillMode.Solid;
            }
            axis.Strips.Add(strip);
        }
    }
    private static void SetupConstantLine(ConstantLine line, Color color)
    {
        line.Color = color;
        line.LineStyle.Thickness = 1;
        line.Title.Visible = false;
    }
    internal void ClearAxisLinesAndStrips()
    {
        // Clears every Y axis, primary and secondary, including lines and strips that did not come
        // from ApplyStripes.
        foreach (var axis in _diagram.GetAllAxesY())
        {
            axis.ConstantLines.Clear();
            axis.Strips.Clear();
        }
    }
    /// <summary>
    /// Рассчитывает максимальную ширину подписи графиков.
    /// </summary>
    /// <param name="graphics">Графическая плоскость</param>
    /// <param name="previousFont">Шрифт подписи</param>
    /// <returns>Максимальная ширина подписи.</returns>
    internal float MeasureMaxLabelWidth(Graphics graphics, Font previousFont)
    {
        // Returns 0 for an empty set, because Max throws on an empty sequence.
        if (!Graphs.Any()) return 0f;
        return Graphs.Max(x => x.MeasureTitleWidth(graphics, previousFont));
    }
    /// <summary>
    /// Получает информацию о всплывающей подсказке с информацией о серии, на которую наведён курсор.
    /// </summary>
    /// <returns>Информация о всплывающей подсказке строкой.</returns>
    internal string FormatPointLabel(Series series, DiagramCoordinates arguments, Graphics graphics, Font font, float fontX, float fontY, IDataViewerFormatters formatter, SortedDictionary<string, object> GlobalParamsDictionary)
    {
        string result;
        // Находим нужную серию в списке полученных данных
        var GraphData = GetGraphDataByGraph(series.Name);
        // No tooltip is made for an unknown series or for a series with a single point, and none
        // when the point nearest the cursor is not valid for the cursor argument.
        if (GraphData == null || series.Points.Count == 1)
            return string.Empty;
        #region Основная обработка
        // Находим ближайшую точку к текущим координатам
        SeriesPoint lst = ChartExtensions.FindPointByCoordinates(series.Points, arguments);
        if (!ChartExtensions.IsValidForArguments(lst, series.Points, arguments.ArgumentScaleType, arguments.DateTimeArgument, arguments.NumericalArgument))
            return string.Empty;
        string displaySize = GraphData.Title;
        float displaySizeX = GraphData.MeasureTitleWidth(graphics, font);
        //Начертание левой границы
        string displayIndentation = new string(' ', (int)Math.Round((double)((fontX - displaySizeX) / fontY)));
        double pointIteration = 0d;
        string displayString;
        // For displacement and stepped kinds, the value shown comes from the global parameter
        // dictionary under the series name plus a resource suffix, not from the plotted point, and
        // a segment description is added. Values that are neither numeric nor TimeSpan, and
        // missing keys, leave it at 0.
        if (GraphData.ChartKind is ChartType.Displacement or ChartType.Diplacement2 or ChartType.From0 or ChartType.FromN)
        {
            displayString = DescribeSegment(arguments, GraphData);
            //Если серию нужно отображать как свитч
            if (GlobalParamsDictionary != null && GlobalParamsDictionary.TryGetValue(series.Name + ResourceText.GetString(14245), out var swResult))
            {
                // A SwitchPrm is unwrapped to its inner value before the type checks.
                if (swResult is SwitchPrm switchResult) swResult = switchResult.value;
                if (swResult is bool or byte or int or long or double) pointIteration = Convert.ToDouble(swResult);
                else if (swResult is TimeSpan timeResult) pointIteration = timeResult.TotalSeconds;
            }
        }
        else
        {
            displayString = string.Empty;
            // Other kinds show the first value of the point nearest the cursor.
            pointIteration = lst.Values[0];
        }
        try
        {
            // Time-valued graphs have their seconds moved one second inside the TimeSpan limits
            // before TimeSpan.FromSeconds, which throws OverflowException past them. If the custom
            // format then throws FormatException, the catch below builds the same text with plain
            // ToString.
            result = string.Format(ResourceText.GetString(14243), displaySize, displayIndentation,
                GraphData.IsTimeAxis ? formatter.ToCustomString(TimeSpan.FromSeconds(pointIteration > TimeSpan.MinValue.TotalSeconds
                                                                               ? pointIteration < TimeSpan.MaxValue.TotalSeconds
                                                                                ? pointIteration
                                                                                : TimeSpan.MaxValue.TotalSeconds - 1
                                                                                : TimeSpan.MinValue.TotalSeconds + 1), GraphData.Info.format) :
                                      formatter.ToCustomString(pointIteration, GraphData.Info.format),
                                string.IsNullOrEmpty(GraphData.Info.unit) ? string.Empty : ResourceText.GetString(14258) + GraphData.Info.unit,
                                displayString);
        }
        catch (FormatException)
        {
            result = string.Format(ResourceText.GetString(14243), displaySize, displayIndentation,
                GraphData.IsTimeAxis ? TimeSpan.FromSeconds(pointIteration > TimeSpan.MinValue.TotalSeconds
                                                                               ? pointIteration < TimeSpan.MaxValue.TotalSeconds
                                                                                ? pointIteration
                                                                                : TimeSpan.MaxValue.TotalSeconds - 1
                                                                                : TimeSpan.MinValue.TotalSeconds + 1).ToString() :
                                      pointIteration.ToString(),
                                string.IsNullOrEmpty(GraphData.Info.unit) ? string.Empty : ResourceText.GetString(14258) + GraphData.Info.unit,
                                displayString);
        }
        #endregion
        Color colorPrompt = GraphData.LineColor;
        // The finished text is wrapped in a resource template together with the R, G and B parts
        // of the graph's line colour.
        return string.Format(ResourceText.GetString(14268), colorPrompt.R, colorPrompt.G, colorPrompt.B, result);
    }
    private static string DescribeSegment(DiagramCoordinates arguments, DataSeries group)
    {
        // Looks the segment up by DateTime or by number, depending on the argument scale, and
        // returns null when the cursor is outside every segment.
        ChartSegment segment = arguments.ArgumentScaleType == ScaleType.DateTime
            ? group.FindSegmentAt(arguments.DateTimeArgument)
            : group.FindSegment(arguments.NumericalArgument);
        if (segment != null)
            return string.Format(ResourceText.GetString(14237), segment.StatusInfo.description);
        return null;
    }
    /// <summary>
    /// Рисует участки графиков
    /// </summary>
    /// <param name="g">Графическая плоскость</param>
    internal void DrawSeries(Graphics g)
    {
        #region Основная отрисовка
        // Only graphs with segments are painted. Each gets a RegionBuilder the first time it is
        // seen, and later frames reuse it from Regions.
        foreach (var GraphData in Graphs.Where(x => x.Segments.Any()))
        {
            RegionBuilder builder;
            if (Regions.ContainsKey(GraphData))
            {
                builder = Regions[GraphData];
            }
            else
            {
                // A graph whose axis cannot be found is skipped and not cached, so it is tried
                // again on the next paint.
                var PlotArea = GetSeriesAxis(_diagram, GraphData);
                if (PlotArea == null) continue;
                var contolPane = _diagram.FindPaneByName(GraphData.Prefix);
                if (contolPane == null) contolPane = _diagram.DefaultPane;
                // A prefix with no matching pane falls back to the default pane.
                Regions.Add(GraphData, builder = new RegionBuilder(_diagram, contolPane, PlotArea, GraphData.Segments, GraphData.IsEnabled));
            }

            builder.Paint(g, LocationDrawerTextFont, _showMarkers, _showLabels);
        }
        #endregion
    }
    /// <summary>
    /// Отрисовывает коллекцию торкеров
    /// </summary>
    /// <returns>Регион отрисованного торкера</returns>
    internal RectangleF LayoutLabels(Graphics g, int px, ScaleType scaleType, DateTime dateTime, double doubleTime, int width, int height,
        RectangleF lastRenderRect, bool rectangleEmpty, IDataViewerFormatters formatter, IZennoDor parent, Func<double, PositionType, DateTime> func)
    {
        // Builds one text line for the cursor position plus one per graph, marks each graph's
        // point at column px, and then places a single tooltip box with a leader line to every
        // marked point.
        if (_zone is null) return RectangleF.Empty;
        StringBuilder sb = new();
        // DateTime cursors are read as UTC and shown in the selected zone as hours, minutes,
        // seconds and milliseconds. Numeric cursors go through the formatter.
        _ = sb.AppendLine(scaleType == DevExpress.XtraCharts.ScaleType.DateTime
            ? TimeZoneInfo.ConvertTimeFromUtc(dateTime, _zone).ToString("HH:mm:ss.fff")
            : formatter.ToCustomString(doubleTime, null));
        // Starts far below any screen height so that the first marked point always replaces it. It
        // ends as the topmost marked Y, which anchors the tooltip.
        int py = 100000000;
        List<int> expectedPoints = new();
        // Parameter values are read at the cursor time. For a numeric axis, func first turns the
        // number into a time.
        var data = ((IViewerProvider)parent.Viewer).GetParams(scaleType == DevExpress.XtraCharts.ScaleType.DateTime ? dateTime : func(doubleTime, PositionType.First), false, null);
        foreach (var group in Graphs)
        {
            var graph = GetChartSeries(group.Info.name);
            if (graph is null) continue;
            var point = ChartExtensions.FindPointByScale(graph.Points, scaleType, dateTime, doubleTime);
            if (!ChartExtensions.IsValidForArguments(point, graph.Points, scaleType, dateTime, doubleTime)) continue;
            double transparantValue = 0;
            DateTime transparantDate = DateTime.MinValue;
            // As in FormatPointLabel, stepped and displacement kinds read their value from the
            // parameters under the series name plus a suffix. A TimeSpan value also yields a
            // DateTime by the same MinValue offset and clamping as ToConvertTimeToDatetime.
            if (group.ChartKind is ChartType.Displacement or ChartType.Diplacement2 or ChartType.From0 or ChartType.FromN)
            {
                if (data != null && data.TryGetValue(graph.Name + ResourceText.GetString(14320), out var swResult))
                {
                    if (swResult is SwitchPrm switchResult) swResult = switchResult.value;
                    if (swResult is bool or byte or int or long or double)
                        transparantValue = Convert.ToDouble(swResult);
                    else if (swResult is TimeSpan timeResult)
                    {
                        transparantValue = timeResult.TotalSeconds;
                        transparantDate = (timeResult < DateRange)
                            ? (timeResult >= TimeSpan.Zero) ? DateTime.MinValue.Add(timeResult) : DateTime.MinValue
                            : DateTime.MaxValue;
                    }
                }
            }
            else
            {
                transparantValue = point.Values[0];
            }

            var axis = GetSeriesAxis(_diagram, group);
            try
            {
                _ = sb.AppendLine(string.Format(ResourceText.GetString(14334), group.Title,
                    group.IsTimeAxis ? formatter.ToCustomString(TimeSpan.FromSeconds(transparantValue > TimeSpan.MinValue.TotalSeconds
                                                    ? transparantValue < TimeSpan.MaxValue.TotalSeconds
                                                    ? transparantValue
                                                    : TimeSpan.MaxValue.TotalSeconds - 1
                                                    : TimeSpan.MinValue.TotalSeconds + 1), group.Info.format) :
                                     formatter.ToCustomString(transparantValue, group.Info.format), string.IsNullOrEmpty(group.Info.unit) ? string.Empty : ResourceText.GetString(14274) + group.Info.unit));
            }
            catch (FormatException)
            {
                _ = sb.AppendLine(string.Format(ResourceText.GetString(14334), group.Title,
                    group.IsTimeAxis ? TimeSpan.FromSeconds(transparantValue > TimeSpan.MinValue.TotalSeconds
                                                    ? transparantValue < TimeSpan.MaxValue.TotalSeconds
                                                    ? transparantValue
                                                    : TimeSpan.MaxValue.TotalSeconds - 1
                                                    : TimeSpan.MinValue.TotalSeconds + 1).ToString() :
                                     transparantValue.ToString(), string.IsNullOrEmpty(group.Info.unit) ? string.Empty : ResourceText.GetString(14274) + group.Info.unit));
            }

            var diagram = GetSeriesPane(_diagram, group);
            Point location;
            // A tag-free axis is numeric, and the value is clamped into its whole range before it
            // is mapped to a pixel. A tagged time axis maps transparantDate, which stays
            // DateTime.MinValue unless the value arrived as a TimeSpan.
            if (axis.Tag == null)
            {
                var range = transparantValue;
                if (range > axis.WholeRange.MaxValueInternal) range = (int)axis.WholeRange.MaxValueInternal;
                else if (range < axis.WholeRange.MinValueInternal) range = (int)axis.WholeRange.MinValueInternal;
                location = graph.ActualArgumentScaleType == ScaleType.DateTime
                        ? ChartExtensions.SwiftPlotDateDoubleToPoint(_diagram, point.DateTimeArgument, range, axis, diagram).Point
                        : ChartExtensions.SwiftPlotDoubleDoubleToPoint(_diagram, point.NumericalArgument, range, axis, diagram).Point;
            }
            else
            {
                var date = transparantDate;
                location = graph.ActualArgumentScaleType == ScaleType.DateTime
                        ? ChartExtensions.SwiftPlotDateDateToPoint(_diagram, point.DateTimeArgument, date, axis, diagram).Point
                        : ChartExtensions.SwiftPlotDoubleDateToPoint(_diagram, point.NumericalArgument, date, axis, diagram).Point;
            }
            // Points that do not map onto the chart are skipped, so they get no marker, no leader
            // line, and no say in the tooltip anchor.
            if (location.IsEmpty)
                continue;
            // Only location.Y is used; the marker sits in the cursor column px, not at the point's
            // own X.
            g.FillPie(group.LineBrush, new Rectangle(px - PointRadius, location.Y - PointRadius, PointSize, PointSize), PieStartAngle, 360);
            if (location.Y < py) py = location.Y;
            expectedPoints.Add(location.Y);
        }
        g.SmoothingMode = SmoothingMode.HighQuality;
        var tipPos = GetTipPositionByPoint(py, lastRenderRect);

        // With no marked points, the tooltip is not drawn and an empty rectangle tells the caller
        // nothing was shown.
        if (!expectedPoints.Any()) return RectangleF.Empty;
        return RectangleFromPoint(g, px, expectedPoints, sb.ToString(), tipPos, width, height, rectangleEmpty);
    }
    /// <summary>
    /// Получить положение торкера по точке
    /// </summary>
    /// <param name="py">Отрисовываемая точка</param>
    /// <param name="lastRenderRect">Последний бокс, в который торкер был направлен</param>
    /// <returns>Положение торкера</returns>
    private static int GetTipPositionByPoint(int py, RectangleF lastRenderRect)
    {
        // Keeps py when there was no earlier box or py + 3 is still at or above its top. Otherwise
        // it moves to the earlier box's top when top minus height exceeds 3, or else below it. For
        // example, an earlier box with top 50 and height 40 and py 60 gives 50; with top 30 and
        // bottom 70 it gives 70 + 80, rounded to 150.
        return lastRenderRect.IsEmpty
            //Если прямоугольник предыдущих данных не имеет границ
            ? py
            //Проверка наличия места выше границы прямоугольника
            : py + TipMargin <= lastRenderRect.Top
                ? py
                //Проверка на выход за пределы верхней границы прямоугольника при сдвиге вверх
                : lastRenderRect.Top - lastRenderRect.Height > TipMargin
                    //Сдвиг выше прямоугольника
                    ? (int)lastRenderRect.Top
                    //Сдвиг ниже прямоугольника
                    : (int)(lastRenderRect.Bottom + lastRenderRect.Height * 2 + 0.5);
    }

    /// <summary>
    /// Расчитывает положение рендера торкера
    /// </summary>
    /// <param name="g">Графическая платформа отрисовщика</param>
    /// <param name="px">Положение по горизонтали</param>
    /// <param name="py">Положения точек по вертикали</param>
    /// <param name="strText">Отрисовываемая строка</param>
    /// <param name="tipPostion">Положение торкера по вертикали</param>
    /// <param name="width">Ширина панели</param>
    /// <param name="height">Высота панели</param>
    /// <param name="notUsing">Порядок попыток размещения</param>
    /// <returns>Регион торкера</returns>
    private static RectangleF RectangleFromPoint(Graphics g, int px, List<int> py,
        string strText, int tipPostion, int width, int height, bool notUsing)
    {
        // rectangleEmpty flips which placement is tried first: TryRenderSecond before
        // TryRenderFirst when it is true, the reverse when false. RenderFoolback is used only when
        // both fail.
        RectangleF tipRect;
        if (notUsing)
        {
            if (!TryRenderSecond(g, px, tipPostion, strText, py, width, out tipRect)
                && !TryRenderFirst(g, px, tipPostion, strText, py, width, out tipRect))
                RenderFoolback(g, px, tipPostion, strText, py, width, height, out tipRect);
        }
        else if (!TryRenderFirst(g, px, tipPostion, strText, py, width, out tipRect)
            && !TryRenderSecond(g, px, tipPostion, strText, py, width, out tipRect))
        {
            RenderFoolback(g, px, tipPostion, strText, py, width, height, out tipRect);
        }
        return tipRect;
    }

    /// <summary>
    /// Попытка рендера справа от точки
    /// </summary>
    /// <param name="g">Графическая плоскость отрисовщика</param>
    /// <param name="px">Положение точки по горизонтали</param>
    /// <param name="tipPosition">Положение торкера по вертикали</param>
    /// <param name="strText">Отрисовываемая строка</param>
    /// <param name="py">Положения точек по вертикали</param>
    /// <param name="width">Граница размещения</param>
    /// <param name="tipRect">Положение торкера</param>
    /// <returns>Удалось ли разместить торкер</returns>
    private static bool TryRenderFirst(Graphics g, int px, int tipPosition, string strText, IEnumerable<int> py, int width, out RectangleF tipRect)
    {
        // Places the box 23 pixels to the right of the cursor and fails without drawing when its
        // right edge plus padding would pass the panel width; for example, px 400, text width 150
        // and width 560 gives 423 + 156 > 560.
        var textSize = g.MeasureString(strText, LocationDrawerTextFont);
        var textureX = px + TipDistance + TipMargin;
        var rect = GetTipPosition(tipPosition, textSize, textureX);
        // tipRect is set even when the attempt fails, so the caller always receives a rectangle.
        tipRect = rect;
        if (textureX + textSize.Width + TipPadding > width)
            return false;

        RenderFooter(g, rect, strText);
        // Each leader line starts at the box's bottom-left corner and ends 4 pixels right of the
        // cursor column at the point's height.
        foreach (var point in py)
            g.DrawLine(locatorTipMainPen, rect.Left, rect.Bottom, px + LineOffset, point);
        return true;
    }

    /// <summary>
    /// Рендер торкера по умолчанию
    /// </summary>
    /// <param name="g">Отрисовщик торкера</param>
    /// <param name="px">Положение точки по горизонтали</param>
    /// <param name="tipPosition">Положение торкера по вертикали</param>
    /// <param name="strText">Строка вывода</param>
    /// <param name="py">Положения точек по вертикали</param>
    /// <param name="width">Ширина панели</param>
    /// <param name="height">Высота панели</param>
    /// <param name="tipRect">Регион торкера</param>
    private static bool RenderFoolback(Graphics g, int px, int tipPosition, string strText, IEnumerable<int> py, int width, int height, out RectangleF tipRect)
    {
        // Never checks the width and always returns true, so a tooltip is drawn in every case.
        // Leader lines run from the box's bottom-right corner to the cursor column, only for
        // points with non-negative Y.
        var textSize = g.MeasureString(strText, LocationDrawerTextFont);
        // The left edge comes from the panel width rather than the cursor, so the box ends 3
        // pixels inside the panel's right edge.
        var textureX = width - TipMargin - textSize.Width - TipPadding;
        var rect = GetTipPosition(tipPosition, textSize, textureX);
        tipRect = rect;
        foreach (var point in py)
        {
            if (point >= 0)
                g.DrawLine(locatorTipMainPen, rect.Right, rect.Bottom, px, point);
        }
        RenderFooter(g, rect, strText);
        return true;
    }
    /// <summary>
    /// Получает регион торкера по исходному расположению
    /// </summary>
    /// <param name="notUsing">Положение торкера по вертикали</param>
    /// <param name="textSize">Размер текста</param>
    /// <param name="tipPostion">Положение по горизонтали</param>
    /// <returns>Регион размера торкера</returns>
    private static RectangleF GetTipPosition(int notUsing, SizeF textSize, float tipPostion)
    {
        // The first argument is the vertical anchor and the third is the left X. The box's top
        // sits text height plus 23 pixels above the anchor and is clamped to at least 3; for
        // example, anchor 100 and text height 30 give 47, and the box is 6 pixels larger than the
        // text each way.
        var position = notUsing - textSize.Height - TipDistance - TipMargin;
        //Если отсчет ушел в отрицательную область
        var sizeF = position < TipMargin ? TipMargin : position;
        return new RectangleF(tipPostion, sizeF, textSize.Width + TipPadding, textSize.Height + TipPadding);
    }
    /// <summary>
    /// Рендеринг торкера в заданном регионе
    /// </summary>
    /// <param name="g">Отрисовщик торкера</param>
    /// <param name="tipRect">Регион расположения торкера</param>
    /// <param name="strText">Отрисовываемый текст</param>
    private static void RenderFooter(Graphics g, RectangleF tipRect, string strText)
    {
        //Заполняем фон
        g.FillRectangle(LocationDrawerTextBrush, tipRect);
        //Выводим текст
        g.DrawString(strText, LocationDrawerTextFont, LocationDrawerForeBrush, tipRect.Location.X + TipMargin, tipRect.Location.Y + TipMargin);
        //Рисуем границу
        g.DrawRectangle(LocationDrawerTextPen, tipRect.Location.X, tipRect.Location.Y, tipRect.Width, tipRect.Height);
    }
    /// <summary>
    /// Обрабатывает нажатие в точке диаграммы
    /// </summary>
    internal void ProcessPointClick(Graphics g, Point point, Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> layout)
    {
        // Pixels outside the diagram map to empty coordinates, and nothing happens then or when
        // there are no graphs.
        var coordinates = _diagram.PointToDiagram(point);
        if (coordinates.IsEmpty) return;
        if (!Graphs.Any()) return;
        // Only builders cached by an earlier DrawSeries are hit-tested. Every region under the
        // point paints its series, so overlapping graphs can all respond to one click.
        foreach (var pair in Regions)
        {
            var statusBar = pair.Value.FindRegion(point);
            if (statusBar != null)
                statusBar.PaintSeries(_diagram, g, DefaultPane, coordinates, point, layout);
        }
    }
}
