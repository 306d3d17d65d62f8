/*
 * An HttpClient whose handler transparently decompresses gzip and deflate responses.
 */
using System.Net;
using System.Net.Http;

namespace Shared
{
    public class HttpClientWrapper: HttpClient
    {
        public HttpClientWrapper()
            :base(new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            })
        { }
    }
}
