/*
 * Defines two address kinds for servers. NetServerAddress is parsed from host text with an
 * optional port and trailing path; SmbServerAddress is just a path. Both compare by value, clone
 * into independent instances and print themselves back in a short text form. A Server stores one
 * of them as its Address and compares it through these Equals overrides.
 */
using System;
using System.Text.RegularExpressions;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Class for servers that have IP address<br />
    /// It has <c>IP</c> and <c>Port</c> properties
    /// </summary>
    public class NetServerAddress : IServerAddress
    {
        #region public variables

        private string _ipUrl;
        private int _port;

        #endregion

        #region constructors

        public NetServerAddress()
        {
        }

        /// <summary>
        /// Parses the string
        /// </summary>
        /// <param name="fullAddress">String format: 'ip:port'</param>
        /// <param name="defaultPort">Port</param>
        public NetServerAddress(string fullAddress, int defaultPort)
        {
            // The lazy host group takes as little as it can, so an optional ":digits" port and an
            // optional "/..." tail are split off. For "abc:8080/x" the host is "abc" and the port
            // is 8080; for "abc/x" the host is "abc" and the port is defaultPort. An empty string
            // does not match and throws below.
            var re = new Regex(@"^(?<IP>.+?)(?::(?<PORT>\d{1,5}))?(?:/.*)?$");
            Match m = re.Match(fullAddress);

            if(!m.Success)
                throw new ArgumentException("Wrong paramter format", "fullAddress");

            string ip = m.Groups["IP"].Value;
            int port = defaultPort;

            Group numGroup = m.Groups["PORT"];
            // The port has at most five digits, so int.Parse cannot overflow; no range check is
            // applied, so 99999 is taken as is.
            if(numGroup.Success)
                port = int.Parse(numGroup.Value);

            IpUrl = ip;
            Port = port;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Url in the format 'host' or 'host:port'
        /// </summary>
        public string IpUrl
        {
            get { return _ipUrl; }
            set { _ipUrl = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        #endregion

        #region object overrides

        public override string ToString()
        {
            // For host "abc" and port 8080 this gives "abc:8080".
            return string.Join(":", IpUrl, Port);
        }

        #endregion

        #region object comparing

        public override bool Equals(object obj)
        {
            var o = obj as NetServerAddress;
            if(o == null)
                return false;

            // Different hash codes already prove inequality, so the field comparison runs only
            // when the hashes agree.
            if(GetHashCode() != o.GetHashCode())
                return false;

            return
                IpUrl.Equals(o.IpUrl) &&
                Port == o.Port;
        }

        public override int GetHashCode()
        {
            // Equal host text and port always give the same value, as Equals relies on above, and
            // the multiply-by-31 step keeps the two fields' contributions apart.
            return 31 * IpUrl.GetHashCode() + Port.GetHashCode();
        }

        #endregion

        public object Clone()
        {
            return new NetServerAddress
            {
                IpUrl = IpUrl,
                Port = Port,
            };
        }
    }

    public class SmbServerAddress : IServerAddress
    {
        #region constructors

        public SmbServerAddress()
        {
        }

        #endregion

        #region properties

        /// <summary>
        /// Server name (or smb-like path local/net drive path if it is accessible via SMB protocol)
        /// </summary>
        public string Path { get; set; }

        #endregion

        #region object overrides

        public override string ToString()
        {
            return Path;
        }

        #endregion

        #region object comparing

        public override bool Equals(object obj)
        {
            if(obj is SmbServerAddress)
            {
                // Ordinal comparison, under which two null paths count as equal.
                return Path == ((SmbServerAddress)obj).Path;
            }

            return false;
        }

        // Following semantics of comparing null values which is ok for an current class
        public override int GetHashCode()
        {
            return Path.GetHashCode();
        }

        #endregion

        public object Clone()
        {
            // Strings are immutable, so sharing Path still leaves the clone independent of this
            // instance.
            return new SmbServerAddress
            {
                Path = Path
            };
        }
    }
}
