using System;
using System.Collections.Generic;
using System.IO;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using static Tests.Part036.DeviceProviders.OnlineProviderTests;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// Each announcement to the online provider (FireChanges) attaches its panel again, and the panel's attach starts the
    /// provider (Process). The start made the loaders again each time: on a reopened scheme the log-on dialog came back
    /// after every log-on, one for each announcement of the load. Loaders made for the panel's views run on.
    /// </summary>
    public class ProviderAttachTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "walk88_" + Guid.NewGuid().ToString("N"));

        public void Dispose() { if (Directory.Exists(root)) Directory.Delete(root, true); }

        [Fact]
        public void AnAnnouncement_KeepsTheLoadersMadeForThePanel()
        {
            var (loaderShell, _) = Shell(root, 1001);
            var panel = new OnlineDeviceProviderPanel();
            var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetMyPanels"] = a => new ModuleControl[] { panel },
                ["GetElementNodes"] = a => new GroupOrElementInfo[0],
                ["get_Logger"] = a => Fake<ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>>()),
            });
            var provider = new OnlineDeviceProvider();
            var loader = new OnlineServerLoader("folder", root, loaderShell, new View(), new[] { new ServerDeviceItem(Guid.Empty, 1001, "", "", "", false) },
                Texts(), false, new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings());
            provider.ServerLoaders.Add(loader);

            ((IAutoGRAPHModule)provider).FireChanges(shell, SettingsType.Common, ElementType.Module, null, Guid.Empty);

            Assert.Same(loader, Assert.Single(provider.ServerLoaders));
        }
    }
}
