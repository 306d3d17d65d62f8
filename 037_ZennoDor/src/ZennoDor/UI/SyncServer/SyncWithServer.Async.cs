/*
 * Runs a sync between the local and server file lists. It collects the names found only locally or
 * only on the server, then sends one command per name, awaiting each in turn. RunSync chooses
 * between this path and StartSync based on a checkbox, and ProcessSyncAsync keeps the form's
 * controls disabled for the whole run. ExecuteRequestAsync posts an empty body with one extra
 * header and reports progress and completion through the form's handlers.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        /// <summary>
        /// The values are distinct powers of two, so they can be combined bitwise.
        /// </summary>
        private enum SyncMode
        {
            None = 0,
            Upload = 1,
            Download = 2,
            Overwrite = 4,
        }

        private async Task ProcessSyncAsync()
        {
            try
            {
                // Controls are disabled first, and the finally block restores them even after the
                // early return or an exception.
                SetControlsEnabled(false);
                string serverUrl = HttpExtenders.BuildServerUrl(hostEdit.Text, (int)portSpin.Value, ResourceStrings.Decrypt("", 58107));

                // A null Items collection yields null here, which is replaced by an empty array
                // below.
                string[] localOnlyNames = deviceFileList.Items?.Where(IsLocalOnlyItem).Select(GetLocalItemName).ToArray();
                if (localOnlyNames == null)
                    localOnlyNames = new string[0];

                string[] serverOnlyNames = remoteFiles.Items?.Where(IsServerOnlyItem).Select(GetServerItemName).ToArray();
                if (serverOnlyNames == null)
                    serverOnlyNames = new string[0];

                // With nothing to send, this returns before the progress display is prepared.
                if (!localOnlyNames.Any() && !serverOnlyNames.Any())
                    return;

                PrepareProgress();

                // Each request is awaited before the next starts, so requests never overlap.
                foreach (string fileName in localOnlyNames)
                    await UploadFileAsync(serverUrl, fileName);

                // The local list is refreshed once after all uploads, and only if at least one
                // upload ran.
                if (localOnlyNames.Any())
                    AppBootstrap.ApplicationHost.RefreshLocalSchemesList();

                foreach (string fileName in serverOnlyNames)
                    await CopyFileAsync(serverUrl, fileName);
            }
            finally
            {
                SetControlsEnabled(true);
            }
        }

        private async Task ExecuteRequestAsync(string headerName, string headerValue, string uriText)
        {
            WebClient client = new WebClient();
            HttpExtenders.AddStandardHeaders(client, loginEdit.Text, passwordEdit.Text);
            client.Headers.Add(headerName, headerValue);
            client.DownloadProgressChanged += OnDownloadProgressChanged;
            client.UploadDataCompleted += OnSchemeDownloaded;
            // The body is an empty array, so the request carries its data only in the added
            // header.
            await client.UploadDataTaskAsync(new Uri(uriText), new byte[0]);
        }

        private async Task CopyFileAsync(string serverUrl, string fileName)
        {
            // This differs from UploadFileAsync only in the command value it passes.
            await SendFileCommandAsync(serverUrl, ResourceStrings.Decrypt("", 60974), fileName);
        }

        private async Task UploadFileAsync(string serverUrl, string fileName)
        {
            await SendFileCommandAsync(serverUrl, ResourceStrings.Decrypt("", 62799), fileName);
        }

        private async void RunSync()
        {
            // This exits only when all three lists are null; one non-null list is enough to
            // proceed.
            if (deviceFileList.Items == null && remoteFiles.Items == null && addedFiles.Items == null)
                return;

            if (includeDependenciesCheck.Checked)
                await ProcessSyncAsync();
            else
                StartSync();
        }
    }
}
