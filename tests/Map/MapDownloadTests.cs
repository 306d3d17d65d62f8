// Part 019: a map file of the download window's list is downloaded from the server's address into the local folder,
// and its row ends as downloaded with the file's path (here the "server" is a folder reached by a file: address).
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using JallaDex.UI;
using Xunit;

namespace Tests.Map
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

					// Mono's WinForms context posts to the thread that first made a window (an earlier test's): the
					// worker's end comes back on the thread pool here
					SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
					typeof(ucDownloadFileFromServer).GetMethod("DownloadFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { item });
					for (int i = 0; i < 100 && item.category == FileCategory.Downloading; i++)
					{
						Thread.Sleep(100);
						System.Windows.Forms.Application.DoEvents();
					}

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
	}
}
