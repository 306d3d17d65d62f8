using System;
using System.IO;
using JallaDex.UI;
using Xunit;

namespace Tests.Part019
{
    public class MapDownloadMarkersTests
    {
        // The map download page marks a server's map file for syncing with two markers, the scheme's ("{id}_name.sync")
        // and the common one ("name.sync"); making them reports true only when both are new, removing them only when
        // both were there.
        [Fact]
        public void A_map_file_is_marked_for_sync_once_and_unmarked_once()
        {
            string folder = Path.Combine(Path.GetTempPath(), "t7-019-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var scheme = Guid.NewGuid();
                var server = new ServerFileItem { Name = "region.agm", Url = "http://127.0.0.1/maps/region.agm", Timestamp = DateTime.UtcNow };
                var item = new DownloadItem(DownloadManager.PNFile, server, DownloadState.HasUpdate, null, scheme);

                Assert.True(item.CreateFiles(folder));
                Assert.True(File.Exists(Path.Combine(folder, scheme + "_region.sync")));
                Assert.True(File.Exists(Path.Combine(folder, "region.sync")));
                Assert.False(item.CreateFiles(folder));

                Assert.True(item.DeleteFiles(folder));
                Assert.Empty(Directory.GetFiles(folder));
                Assert.False(item.DeleteFiles(folder));
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
