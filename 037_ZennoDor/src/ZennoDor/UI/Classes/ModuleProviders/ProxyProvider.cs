/*
 * Resolves per-target proxy settings from the application settings and turns them into connected
 * sockets, Socks proxy clients, or System.Net proxies, requests and web clients. Every factory
 * starts from GetProxy(target). When the setting enables a proxy and asks for the system proxy,
 * TryReadSystemProxy substitutes the operating system's proxy. When no proxy applies, the result
 * falls back to a direct socket, a NoProxyClient or a null WebProxy. CreateWebClient and both
 * CreateWebRequest overloads build on CreateWebProxy, while AttachProxy and AttachProxyTo assign a
 * client from CreateProxyClient. Settings are read on every call rather than cached, and change
 * notifications are forwarded to the same settings object.
 */
using System;
using System.Net;
using System.Net.Sockets;
using GarraTix;
using GarraTix.UI;
using DataLoader;
using Socks;

namespace ZennoDor.UI.Classes.ModuleProviders
{
  public class ProxyProvider : IProxyProvider
  {
    /// <summary>
    /// Receives the trace messages written when sockets, proxy clients and web proxies are created.
    /// </summary>
    private readonly ILoggerProvider _logger;

    protected internal ProxyProvider(ILoggerProvider logger) => _logger = logger;
    
    /// <summary>
    /// Virtual so a subclass can supply settings other than the global AppBootstrap.AppSettings;
    /// every factory method below goes through this call, so overriding it changes all of them. A
    /// null result is treated as no proxy.
    /// </summary>
    public virtual GetProxyResult GetProxy(ProxyTarget channel) => AppBootstrap.AppSettings.GetProxy(channel);

    private static GetProxyResult TryReadSystemProxy()
    {
      // Asks the OS for the proxy of a fixed probe URL; when no proxy applies, GetProxy returns
      // the probe URL itself, which the case-insensitive comparison below detects.
      Uri proxy = WebRequest.GetSystemWebProxy().GetProxy(new Uri("http://www.tektronix.com"));
      if (proxy != (Uri) null && string.Compare(proxy.AbsoluteUri, "http://www.tektronix.com", true) != 0)
      {
        NTCredential rtNetworkCredential = NTSystem.GetCredentials(proxy.Host);
        // The system proxy is always described as Socks5, whatever kind of proxy the OS reports.
        NetworkSetting entity = new NetworkSetting()
        {
          ProxyHost = proxy.Host,
          ProxyPort = proxy.Port,
          ProxyVersion = ProxyVersion.Socks5
        };
        NetworkLoginPasswordCredential passwordCredential;
        // Without stored credentials for the proxy host, the result falls back to Windows
        // authentication; otherwise the stored user name and password are copied.
        if ((rtNetworkCredential == null ? 0 : 1) == 0)
        {
          passwordCredential = new NetworkLoginPasswordCredential();
          passwordCredential.WinAuth = true;
        }
        else
        {
          passwordCredential = new NetworkLoginPasswordCredential();
          passwordCredential.Login = rtNetworkCredential.UserName;
          passwordCredential.Password = rtNetworkCredential.Password;
        }
        return new GetProxyResult(entity, passwordCredential);
      }
      // Null here means no system proxy applies, which each caller turns into a direct connection,
      // a NoProxyClient or a null WebProxy.
      return (GetProxyResult) null;
    }

    /// <summary>
    /// Only the three Socks versions map; any other ProxyVersion throws NotSupportedException,
    /// which then escapes from CreateSocket or CreateProxyClient.
    /// </summary>
    private static Socks.ProxyType ConvertProxyType(ProxyVersion v)
    {
      switch (v)
      {
        case ProxyVersion.Socks4:
          return Socks.ProxyType.Socks4;
        case ProxyVersion.Socks4a:
          return Socks.ProxyType.Socks4a;
        case ProxyVersion.Socks5:
          return Socks.ProxyType.Socks5;
        default:
          throw new NotSupportedException("ProxyVersion isn't supported:" + v.ToString());
      }
    }

