/*
 * Holds one status span of a chart line, either a DateTime start and end or a numeric min and max;
 * Abscissa records which pair was set, and the other pair stays at its default.
 */
using System;
using System.Windows.Forms;
using GarraTix;

/// <summary>
/// Линия отображения включения
/// </summary>
internal sealed class ChartSegment
{
    internal readonly double MinValue, MaxValue;
    internal readonly DateTime StartTime, EndTime;
    /// <summary>
    /// Тип абсциссы
    /// </summary>
    internal readonly AbscissType Abscissa;
    /// <summary>
    /// Индикатор включения
    /// </summary>
    internal readonly DevSwitchPrmStatusInfo StatusInfo;

    /// <summary>
    /// Конструктор для линии включения
    /// </summary>
    private ChartSegment(DevSwitchPrmStatusInfo info)
    {
        this.StatusInfo = info;
    }

    /// <summary>
    /// Both public constructors chain to the private one, so StatusInfo is set the same way for
    /// either abscissa kind.
    /// </summary>
    internal ChartSegment(DateTime start, DateTime end, DevSwitchPrmStatusInfo info) : this(info)
    {
        this.StartTime = start;
        this.EndTime = end;
        Abscissa = AbscissType.date;
    }

    internal ChartSegment(double start, double end, DevSwitchPrmStatusInfo info) : this(info)
    {
        this.MinValue = start;
        this.MaxValue = end;
        Abscissa = AbscissType.value;
    }
}
