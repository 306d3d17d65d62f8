using System;
using System.IO;
using System.Linq;
using DataLoader;
using Xunit;
using ZennoDor.Classes;

namespace Tests.Part036.Screens
{
	// The sync screen asks a version 4 server for the signed-in user's files (no user named);
	// the loader answered that single-user request with the empty base list
	public class SyncFileListTests
	{
		[Fact]
		public void SyncListsTheMapOnTheServerForTheSignedInUser()
		{
			var dir = Path.Combine(Path.GetTempPath(), "z26sync" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			try
			{
				using (var server = new TrackingServer.TrackingServer(TrackingServer.TrackingProtocol.Version4))
				{
					server.AddUser("ivan", "secret", 0);
					var loader = DataLoaderFactory.Create(DataLoader.ServerVersion.New, "127.0.0.1", server.Port, "ivan", "secret");
					loader.PutFile(new[] { new RequestPutFile("ivan", @"device-configs\maps\city.map", new byte[] { 1, 2, 3 }) });

					var manager = new FileSyncManager(loader, dir, dir, dir, dir, dir, dir, dir + "maps", dir + "reports", dir, "{0}", null);
					var map = manager.GetFileListAsync(null).Result.Files.Single();
					Assert.Equal(SyncFileType.Map, map.FileType);
					Assert.Equal(1, map.Action);
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
