using System;
using System.Collections.Generic;

namespace AutoGRAPHChat
{
    /// <summary>
    /// A dispatcher login on one server; owns the chats it holds with devices. Members are virtual
    /// so NHibernate can proxy and lazy-load them.
    /// </summary>
    public class User
    {
        private IList<ChatHistory> _chats;

        public virtual Guid Id { get; protected set; }

        public virtual string Login { get; set; }

        public virtual Server Server { get; set; }

        public virtual IList<ChatHistory> Chats
        {
            get { return _chats ?? (_chats = new List<ChatHistory>()); }
            set { _chats = value; }
        }
    }
}
