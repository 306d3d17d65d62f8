using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AutoGRAPHChat;
using AutoGRAPHChat.UI;
using Xunit;

namespace Tests.Part008
{
    public class ChatHistoryStoreTests
    {
        [Fact]
        public void A_message_saved_in_a_chat_is_read_back_with_its_kind_and_chat_and_the_viewer_loader_hands_the_chat_back()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var id = Guid.NewGuid();
                var when = new DateTime(2024, 5, 1, 10, 30, 0);
                using (var store = new HistoryLoader(folder))
                {
                    var device = new Device { Serial = 4711 };
                    device.AddServer(new Server { Host = "srv" });
                    var chat = new ChatHistory { Device = device, User = new User { Login = "disp", Server = device.Servers[0] } };
                    var message = ChatMessageFactory.CreateTextMessage(id, when, "hello driver", true);
                    message.Chat = chat;
                    store.SaveMessage(message);
                }

                using (var store = new HistoryLoader(folder))
                {
                    var back = store.LoadMessage<ChatMessage>(id);
                    Assert.IsAssignableFrom<SentMessage>(back);
                    Assert.Equal("hello driver", back.Text);
                    Assert.Equal(when, back.Date);
                    Assert.Same(back.Chat, store.LoadChat("srv", "disp", 4711));
                }

                // The viewer's loader: its callback comes on the caller's synchronization context, after the load.
                ChatHistory Load(int serial)
                {
                    var got = new TaskCompletionSource<ChatHistory>();
                    new AutoGRAPHChat.DataLoader(folder, "srv", "disp", serial).LoadHistoryAsync(h => got.SetResult(h));
                    return got.Task.Result;
                }

                var loaded = Load(4711);
                Assert.Equal(("disp", 4711, "hello driver"), (loaded.User.Login, loaded.Device.Serial, loaded.Messages.Single().Text));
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
