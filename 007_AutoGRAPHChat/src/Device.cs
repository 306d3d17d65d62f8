using System;
using System.Collections.Generic;

namespace AutoGRAPHChat
{
    /// <summary>
    /// A device can have many servers and many chats; the collections are created on first use.
    /// </summary>
    public class Device
    {
        private Guid _id;
        /// <summary>
        /// Documented as unique, but neither this class nor its mapping enforces that.
        /// </summary>
        private int _serial;
        private IList<Server> _servers;
        private IList<ChatHistory> _chats;

        public Device() { }

        /// <summary>
        /// Unique identifier
        /// </summary>
        public virtual Guid Id
        {
            get { return _id; }
            protected set { _id = value; }
        }

        /// <summary>
        /// Unique serial number
        /// </summary>
        public virtual int Serial
        {
            get { return _serial; }
            set { _serial = value; }
        }

        /// <summary>
        /// Access servers associated with device
        /// </summary>
        public virtual IList<Server> Servers
        {
            // Created on first read, so AddServer always works on an empty device.
            get { return _servers ?? (_servers = new List<Server>()); }
            set { _servers = value; }
        }

        /// <summary>
        /// Access chats associated with device
        /// </summary>
        public virtual IList<ChatHistory> Chats
        {
            // No add method exists for chats; ChatHistory.Device must be set for the link to be
            // stored.
            get { return _chats ?? (_chats = new List<ChatHistory>()); }
            set { _chats = value; }
        }

        /// <summary>
        /// Add a server to the device
        /// </summary>
        /// <param name="server">Server to add</param>
        public virtual void AddServer(Server server)
        {
            Servers.Add(server);
        }
    }
}
