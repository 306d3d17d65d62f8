// The map download window's members its panel and workers call, which no file holds: the shell handed in, the
// server's listing (its format is the maps server's, which is not in the code and can't be had: nothing is listed)
// and the base maps' listing walked like the road-fee files' one.
using System;
using System.Collections.Generic;
using System.IO;

namespace JallaDex.UI
{
    public partial class DownloadMapForm
    {
        internal void AttachShell(GarraTix.IZennoDor shell)
        {
            _Parent = shell;
        }

        private ServerFileItem[] GetServerFiles(string serverUrl)
        {
            return null;
        }

        private void ProcessPNFileFeed(List<DownloadItem> Source, string ServerURL, string MyMapsFolder)
        {
            ServerFileItem[] items = GetServerFiles(ServerURL);
            if (items == null)
                return;
            foreach (ServerFileItem srv in items)
            {
                if (srv.IsDirectory)
                {
                    ProcessPNFileFeed(Source, srv.Url, MyMapsFolder);
                    continue;
                }
                // A base map is current while its local copy is not older than the server's.
                string local = Path.Combine(MyMapsFolder, srv.Name);
                bool exists = File.Exists(local);
                DownloadState state = !exists ? DownloadState.None : (srv.Timestamp > File.GetCreationTime(local) ? DownloadState.HasUpdate : DownloadState.Current);
                Source.Add(new DownloadItem(DownloadManager.BaseMap, srv, state, exists ? new[] { local } : null, Guid.Empty));
            }
        }
    }
}
