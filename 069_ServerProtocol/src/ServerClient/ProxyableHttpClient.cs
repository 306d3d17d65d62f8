/*
 * Partial class holding the shared settings of an HTTP client that can route through a proxy. The
 * timeout and the optional file progress handler are fixed in the constructor, while the proxy
 * client can be swapped through ProxyClient. It also defines form, JSON and BSON content-type
 * strings and UTF-8 as the text encoding.
 */
using ServerProtocol.Structure;

namespace ServerClient
{
	using System.Diagnostics.Contracts;
	using System.IO.Compression;
	using System.Net.Cache;
	using System.Text;
	using System.Threading;

	using Newtonsoft.Json;
	using Polenter.Serialization;
	using ServerProtocol.Universal;
	using ServerProtocol.Universal.Version5.SchemeItems;
	using Socks;

	partial class ProxyableHttpClient : IProxyable
	{
		private const string ContentTypeMark = @"application/x-www-form-urlencoded";

		private const string ContentTypeJson = @"application/json";

		private const string ContentTypeBson = @"application/bson";

		private static readonly Encoding Encoding = Encoding.UTF8;

		private readonly FileInfoProgressHandler progressHandler;

		private IProxyClient proxyClient;

		private readonly int timeout;

		public ProxyableHttpClient(int timeout, FileInfoProgressHandler progressHandler = null)
		{
			this.timeout = timeout;
			this.progressHandler = progressHandler;
		}

		public IProxyClient ProxyClient
		{
			get { return proxyClient; }
			set { proxyClient = value; }
		}
		
		public int Timeout
		{
			get { return timeout; }
		}
	}
}
