using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraCharts;
using Xunit;

namespace Tests.Part006
{
    public class ChartDateLinesTests
    {
        // Over more than 93 days the charts viewer marks the first of each month, one line a date.
        [Fact]
        public void LongRangeGetsMonthLinesOnce()
        {
            var diagram = new SwiftPlotDiagram();
            diagram.AxisX.WholeRange.SetMinMaxValues(new DateTime(2026, 1, 10), new DateTime(2026, 4, 25));
            using var font = new Font(FontFamily.GenericSansSerif, 7);

            DateAxisLineHelper.AddDateConstantLines(diagram, TimeZoneInfo.Utc, font);
            DateAxisLineHelper.AddDateConstantLines(diagram, TimeZoneInfo.Utc, font);

            Assert.Equal(new[] { "01.02.2026", "01.03.2026", "01.04.2026", "01.05.2026" }, diagram.AxisX.ConstantLines.Select(l => l.Name));
            Assert.Equal(new DateTime(2026, 3, 1), diagram.AxisX.ConstantLines[1].AxisValue);
        }
    }
}
