using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHChat;
using Xunit;

namespace Tests.PluginCores
{
    public class ChatViewerLoaderTests
    {
        [Fact]
        public void The_viewer_loader_hands_back_the_stored_chat_of_its_device_and_clearing_removes_it()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var store = new HistoryLoader(folder))
                {
                    var device = new Device { Serial = 4711 };
                    device.AddServer(new Server { Host = "srv" });
                    var message = ChatMessageFactory.CreateTextMessage(Guid.NewGuid(), new DateTime(2024, 5, 1), "hello", true);
                    message.Chat = new ChatHistory { Device = device, User = new User { Login = "disp", Server = device.Servers[0] } };
                    store.SaveMessage(message);
                }

                // The callback comes on the caller's synchronization context, after the load.
                ChatHistory Load(int serial)
                {
                    var got = new TaskCompletionSource<ChatHistory>();
                    new AutoGRAPHChat.DataLoader(folder, "srv", "disp", serial).LoadHistoryAsync(h => got.SetResult(h));
                    return got.Task.Result;
                }

                var loaded = Load(4711);
                Assert.Equal(("disp", 4711, "hello"), (loaded.User.Login, loaded.Device.Serial, loaded.Messages.Single().Text));
                Assert.Null(Load(4712));

                new AutoGRAPHChat.DataLoader(folder, "srv", "disp", 4711).ClearHistory(loaded);
                Assert.Null(Load(4711));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
