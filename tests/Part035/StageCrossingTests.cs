using GarraTix;
using ZennoDor.Extenders;
using Xunit;

namespace Tests.Part035
{
    // A stage that starts at a track point and ends partway along the next segment (end = start + 1), as the
    // data handler's mobile check passes it: a path crossing the track beyond the stage's end does not cross the stage.
    public class StageCrossingTests
    {
        static readonly Coordinates[] Track = { new Coordinates(37.000, 55.0, 0), new Coordinates(37.010, 55.0, 0) };
        static readonly Coordinates StageEnd = new Coordinates(37.004, 55.0, 0);

        [Fact]
        public void PathCrossingTheSegmentPastTheStageEnd_DoesNotCrossTheStage()
        {
            Assert.False(CoordinatesExtenders.stageIntersectPolyline(new Coordinates(37.008, 54.999, 0), new Coordinates(37.008, 55.001, 0),
                Track, 0, Track[0], 1, StageEnd));
        }
    }
}
