using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using Xunit;

namespace Tests.Part008
{
    /// <summary>
    /// 008: the main device selector's panel announces a pick to the modules linked to it as DeviceSelectionChanged
    /// (036 ElementSelectorPanel → 035 DeviceSelectorProvider.InvalidSources); the chat's panel then shows the picked
    /// device. The chat took only SourceAdded/SourceState, which no host raised, so its panel never followed a pick.
    /// </summary>
    public class ChatPickTests
    {
        [Fact]
        public void APickInTheDeviceSelector_IsShownByTheChatPanel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat56-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var car = Guid.NewGuid();
            var current = Guid.Empty;
            var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetCurrentDSGroupOrDevice"] = a => current });
            var registry = Fake<GarraTix.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>());
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_UserDataFolder"] = a => folder,
                ["get_Viewer"] = a => viewer,
                ["get_PropertiesRegistry"] = a => registry,
                ["GetElementNodes"] = a => new GroupOrElementInfo[0],
                ["GetSerialNumber"] = a => (int?)1001,
                ["GetElementNodeInfo"] = a => new GroupOrElementInfo { GUID = car, Name = "Car1001", Type = GroupNodeType.Element },
            });
            try
            {
                var module = new AutoGRAPHChat.UI.ChatModule();
                var panel = module.GetModuleControls(shell, SettingsType.Panel, ElementType.Module, default, null, null, null, null)[0];
                using (var form = new Form())
                {
                    form.Controls.Add(panel);
                    Assert.NotEqual(IntPtr.Zero, panel.Handle);
                    var deviceLine = panel.Controls.OfType<Label>().Single(l => l.Dock == DockStyle.Top);
                    Assert.Equal(string.Empty, deviceLine.Text);

                    current = car;
                    module.InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.NewGuid());

                    Assert.Equal("Car1001", deviceLine.Text);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
