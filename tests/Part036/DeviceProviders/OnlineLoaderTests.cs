using System;
using System.IO;
using System.Linq;
using System.Threading;
using Application = System.Windows.Forms.Application;
using DataLoader;
using GarraTix;
using TrackingServer;
using Xunit;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using static Tests.Part036.DeviceProviders.OnlineProviderTests;
using ServerVersion = DataLoader.ServerVersion;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The online device provider's server source: its own loader (036 OnlineDeviceLoader over ServerLoader) signs in
    /// on the stand-in tracking server, downloads the days of the scheme's devices that the server lists for the user
    /// into the data folder, and the data base module (035 DeviceDataBase) finds and reads those records.
    /// </summary>
    public class OnlineLoaderTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "data2_" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(root, true);

        [Fact]
        public void SchemeDevicesThatTheServerLists_AreDownloaded_AndTheDataBaseReadsThem()
        {
            string source = Path.Combine(root, "server"), data = Path.Combine(root, "Data");
            WriteDay(source, 1001, Day1, 3);
            WriteDay(source, 1001, Day1.AddDays(1), 2);
            WriteDay(source, 1002, Day1, 4);
            WriteDay(source, 1003, Day1, 1);
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                // the user may read 1001 and 1002; the scheme holds 1001, 1002 and 1004
                server.AddFolder(source);
                server.AddUser("ivan", "secret", 0, 1001, 1002);
                var (shell, devices) = Shell(data, 1001, 1002, 1004);
                var loader = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
                var listed = loader.GetDeviceListAsync("ivan").Result.Items;
                var view = new View();
                var online = new OnlineDeviceLoader("127.0.0.1", shell, view, listed.Select(s => new ServerDeviceItem(Guid.Empty, s, "", "", "", false)).ToArray(),
                    Texts(), true, new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings(), loader);
                RunOnePass(online, online.GetDataImmediately, view);

                Assert.Equal(new[] { "0001001", "0001002" }, Directory.GetDirectories(data).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(File.ReadAllBytes(Path.Combine(source, "0001001", "0001001-240315.bin")), File.ReadAllBytes(Path.Combine(data, "0001001", "0001001-240315.bin")));
                DataBaseReads(data, shell, devices);

                // a wrong password: the server's refusal is the loader's message, and nothing is written
                var wrongView = new View();
                var wrong = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "wrong");
                var refused = new OnlineDeviceLoader("127.0.0.1", shell, wrongView, listed.Select(s => new ServerDeviceItem(Guid.Empty, s, "", "", "", false)).ToArray(),
                    Texts(), true, new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings(), wrong);
                RunOnePass(refused, refused.GetDataImmediately, wrongView);
                Assert.Contains(wrongView.Messages, m => m.StartsWith("DeviceText03 127.0.0.1:" + server.Port + "/V4: "));
            }
        }

        // the module's panel in its default view (a tab a server): the log-on's messages take the first tab, the loader's
        // view the next; the first download's rows are listed in the loader's view (its page was never shown)
        [Fact]
        public void FirstDownload_ListsTheDevicesInTheLoadersTab()
        {
            string source = Path.Combine(root, "server"), data = Path.Combine(root, "Data");
            WriteDay(source, 1001, Day1, 3);
            WriteDay(source, 1002, Day1, 4);
            using var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4);
            server.AddFolder(source);
            server.AddUser("ivan", "secret", 0, 1001, 1002);
            var (shell, _) = Shell(data, 1001, 1002);
            using var form = new System.Windows.Forms.Form();
            var panel = new OnlineDeviceProviderPanel { Dock = System.Windows.Forms.DockStyle.Fill };
            form.Controls.Add(panel);
            form.Show();
            ((DataRequester)panel).Attach(null, ViewMode.OneTab);
            ((DataRequester)panel)["127.0.0.1:" + server.Port + "@ivan"].AddMessage("signed in", null);
            IDeviceLoader view = ((DataRequester)panel)["127.0.0.1:" + server.Port + "\\ivan\\"];
            var online = new OnlineDeviceLoader("127.0.0.1", shell, view, new[] { 1001, 1002 }.Select(s => new ServerDeviceItem(Guid.Empty, s, "", "", "", false)).ToArray(),
                Texts(), true, new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings(), DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret"));
            online.Start();
            online.GetDataImmediately();
            string day2 = Path.Combine(data, "0001002", "0001002-240314.bin"), served = Path.Combine(source, "0001002", "0001002-240314.bin");
            for (int i = 0; i < 2000 && !(File.Exists(day2) && new FileInfo(day2).Length == new FileInfo(served).Length); i++) { Application.DoEvents(); Thread.Sleep(10); }
            bool stopped = false;
            online.Stop(l => stopped = true);
            for (int i = 0; i < 2000 && !stopped; i++) { Application.DoEvents(); Thread.Sleep(10); }

            Assert.Equal(new[] { 1001, 1002 }, view.GetItems().Select(d => d.Serial).OrderBy(s => s));
        }
    }
}
