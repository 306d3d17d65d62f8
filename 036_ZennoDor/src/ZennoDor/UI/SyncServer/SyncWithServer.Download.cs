/*
 * Drives the download side of the sync form. A sync click either posts an empty request to the
 * server URL when the overwrite box is checked, or builds a proxied data loader and file sync
 * manager and starts fetching the server version, user list and file list, each handled back on
 * the UI thread. PrepareAndDownload gathers the checked items, adds their linked files, sizes the
 * progress bar and starts the file download. TryMarkFile updates the UI for one file and reports
 * whether to go on. completedEvent is shared state: PrepareAndDownload resets it, OnCloseClick
 * sets it, and TryMarkFile polls it.
 */
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZennoDor.UI.Modules;
using System.Threading;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using Newtonsoft.Json;
using ZennoDor.UI.Classes;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        private void OnSyncClick(object sender, EventArgs e)
        {
            // ct stays default unless the non-overwrite branch replaces it with a fresh token, and
            // only GetUsersAsync receives it.
            CancellationToken ct = default(CancellationToken);
            serverLookUp.EditValue = null;
            userItems.Clear();
            // Cancelling the previous source stops a user fetch that an earlier click may still be
            // running.
            if (cancelSource != null)
                cancelSource.Cancel();
            optionsButton.Enabled = false;
            localMode = overwriteCheck.Checked;
            string str;
            switch (overwriteCheck.Checked)
            {
                case true:
                    str = HttpExtenders.NormalizeServerUrl(HostEdit.Text, (int)PortEdit.Value, serverPathPrefix);
                    ConnectionWebClient client = new ConnectionWebClient();
                    HttpExtenders.AddStandardHeaders(client, LoginEdit.Text, PasswordEdit.Text);
                    client.UploadDataCompleted += OnUploadCompleted2;
                    // An empty body is posted and the result arrives in OnUploadCompleted2, so the
                    // form stays busy with the server lookup disabled until that handler runs.
                    client.UploadDataAsync(new Uri(str), new byte[0]);
                    SetBusyState(true);
                    serverLookUp.Enabled = false;
                    break;
                case false:
                    cancelSource = new CancellationTokenSource();
                    ct = cancelSource.Token;
                    dataLoader = ((GarraTix.UI.IZennoDor)zennoDor).ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.New, HostEdit.Text, (int)PortEdit.Value, LoginEdit.Text, PasswordEdit.Text, false), ProxyTarget.Syncing);
                    dataLoader.ConnectionTimeout = 3000;
                    FileSyncManager fileSyncManager = new FileSyncManager(dataLoader, GlobalSettings.schemesFolder, GlobalSettings.olddevicesFolder, GlobalSettings.oldgeoFencesFolder, GlobalSettings.olddriversFolder, GlobalSettings.oldtasksFolder, GlobalSettings.oldimplementsFolder, GlobalSettings.commonDataFolder + @"BIN\" + GlobalSettings.DSC, installedModule != null ? (installedModule.Module as GarraTix.UI.IReporter).GetBasicTemplatePath() : string.Empty, GlobalSettings.desktopsFolder, str_Error, this);
                    try
                    {
                        // Scheduling each continuation on the UI context lets the handlers touch
                        // controls. The try block only catches exceptions thrown while starting
                        // these calls, not failures inside the tasks.
                        dataLoader.GetServerVersionAsync().ContinueWith(new Action<Task<Version>>(ShowVersionTooltip), TaskScheduler.FromCurrentSynchronizationContext());
                        dataLoader.GetUsersAsync(ct).ContinueWith(new Action<Task<IEnumerable<string>>>(OnUsersLoaded), TaskScheduler.FromCurrentSynchronizationContext());
                        fileSyncManager.GetFileListAsync(null).ContinueWith(new Action<Task<FileListResult>>(OnServerInfoLoaded), TaskScheduler.FromCurrentSynchronizationContext());
                    }
                    catch (Exception ex)
                    {
                        SetBusyState(true);
                        optionsButton.ToolTip = string.Empty;
                        // The handle check keeps a message box from being shown for a form that
                        // has no window yet.
                        if (IsHandleCreated)
                            XtraMessageBox.Show(UserLookAndFeel.Default, ex.Message);
                    }
                    break;
            }
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            if (!syncButton.Enabled)
            {
                // Setting the event makes the next TryMarkFile poll return false, which tells the
                // caller to stop. Sleep(0) gives up the rest of the time slice before the form
                // closes.
                completedEvent.Set();
                Thread.Sleep(0);
            }
            Close();
        }

        private void PrepareAndDownload()
        {
            SyncContext context = new SyncContext();
            context.Owner = this;
            SyncFileItem[] selectedFiles = EnumerableExtenders.Concat(new IEnumerable<SyncFileItem>[] { moduleFiles.FileItems, downloadCandidates.FileItems, deleteCandidates.FileItems })
                .Where(new Func<SyncFileItem, bool>(DelegateCache.Instance.IsReportFileChecked)).ToArray();
            // When nothing is checked there is nothing to download, so the form just closes.
            if (!selectedFiles.Any())
            {
                Close();
                return;
            }
            SetBusyState(false);
            // GetFileWithLinks expands each selected item, so the list can be longer than the
            // selection.
            context.Files = selectedFiles.SelectMany(new Func<SyncFileItem, IEnumerable<SyncFileItem>>(DelegateCache.Instance.GetFileWithLinks)).ToArray();
            progressBar.Position = 0;
            // The bar's maximum is the sum of every file's server length. For example, files of
            // 100 and 250 give a maximum of 350.
            progressBar.Properties.Maximum = context.Files.Sum(new Func<SyncFileItem, int>(DelegateCache.Instance.GetServerLength));
            progressBar.Visible = true;
            SyncFileItem[] files = context.Files;
            for (int index = 0; index < files.Length; index++)
                files[index].itemNumber = 0;
            lastSyncTime = DateTime.Now;
            // The event is reset so that TryMarkFile keeps returning true until a close sets it
            // again.
            completedEvent.Reset();
            LogSyncLists();
            // Unlike the continuations in OnSyncClick, this one is given no scheduler, so
            // OnSyncCompleted is not explicitly sent to the UI thread.
            dataLoader.GetFileAsync(context.Files.Select(new Func<SyncFileItem, ResponseFileItem>(DelegateCache.Instance.ToResponseFileItem)).ToArray(), new FileProgressDelegate(context.ProcessSyncProgress))
                .ContinueWith(new Action<Task<IEnumerable<GetFileItem>>>(context.OnSyncCompleted));
        }

        private bool TryMarkFile(string schemeName, int index, int count, SyncFileItem[] allFiles)
        {
            SearchState state = new SearchState();
            state.Owner = this;
            state.ServerFullName = schemeName;
            state.Files = allFiles;
            SyncFileItem fileItem = state.Files.FirstOrDefault(new Func<SyncFileItem, bool>(state.MatchesServerName));
            // A name with no matching file returns true, so an unknown name does not stop the
            // caller.
            if (fileItem == null)
                return true;
            fileItem.itemNumber = index;
            bool toFinishOrNot;
            try
            {
                // Invoke blocks until ReportTransferProgress has run on the UI thread, while
                // WaitOne(0) only polls without waiting. Any exception, such as one from invoking
                // on a closed form, turns into false.
                Invoke(new Action(state.ReportTransferProgress));
                toFinishOrNot = !completedEvent.WaitOne(0);
            }
            catch
            {
                toFinishOrNot = false;
            }
            return toFinishOrNot;
        }
    }
}
