/*
 * Holds a server's host, port, login, password hash and optional creation time, and has no
 * behavior.
 */
using System;

namespace DataLoader
{
    public sealed class ServerInfo
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Login { get; set; }
        public byte[] PassHash { get; set; }
        public DateTime? Created { get; set; }
    }
}
