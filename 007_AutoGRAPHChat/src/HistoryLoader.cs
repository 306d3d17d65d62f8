/*
 * Stores chat history in a file named ChatHistory.db inside the given folder, through one
 * NHibernate session that is opened in the constructor and closed by Dispose. An empty file is
 * created first if it does not exist. Each save or delete runs in its own transaction and commits.
 * Each lookup also opens a transaction but never commits it, and returns the first matching entity
 * or null.
 */
namespace AutoGRAPHChat
{
    using System;
    using System.IO;
    using System.Linq;
    using NHibernate.Linq;
    using AutoGRAPHChat.UI;

    public class HistoryLoader : IDisposable
    {
        private readonly NHibernate.ISession db;
        const string HISTORY_FILE_NAME = "ChatHistory.db";

        public HistoryLoader(string folder)
        {
            string dbFile = Path.Combine(folder, HISTORY_FILE_NAME);
            if (!File.Exists(dbFile))
            {
                // Closing the returned stream releases the file handle before NHibernate opens the
                // file.
                File.Create(dbFile).Close();
            }

            this.db = NHibernateHelper.OpenSession(dbFile);
        }

        public void SaveMessage(ChatMessage cm)
        {
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                // Inserts a new message or updates an existing one, and the commit writes it to
                // the file.
                this.db.SaveOrUpdate(cm);
                tr.Commit();
            }
        }

        public T LoadMessage<T>(Guid id) where T : ChatMessage
        {
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                // Returns null when no message of type T has that id.
                return this.db.Get<T>(id);
            }
        }

        public void RemoveChat(ChatHistory chat)
        {
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                this.db.Delete(chat);
                tr.Commit();
            }
        }

        public ChatHistory LoadChat(string server, string login, int serial)
        {
            ChatHistory chat;
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                // Matches through the chat's user, that user's server host and the device serial;
                // null when nothing matches.
                chat = this.db.Query<ChatHistory>()
                                   .FirstOrDefault(x => x.User.Login == login &&
                                                        x.User.Server.Host == server &&
                                                        x.Device.Serial == serial);
            }

            return chat;
        }

        public User LoadUser(Server server, string login)
        {
            User user;
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                // Compares the Server entity itself, so the caller should pass one loaded from
                // this session, for example through LoadServer.
                user = this.db.Query<User>()
                                   .FirstOrDefault(x => x.Login == login &&
                                                        x.Server == server);
            }

            return user;
        }

        public Server LoadServer(string server)
        {
            Server srv;
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                srv = this.db.Query<Server>()
                                   .FirstOrDefault(x => x.Host == server);
            }

            return srv;
        }

        public Device LoadDevice(int serial)
        {
            Device d;
            using (NHibernate.ITransaction tr = this.db.BeginTransaction())
            {
                d = this.db.Query<Device>()
                                   .FirstOrDefault(x=>x.Serial == serial);
            }
            return d;
        }

        public void Dispose()
        {
            // Closes the session before disposing it; the session is unusable afterwards.
            this.db.Close();
            this.db?.Dispose();
        }
    }
}
