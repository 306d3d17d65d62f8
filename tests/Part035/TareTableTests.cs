using GarraTix;
using ZennoDor;
using Xunit;

namespace Tests.Part035
{
    // A sensor's reading is turned into the measured value through its calibration (tare) table:
    // straight lines between neighbouring points, or the Lagrange polynomial through all of them.
    // Points without a reading or value, and repeated readings, are left out; a supply-dependent
    // table compares readings divided by the supply voltage.
    public class TareTableTests
    {
        static TareTableItem Point(double? reading, double? value, double? supply = null) =>
            new TareTableItem { inputVal = reading, outputVal = value, supplyVal = supply };

        [Fact]
        public void Piecewise_ReadsBetweenNeighbouringPoints()
        {
            var points = new[] { Point(200, 150), Point(0, 0), Point(100, 50), Point(100, 70), Point(300, null) };

            var entries = ComputeTareEntry.createList(false, ApproximationType.Piecewise, points, true);

            Assert.Equal(3, entries.Count);
            Assert.Equal(25, ComputeTareEntry.tareFunc(ApproximationType.Piecewise, 50, entries), 9);
            Assert.Equal(100, ComputeTareEntry.tareFunc(ApproximationType.Piecewise, 150, entries), 9);
        }

        [Fact]
        public void Lagrange_OnSupplyDependentReadings()
        {
            var points = new[] { Point(0, 0, 10), Point(1000, 50, 10), Point(2000, 150, 10), Point(500, 20, 0) };

            var entries = ComputeTareEntry.createList(true, ApproximationType.Lagrange, points, false);

            Assert.Equal(3, entries.Count);
            Assert.Equal(93.75, ComputeTareEntry.tareFunc(ApproximationType.Lagrange, 150, entries), 9);
        }
    }
}
