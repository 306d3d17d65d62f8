using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using GarraTix;
using GarraTix.Extenders;
using Xunit;

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// The trips selector's run asks the data handler for a device's compute info with its main image in the small size;
    /// 036's handler takes that image from the devices' small, medium and large image collections, and indexed them by the
    /// size's number less one: the small size (001's first value) threw IndexOutOfRangeException, so no trip was computed.
    /// </summary>
    public class TripsDeviceImageTests
    {
        [Fact]
        public void TheSmallSize_TakesTheDevicesSmallImages()
        {
            var small = new ImageCollection();
            small.AddImage(new Bitmap(16, 16), string.Empty);
            var collections = new[] { small, new ImageCollection(), new ImageCollection() };
            var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetMySettings"] = a => (SettingsType)a[0] == SettingsType.ModCom ? new IAutoGRAPHSettings[] { new ZennoDor.Modules.DeviceDataHandler.ModComSettings() } : null,
                ["GetModuleImages"] = a => collections,
            });
            var arrays = new DataArrays();

            new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler().GetInitComputeInfo(shell, Guid.NewGuid(), arrays, null, null,
                ImagesSize.Small, ImagesSize.Small, null, null, null, null, CancellationToken.None, null, false, null, null, null);

            Assert.Same(small.Images[string.Empty], arrays.image);
        }
    }
}
