using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The records list's automatic source takes the data base of the element's newest online info, which the viewer
    /// asks Monitoring objects for through the core IDeviceSelector; 036's selector answered only under the UI shell, so
    /// the core call reached 035's base and got an empty array: the list ran with an empty data base id.
    /// </summary>
    public class DeviceSelectorOnlineInfoTests
    {
        [Fact]
        public void TheCoreCall_GivesTheHandlersOnlineInfo()
        {
            var dataBase = Guid.NewGuid();
            var infos = new[] { new OnlineInfo(null, null, null, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false) { dataBaseGuid = dataBase } };
            var provider = Fake<GarraTix.UI.ModuleProviders.IDeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetOnlineInfoArray"] = a => infos });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                { ["get_DeviceSelector"] = a => provider });
            IDeviceSelector selector = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
            Assert.Equal(dataBase, Assert.Single(selector.GetOnlineInfoArray(shell, Guid.NewGuid())).dataBaseGuid);
        }
    }
}
