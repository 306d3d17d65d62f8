// Part 019: a map file of the download window's list is downloaded from the server's address into the local folder,
// and its row ends as downloaded with the file's path (here the "server" is a folder reached by a file: address).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using JallaDex.UI;
using Xunit;

namespace Tests.Part019
{
	public class MapDownloadTests
	{
		[Fact]
		public void ADownloadedMapIsKeptInTheLocalFolder()
		{
			string root = Path.Combine(Path.GetTempPath(), "map-dl-" + Guid.NewGuid().ToString("N"));
			string server = Path.Combine(root, "server");
			string local = Path.Combine(root, "local");
			Directory.CreateDirectory(server);
			File.WriteAllText(Path.Combine(server, "region.map"), "map data");
			try
			{
				using (var list = new ucDownloadFileFromServer { ServerAddress = new Uri(server + "/").AbsoluteUri })
				{
					list.SetLocalFolder(local, true);
					var file = new ServerFileItem { Name = "region.map", Url = "region.map", Timestamp = DateTime.Now, Length = 8 };
					var item = new DownloadItem(DownloadManager.BaseMap, file, DownloadState.None, null, Guid.Empty);
					list.ShowListing(new MapJobResult(DownloadManager.BaseMap, new[] { item }, string.Empty, null));

					// the worker's progress and end are posted here and run on this thread, in order, before the list is disposed
					var posted = new BlockingCollection<Action>();
					SynchronizationContext kept = SynchronizationContext.Current;
					SynchronizationContext.SetSynchronizationContext(new PumpedContext(posted));
					try
					{
						typeof(ucDownloadFileFromServer).GetMethod("DownloadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { item });
					}
					finally
					{
						SynchronizationContext.SetSynchronizationContext(kept);
					}
					while (item.category == FileCategory.Downloading && posted.TryTake(out Action run, 10000))
						run();

					Assert.Equal(FileCategory.Downloaded, item.category);
					Assert.Equal(new[] { Path.Combine(local, "region.map") }, item.Sources);
					Assert.Equal("map data", File.ReadAllText(Path.Combine(local, "region.map")));
				}
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		private sealed class PumpedContext(BlockingCollection<Action> posted) : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => posted.Add(() => d(state));

			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
