using System;
using System.Linq;
using DevExpress.XtraCharts;
using GarraTix;
using Xunit;

namespace Tests.Part006
{
    public class ChartsGroupRowTests
    {
        // The charts viewer draws a status parameter as a group row: its value steps where the state changes, and the
        // last state holds to the last sample's time.
        [Fact]
        public void A_status_parameter_steps_at_each_change_of_state()
        {
            using var chart = new ChartControl();
            var controller = new ChartDiagramController(null, chart, (i, t, p) => { }, (i, t, p) => { }, (x, p) => DateTime.MinValue, (t, p) => 0d);
            var info = new DevPrmChartInfo
            {
                name = "Ignition", chartType = ChartType.Status,
                onStatusesInfo = new[] { new DevSwitchPrmStatusInfo("On", 0x00FF00, StatusesDefinedType.None), new DevSwitchPrmStatusInfo("Run", 0x0000FF, StatusesDefinedType.None) },
            };
            var t0 = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            var times = Enumerable.Range(0, 5).Select(i => t0.AddMinutes(i)).ToArray();
            var arrays = new GraphArrays(TimeZoneInfo.Utc, times, new[] { 0, 1, 1, 2, 2 }, times, new[] { 0, 1, 1, 2, 2 }, new ValueUpdateType[5], null);

            Series series = controller.CreateSeries(info, arrays);

            Assert.Equal(new[] { (0, 0d), (1, 0d), (1, 1d), (3, 1d), (3, 2d), (3, 2d), (4, 2d) },
                series.Points.Select(p => ((int)(p.DateTimeArgument - t0).TotalMinutes, p.Values[0])));
        }

        // An event row ticks from each sample's value to the next one's; a gap (DateTime.MinValue) as the last sample
        // still leaves the row drawn.
        [Fact]
        public void An_event_parameter_whose_last_sample_is_a_gap_is_still_drawn()
        {
            using var chart = new ChartControl();
            var controller = new ChartDiagramController(null, chart, (i, t, p) => { }, (i, t, p) => { }, (x, p) => DateTime.MinValue, (t, p) => 0d);
            var info = new DevPrmChartInfo
            {
                name = "Door", chartType = ChartType.Event,
                onStatusesInfo = new[] { new DevSwitchPrmStatusInfo("Open", 0x00FF00, StatusesDefinedType.None) },
            };
            var t0 = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            var times = new[] { t0, t0.AddMinutes(1), DateTime.MinValue };
            var arrays = new GraphArrays(TimeZoneInfo.Utc, times, new[] { 0, 1, 0 }, times, new[] { 0, 1, 0 }, new ValueUpdateType[3], null);

            Series series = controller.CreateSeries(info, arrays);

            Assert.Equal(new[] { (0, 0d), (0, 1d), (1, 1d) },
                series.Points.Take(3).Select(p => ((int)(p.DateTimeArgument - t0).TotalMinutes, p.Values[0])));
        }
    }
}
