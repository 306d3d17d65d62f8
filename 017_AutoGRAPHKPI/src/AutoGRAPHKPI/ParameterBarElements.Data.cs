using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraCharts;
using GarraTix;

namespace AutoGRAPHKPI
{
    public partial class ParameterBarElements
    {
        /// <summary>Shows the loaded trips of each element, grouped as asked, for the parameters checked.</summary>
        internal void ShowData(Dictionary<GroupOrElementInfo, DataArrays> data, ByType byType)
        {
            this.data = data;
            configType = byType;
            var checkedNames = (comboParm.EditValue as string ?? "").Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            ParameterBarElements_OnSelectionParameterChanged(data, byType, checkedNames.Select(t => t.Trim()).ToArray());
        }

        /// <summary>
        /// One bar series per parameter: the parameter's total over the trips (the trip arrays) of each
        /// element, or of each day of the trips (by their start, the first time of their rows) when
        /// grouped by day.
        /// </summary>
        private void ParameterBarElements_OnSelectionParameterChanged(Dictionary<GroupOrElementInfo, DataArrays> data, ByType byType, string[] parameters)
        {
            ParamList = parameters;
            chartControl.Series.Clear();
            series = null;
            var error = CheckParams(parameters);
            if (error != null || data == null || data.Count == 0)
            {
                chartControl.EmptyChartText.Text = error ?? str_NoData;
                return;
            }
            var known = parameters.Where(p => parmTrips.ContainsKey(p)).ToArray();
            valueKind = parmTrips[known[0]].returnType == ReturnType.Time ? AssemblyLoading.ValueKind.Duration : AssemblyLoading.ValueKind.Number;
            series = new Dictionary<GroupItem, Dictionary<string, double>>();
            var groups = new Dictionary<string, GroupItem>();
            foreach (var element in data)
            {
                var trips = element.Value.trip;
                if (trips == null || trips.Length == 0 || trips[0] == null)
                    continue;
                for (int trip = 0; trip < trips[0].Length; trip++)
                {
                    string name = byType == ByType.ByDay && element.Value.udt?.Length > 0
                        ? element.Value.udt[0].AddDays(trip).ToLocalTime().ToString("d")
                        : element.Key.Name;
                    if (!groups.TryGetValue(name, out var group))
                    {
                        groups.Add(name, group = new GroupItem { Name = name });
                        series.Add(group, known.ToDictionary(p => p, p => 0d));
                    }
                    foreach (var p in known)
                        series[group][p] += SumTripValues(trips, parmTrips[p], trip);
                }
            }
            foreach (var p in known)
            {
                var s = new Series(parmTrips[p].caption);
                foreach (var group in series)
                    s.Points.Add(new SeriesPoint(group.Key.Name, group.Value[p]) { Tag = group.Key });
                chartControl.Series.Add(s);
            }
            InitChart((XYDiagram)chartControl.Diagram, byType);
        }
    }
}
