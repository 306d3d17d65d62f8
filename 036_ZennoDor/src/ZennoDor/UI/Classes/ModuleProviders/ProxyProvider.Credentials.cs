// NTSystem below is a stand-in (the Windows credential store, which Mono has not); the rest converts the network settings' credential.
using System.Net;
using GarraTix;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// The proxy credential of the network settings as the proxy clients (068) and web requests take it: none for
    /// Windows authentication (068's clients) or the process's default credentials (web requests).
    /// </summary>
    internal static class NetworkCredentialExtenders
    {
        public static Socks.ProxyCredential ToProxyCredential(this NetworkLoginPasswordCredential credential) =>
            credential == null || credential.WinAuth ? null : new Socks.ProxyCredential(credential.Login, credential.Password);

        public static ICredentials ToNetworkCredential(this NetworkLoginPasswordCredential credential) =>
            credential == null ? null : credential.WinAuth ? CredentialCache.DefaultNetworkCredentials : new NetworkCredential(credential.Login, credential.Password);
    }

    /// <summary>A user name and password that the system keeps for a host.</summary>
    internal sealed class NTCredential
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Stand-in for the Windows credential store the system proxy's credentials are read from: off Windows (Mono) the
    /// system keeps none, so the system proxy is used with Windows authentication.
    /// </summary>
    internal static class NTSystem
    {
        public static NTCredential GetCredentials(string host) => null;
    }
}
