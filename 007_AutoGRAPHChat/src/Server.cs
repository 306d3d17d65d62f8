using System;
using System.Collections.Generic;

namespace AutoGRAPHChat
{
    /// <summary>
    /// A data server, by host; the users that log in to it and the devices reached through it.
    /// </summary>
    public class Server
    {
        private IList<User> _users;
        private IList<Device> _devices;

        public virtual Guid Id { get; protected set; }

        public virtual string Host { get; set; }

        public virtual IList<User> Users
        {
            get { return _users ?? (_users = new List<User>()); }
            set { _users = value; }
        }

        public virtual IList<Device> Devices
        {
            get { return _devices ?? (_devices = new List<Device>()); }
            set { _devices = value; }
        }
    }
}
