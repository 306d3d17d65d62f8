using System;
using GarraTix;
using Map.Extensions.Models;
using Xunit;

namespace Tests.Part066
{
    public class ChartLineTests
    {
        [Fact]
        public void A_line_without_set_bounds_takes_its_Y_axis_from_its_values()
        {
            var from = new DateTime(2026, 3, 2, 10, 0, 0, DateTimeKind.Utc);
            var parm = new DevPrmChartInfo { name = "Speed", chartType = ChartType.CTLine, unit = "km/h" };

            var line = new JChartLine(new[] { from, from.AddSeconds(10), from.AddSeconds(20) }, new[] { 12d, 40.5, 25 }, parm, from);

            Assert.Equal(12, line.AxisYMin);
            Assert.Equal(40.5, line.AxisYMax);
        }
    }
}
