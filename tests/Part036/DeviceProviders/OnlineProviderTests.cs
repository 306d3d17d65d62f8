using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BINParser;
using DataLoader;
using DryIoc;
using GarraTix;
using TrackingServer;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using ServerVersion = DataLoader.ServerVersion;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The online device provider's own loader (036 OnlineDeviceLoader over ServerLoader) signs in on the stand-in
    /// tracking server, downloads the days of the scheme's devices that the server lists into the data folder, and the
    /// data base module (035 DeviceDataBase) finds and reads those records through the program's IStorage.
    /// </summary>
    public class OnlineProviderTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "data2_" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(root, true);

        internal static readonly DateTime Day1 = new DateTime(2024, 3, 14, 0, 0, 0, DateTimeKind.Utc);

        // the loader's view: its rows and messages, and the end of each pass
        internal sealed class View : IDeviceLoader
        {
            private Dictionary<int, PDeviceItem> items = new Dictionary<int, PDeviceItem>();
            public readonly List<string> Messages = new List<string>();
            public readonly AutoResetEvent PassDone = new AutoResetEvent(false);
            private LoaderState state;

            public PDeviceItem this[int serial] => items[serial];
            public int Progress { get; set; }
            public string Host { get; set; }
            public bool ShowCaption { get; set; }
            public LoaderState State
            {
                get => state;
                set { if ((state = value) == LoaderState.Empty) PassDone.Set(); }
            }
            public DataRequester Requester { get; set; } = new DefaultDataRequester();
            public void AddMessage(string message, string color) { lock (Messages) Messages.Add(message); }
            public PDeviceItem[] GetItems() => items.Values.ToArray();
            public void SetItems(Dictionary<int, PDeviceItem> items) => this.items = items;
            public void RefreshItem(PDeviceItem item) { }
        }

        internal static void WriteDay(string folder, int serial, DateTime day, int count)
        {
            var dir = Path.Combine(folder, serial.ToString("D7"));
            Directory.CreateDirectory(dir);
            using (var fs = File.Create(Path.Combine(dir, serial.ToString("D7") + "-" + day.ToString("yyMMdd") + ".bin")))
                for (int i = 0; i < count; i++)
                    new DeviceRecord { TypeId = RecordType.Main, DT = day.AddHours(8).AddMinutes(i), DATA_1 = serial * 1000 + i, DATA_2 = 37000000 + i }.WriteEntireRecord(fs);
        }

        internal static DeviceFieldSet Texts()
        {
            var texts = new DeviceFieldSet();
            foreach (var field in typeof(DeviceFieldSet).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                field.SetValue(texts, field.Name + (field.Name == "DeviceText03" ? " {0}: {1}" : " {0}"));
            return texts;
        }

        internal static (GarraTix.UI.IZennoDor, Dictionary<Guid, int>) Shell(string dataFolder, params int[] serials)
        {
            var devices = serials.ToDictionary(s => Guid.NewGuid(), s => s);
            var nodes = devices.Select(d => new GroupOrElementInfo(GroupNodeType.Element, d.Key, "car " + d.Value)).ToArray();
            var module = new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings { requestAttempts = 1, batchSize = 20, parallelThreads = 2 };
            var provider = Fake<GarraTix.UI.ModuleProviders.IDevicesProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetDataFolder"] = a => dataFolder });
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_DevicesProvider"] = a => provider,
                ["GetElementNodes"] = a => nodes,
                ["GetSerialNumber"] = a => devices.TryGetValue((Guid)a[0], out int s) ? s : (int?)null,
                ["GetMySettings"] = a => (ElementType)a[1] == ElementType.Module
                    ? new IAutoGRAPHSettings[] { module }
                    : new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings { dataSource = DataSource.Server } },
            });
            return (shell, devices);
        }

        // the data base module finds the files of the scheme's devices in the data folder and reads their records
        internal static void DataBaseReads(string dataFolder, GarraTix.UI.IZennoDor shell, Dictionary<Guid, int> devices)
        {
            var container = GlobalSettings.Container ?? (GlobalSettings.Container = new Container());
            container.RegisterInstance(new MsgPack.Serialization.SerializationContext(), IfAlreadyRegistered.Replace);
            container.RegisterInstance<IStorage>(new AutoGRAPH.Extensions.LocalDiskStorage(NLog.LogManager.GetLogger("test"), null, null, 0, dataFolder), IfAlreadyRegistered.Replace);
            IDeviceDataBase dataBase = new ZennoDor.Modules.DeviceDataBase.DeviceDataBase();
            dataBase.SetDataFolder(dataFolder);
            var sources = dataBase.GetSourcesInfo(shell, devices.Keys.ToArray());
            Assert.Equal(new[] { "0001001-240314.bin", "0001001-240315.bin" }, sources[devices.First(d => d.Value == 1001).Key].Select(s => s.fileName).OrderBy(n => n));
            Assert.DoesNotContain(devices.First(d => d.Value == 1004).Key, sources.Keys);
            var request = new ReadRecordRequest(1002, "0001002-240314.bin", 0, 10, false);
            Assert.Equal(Enumerable.Range(0, 4).Select(i => 1002000L + i), dataBase.LoadDeviceData(shell, new[] { request })[request].Select(r => r.DATA_1));
        }

        internal static void RunOnePass(IServerLoader loader, Action getDataNow, View view)
        {
            loader.Start();
            getDataNow();
            Assert.True(view.PassDone.WaitOne(20000), string.Join("\n", view.Messages));
            var stopped = new ManualResetEvent(false);
            loader.Stop(l => stopped.Set());
            Assert.True(stopped.WaitOne(20000));
        }

        // the provider's folder source: the scheme's devices' days are taken from another data folder, the grown part
        // of a day only
        [Fact]
        public void FolderSource_CopiesTheSchemeDevicesDays_AndTheDataBaseReadsThem()
        {
            string source = Path.Combine(root, "other"), data = Path.Combine(root, "Data");
            WriteDay(source, 1001, Day1, 3);
            WriteDay(source, 1002, Day1, 4);
            WriteDay(source, 1003, Day1, 1);
            // the data folder has the first day and the start of the second; the other folder's second day grew since
            WriteDay(data, 1001, Day1, 3);
            WriteDay(data, 1001, Day1.AddDays(1), 1);
            WriteDay(source, 1001, Day1.AddDays(1), 2);
            var (shell, devices) = Shell(data, 1001, 1002, 1004);
            var view = new View();
            var folderDevices = new[] { 1001, 1002, 1003 }.Select(s => new ServerDeviceItem(Guid.Empty, s, "", "", "", false)).ToArray();
            var loader = new OnlineServerLoader("folder", source, shell, view, folderDevices, Texts(), false, new ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings());
            RunOnePass(loader, loader.GetDataImmediately, view);

            Assert.Equal(new[] { "0001001", "0001002" }, Directory.GetDirectories(data).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(File.ReadAllBytes(Path.Combine(source, "0001001", "0001001-240315.bin")), File.ReadAllBytes(Path.Combine(data, "0001001", "0001001-240315.bin")));
            DataBaseReads(data, shell, devices);
        }
    }
}
