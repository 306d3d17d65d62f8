using System;
using System.Collections.Generic;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Extenders;

namespace Tests.Part035
{
    // The dump of the devices' implement tracks: one line per device, its id, its number of stages and the times of
    // its first and last track points; a device without implement tracks has no stages.
    public class DeviceTrackDumpTests
    {
        [Fact]
        public void ADeviceWithoutImplementTracks_IsDumpedWithNoStages()
        {
            var before = GlobalSettings.Container;
            try
            {
                var container = new Container();
                container.UseInstance(Fake<IDataViewerFormatters>.Create(new Dictionary<string, Func<object[], object>>()));
                GlobalSettings.Container = container;
                var id = Guid.NewGuid();

                var dump = new[] { new DeviceTrack(id, null) }.Dump();

                Assert.Equal($"{id} 0 {default(DateTime)} {default(DateTime)}", dump);
            }
            finally
            {
                GlobalSettings.Container = before;
            }
        }
    }
}
