namespace AutoGRAPHChat
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using AutoGRAPHChat.UI;

    /// <summary>
    /// The history viewer's loader: the stored chat of one server, login and device, read from the
    /// history file in the folder off the caller's thread; the callback runs on the caller's
    /// synchronization context (the viewer's UI thread) with the chat, or null when none is stored.
    /// </summary>
    public class DataLoader
    {
        private readonly string folder;
        private readonly string server;
        private readonly string login;
        private readonly int serial;

        public DataLoader(string folder, string server, string login, int serial)
        {
            this.folder = folder;
            this.server = server;
            this.login = login;
            this.serial = serial;
        }

        public Task LoadHistoryAsync(Action<ChatHistory> loaded)
        {
            var context = SynchronizationContext.Current;
            return Task.Run(() =>
            {
                ChatHistory chat;
                using (var loader = new HistoryLoader(folder))
                {
                    chat = loader.LoadChat(server, login, serial);
                    // What the viewer reads is loaded while the session is open.
                    if (chat != null)
                    {
                        chat.Messages.ToList();
                        _ = chat.User.Login;
                        _ = chat.Device.Serial;
                    }
                }
                if (context != null)
                    context.Post(_ => loaded(chat), null);
                else
                    loaded(chat);
            });
        }

        public void ClearHistory(ChatHistory chat)
        {
            using (var loader = new HistoryLoader(folder))
                loader.RemoveChat(chat);
        }
    }
}
