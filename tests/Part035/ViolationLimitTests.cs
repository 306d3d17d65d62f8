using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;
using Xunit;

namespace Tests.Part035
{
    // The bands of a driving-quality violation (from min to max, with their points) must each be
    // well formed and must not overlap before the violation's expression is built from them.
    public class ViolationLimitTests
    {
        [Fact]
        public void SeparateBands_AreValid()
        {
            var bands = new List<ViolationLimit> { new ViolationLimit(0, 10, 1), new ViolationLimit(10, 20, 2), new ViolationLimit(20, null, 3) };
            Assert.Equal(ViolationExtenders.ViolationItemError.None, bands.IsValid());
        }

        [Fact]
        public void BandWithMinNotBelowMax_IsRejected()
        {
            var bands = new List<ViolationLimit> { new ViolationLimit(0, 10, 1), new ViolationLimit(30, 30, 2) };
            Assert.Equal(ViolationExtenders.ViolationItemError.MinGreaterMax, bands.IsValid());
        }

        [Fact]
        public void OverlappingBands_AreRejected()
        {
            var bands = new List<ViolationLimit> { new ViolationLimit(0, 15, 1), new ViolationLimit(10, 20, 2) };
            Assert.Equal(ViolationExtenders.ViolationItemError.Intersection, bands.IsValid());
        }
    }
}
