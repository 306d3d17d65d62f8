/*
 * Turns the proxy choice made by Program.NetworkSettings for a given target into ready-to-use
 * connections: raw sockets, Socks proxy clients, WebProxy objects and the WebClient and
 * HttpWebRequest objects built on them. Each factory first asks GetProxy for the target's setting
 * and then follows one of three routes: a missing or disabled setting means a direct connection; a
 * host that AGSecurity flags as the secure-tunnel target is swapped for the SOCKS5 server read
 * from the "socks" configuration entry; any other host is used as given. The settings-changed
 * event is forwarded to Program.NetworkSettings, so subscribers hear about changes from that
 * shared object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Net;
using System.Windows.Forms;


namespace ZennoDor {
	public class ProxyProvider : GarraTix.IProxyProvider {
        /// <summary>
        /// Used only to write debug traces of which route each connection or client took.
        /// </summary>
        private readonly GarraTix.ILoggerProvider Logger;

        internal ProxyProvider (GarraTix.ILoggerProvider Logger) {
            this.Logger = Logger;
        }

        /// <summary>
        /// Every factory in this class calls this method, so the per-target proxy decision lives
        /// entirely in Program.NetworkSettings.
        /// </summary>
        public GarraTix.GetProxyResult GetProxy (GarraTix.ProxyTarget channel) {
            return Program.NetworkSettings.GetProxy (channel);
        }

        /// <summary>
        /// Reads the "socks" setting as a URI. Returns null when the setting is absent or its
        /// scheme is not "socks" (case-insensitive). Otherwise the URI's host and port become a SOCKS5
        /// server.
        /// </summary>
        private static GarraTix.GetProxyResult GetTsaProxy () {
            Uri tsa = Program.AppConfiguration.GetUri (AG.SettingKey ("socks"));

            if (tsa != null) {
                if (String.Compare (tsa.Scheme, "socks", true) == 0) {
                    // The stored credential is looked up by the proxy's host name, so it is tied
                    // to the server and not to the whole URI.
                    AG.Credential cred = AG.GetCredentialOf (tsa.DnsSafeHost);
                    var r = new GarraTix.NetworkSetting ();
                    r.Host = tsa.DnsSafeHost;
                    r.Port = tsa.Port;
                    r.ProxyVersion = GarraTix.ProxyVersion.Socks5;

                    GarraTix.NetworkLoginPasswordCredential credential;

                    // Without stored credentials the result still carries a credential object,
                    // with no login and BypassCertificateError set, so callers that dereference
                    // Credentials on this route get an object rather than null.
                    if (cred == null) {
                        credential = new GarraTix.NetworkLoginPasswordCredential ();
                        credential.BypassCertificateError = true;
                    }
                    else {
                        credential = new GarraTix.NetworkLoginPasswordCredential ();
                        credential.Login = cred.GetLogin ();
                        credential.Password = cred.GetPassword ();
                    }

                    return new GarraTix.GetProxyResult (r, credential);
                }
            }

            return null;
        }

        /// <summary>
        /// Socks4 is mapped to Socks4A, the variant that sends the host name to the proxy instead
        /// of a resolved address.
        /// </summary>
        private static Socks.ProxyType ParseVersion (GarraTix.ProxyVersion Version) {
            switch (Version) {
                case GarraTix.ProxyVersion.HTTP:
                    return Socks.ProxyType.Http;

                case GarraTix.ProxyVersion.Socks4:
                    return Socks.ProxyType.Socks4A;

                case GarraTix.ProxyVersion.Socks5:
                    return Socks.ProxyType.Socks5;
            }

            // Any other version throws, so CreateSocket and CreateProxyClient fail for it instead
            // of falling back to a direct connection.
            throw new NotSupportedException (String.Format ("不支持的代理版本 {0}", Version));
        }

        public System.Net.Sockets.Socket CreateSocket (GarraTix.ProxyTarget target, String host, Int32 port) {
            var GetProxyResult = GetProxy (target);

            // The direct socket is created for IPv4 (InterNetwork) and connected synchronously
            // before it is returned.
            if (GetProxyResult == null || !GetProxyResult.Host.IsEnabled) {
                // 無法獲取代理配置，使用直連模式
                System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket (System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                Logger.Debug ("DIRECT_TCP_RECONNECT", target, host, port);
                socket.Connect (host, port);
                return socket;
            }
            else if (Authentication.AGSecurity.IsTsaProxyTarget (GetProxyResult.Host)) {
                // The secure-tunnel route takes its server host, port and credentials from
                // GetTsaProxy.
                var Proxy = GetTsaProxy ();

                if (Proxy != null) {
                    Logger.Debug ("ProxyConnectToEx", target, host, port, "User_Name", "TSA", Proxy.Host.Host, Proxy.Host.Port, (Proxy.Credentials != null) ? Proxy.Credentials.ToString () : "New_Not_Used");
                    // The target host and port are sent through the SOCKS5 server, and Connect
                    // returns the tunnelled socket.
                    var sockClient = (new Socks.ProxyClient (Socks.ProxyType.Socks5, Proxy.Host.Host, Proxy.Host.Port, Proxy.Credentials.GetProxyInfo ())).CreateConnection (host, port);
                    return sockClient.Connect ();
                }
                else {
                    // If the "socks" setting is absent or its scheme is not "socks", the tunnel
                    // route falls back to a plain direct connection instead of failing.
                    System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket (System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    socket.Connect (host, port);
                    return socket;
                }
            }
            else {
                // Credentials are optional here; a null proxy info is passed when the setting has
                // none.
                var proxyClient = new Socks.ProxyClient (ParseVersion (GetProxyResult.Host.ProxyVersion), GetProxyResult.Host.Host, GetProxyResult.Host.Port, (GetProxyResult.Credentials != null) ? GetProxyResult.Credentials.GetProxyInfo () : null);
                return proxyClient.CreateConnection (host, port).Connect ();
            }
        }

        /// <summary>
        /// Uses the same three routes as CreateSocket but returns an unconnected client, so callers
        /// decide when and where to connect.
        /// </summary>
        public Socks.IProxyClient CreateProxyClient (GarraTix.ProxyTarget target) {
            var GetProxyResult = GetProxy (target);

            if (GetProxyResult == null || !GetProxyResult.Host.IsEnabled) {
                Logger.Debug ("NewNoProxyClient", target);
                return new Socks.NoProxyClient ();
            }
            else if (Authentication.AGSecurity.IsTsaProxyTarget (GetProxyResult.Host)) {
                Logger.Debug ("NewTsaProxyClient", target);
                var Proxy = GetTsaProxy ();

                if (Proxy != null) {
                    return new Socks.ProxyClient (Socks.ProxyType.Socks5, Proxy.Host.Host, Proxy.Host.Port, Proxy.Credentials.GetProxyInfo ());
                }
                else {
                    // As in CreateSocket, an unusable tunnel setting becomes a no-proxy client
                    // rather than an error.
                    return new Socks.NoProxyClient ();
                }
            }

            Logger.Debug ("NewProxyClientEx", target, "User_Name", GetProxyResult.Host.ProxyVersion, GetProxyResult.Host.Host, GetProxyResult.Host.Port, (GetProxyResult.Credentials != null) ? GetProxyResult.Credentials.ToString () : "New_Not_Used");
            return new Socks.ProxyClient (ParseVersion (GetProxyResult.Host.ProxyVersion), GetProxyResult.Host.Host, GetProxyResult.Host.Port, (GetProxyResult.Credentials != null) ? GetProxyResult.Credentials.GetProxyInfo () : null);
        }

        public System.Net.WebClient CreateWebClient (GarraTix.ProxyTarget target) {
            System.Net.WebClient webClient = new System.Net.WebClient ();
            webClient.Proxy = CreateWebProxy (target);
            return webClient;
        }

        /// <summary>
        /// Returning null means "no proxy"; the WebClient and HttpWebRequest factories assign this
        /// value directly to their Proxy property.
        /// </summary>
        public System.Net.WebProxy CreateWebProxy (GarraTix.ProxyTarget target) {
            Logger.Debug ("NewWebProxy", target);
            var GetProxyResult = GetProxy (target);

            if ((GetProxyResult == null) || (GetProxyResult.Host == null) || !GetProxyResult.Host.IsEnabled) {
                return null;
            }
            else if (Authentication.AGSecurity.IsTsaProxyTarget (GetProxyResult.Host)) {
                // The tunnel route replaces the looked-up result with the configured SOCKS server,
                // which can be null; the check below then turns that case into a direct
                // connection.
                GetProxyResult = GetTsaProxy ();
            }

            if (GetProxyResult == null) {
                return null;
            }

            // Only the host and port are carried over; the SOCKS version is not passed to
            // WebProxy.
            System.Net.WebProxy WebProxy = new System.Net.WebProxy (GetProxyResult.Host.Host, GetProxyResult.Host.Port);

            // Credentials are attached only when present, as a NetworkCredential built from the
            // proxy credential.
            if (GetProxyResult.Credentials != null)
                (WebProxy).Credentials = (GetProxyResult.Credentials).GetNetworkCredential ();

            return WebProxy;
        }

        public System.Net.HttpWebRequest CreateWebRequest (GarraTix.ProxyTarget target, string url) {
            // The proxy is resolved when the request is created, so settings changed later do not
            // affect this request.
            var req = System.Net.WebRequest.Create (url) as System.Net.HttpWebRequest;
            req.Proxy = CreateWebProxy (target);
            return req;
        }

        public System.Net.HttpWebRequest CreateWebRequest (GarraTix.ProxyTarget target, Uri uri) {
            var req = System.Net.WebRequest.Create (uri) as System.Net.HttpWebRequest;
            req.Proxy = CreateWebProxy (target);
            return req;
        }

        /// <summary>
        /// Returns the same loader it was given, with a proxy client resolved for the target, so
        /// the call can be chained.
        /// </summary>
        public DataLoader.IDataLoader AttachProxy (DataLoader.IDataLoader loader, GarraTix.ProxyTarget target) {
            loader.SetProxy (CreateProxyClient (target));
            return loader;
        }

        public Socks.IProxyable AttachProxyTo (Socks.IProxyable proxyable, GarraTix.ProxyTarget target) {
            proxyable.SetProxy (CreateProxyClient (target));
            return proxyable;
        }

        /// <summary>
        /// Handlers are stored on Program.NetworkSettings, not on this provider, so removing a
        /// handler must go through this event or the shared object.
        /// </summary>
        public event GarraTix.NetworkSettingsChangedDelegate OnNetworkSettingsChanged {
            add {
                Program.NetworkSettings.OnNetworkSettingsChanged += value;
            }
            remove {
                Program.NetworkSettings.OnNetworkSettingsChanged -= value;
            }
        }
	}
}
