using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using Socks;
using TrackingServer;
using Xunit;

namespace Tests.Part012
{
    // 012's to-end loading task (what the last data loader queues for each server): against the stand-in tracking server
    // it asks each device's files from the last one the local store holds, hands every file with its data to the
    // module's handler, and ends completed.
    public class ToEndLoadingTests
    {
        private static readonly DateTime Day1 = new DateTime(2024, 3, 14), Day2 = new DateTime(2024, 3, 15);

        private sealed class Store : IFileProvider
        {
            public BinaryFile Last;
            public bool IsAvailable => true;
            public string DataPath => "data";
            public BinaryFile GetFile(BinaryFile binaryFile, bool withData = false) => null;
            public BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType) => Last;
            public string GetDirectoryPath(int deviceNumber, bool unsortedRequired) => "data";
            public string GetFullFileName(IBinaryFile binaryFile) => "data";
            public IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params FileType[] fileTypes) => new string[0];
        }

        private sealed class Handler : ILoadedFileHandler
        {
            public readonly List<BinaryFile> Files = new List<BinaryFile>();
            public void Handle(BinaryFile binaryFile, bool fullLoading) { lock (Files) Files.Add(binaryFile); }
        }

        [Fact]
        public void LoadsTheDevicesFilesFromTheLastOneHeldAndCompletes()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddDevice(1001, null);
                server.AddFile(1001, Day1, Encoding.ASCII.GetBytes("first day"));
                server.AddFile(1001, Day2, Encoding.ASCII.GetBytes("second day"));
                server.AddUser("ivan", "secret", 0, 1001);
                var loader = new ServerV4 { Address = new NetServerAddress("127.0.0.1", server.Port) }
                    .CreateDataLoader(new NoProxyClient(), new BasicUserCredentials("ivan", "secret", false), 5000);
                var store = new Store { Last = new BinaryFile(1001, Day2, FileType.Bin) { SizeOnClient = 6 } };
                var handler = new Handler();
                var task = new FileLoadingToEndTask(RequestFileType.Bin, loader, new[] { new Device(1001, BillingState.Ok, null) },
                    false, 4, store, handler, new DirectoryLocker2());
                var ended = new ManualResetEventSlim();
                task.LoadingCompleted += (s, e) => ended.Set();
                // the queue gives each task the module's request attempts when it starts it
                task.RequestAttempts = 2;

                task.StartOrResume();

                Assert.True(ended.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(FileLoadingTaskStatus.Completed, task.Status);
                var file = Assert.Single(handler.Files);
                Assert.Equal(Day2, file.Date);
                Assert.Equal(" day", Encoding.ASCII.GetString(file.BinaryData));
            }
        }
    }
}
