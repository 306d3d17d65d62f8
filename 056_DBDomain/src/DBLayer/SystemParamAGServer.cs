using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// The AG5 server the system reports to; Enabled when a server is set. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamAGServer
    {
        private readonly string server;
        public bool Enabled => !string.IsNullOrEmpty(server);
        public string Host => server;
        public string Login { get; }
        public string Password { get; }

        public SystemParamAGServer(Dictionary<SysParamType, string> o)
        {
            server = o.TryGetValue(SysParamType.AG5Server, out var s) ? s : "";
            Login = o.TryGetValue(SysParamType.AG5AdminUser, out var l) ? l : "";
            Password = o.TryGetValue(SysParamType.AG5AdminPassword, out var pw) ? pw : "";
        }
    }
}
