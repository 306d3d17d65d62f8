// The download list's members its window and workers call, which no file holds: the local folder the files go to,
// a file's download (from the server's address and the file's own, in the worker, with its progress) and the map
// module told of maps that came in or are deleted.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace JallaDex.UI
{
    public partial class ucDownloadFileFromServer
    {
        private string localFolder = string.Empty;

        /// <summary>The folder the files are kept in; whether the files' presence is checked after a download (base maps).</summary>
        internal void SetLocalFolder(string folder, bool checkFilesExist)
        {
            localFolder = folder;
            bCheckFilesExists = checkFilesExist;
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            ProgressWorker worker = sender as ProgressWorker;
            DownloadJob job = e.Argument as DownloadJob;
            DownloadItem item = job.Target;
            string error = string.Empty;
            string[] paths = null;
            try
            {
                Directory.CreateDirectory(localFolder);
                string target = Path.Combine(localFolder, Path.GetFileName(item.Name));
                if (job.Overwrite || !File.Exists(target))
                {
                    using (var client = new WebClient())
                    {
                        client.Headers.Add(HttpRequestHeader.UserAgent, strUserAgent);
                        // the client posts its progress on the pool, where a late one may come after this job has ended
                        bool done = false;
                        client.DownloadProgressChanged += (s, a) => { lock (job) if (!done) worker.ReportProgress(a.ProgressPercentage, item); };
                        client.DownloadFileTaskAsync(new Uri(new Uri(job.BaseUrl), item.Url), target).Wait();
                        lock (job) done = true;
                    }
                }
                paths = new[] { target };
            }
            catch (Exception ex)
            {
                error = (ex.InnerException ?? ex).Message;
            }
            e.Result = new MapJobResult(item.owner, new[] { item }, error, paths);
        }

        private void UpdateFileProgress(object sender, ProgressChangedEventArgs e)
        {
            DownloadItem item = e.UserState as DownloadItem;
            if (item == null)
                return;
            item.Progress = e.ProgressPercentage;
            ReplaceRepViewProgress(item);
        }
    }
}
