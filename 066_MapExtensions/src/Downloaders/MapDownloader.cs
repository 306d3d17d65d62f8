/*
 * Downloads one file from the base listing to a local path through the shared HttpClient, and
 * reports the server's Last-Modified time.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Map.Extensions.Downloaders
{
	public class MapDownloader : BaseDownloader
	{
		public MapDownloader(Func<HttpClient> wrapper, string url) : base(wrapper, url)
		{
		}

		public async Task<DateTime> DownloadFileAsync(string relativeUrl, string toFile)
		{
			using (var response = await client.GetAsync($"{Url}{relativeUrl}"))
			{
				if (!response.IsSuccessStatusCode)
					throw new InvalidDataException($"Can't download file: {response.StatusCode}");
				using (var fs = new FileStream(toFile, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					await response.Content.CopyToAsync(fs);
					// Last-Modified is converted to UTC; when the header is absent,
					// DateTime.MinValue is returned instead.
					var ret = response.Content.Headers.LastModified?.ToUniversalTime().DateTime;
					return ret.HasValue ? ret.Value : DateTime.MinValue;
				}
			}
		}
	}
}
