using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part036.ElementSelectors
{
    /// <summary>
    /// The trips selector's provider asks Monitoring objects for its current device through the core IDeviceSelector, and
    /// the records list's automatic source takes the data base of the element's newest online info through it too;
    /// 036's selector gave its panel's answers only under the UI shell, so the core calls reached 035's base, which asks
    /// no panel: every trips selector run was for no device, and the list ran with an empty data base id.
    /// </summary>
    public class DeviceSelectorCoreTests
    {
        [Fact]
        public void TheCoreCall_AsksTheSelectorsPanel()
        {
            var asked = new List<string>();
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetMyPanels"] = a => { asked.Add("panels"); return null; } });
            IDeviceSelector selector = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
            selector.GetCurrentGroupOrDevice(shell, out SourceInfo _);
            Assert.Contains("panels", asked);
        }

        [Fact]
        public void TheCoreSetCurrent_AsksTheSelectorsPanel()
        {
            var asked = new List<string>();
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
                { ["GetMyPanels"] = a => { asked.Add("panels"); return null; } });
            IDeviceSelector selector = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
            selector.SetCurrentGroupOrDevice(shell, Guid.NewGuid());
            Assert.Contains("panels", asked);
        }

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
