using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using AutoGRAPHChat;
using AutoGRAPHChat.UI;
using DataLoader;
using TrackingServer;
using Xunit;
using ServerVersion = DataLoader.ServerVersion;

namespace Tests.Part008
{
    /// <summary>
    /// 008 over 054's version 4 loader: a message to a device (serial outside the driver-display range) is put as
    /// "md" + its text + CRLF into the device's message catalog on the server. The loader put every file among the
    /// user's common files (serial 0, no catalog), so the device never had it.
    /// </summary>
    public class ChatToDeviceTests
    {
        [Fact]
        public void AMessageToADevice_IsPutInTheDevicesMessageCatalog()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat44-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
                {
                    server.AddDevice(1001, null);
                    server.AddUser("ivan", "secret", 0, 1001);
                    var chat = new Chat();
                    chat.SetShell(Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_UserDataFolder"] = a => folder }));
                    var loaders = (ConcurrentDictionary<string, IDataLoader>)typeof(Chat).GetField("Loaders", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chat);
                    loaders["127.0.0.1"] = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");

                    Assert.True(chat.SendMessage(new DeviceInfo(Guid.NewGuid(), 1001, "Car1001", "", "", "127.0.0.1"), "Hello Car1001"));

                    var files = (Dictionary<string, byte[]>)typeof(TrackingServer.TrackingServer).GetField("_files", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(server);
                    var put = Assert.Single(files);
                    Assert.StartsWith("1001|8|ms.", put.Key);
                    Assert.Equal("mdHello Car1001\r\n", Encoding.GetEncoding(1251).GetString(put.Value));
                    chat.Dispose();
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