    /// <summary>
    /// 创建一个Socket链接到指定的主机，connect操作工作在代理层
    /// 如果指定的目标设置了代理：通过代理创建链接，否则直接创建链接
    /// </summary>
    /// <param name="target">代理的目标</param>
    /// <param name="host">要链接的主机</param>
    /// <param name="port">端口</param>
    public Socket CreateSocket(ProxyTarget target, string host, int port)
    {
      // Three outcomes: no setting or a disabled proxy reaches the direct connect at the end; the
      // system proxy option uses the OS proxy, or connects directly if there is none; otherwise
      // the configured Socks proxy is used.
      GetProxyResult proxy = this.GetProxy(target);
      if (proxy != null)
      {
        bool flag1 = proxy.Host.UseProxy;
        
        if(flag1)
        {
          bool flag2 = proxy.Host.UseSystemProxy;
          if (flag2)
          {
            GetProxyResult result = TryReadSystemProxy();
            if (result == null)
            {
              // Unlike the final fallback, this direct path writes no trace message.
              Socket directSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
              directSocket.Connect(host, port);
              return directSocket;
            }
            this._logger.LogTrace("An Socket connection it establish on a proxy server, target:{0} host:{1}:{2} using {3} {4}:{5}:{6}/{7}", new object[8]
            {
            target,
            host,
            port,
            "system proxy",
            "Socks5",
            result.Host.ProxyHost,
            result.Host.ProxyPort,
            (result.Credentials != null ? result.Credentials.Login : "--")
            });
            // Host and port come from the OS proxy, but the credentials come from the configured
            // setting, not from those TryReadSystemProxy found; the Socket underlying the
            // connected tunnel is returned.
            return Socks.ProxyClientFactory.Create(Socks.ProxyType.Socks5, result.Host.ProxyHost, result.Host.ProxyPort, proxy.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
          }
          return Socks.ProxyClientFactory.Create(ConvertProxyType(proxy.Host.ProxyVersion), proxy.Host.ProxyHost, proxy.Host.ProxyPort, proxy.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
        }
      }
      // The direct socket is created for InterNetwork, so only IPv4 addresses of host can be used
      // by Connect.
      Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
      this._logger.LogTrace("A direct Socket connection it establish, target:{0} host:{1}:{2}", new object[3]
      {
        target,
        host,
        port
      });
      socket.Connect(host, port);
      return socket;
    }

    /// <summary>
    /// Get the proxy client from specified proxy target.
    /// </summary>
    public IProxyClient CreateProxyClient(ProxyTarget target)
    {
      // Makes the same decisions as CreateSocket but returns a client that is not yet connected,
      // so connections are opened later by its user.
      GetProxyResult getProxyResult1 = this.GetProxy(target);
      if (getProxyResult1 != null)
      {
        bool flag1 = getProxyResult1.Host.UseProxy;
        if (flag1)
        {
          bool flag2 = getProxyResult1.Host.UseSystemProxy;
          if (flag2)
          {
            this._logger.LogTrace("Using system proxy for target[{0}]", new object[1]
            {
            target
            });
            GetProxyResult getProxyResult2 = TryReadSystemProxy();
            // No usable system proxy yields a pass-through NoProxyClient rather than null, so this
            // method never returns null on this path.
            if (getProxyResult2 == null)
              return new Socks.NoProxyClient();
            return Socks.ProxyClientFactory.Create(Socks.ProxyType.Socks5, getProxyResult2.Host.ProxyHost, getProxyResult2.Host.ProxyPort, getProxyResult1.Credentials.ToProxyCredential());
          }
          this._logger.LogTrace("An socket proxy connection it establish on a server, target:{0} using {1}:{2}/{3}:{4}/{5}", new object[6]
          {
            target,
            "Socks",
            getProxyResult1.Host.ProxyVersion,
            getProxyResult1.Host.ProxyHost,
            getProxyResult1.Host.ProxyPort,
            getProxyResult1.Credentials.Login
          });
          return Socks.ProxyClientFactory.Create(ConvertProxyType(getProxyResult1.Host.ProxyVersion), getProxyResult1.Host.ProxyHost, getProxyResult1.Host.ProxyPort, getProxyResult1.Credentials.ToProxyCredential());
        }
      }
      this._logger.LogTrace("No Proxy is configured to host[{0}]", new object[1]
      {
        target
      });
      return new Socks.NoProxyClient();
    }

    public WebClient CreateWebClient(ProxyTarget target)
    {
      return new WebClient()
      {
        Proxy = ((IWebProxy) this.CreateWebProxy(target))
      };
    }

    public WebProxy CreateWebProxy(ProxyTarget target)
    {
      this._logger.LogTrace("Creating web proxy for host[{0}]", new object[1]
      {
        target
      });
      GetProxyResult getProxyResult = this.GetProxy(target);
      // A null WebProxy returned here means no proxy at all; with System.Net, a null Proxy on
      // WebClient or HttpWebRequest disables proxying.
      if (getProxyResult != null && getProxyResult.Host != null && getProxyResult.Host.UseProxy)
      {
        // The system proxy replaces the configured one entirely, including its credentials, and
        // may itself be null.
        if (getProxyResult.Host.UseSystemProxy)
          getProxyResult = TryReadSystemProxy();
        if (getProxyResult == null)
          return (WebProxy) null;
        WebProxy webProxy = new WebProxy(getProxyResult.Host.ProxyHost, getProxyResult.Host.ProxyPort);
        if (getProxyResult.Credentials != null)
          webProxy.Credentials = (ICredentials) getProxyResult.Credentials.ToNetworkCredential();
        return webProxy;
      }
      return (WebProxy) null;
    }

    public HttpWebRequest CreateWebRequest(ProxyTarget target, string url)
    {
      HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
      // The proxy is resolved for each request, so a settings change takes effect on the next
      // request created.
      httpWebRequest.Proxy = (IWebProxy) this.CreateWebProxy(target);
      return httpWebRequest;
    }

    public HttpWebRequest CreateWebRequest(ProxyTarget target, Uri uri)
    {
      HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;
      httpWebRequest.Proxy = (IWebProxy) this.CreateWebProxy(target);
      return httpWebRequest;
    }

    public IDataLoader AttachProxy(IDataLoader loader, ProxyTarget target)
    {
      // Replaces any proxy client already on the loader and returns the same instance for
      // chaining.
      loader.ProxyClient = this.CreateProxyClient(target);
      return loader;
    }

    public IProxyable AttachProxyTo(IProxyable proxyable, ProxyTarget target)
    {
      proxyable.ProxyClient = this.CreateProxyClient(target);
      return proxyable;
    }

    /// <summary>
    /// Subscriptions are forwarded to the global settings object, so the handlers are stored there
    /// and raised by it rather than by this provider.
    /// </summary>
    public virtual event NetworkSettingsChangedDelegate OnNetworkSettingsChanged
    {
      add => AppBootstrap.AppSettings.OnNetworkSettingsChanged += value;
      remove => AppBootstrap.AppSettings.OnNetworkSettingsChanged -= value;
    }
  }
}
