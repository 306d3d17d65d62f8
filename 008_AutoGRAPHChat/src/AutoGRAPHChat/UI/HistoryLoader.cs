/*
 * Wraps one NHibernate session over a ChatHistory.db file in the given folder, offering saves,
 * deletes and lookups of chat entities. The constructor creates the file if needed and opens the
 * session; every later call reuses that session, each inside its own transaction, until Dispose
 * closes it.
 */
using System;
using System.IO;
using System.Linq;

using NHibernate;

namespace AutoGRAPHChat.UI
{
    public class HistoryLoader : IDisposable
    {
        private const string FileName = "ChatHistory.db";

        private readonly ISession _session;

        public HistoryLoader(string folder)
        {
            string path = Path.Combine(folder, FileName);
            // An empty file is created when missing so the path handed to OpenSession always
            // exists; an existing file is left as is.
            if (!File.Exists(path))
                File.Create(path).Close();

            _session = NHibernateHelper.OpenSession(path);
        }

        public void SaveMessage(ChatMessage cm)
        {
            using var tx = _session.BeginTransaction();
            // SaveOrUpdate inserts or updates by id, and the SaveUpdate cascade on Chat saves the
            // referenced chat too.
            _session.SaveOrUpdate(cm);
            tx.Commit();
        }

        public T LoadMessage<T>(Guid id) where T : ChatMessage
        {
            using var tx = _session.BeginTransaction();
            return _session.Get<T>(id);
        }

        public void RemoveChat(ChatHistory chat)
        {
            using var tx = _session.BeginTransaction();
            // Cascade.All on Messages carries this delete to the chat's messages.
            _session.Delete(chat);
            tx.Commit();
        }

        public User LoadUser(Server server, string login)
        {
            using var tx = _session.BeginTransaction();
            // Returns null when no user has that login on that server; if several match, the first
            // is returned.
            return _session.Query<User>().FirstOrDefault(u => u.Login == login && u.Server == server);
        }
        
        public Server LoadServer(string server)
        {
            using var tx = _session.BeginTransaction();
            return _session.Query<Server>().FirstOrDefault(u => u.Host == server);
        }

        public Device LoadDevice(int serial)
        {
            using var tx = _session.BeginTransaction();
            return _session.Query<Device>().FirstOrDefault(u => u.Serial == serial);
        }

        public void Dispose()
        {
            _session.Close();
            (_session as IDisposable)?.Dispose();
        }
    }
}
