/*
 * Defines the persisted chat model: a Device links Servers and ChatHistory entries, a Server lists
 * Users and Devices, and each ChatHistory ties a User and a Device to a list of ChatMessage items.
 * Messages share one base type with four subclasses that differ only by kind, built through
 * ChatMessageFactory so the caller always supplies the id. Collection properties create an empty
 * list the first time they are read if none was assigned. Members are virtual, as NHibernate needs
 * for its proxies.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHChat.UI
{
    public class ChatHistory
    {
        private IList<ChatMessage> _messages;

        public virtual Guid Id { get; protected set; }
        public virtual User User { get; set; }
        public virtual Device Device { get; set; }
        /// <summary>
        /// Reading never returns null: the first get stores a new empty List when nothing was
        /// assigned, so AddMessage can call Add directly.
        /// </summary>
        public virtual IList<ChatMessage> Messages { get => _messages ??= new List<ChatMessage>(); set => _messages = value; }

        /// <summary>
        /// Only appends to the list and leaves message.Chat untouched.
        /// </summary>
        public virtual void AddMessage(ChatMessage message)
            => Messages.Add(message);
    }

    /// <summary>
    /// Base of the four message kinds; the concrete subclass, not a field, records direction and
    /// whether Text holds message text or a file.
    /// </summary>
    public class ChatMessage
    {
        /// <summary>
        /// Set by the caller, never generated: the mapping uses assigned pelrimex, so each message needs
        /// a unique id before saving.
        /// </summary>
        public virtual Guid Id { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual string Text { get; set; }
        public virtual ChatHistory Chat { get; set; }
    }

    public static class ChatMessageFactory
    {
        public static ChatMessage CreateSentMessage(Guid id, DateTime date, string text)
            => new SentMessage() { Id = id, Date = date, Text = text };

        public static ChatMessage CreateReceivedMessage(Guid id, DateTime date, string text)
            => new ReceivedMessage() { Id = id, Date = date, Text = text };

        /// <summary>
        /// Picks the subclass from isSent: true gives SentMessage, false gives ReceivedMessage; id,
        /// date and text are copied unchanged.
        /// </summary>
        public static ChatMessage CreateTextMessage(Guid id, DateTime date, string text, bool isSent)
        {
            if (isSent)
                return CreateSentMessage(id, date, text);
            else
                return CreateReceivedMessage(id, date, text);
        }

        /// <summary>
        /// File variants put the file string into Text, since ChatMessage has no separate file
        /// field; CreateFileMessage(id, d, "a.txt", false) yields a ReceivedFile whose Text is
        /// "a.txt".
        /// </summary>
        public static ChatMessage CreateSentFile(Guid id, DateTime date, string file)
            => new SentFile() { Id = id, Date = date, Text = file };

        public static ChatMessage CreateReceivedFile(Guid id, DateTime date, string file)
            => new ReceivedFile() { Id = id, Date = date, Text = file };

        public static ChatMessage CreateFileMessage(Guid id, DateTime date, string file, bool isSent)
        {
            if (isSent)
                return CreateSentFile(id, date, file);
            else
                return CreateReceivedFile(id, date, file);
        }
    }
    
    public class Device
    {
        private IList<Server> _servers;
        private IList<ChatHistory> _chats;

        public virtual Guid Id { get; protected set; }
        public virtual int Serial { get; set; }
        public virtual IList<Server> Servers { get => _servers ??= new List<Server>(); set => _servers = value; }
        public virtual IList<ChatHistory> Chats { get => _chats ??= new List<ChatHistory>(); set => _chats = value; }

        public virtual void AddServer(Server server)
            => Servers.Add(server);
    }

    /// <summary>
    /// These subclasses carry no data of their own; their type alone becomes the discriminator
    /// value set in MapDatabase.
    /// </summary>
    public class ReceivedFile : ChatMessage { }

    public class ReceivedMessage : ChatMessage { }

    public class SentFile : ChatMessage { }

    public class SentMessage : ChatMessage
    {
        /// <summary>
        /// Read state exists only on sent messages; ReadingTime is a plain DateTime, so it holds
        /// DateTime.MinValue rather than null while unread.
        /// </summary>
        public virtual bool IsReaded { get; set; }
        public virtual DateTime ReadingTime { get; set; }
    }

    public class Server
    {
        private IList<User> _users;
        private IList<Device> _devices;

        public virtual Guid Id { get; protected set; }
        public virtual string Host { get; set; }
        public virtual IList<User> Users { get => _users ??= new List<User>(); set => _users = value; }
        public virtual IList<Device> Devices { get => _devices ??= new List<Device>(); set => _devices = value; }
    }

    public class User
    {
        private IList<ChatHistory> _chats;

        public virtual Guid Id { get; protected set; }
        public virtual string Login { get; set; }
        public virtual Server Server { get; set; }
        public virtual IList<ChatHistory> Chats { get => _chats ??= new List<ChatHistory>(); set => _chats = value; }
    }
}
