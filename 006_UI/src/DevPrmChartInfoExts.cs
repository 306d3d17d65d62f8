/*
 * Wraps chart parameter data for display. ChartSeriesBase takes the abscissa kind from the first
 * abscissa element, builds a title from group and description, and maps status codes to status
 * info, skipping entries whose color is 0xFFFFFF; series sort by ThroughIndex. ChartSeries only
 * adds a sort order and a holder for the selected layout. DataSeries splits the ordinate label
 * into group and caption and records the range of the given values. When status codes exist, it
 * turns runs of equal codes into ChartSegment spans, which FindSegment and FindSegmentAt later
 * search by value or time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using System.Drawing;

/// <summary>
/// Представление элемента у которого есть абсцисса и область значений
/// </summary>
internal abstract class ChartSeriesBase : IComparable
{
    /// <summary>
    /// Параметр
    /// </summary>
    internal readonly DevPrmChartInfo Info;
    /// <summary>
    /// Тип абсциссы
    /// </summary>
    internal readonly AbscissType Abscissa;
    /// <summary>
    /// Индикаторы
    /// </summary>
    internal readonly Dictionary<int, DevSwitchPrmStatusInfo> StatusMap = new Dictionary<int, DevSwitchPrmStatusInfo>();

    /// <summary>
    /// Тригер
    /// </summary>
    internal bool IsVisible = true;
    /// <summary>
    /// Тригер наличия значения
    /// </summary>
    internal bool IsEnabled = true;

    /// <summary>
    /// Строка описания
    /// </summary>
    internal readonly string Title;

    protected ChartSeriesBase(DevPrmChartInfo info, GraphArrays arrays)
    {
        this.Info = info;
        // Only element 0 is inspected, so an empty abscissa array throws here, and the whole
        // series is classified by its first item.
        Abscissa = (arrays.absciss.GetValue(0) is DateTime) ? AbscissType.date : AbscissType.value;
        Title = GetCaption();
        if (info is null)
            return;
        // Status codes are offset by one: onStatusesInfo[i] is stored under key i + 1, which
        // leaves key 0 free for the off status. E.g. entries 0 and 2 with non-white colors give
        // keys 1 and 3.
        if (info.onStatusesInfo is not null && info.onStatusesInfo.Length > 0)
            for (int i = 0; i < info.onStatusesInfo.Length; ++i)
                if (info.onStatusesInfo[i].color != 0xFFFFFF)
                    StatusMap.Add(i + 1, info.onStatusesInfo[i]);
        // Only the first off status is used, under key 0.
        if (info.offStatusInfo is not null && info.offStatusInfo.Length > 0 && info.offStatusInfo[0].color != 0xFFFFFF)
            StatusMap.Add(0, info.offStatusInfo[0]);
    }

    /// <summary>
    /// Получить строчку описание
    /// </summary>
    /// <returns>Строка описание</returns>
    string GetCaption() => (String.IsNullOrEmpty(Info.group) ? String.Empty : Info.group + " - ") + Info.description + "\t";

    /// <summary>
    /// Выисление длинны строки
    /// </summary>
    /// <param name="graph">Графика для вычисления</param>
    /// <param name="font">Шрифт</param>
    /// <returns>Ширина строки</returns>
    internal float MeasureTitleWidth(Graphics graph, Font font) => graph.MeasureString(Title, font).Width;

    public override string ToString() => Info.description;

    /// <summary>
    /// Orders by Info.ThroughIndex; null sorts before any series, and a non-series argument throws
    /// ArgumentException.
    /// </summary>
    public int CompareTo(object obj)
    {
        if (obj is null)
            return 1;
        if (obj is ChartSeriesBase series)
            return Info.ThroughIndex.CompareTo(series.Info.ThroughIndex);
        throw new ArgumentException(nameof(ChartSeriesBase));
    }
}

/// <summary>
/// Линия параметра
/// </summary>
internal sealed class ChartSeries : ChartSeriesBase
{
    internal int SortOrder;
    /// <summary>
    /// Линия графика
    /// </summary>
    SeriesLayout line;
    internal ChartSeries(DevPrmChartInfo info, GraphArrays arrays) : base(info, arrays) { }

    /// <summary>
    /// line holds the selected layout, set, read and cleared through these three methods; null
    /// means nothing is selected.
    /// </summary>
    internal SeriesLayout GetSelectedItem() => line;

    internal void SetSelectedItem(SeriesLayout line) => this.line = line;

    internal void ClearSelectedItem() => line = null;
}

/// <summary>
/// Линия состояния
/// </summary>
internal sealed class DataSeries : ChartSeriesBase
{
    /// <summary>
    /// Цвет
    /// </summary>
    internal Color LineColor { get; private set; }
    /// <summary>
    /// Кисть
    /// </summary>
    internal SolidBrush LineBrush { get; private set; }
    /// <summary>
    /// Тип линии
    /// </summary>
    internal readonly ChartType ChartKind;
    /// <summary>
    /// Является ли юнит таймспаном
    /// </summary>
    internal bool IsTimeAxis;
    /// <summary>
    /// Есть ли описание
    /// </summary>
    internal readonly bool HasCaption;
    /// <summary>
    /// Описание группы параметров
    /// </summary>
    internal readonly string Caption;
    /// <summary>
    /// Есть ли группа параметров
    /// </summary>
    internal readonly bool HasPrefix;
    /// <summary>
    /// Группа параметров
    /// </summary>
    internal readonly string Prefix;
    /// <summary>
    /// Включения
    /// </summary>
    internal ChartSegment[] Segments = new ChartSegment[0];
    /// <summary>
    /// Per-point status codes from arrays.statuses; GetSegments matches them against StatusMap
    /// keys.
    /// </summary>
    readonly int[] intStatuses;
    /// <summary>
    /// Per-point update flags, read next to intStatuses to move segment ends for linear and step
    /// charts.
    /// </summary>
    readonly ValueUpdateType[] valueUpdatesX;
    /// <summary>
    /// Filled only by the double[] constructor; the DateTime[] constructor leaves both at 0.
    /// </summary>
    readonly double minX, maxX;
    /// <summary>
    /// Filled only by the DateTime[] constructor; the numeric constructor leaves both at their
    /// default.
    /// </summary>
    readonly DateTime minXD, maxXD;
    internal readonly string Unit;
    /// <summary>
    /// Строка для индикатора
    /// </summary>
    internal string DisplayName => Prefix + ResourceText.GetString(12746) + Caption + (IsTimeAxis ? "в минутах" : "в секундах");

    /// <summary>
    /// Конструктр
    /// </summary>
    internal DataSeries(DevPrmChartInfo info, GraphArrays arrays, double[] values) : base(info, arrays)
    {
        var str = info.ordinate ?? String.Empty;
        // With two or more parts, the first is the group and the second the caption, and later
        // parts are ignored; with one part, the whole label is the caption.
        string[] strings = str.Trim().Split(new[] { ResourceText.GetString(12583) }, StringSplitOptions.None);
        string group = (strings.Length > 1) ? strings[0] : String.Empty;
        string descrInGroup = (strings.Length > 1) ? strings[1] : strings[0];
        // A blank caption leaves HasCaption and HasPrefix false even when a group was found.
        if (!String.IsNullOrWhiteSpace(descrInGroup))
        {
            this.Caption = descrInGroup;
            HasCaption = true;
            if (!String.IsNullOrWhiteSpace(group))
            {
                this.Prefix = group;
                HasPrefix = true;
            }
        }
        ChartKind = info.chartType;
        Unit = info.unit;

        // A TimeSpan in the first ordinate element marks a time axis, which forces HasCaption on
        // even without caption text; DisplayName then picks the minutes wording.
        IsTimeAxis = (arrays.ordinate.Length > 0 && arrays.ordinate.GetValue(0) is TimeSpan);
        if (IsTimeAxis)
            HasCaption = true;

        // Min and Max throw on an empty values array.
        minX = values.Min();
        maxX = values.Max();
        intStatuses = arrays.statuses;
        valueUpdatesX = arrays.updates;
        // Without status codes, Segments stays empty, so both segment lookups return null.
        if (intStatuses != null)
            this.Segments = GetSegments(Abscissa, arrays.absciss);
    }
    /// <summary>
    /// Конструктр
    /// </summary>
    internal DataSeries(DevPrmChartInfo info, GraphArrays arrays, DateTime[] values) : base(info, arrays)
    {
        var str = info.ordinate ?? String.Empty;
        // Same parsing as the numeric constructor, but with a different separator string from
        // ResourceText.
        string[] strings = str.Trim().Split(new[] { ResourceText.GetString(12577) }, StringSplitOptions.None);
        string group = (strings.Length > 1) ? strings[0] : String.Empty;
        string descrInGroup = (strings.Length > 1) ? strings[1] : strings[0];
        if (!String.IsNullOrWhiteSpace(descrInGroup))
        {
            this.Caption = descrInGroup;
            HasCaption = true;
            if (!String.IsNullOrWhiteSpace(group))
            {
                this.Prefix = group;
                HasPrefix = true;
            }
        }
        ChartKind = info.chartType;
        Unit = info.unit;

        IsTimeAxis = (arrays.ordinate.Length > 0 && arrays.ordinate.GetValue(0) is TimeSpan);
        if (IsTimeAxis)
            HasCaption = true;
        this.minXD = values.Min();
        this.maxXD = values.Max();
        intStatuses = arrays.statuses;
        valueUpdatesX = arrays.updates;
        if (intStatuses != null)
            this.Segments = GetSegments(Abscissa, arrays.absciss);
    }


    /// <summary>
    /// An explicit Info.min always wins. Otherwise, with the flag set, the data minimum is raised
    /// to zero unless it is negative: minX 5 gives 0, minX -3 gives -3. Without the flag, minX is
    /// returned as is.
    /// </summary>
    internal double GetClampedMin(bool getNormalMinIfNotPossible)
    {
        double? min = Info.min;
        if (min.HasValue)
            return min.GetValueOrDefault();
        if (getNormalMinIfNotPossible)
        {
            if (this.minX < 0)
                return minX;
            return 0d;
        }
        return this.minX;
    }

    internal DateTime GetMinTime() => minXD;

    /// <summary>
    /// Info.max, when set, overrides the data maximum.
    /// </summary>
    internal double GetMaxValue() => (Info.max.HasValue) ? Info.max.GetValueOrDefault() : this.maxX;

    internal DateTime GetMaxTime() => maxXD;


    /// <summary>
    /// Returns the first segment in Segments whose closed range contains the value, or null when
    /// none does.
    /// </summary>
    internal ChartSegment FindSegment(double value) => Segments.FirstOrDefault(x => x.MinValue <= value && value <= x.MaxValue);

    internal ChartSegment FindSegmentAt(DateTime value) => Segments.FirstOrDefault(x => x.StartTime <= value && value <= x.EndTime);

    /// <summary>
    /// Color and brush are replaced together, so LineBrush always paints LineColor.
    /// </summary>
    internal void SetLineColor(Color color)
    {
        LineColor = color;
        LineBrush = new SolidBrush(color);
    }

    /// <summary>
    /// Структура включения
    /// </summary>
    private class SegmentFactory
    {
        /// <summary>
        /// Массив данных включений
        /// </summary>
        private readonly DateTime[] arr;
        /// <summary>
        /// Массив данных включений
        /// </summary>
        private readonly double[] _dArr;
        /// <summary>
        /// Типы абсцисс
        /// </summary>
        private readonly AbscissType type;
        /// <summary>
        /// Конструктро
        /// </summary>
        /// <param name="localValues">Массив абсцисс</param>
        internal SegmentFactory(DateTime[] localValues)
        {
            arr = localValues;
            type = AbscissType.date;
        }
        /// <summary>
        /// Конструктро
        /// </summary>
        /// <param name="localValues">Массив абсцисс</param>
        internal SegmentFactory(double[] localValues)
        {
            _dArr = localValues;
            type = AbscissType.value;
        }
        /// <summary>
        /// Получить краткую структуру включения
        /// </summary>
        /// <param name="start">Начало включения</param>
        /// <param name="end">Конец включения</param>
        /// <param name="status">Индикатор включения</param>
        /// <returns>Краткая структура включения</returns>
        internal ChartSegment CreateSegment(int start, int end, DevSwitchPrmStatusInfo status)
        {
            switch (type)
            {
                // An endpoint equal to the default value (default DateTime, or 0 for numbers) is
                // replaced by its inner neighbour: start by start + 1, end by end - 1. E.g.
                // numeric abscissa {0, 2, 4} with start 0 gives a span beginning at 2.
                case AbscissType.date:
                    return new ChartSegment(arr[start] != new DateTime() ? arr[start] : arr[start + 1], (arr[end] != new DateTime() ? arr[end] : arr[end - 1]), status);
                case AbscissType.value:
                    return new ChartSegment(_dArr[start] != 0 ? _dArr[start] : _dArr[start + 1], _dArr[end] != 0 ? _dArr[end] : _dArr[end - 1], status);
                default: throw new InvalidEnumArgumentException($"Некорректный тип {nameof(type)}: {Enum.GetName(type.GetType(), type)}.");
            }
        }

    }

    /// <summary>
    /// Получить массив линий включения
    /// </summary>
    /// <param name="abscissType">Тип абсциссы</param>
    /// <param name="localValues">Массив значени</param>
    /// <returns>Массив линий включения</returns>
    /// <exception cref="InvalidEnumArgumentException"/>
    private ChartSegment[] GetSegments(AbscissType abscissType, Array localValues)
    {
        // The abscissa Array is cast to DateTime[] or double[] according to abscissType; an array
        // of another element type throws InvalidCastException.
        SegmentFactory factory;
        switch (abscissType)
        {
            case AbscissType.date:
                factory = new SegmentFactory((DateTime[])localValues);
                break;
            case AbscissType.value:
                factory = new SegmentFactory((double[])localValues);
                break;
            default:
                return new ChartSegment[0];
        }

        // max is the last index and both loops stop before it. So a run reaching the end gets
        // lastIndex = max whatever that point's code is, and a match found only at index max
        // starts no run. An empty status array gives max = -1 and no segments.
        int max = intStatuses.Length - 1;
        var array = new List<ChartSegment>();

        // Each status key is scanned over the whole array separately, so the result is grouped by
        // status, not ordered by position.
        foreach (var item in StatusMap)
        {
            for (int i = 0; i < max; ++i)
            {
                if (intStatuses[i] != item.Key)
                    continue;
                int firstIndex = i;
                // Afterwards, i is the first index past the run, or max. E.g. codes {0,2,2,0,0}
                // with key 2 give firstIndex 1 and lastIndex 3.
                for (; i < max && intStatuses[i] == item.Key; ++i)
                    ;
                int lastIndex = i;
                // Any other ChartKind keeps the raw indices, so the end lies one point past the
                // run.
                switch (ChartKind)
                {
                    // Histograms widen the start one point to the left and pull an interior end
                    // back onto the run's last point: {0,2,2,0,0} gives 0..2.
                    case ChartType.hystogram:
                        {
                            if (firstIndex > 0)
                                firstIndex--;
                            if (lastIndex > 0 && lastIndex < max)
                                lastIndex--;
                            break;
                        }
                    // For lines, an interior end is first pulled back to the run's last point,
                    // then pushed forward again when the following point's flags include acr. The
                    // start moves one point left when the preceding point has repl. With
                    // {0,2,2,0,0} and no flags, this gives 1..2.
                    case ChartType.linear:
                    case ChartType.step:
                        if (lastIndex > 0 && lastIndex < max)
                        {
                            lastIndex--;
                            if (valueUpdatesX[lastIndex + 1].HasFlag(ValueUpdateType.acr))
                                ++lastIndex;
                        }
                        if (firstIndex > 0)
                        {
                            if (valueUpdatesX[firstIndex - 1].HasFlag(ValueUpdateType.repl))
                                --firstIndex;
                        }
                        break;
                }
                // Because i already stands past the run, the outer loop resumes after it, so each
                // run yields exactly one segment.
                array.Add(factory.CreateSegment(firstIndex, lastIndex, item.Value));
            }
        }
        return array.ToArray();
    }

}
