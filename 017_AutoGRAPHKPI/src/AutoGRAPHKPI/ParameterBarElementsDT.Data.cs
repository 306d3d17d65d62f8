using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyLoading;
using DevExpress.XtraCharts;
using GarraTix;

namespace AutoGRAPHKPI
{
    public partial class ParameterBarElementsDT
    {
        /// <summary>Shows, for the parameter chosen, the status of each element over the period.</summary>
        internal void ShowData(Dictionary<GroupOrElementInfo, DataArrays> data, ByType byType, DateTime from, DateTime to)
        {
            this.data = data;
            groupBy = byType;
            dateFrom = from;
            dateTo = to;
            if (parameterLookUpEdit.EditValue is string parameterName)
                BuildStatusSeries(data, byType, parameterName, from, to);
        }

        /// <summary>
        /// One range series per status of the parameter: for each element, the runs of its values
        /// (BuildSegments over the tabular rows) longer than the minimum span, from start to end.
        /// </summary>
        private void BuildStatusSeries(Dictionary<GroupOrElementInfo, DataArrays> data, ByType byType, string parameterName, DateTime from, DateTime to)
        {
            currentParameter = parameterName;
            chartControl.Series.Clear();
            if (data == null || data.Count == 0 || !parmTabular.TryGetValue(parameterName, out var parm))
            {
                chartControl.EmptyChartText.Text = str_NoData;
                return;
            }
            var statuses = parm.onStatusesInfo ?? new DevSwitchPrmStatusInfo[0];
            var byStatus = new Dictionary<string, Series>();
            foreach (var element in data)
            {
                var arrays = element.Value;
                if (arrays.tabular == null || arrays.udt == null || parm.creationIndex >= arrays.tabular.Length)
                    continue;
                var values = arrays.tabular[parm.creationIndex];
                int count = Math.Min(values.Length, arrays.udt.Length);
                if (count == 0)
                    continue;
                foreach (var segment in BuildSegments(values, arrays.udt, statuses, 0, count).Where(IsLongerThanMinimum))
                {
                    string name = segment.Status?.description ?? segment.Code.ToString();
                    if (!byStatus.TryGetValue(name, out var s))
                        byStatus.Add(name, s = new Series(name));
                    s.Points.Add(new SeriesPoint(element.Key.Name, segment.Start.ToLocalTime().ToOADate(), segment.Start.Add(segment.Span).ToLocalTime().ToOADate()) { Tag = segment });
                }
            }
            foreach (var s in byStatus.Values)
                chartControl.Series.Add(s);
            if (!(chartControl.Diagram is GanttDiagram))
                chartControl.Diagram = new GanttDiagram();
            InitChart((GanttDiagram)chartControl.Diagram, from.ToLocalTime(), to.ToLocalTime(), byType);
        }
    }
}
