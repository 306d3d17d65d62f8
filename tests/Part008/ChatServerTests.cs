using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using AutoGRAPHChat.UI;
using GarraTix;
using RennoNo.UI.Module;
using ServerProtocol.Structure;
using Xunit;

namespace Tests.Part008
{
    public class ChatServerTests
    {
        // 008 + 012: the network server whose user 012's provider signs in, as the provider announces it to the shell,
        // gives the chat a loader (its DataLoader4 server) until it is removed; the online provider's old server (device passwords) gives none.
        [Fact]
        public void ChatTakesTheServerTheDeviceLoaderAnnounces()
        {
            var kit = Fake<ServerDeviceProvider.IServerKit>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Server"] = _ => new ServerProtocol.Structure.Version4.ServerV4 { Address = new NetServerAddress("127.0.0.1:5170", 5170) },
                ["get_UserCredentials"] = _ => new BasicUserCredentials("ivan", "secret", true),
            });
            var announced = (HostSetting)typeof(ServerDeviceProvider).GetMethod("GetDeviceServerHostSetting", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { kit });
            var old = new HostSetting { Host = "10.0.0.9", Port = 5110, Login = "", Password = "", Version = ServerVersion.Old };

            var proxies = Fake<GarraTix.UI.IProxyProvider>.Create(new Dictionary<string, Func<object[], object>> { ["AttachProxy"] = a => a[0] });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_ProxyProvider"] = _ => proxies });
            var module = new ChatModule();
            var chat = (Chat)typeof(ChatModule).GetField("_chat", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(module);

            ((GarraTix.UI.IAutoGRAPHModule)module).ServerLog(shell, ServerLog.ServerUpdate, old, Guid.Empty);
            Assert.False(chat.IsLoadersExists());
            ((GarraTix.UI.IAutoGRAPHModule)module).ServerLog(shell, ServerLog.ServerUpdate, announced, Guid.Empty);
            Assert.True(chat.IsLoadersExists());
            ((GarraTix.UI.IAutoGRAPHModule)module).ServerLog(shell, ServerLog.ServerRemove, announced, Guid.Empty);
            Assert.False(chat.IsLoadersExists());
        }

        // 008: with no server the chat's first check stops polling; a server that comes back has the panel start it
        // again, and the chat asks the server for its devices' files at each check.
        [Fact]
        public void PollingStoppedForWantOfServersStartsAgainWhenAServerComesBack()
        {
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>());
            int polls = 0;
            var loader = Fake<DataLoader.IDataLoader>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Host"] = _ => "srv",
                ["GetFileList"] = _ => { Interlocked.Increment(ref polls); return new Dictionary<int, DataLoader.GetFileListResult>(); },
            });
            var chat = new Chat();
            chat.SetShell(shell);
            chat.SetSettings(new AutoGRAPHChat.ModIndSettings { CheckInterval = 1 });
            using (chat)
            using (var panel = new ChatPanel(chat, shell))
            {
                chat.Start();
                Assert.True(SpinWait.SpinUntil(() => !chat.IsWorking, 10000));

                ((ConcurrentDictionary<int, Guid>)typeof(Chat).GetField("Devices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chat))[4711] = Guid.NewGuid();
                ((ConcurrentDictionary<string, DataLoader.IDataLoader>)typeof(Chat).GetField("Loaders", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chat))["srv"] = loader;
                panel.UpdatedLoaders();
                Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref polls) > 2, 10000));
            }
        }
    }
}
