using System;
using System.IO;
using AutoGRAPHChat;
using Xunit;

namespace Tests.PluginCores
{
    public class ChatHistoryStoreTests
    {
        [Fact]
        public void A_message_saved_in_a_chat_is_read_back_with_its_kind_and_chat()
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
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
