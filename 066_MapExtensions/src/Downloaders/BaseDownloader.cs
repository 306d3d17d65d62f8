/*
 * Reads a directory-listing page over HTTP and turns each listed entry into a typed remote item.
 * All downloader instances share one HttpClient: the first constructor builds it with the given
 * factory and a 60-second timeout, and later ones reuse it. GetListAsync fetches Url, matches each
 * entry line, and drops entries whose decoded link fails the optional filter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;

namespace Map.Extensions.Downloaders
{
	public class ContentRemoteItem
	{
		public string Name;
		public int Length;
		public string Url;
		public DateTime DT;
	}

	public abstract class BaseDownloader
	{
		protected static HttpClient client;

		protected readonly string Url;
		/// <summary>
		/// Groups: 1 is a month/day/year date, 2 a time plus its meridiem token, 3 the size, 4 the
		/// link target and 5 the link text.
		/// </summary>
		protected readonly Regex rxLINE = new Regex(@"<br>.*?(\d{1,2}/\d{1,2}/\d{4})\s+(\d{1,2}:\d{1,2}\s+\S+)\s+(\d+)\s+<a href=""(\S+)"">(.*?)</a>", RegexOptions.IgnoreCase);

		public BaseDownloader(Func<HttpClient> wrapper, string url)
		{
			Url = url;
			if (client == null)
			{
				client ??= wrapper();
				client.Timeout = TimeSpan.FromSeconds(60);
			}
		}

		public virtual async Task<T[]> GetListAsync<T>(Func<string, bool> filter = null) where T : ContentRemoteItem, new()
		{
			var content = await client.GetStringAsync(Url);
			return rxLINE.Matches(content).Cast<Match>().Where(p => p.Success).Select(m =>
				{
					var u = HttpUtility.UrlDecode(m.Groups[4].Value);
					if (filter != null && !filter(u)) return null;
					var dt = DateTime.Parse($"{m.Groups[1].Value} {m.Groups[2].Value}", CultureInfo.GetCultureInfo("en-us"), DateTimeStyles.AssumeLocal);
					return new T
					{
						Url = $"/{Path.GetFileName(u)}",
						Name = HttpUtility.UrlDecode(m.Groups[5].Value),
						Length = int.Parse(m.Groups[3].Value),
						DT = dt
					};
				}).Where(p => p != null).ToArray();
		}
	}

}
