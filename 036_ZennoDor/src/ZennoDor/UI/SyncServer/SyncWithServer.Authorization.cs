/*
 * Synchronizes items with a server once the user confirms. RunSync picks the path from the
 * overwrite check box. When the box is checked, RunAuthorizationAsync gathers the directory
 * entries of moduleFiles and the non-directory entries of downloadCandidates. It then sends one
 * request per item, in order, through ProcessTripleAsync. Each request names its item only in a
 * header, with the login and password taken from the form.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using Newtonsoft.Json;
using ServerProtocol;
using BrariNo.SystemConfiguration;
using System.Windows;
using BrariNo;
using DevExpress.XtraGrid.Columns;
using Formatting = Newtonsoft.Json.Formatting;
using System.Net;
using ClosedXML.Excel;
using System.IO.Compression;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules;
using ZennoDor.UI.SyncServer;
using System.Net.Cache;
using ZennoDor.UI.SchemeUserRightsManager;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        #region 13. TUMBLER

        /// <summary>
        /// Values are distinct powers of two, so they can be combined as flags; Schemas and File
        /// are aliases equal to Schemes and Files.
        /// </summary>
        private enum SyncMode
        {
            None = 0,
            Files = 1,
            Schemes = 2,
            Rights = 4,
            // the file lists' check boxes (SyncWithServer.Closures) name the kinds of files synchronized
            Maps = 8,
            Reports = 16,
            Scripts = 32,
            Module = 64,
            Schemas = Schemes,
            File = Files
        }

        #endregion

        #region 15. METHODS

        // the OK button (designer) starts the synchronization; Enter in a connection field connects, as the connect button
        private void RunSyncAsync(object sender, EventArgs e) => RunSync();

        private void OnEditKeyUp(object sender, KeyEventArgs e)
        {
            // A disabled optionsButton makes Enter do nothing, so keyboard input follows the same
            // enablement as the button.
            if (e.KeyCode == Keys.Enter && optionsButton.Enabled)
                OnSyncClick(sender, e);
        }

        private async void RunSync()
        {
            // Nothing is sent or prepared when all three lists are null; an empty but non-null
            // list still passes this check.
            if (moduleFiles.FileItems == null && downloadCandidates.FileItems == null && deleteCandidates.FileItems == null)
            {
                return;
            }

            if (overwriteCheck.Checked)
            {
                // A checked overwrite box sends each item to the server; otherwise
                // PrepareAndDownload handles the lists.
                await RunAuthorizationAsync();
            }
            else
            {
                PrepareAndDownload();
            }
        }

        private async Task RunAuthorizationAsync()
        {
            try
            {
                // The finally block re-enables the form on every exit, including the early return
                // and any exception from a request.
                SetBusyState(false);
                var serverUrl = HttpExtenders.NormalizeServerUrl(HostEdit.Text, (int)PortEdit.Value, "/routes/sync")!;

                // Only DIR entries of moduleFiles count as directories; a null list becomes an
                // empty array below.
                var localDirs = moduleFiles.FileItems == null ? null : moduleFiles.FileItems.Where(f => f.SyncType == SyncCommand.DIR).Select(f => f.SyncItemUrl).Select(s => s.ToGlobalPath()).ToArray();

                if (localDirs == null)
                {
                    localDirs = new string[0];
                }

                var localFiles = downloadCandidates.FileItems == null ? null : downloadCandidates.FileItems.Where(f => f.SyncType != SyncCommand.DIR).Select(f => f.SyncItemUrl).Select(s => s.ToGlobalPath()).ToArray();

                if (localFiles == null)
                {
                    localFiles = new string[0];
                }

                // With no directories and no files, the method returns before logging.
                if (!localDirs.Any() && !localFiles.Any())
                {
                    return;
                }

                LogSyncLists();

                // Each await finishes before the next request starts, so items go one at a time in
                // list order.
                foreach (var dir in localDirs)
                {
                    await this.ProcessPairAsync(serverUrl, dir);
                }

                // The local schemes list is reloaded once after all directories, and only if at
                // least one was sent.
                if (localDirs.Any())
                {
                    AppBootstrap.AppSettings.RefreshLocalSchemesList();
                }

                foreach (var file in localFiles)
                {
                    await this.SendRequestAsync(serverUrl, file);
                }
            }
            finally
            {
                SetBusyState(true);
            }
        }

        private async Task ProcessPairAsync(string url, string dir)
        {
            await ProcessTripleAsync(url, Constants.SYNC_HTTP_HEADER, dir.ToLocalPath());
        }

        private async Task SendRequestAsync(string url, string file)
        {
            await ProcessTripleAsync(url, Constants.SYNC_HTTP_HEADER, file.ToLocalPath());
        }

        private async Task ProcessTripleAsync(string url, string headerName, string headerValue)
        {
            // Each item gets its own WebClient, so the header added below never repeats across
            // requests.
            var webClient = new WebClient();
            webClient.AddStandardHeaders(LoginEdit.Text, PasswordEdit.Text);
            webClient.Headers.Add(headerName, headerValue);
            webClient.DownloadProgressChanged += OnDownloadProgress;
            webClient.UploadDataCompleted += OnUploadCompleted;
            // The body is empty; UploadDataTaskAsync sends it as a POST, and the path travels only
            // in the header.
            await webClient.UploadDataTaskAsync(new Uri(url), new byte[0]);
        }

        #endregion

    }
}
