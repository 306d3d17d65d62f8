using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The trips selector's provider asks Monitoring objects for its current device through the core IDeviceSelector;
    /// 036's selector gave its panel's answer only under the UI shell, so the core call reached 035's base, which asks
    /// no panel and answers no device: every trips selector run was for no device.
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
    }
}
