using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataLoader;
using Xunit;
using ZennoDor.Classes;

namespace Tests.Part036.Screens
{
	public class SchemeSyncTests
	{
		// The sync screen's file list: the server's maps and reports are kept (others dropped), each compared with the
		// local copy: absent or older here means download (1), newer here means upload (2).
		[Fact]
		public void ServerFilesAreComparedWithTheLocalCopies()
		{
			var dir = Path.Combine(Path.GetTempPath(), "sync" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(dir);
			var serverTime = new DateTimeOffset(2024, 3, 1, 12, 0, 0, TimeSpan.Zero);
			var listing = new GetFileListResult(new[]
			{
				new RUserFile { FileName = @"device-configs\maps\city.map", Length = 10, DT = serverTime },
				new RUserFile { FileName = @"device-configs\reports\trips.frx", Length = 20, DT = serverTime },
				new RUserFile { FileName = @"photos\car.jpg", Length = 30, DT = serverTime },
			}, "user");
			var loader = Fake<IDataLoader>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetFileListAsync"] = args => Task.FromResult(listing),
			});
			var manager = new FileSyncManager(loader, dir, dir, dir, dir, dir, dir, dir + "maps", dir + "reports", dir, "{0}", null);
			try
			{
				var files = manager.GetFileListAsync().Result.Files.ToArray();
				Assert.Equal(new[] { SyncFileType.Map, SyncFileType.Report }, files.Select(f => f.FileType).ToArray());
				var map = files[0];
				Assert.Null(map.LocalDT);
				Assert.Equal(1, map.Action);

				// the map saved here after the server's copy: it is to be uploaded
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(map.LocalFullName)));
				File.WriteAllText(map.LocalFullName, "map");
				File.SetLastWriteTimeUtc(map.LocalFullName, serverTime.UtcDateTime.AddHours(1));
				map = manager.GetFileListAsync().Result.Files.First();
				Assert.Equal(3, map.LocalLength);
				Assert.Equal(2, map.Action);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		// The sync screen's server address: one written with https:// is reached over https on any port, as on 443.
		[Fact]
		public void AnHttpsServerAddressStaysHttpsOnItsPort()
		{
			Assert.Equal("https://sync.local:8443/routes/sync", ZennoDor.UI.SyncServer.HttpExtenders.NormalizeServerUrl("https://sync.local", 8443, "/routes/sync"));
			Assert.Equal("http://sync.local:8080/routes/sync", ZennoDor.UI.SyncServer.HttpExtenders.NormalizeServerUrl("sync.local", 8080, "/routes/sync"));
		}
	}
}
