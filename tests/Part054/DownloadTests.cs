using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;
using DataLoader;
using GarraTix;
using TrackingServer;
using Xunit;
using ServerVersion = DataLoader.ServerVersion;

namespace Tests.Part054
{
    /// <summary>
    /// A download as the program makes it: 054's loader (DataLoaderFactory, version 4) lists the user's devices on the
    /// stand-in tracking server (stubs/TrackingServer, serving a folder of record files), gets their day files, and
    /// 054's DataDiskWriter writes them into the data folder, where the record reader reads them back.
    /// </summary>
    public class DownloadTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "data2_" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(root, true);

        private static DeviceRecord Main(DateTime t, int i) =>
            new DeviceRecord { TypeId = RecordType.Main, DT = t.AddMinutes(i), DATA_1 = 55000000 + i, DATA_2 = 37000000 + i };

        private string WriteDay(string folder, int serial, DateTime day, int count)
        {
            var dir = Path.Combine(folder, serial.ToString("D7"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, serial.ToString("D7") + "-" + day.ToString("yyMMdd") + ".bin");
            using (var fs = File.Create(path))
                for (int i = 0; i < count; i++) Main(day.AddHours(8), i).WriteEntireRecord(fs);
            return path;
        }

        private static List<ResponseData> Download(IDataLoader loader, IDataWriter writer, params RequestData[] requests)
        {
            var got = loader.GetDataAsync(requests, null, null, false).Result.ToList();
            foreach (var response in got.Where(r => r.IsSuccess && r.Data != null))
                Assert.NotNull(writer.Write(response, null, RequestedFileType.xBIN));
            return got;
        }

        [Fact]
        public void TwoDevices_AreListedAndDownloaded_IntoTheDataFolder_ThenOnlyWhatGrew()
        {
            string source = Path.Combine(root, "server"), data = Path.Combine(root, "Data");
            DateTime day1 = new DateTime(2024, 3, 14, 0, 0, 0, DateTimeKind.Utc), day2 = day1.AddDays(1);
            WriteDay(source, 1001, day1, 3);
            var grows = WriteDay(source, 1001, day2, 2);
            WriteDay(source, 1002, day1, 4);
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddUser("ivan", "secret", 0, server.AddFolder(source));
                var loader = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
                IDataWriter writer = new DataDiskWriter(data, false, NLog.LogManager.GetLogger("test"));

                var devices = loader.GetDeviceListAsync("ivan").Result.Items.OrderBy(d => d).ToArray();
                Assert.Equal(new[] { 1001, 1002 }, devices);
                Download(loader, writer, devices.Select(d => loader.CreateRequest(d, null)).ToArray());

                Assert.Equal(5, AbstractLoader.ReadFiles(new[] { data }, 1001).Count());
                Assert.Equal(Enumerable.Range(0, 4).Select(i => 55000000L + i), AbstractLoader.ReadFiles(new[] { data }, 1002).Select(r => r.DATA_1));
                Assert.Equal(File.ReadAllBytes(grows), File.ReadAllBytes(Path.Combine(data, "0001001", "0001001-240315.bin")));

                // the second day grows on the server; the next request names the last file and its length
                using (var fs = new FileStream(grows, FileMode.Append)) Main(day2.AddHours(8), 2).WriteEntireRecord(fs);
                server.AddFolder(source);
                var more = Download(loader, writer, loader.CreateRequest(1001, null, "150324", 24));
                Assert.Equal(12, more.Where(r => r.IsSuccess).Sum(r => r.ServerFileLength - r.ClientFileLength));
                Assert.Equal(6, AbstractLoader.ReadFiles(new[] { data }, 1001).Count());
                Assert.Equal(File.ReadAllBytes(grows), File.ReadAllBytes(Path.Combine(data, "0001001", "0001001-240315.bin")));

                // a wrong password: the server's refusal reaches the caller
                var wrong = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "wrong");
                Assert.Throws<ServerProtocol.Universal.DataLoaderException>(() => wrong.GetDataAsync(new[] { wrong.CreateRequest(1002, null) }, null, null, false).Result.ToList());
            }
        }

        [Fact]
        public void V3_TheOldServersLayout_DevicesWithTheirPasswords_AreDownloadedFileByFile_OthersFail()
        {
            Directory.CreateDirectory(root);
            DateTime day1 = new DateTime(2024, 3, 14), day2 = day1.AddDays(1);
            byte[] Day(DateTime day, int count)
            {
                using (var ms = new MemoryStream())
                {
                    for (int i = 0; i < count; i++) Main(day.AddHours(8), i).WriteEntireRecord(ms);
                    return ms.ToArray();
                }
            }
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version3))
            {
                server.AddDevice(1001, "pw");
                server.AddFile(1001, day1, Day(day1, 3));
                server.AddFile(1001, day2, Day(day2, 2));
                server.AddDevice(1002, "pw");
                server.AddFile(1002, day1, Day(day1, 1));
                var loader = DataLoaderFactory.Create(ServerVersion.V3, "127.0.0.1", server.Port, null, (string)null);

                var got = loader.GetDataAsync(new[] { loader.CreateRequest(1001, "pw"), loader.CreateRequest(1002, "bad"), loader.CreateRequest(1009, "pw") },
                    null, null, false).Result.ToDictionary(r => r.ID);
                Assert.True(got[1001].IsSuccess);
                Assert.Equal("140324", got[1001].FileName);
                Assert.Equal(Day(day1, 3), got[1001].Data);
                Assert.True(got[1001].Flags.HasFlag(ServerFlags.MoreFilesExists));
                // a wrong device password and a serial number the server doesn't hold get no record: the loader fails them
                Assert.Equal(ServerFlags.UnableProcessRequest, got[1002].Flags);
                Assert.Equal(ServerFlags.UnableProcessRequest, got[1009].Flags);

                var next = loader.GetDataAsync(new[] { got[1001].Continue() }, null, null, false).Result.Single();
                Assert.Equal("150324", next.FileName);
                Assert.Equal(Day(day2, 2), next.Data);
                Assert.False(next.Flags.HasFlag(ServerFlags.MoreFilesExists));
            }
        }
    }
}
