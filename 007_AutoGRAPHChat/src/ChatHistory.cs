using System;
using System.Collections.Generic;

namespace AutoGRAPHChat
{
    /// <summary>
    /// Links one user to one device and owns the messages exchanged between them; members are
    /// virtual so NHibernate can proxy and lazy-load them.
    /// </summary>
    public class ChatHistory
    {
        private Guid _id;
        private User _user;
        private Device _device;
        private IList<ChatMessage> _messages;

        public ChatHistory() { }

        /// <summary>
        /// Unique identifier
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            protected set { _id = value; }
        }

        /// <summary>
        /// User to chat to
        /// </summary>
        public virtual User User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// The device to chat with
        /// </summary>
        public virtual Device Device
        {
            get { return _device; }
            set { _device = value; }
        }

        /// <summary>
        /// All messages received on this chat
        /// </summary>
        public virtual IList<ChatMessage> Messages
        {
            // Created on first read, so callers never see null even when no messages were loaded.
            get { return _messages ?? (_messages = new List<ChatMessage>()); }
            set { _messages = value; }
        }

        /// <summary>
        /// Add message to chat
        /// </summary>
        /// <param name="message">Received chat message</param>
        public virtual void AddMessage(ChatMessage message)
        {
            // Only adds to the list; the message's Chat back-reference is not set here, so callers
            // must set it for the chat link to be stored.
            Messages.Add(message);
        }
    }
}
