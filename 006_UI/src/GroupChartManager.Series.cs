using System;
using System.Linq;
using DevExpress.XtraCharts;
using GarraTix;

// The diagram controller's calls of the group manager that no file holds: a parameter's group row and its series,
// the hover cache and the rows' grid lines.
internal partial class GroupChartManager
{
    /// <summary>
    /// Adds the parameter as a group row (under the rows before it) and makes its series: the status of each sample
    /// (the arrays' statuses, or the values themselves), as steps, events or periods by its chart kind.
    /// </summary>
    internal Series BuildSeries(DevPrmChartInfo info, GraphArrays arrays)
    {
        RemoveGroup(info.name);
        chartInfoList.Add(new ChartSeries(info, arrays));
        UpdateSortOrder();

        int[] values = arrays.statuses ?? arrays.ordinate.Cast<object>()
            .Select(v => v is bool b ? (b ? 1 : 0) : v == null || v is DBNull ? 0 : Convert.ToInt32(v)).ToArray();
        SeriesPoint[] points = arrays.absciss is DateTime[] times
            ? CreatePoints(times, values, info.chartType, arrays.updates, arrays.captions)
            : CreatePoints((double[])arrays.absciss, values, info.chartType, arrays.udt, arrays.updates, arrays.captions);
        return CreateSeries(info.name, points);
    }

    /// <summary>Drops the strip under the cursor (its hint is worked out again on the next move).</summary>
    internal void ResetCache() => hoverPointInfo = null;

    /// <summary>The rows' axis shows grid lines or not.</summary>
    internal void SetGridLinesVisible(bool visible)
    {
        SwiftPlotDiagramSecondaryAxisY axisY = _diagram?.SecondaryAxesY.GetAxisByName(ResourceText.GetString(14124));
        if (axisY != null)
            axisY.GridLines.Visible = visible;
    }
}
