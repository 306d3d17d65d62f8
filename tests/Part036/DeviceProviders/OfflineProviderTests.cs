using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GarraTix;
using Xunit;
using OfflineModule = ZennoDor.UI.Modules.OfflineDeviceProvider.OfflineDeviceProvider;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The offline provider (036) reads a device on the USB reader (the stand-in stubs/USBDevices, here given a device's
    /// memory through the folder that USBDEVICES_FOLDER names) into a .rdbin file of the data folder.
    /// </summary>
    public class OfflineProviderTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "data2_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("USBDEVICES_FOLDER", null);
            Directory.Delete(root, true);
        }

        [Fact]
        public void PluggedDevice_IsOfferedAndReadIntoTheDataFolder()
        {
            string devices = Path.Combine(root, "usb"), data = Path.Combine(root, "Data");
            Directory.CreateDirectory(devices);
            var memory = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(devices, "1005.bin"), memory);
            Environment.SetEnvironmentVariable("USBDEVICES_FOLDER", devices);
            var (shell, _) = OnlineProviderTests.Shell(data);
            var module = new OfflineModule();
            string written = null;
            var done = new ManualResetEvent(false);
            module.OnFileWrite += (guid, serial, size, path) => { if (serial == 1005) { written = path; done.Set(); } };
            module.FireChanges(shell, SettingsType.None, ElementType.None, null, Guid.Empty);
            module.Initialize(shell);
            try
            {
                for (int i = 0; i < 50 && !module.GetAuthenticateResults().Any(); i++) Thread.Sleep(100);
                var offered = Assert.Single(module.GetAuthenticateResults());
                Assert.Equal(new[] { 1005 }, offered.Value.Items);
                Assert.True(offered.Value.IsOffline);

                module.DownloadingStart();
                Assert.True(done.WaitOne(20000));
                Assert.Equal(data, Path.GetDirectoryName(Path.GetFullPath(written.Replace('\\', Path.DirectorySeparatorChar))));
                Assert.EndsWith(".rdbin", written);
                Assert.Equal(memory, File.ReadAllBytes(written));
            }
            finally
            {
                module.Close(shell);
            }
        }
    }
}
