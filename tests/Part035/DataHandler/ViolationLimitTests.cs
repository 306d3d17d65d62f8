using System.Collections.Generic;
using ZennoDor.Modules.DeviceDataHandler;
using Xunit;

namespace Tests.Part035.DataHandler
{
    // The bands of a driving-quality violation (from min to max, with their points) must each be
    // well formed and must not overlap before the violation's expression is built from them.
    public class ViolationLimitTests
    {
        public static TheoryData<List<ViolationLimit>, ViolationExtenders.ViolationItemError> Bands => new TheoryData<List<ViolationLimit>, ViolationExtenders.ViolationItemError>
        {
            { new List<ViolationLimit> { new ViolationLimit(0, 10, 1), new ViolationLimit(10, 20, 2), new ViolationLimit(20, null, 3) }, ViolationExtenders.ViolationItemError.None },
            { new List<ViolationLimit> { new ViolationLimit(0, 10, 1), new ViolationLimit(30, 30, 2) }, ViolationExtenders.ViolationItemError.MinGreaterMax },
            { new List<ViolationLimit> { new ViolationLimit(0, 15, 1), new ViolationLimit(10, 20, 2) }, ViolationExtenders.ViolationItemError.Intersection },
        };

        [Theory]
        [MemberData(nameof(Bands))]
        public void Bands_AreCheckedForShapeAndOverlap(List<ViolationLimit> bands, ViolationExtenders.ViolationItemError expected)
        {
            Assert.Equal(expected, bands.IsValid());
        }
    }
}
