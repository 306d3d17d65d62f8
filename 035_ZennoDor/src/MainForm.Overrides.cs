/*
 * Adapts the main window to user and background events: it toggles and saves toolbar and status
 * bar visibility, the control bar's docking and the classic panels chosen in the menu, shows
 * popups on the UI thread, and sets the window captions. It also runs scheme synchronization in
 * the background. A sync tick checks that the current scheme is bi-way and has a server, lists the
 * server files, and reads the timestamp at the head of the remote scheme file. Depending on the
 * result it downloads the files and reloads the scheme, or shows an alert with merge and discard
 * choices. The syncLoader field marks a sync in progress: a non-null value makes a new tick give
 * up, so every exit path that ends the work sets it back to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor
{
    using ZennoDor.Classes;
    using ZennoDor.Modules.BugReporter;
    using ZennoDor.Modules.RemoteSupport;

    using DataLoader;

    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Alerter;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using Bar = DevExpress.XtraBars.Bar;

    public partial class MainForm : CustomMainForm, GarraTix.IProgressStatus
    {
        /// <summary>
        /// Reapplies the ShowToolbars setting to the menu check mark, to every installed module's
        /// bar and to the control bar. Modules without a bar are skipped. The BeginUpdate/EndUpdate
        /// pair makes the bar manager apply all the visibility changes in one layout pass.
        /// </summary>
        internal override void refreshShowControlBars()
        {
            bool visible = viewSettings.ShowToolbars;
            showToolbarsItem.Checked = visible;
            barManager.BeginUpdate();
            foreach (var modBar in Core.installedModules.Select(m => m.modBar).Where(m => m != null))
                modBar.Visible = visible;
            controlBar.Visible = visible;
            barManager.EndUpdate();
            base.refreshShowControlBars();
        }

        /// <summary>
        /// Same pattern as refreshShowControlBars, but it sets whether drag borders are drawn on
        /// each module bar and on the control bar.
        /// </summary>
        internal override void refreshDragControlBars()
        {
            bool showDragBorders = viewSettings.ShowDragBorders;
            dragBordersItem.Checked = showDragBorders;
            barManager.BeginUpdate();
            foreach (var modBar in Core.installedModules.Select(m => m.modBar).Where(m => m != null))
                modBar.OptionsBar.DrawDragBorder = showDragBorders;
            controlBar.OptionsBar.DrawDragBorder = showDragBorders;
            barManager.EndUpdate();
            base.refreshDragControlBars();
        }

        /// <summary>
        /// Keeps the menu check mark and the status bar's visibility in step with the single
        /// ShowStatusBar setting.
        /// </summary>
        internal override void refreshShowStatusBar()
        {
            showStatusBarItem.Checked = viewSettings.ShowStatusBar;
            statusBar.Visible = viewSettings.ShowStatusBar;
            base.refreshShowStatusBar();
        }

        /// <summary>
        /// Captures and restores where the control bar is docked, so the layout can be persisted.
        /// </summary>
        internal BarStore ControlBarStore
        {
            // Returns a new snapshot each time, so changing the returned store does not move the
            // bar.
            get
            {
                var store = new BarStore();
                store.DockStyle = controlBar.DockStyle;
                store.DockCol = controlBar.DockCol;
                store.DockRow = controlBar.DockRow;
                store.Offset = controlBar.Offset;
                return store;
            }
            set
            {
                if (value != null) {
                    controlBar.DockStyle = value.DockStyle;
                    controlBar.DockCol = value.DockCol;
                    controlBar.DockRow = value.DockRow;
                    controlBar.Offset = value.Offset;
                } else {
                    controlBar.DockStyle = BarDockStyle.Top;
                    controlBar.DockCol = 0;
                    controlBar.DockRow = 0;
                    controlBar.Offset = 0;
                }
            }
        }

        void syncItem_ItemClick(object s, ItemClickEventArgs args)
        {
            using (var form = new SyncWithServer())
            {
                form.Localize();
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread the call is marshalled through the main
        /// form's Invoke, which waits until RunMessageBox has returned.
        /// </summary>
        internal override void ShowPopup(string caption, string message, MessageKind kind = MessageKind.None)
        {
            Action<string, string, MessageKind> tryAction = RunMessageBox;

            if (InvokeRequired)
            {
                Core.mainForm.Invoke(tryAction, caption, message, kind);
            }
            else
            {
                tryAction(caption, message, kind);
            }
        }

        /// <summary>
        /// Overload for an image instead of a message kind, marshalled the same way.
        /// </summary>
        internal override void ShowPopup(string caption, string message, Image image = null)
        {
            Action<string, string, Image> tryAction = RunMessageBox;

            if (InvokeRequired)
            {
                Core.mainForm.Invoke(tryAction, caption, message, image);
            }
            else
            {
                tryAction(caption, message, image);
            }
        }

        /// <summary>
        /// Builds the main window title and the full-screen window title. With a scheme, its name
        /// is put in front: for a scheme named A, the title becomes "A - Download version ...".
        /// Without a scheme, only the version text is used.
        /// </summary>
        internal override void UpdateCaptions(AGScheme scheme)
        {
            string str = string.Format("Download version {0} of scheme {1}", Core.strMajorVersion, Core.strMinorVersion);
            string strAskFullScreen = Core.fullScreenForm.str_FullScreen;

            if (scheme != null)
            {
                str = string.Concat(scheme.Name, " - ", str);
                strAskFullScreen = string.Concat(scheme.Name, " - ", strAskFullScreen);
            }

            Text = str;
            Core.fullScreenWindow.Text = strAskFullScreen;
        }

        internal override bool fullScreen
        {
            // Full screen counts as on whenever the full-screen window is visible.
            get
            {
                return Core.fullScreenWindow.Visible;
            }
            set
            {
                // Clicks the toolbar button only when the requested state differs from the current
                // one, so setting the same value twice does nothing.
                if (Core.fullScreenWindow.Visible != value)
                    fullScreenButton.PerformClick();
            }
        }

        internal override void saveClassicControl()
        {
            base.saveClassicControl();

            var panels = new List<ClassicPanelStore>();
            // Only the links before the first group separator are panel toggles. The loop stops at
            // the first link that begins a group.
            foreach (LinkPersistInfo link in classicMenu.LinksPersistInfo)
            {
                if (link.BeginGroup)
                    break;

                var checkItem = link.Item as BarCheckItem;
                if (checkItem != null && checkItem.Checked)
                    panels.Add(new ClassicPanelStore((ClassicPanel)checkItem.Tag));
            }

            // Stores null rather than an empty array when no panel is checked, so
            // restoreClassicMenu then returns early.
            layoutSettings.ClassicPanels = panels.Any() ? panels.ToArray() : null;
        }

        internal override void restoreClassicMenu()
        {
            if (layoutSettings.ClassicPanels == null)
                return;

            // Walks the same leading, ungrouped links that saveClassicControl records.
            foreach (LinkPersistInfo link in classicMenu.LinksPersistInfo)
            {
                if (link.BeginGroup)
                    return;

                var checkItem = link.Item as BarCheckItem;
                if (checkItem != null && !checkItem.Checked)
                {
                    var panel = (ClassicPanel)checkItem.Tag;
                    if (layoutSettings.ClassicPanels.Any(p => p.Panel == panel))
                        checkItem.PerformClick();
                }
            }
        }

        void sendBugReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var report = new BugReporterForm();
            report.Localize();
            report.Show(this);
        }

        void control_ItemClick(object sender, EventArgs e)
        {
        }

        void UpdateLongInfo()
        {
            this.UpdateLongInfo(ProgressPosition, ProgressMaximum);
        }

        /// <summary>
        /// Shows progress as "cur/max", for example "3/10".
        /// </summary>
        void UpdateLongInfo(int cur, int max)
        {
            longInfoItem.Caption = string.Concat(cur, "/", max);
        }

        void remoteSupportScheme_ItemClick(object sender, ItemClickEventArgs e)
        {
            var sync = RemoteSupportPanel.CreateForm(GlobalSettings.shellFolder);
            sync.Localize();
            sync.Initialize(Core.lang);

            sync.ShowDialog(this);
        }

        void copyDatabaseDirectory_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Copies whatever text the status info item shows at the moment to the clipboard.
            Clipboard.SetText(statusInfoItem.Caption, TextDataFormat.Text);
        }

        void about_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var about = new About())
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// Stops a running timer, resets the interval to five minutes, and runs a sync tick at once
        /// on a thread-pool task instead of waiting for the timer.
        /// </summary>
        internal void RestartSync(AGScheme scheme)
        {
            if (syncTimer.Enabled)
                resetSyncTimer(false);
            syncTimer.Interval = FiveMinutes;
            var task = Task.Factory.StartNew(() => syncTimer_Tick());
        }

        void syncTimer_Tick(object sender, EventArgs e)
        {
            syncTimer_Tick();
        }

        /// <summary>
        /// The timer belongs to the form, so calls from a background thread are passed to the UI
        /// thread and run there synchronously before starting or stopping it.
        /// </summary>
        void resetSyncTimer(bool start)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => resetSyncTimer(start)));
                return;
            }

            if (start)
                syncTimer.Start();
            else
                syncTimer.Stop();
        }

        /// <summary>
        /// Runs one sync check. The timer is stopped first so that no second tick starts while this
        /// one runs. It is restarted only when the scheme is found up to date. On every early
        /// return, and on the alert branch, it stays stopped.
        /// </summary>
        void syncTimer_Tick()
        {
            resetSyncTimer(false);
            GlobalSettings.Log(Core.strSyncstatus);
            // 1Find active scheme
            var scheme = Core.currentScheme;
            // A scheme with no directory, or one that SyncDownloader does not report as bi-way, is
            // not synchronized.
            if (scheme == null || string.IsNullOrEmpty(scheme.Directory) || !SyncDownloader.IsSchemeBiWay(scheme.Directory))
            {
                GlobalSettings.Log(Core.strInactivestatus);
                return;
            }

            // 2Find connection
            var serversInfo = Core.SettingsManager.FindServer(SyncDownloader.GetSchemeId(scheme.Directory));
            if (serversInfo == null)
            {
                GlobalSettings.Log(Core.strServerserror);
                return;
            }

            // 3Connection check
            if (syncLoader != null)
            {
                GlobalSettings.Log(Core.strCanceledstatus);
                return;
            }

            syncLoader = Apps.Setup.Service.CreateDataLoader(Apps.Setup.Service.CreateSettings(new Apps.Setup.AppsGlobalSettings()),
                new DataLoader.ServerConnection(DataLoader.ServerVersion.V2, serversInfo.Address, serversInfo.Port, serversInfo.Login, serversInfo.Password),
                GarraTix.ProxyTarget.DataLoader);
            GlobalSettings.Log(Core.strStartstatus + scheme.SchemeName + Core.strAskschemedirectory + scheme.Directory);

            // 4Getting files info
            var syncDirFiles = GetServerFiles(scheme);

            // An empty list also covers a failed listing: GetServerFiles then returns an empty
            // array and has already cleared syncLoader.
            if (syncDirFiles.Length == 0)
            {
                syncLoader = null;
                GlobalSettings.Log(Core.strNofilestatus);
                return;
            }

            var syncFile = syncDirFiles.GetFileByType(Core.schemeFileName, scheme.Directory);

            if (syncFile == null)
            {
                syncLoader = null;
                GlobalSettings.Log(Core.strNofilestatus1);
                return;
            }

            int interval = -1;

            // IsNotLatestVersion clears syncLoader itself, so the loader is released from this
            // point on both branches.
            if (IsNotLatestVersion(scheme, syncFile, out interval))
            {
                GlobalSettings.Log(Core.strNotlatestversionstatus);

                if (scheme.SilentSynchronization)
                {
                    GlobalSettings.Log(Core.strSilentsyncstatus);

                    // Silent mode downloads without asking. SyncStart creates its own loader.
                    SyncStart(serversInfo, scheme, syncDirFiles);
                    return;
                }
                else
                {
                    // Keeps the server, scheme and file list in a handler for later use. The alert
                    // item is then shown and clicked on the UI thread, because this method can run
                    // on a thread-pool task.
                    syncRequestedHandler = (s, args) => OnSyncRequested(serversInfo, scheme, syncDirFiles);
                    Invoke(new Action(() =>
                    {
                        syncAlertItem.Visibility = BarItemVisibility.Always;
                        syncAlertItem.PerformClick();
                    }));
                }
            }
            else
            {
                resetSyncTimer(true);
            }
        }

        /// <summary>
        /// Any exception while listing is logged, clears the loader and yields an empty array, so
        /// the caller only needs a length check.
        /// </summary>
        DataLoader.ResponseFileItem[] GetServerFiles(AGScheme scheme)
        {
            DataLoader.GetFileListResult result;

            try
            {
                result = SyncDownloader.GetFileList(syncLoader, null);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Core.strNofileinfostatus + scheme.SchemeName + Core.strAskschemedirectory + scheme.Directory);
                GlobalSettings.LogError(Core.strFilelisterrorstatus + ex.GetFullMessage(), ex);
                syncLoader = null;
                return new DataLoader.ResponseFileItem[0];
            }

            return result.Items;
        }

        /// <summary>
        /// Downloads only the first 1024 bytes of the remote scheme file, which is enough to read
        /// its timestamp. The file item's Length is set to that size for the request and then put
        /// back.
        /// </summary>
        bool IsNotLatestVersion(AGScheme scheme, DataLoader.ResponseFileItem syncFile, out int interval)
        {
            byte[] serverData = null;

            try
            {
                var recLength = syncFile.Length;
                syncFile.Length = 1024;
                serverData = SyncDownloader.DownloadFile(syncLoader, syncFile, null); // the beginning of the scheme file on the server
                syncFile.Length = recLength;
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(Core.strErrordownloadingstatus + ex.GetFullMessage(), ex);
            }

            // The loader is released here whether or not the download succeeded.
            syncLoader = null;

            var serverTimestamp = GetTimestamp(serverData);

            // Returns false when nothing was downloaded or when scheme.server_version.DateIsOlder
            // is true for the server timestamp. It returns true otherwise.
            if (serverData == null || !serverData.Any() || scheme.server_version.DateIsOlder(serverTimestamp))
            {
                var nextInt = DateTime.Now;
                // TimeSpan.Minutes is only the minutes part of the difference (0 to 59). A
                // difference of 12 minutes 30 seconds gives 12 * OneMinute. A difference of 2
                // hours 3 minutes gives 3, which is not above 5, so FiveMinutes is used.
                var delta = (nextInt.Subtract(serverTimestamp)).Minutes;
                interval = (delta > 5) ? delta * OneMinute : FiveMinutes;
                return false;
            }

            interval = FiveMinutes;
            return true;
        }

        /// <summary>
        /// Picks from the server list up to six files that belong to the scheme, each found by file
        /// type and by the scheme's local name for it. Types that are not on the server are
        /// skipped.
        /// </summary>
        static List<ResponseFileItem> GetFilesToDownload(AGScheme scheme, ResponseFileItem[] items)
        {
            var filesToDownload = new List<ResponseFileItem>();

            var scheme1 = items.GetFileByType(Core.schemeFileName, scheme.Directory);
            if (scheme1 != null)
                filesToDownload.Add(scheme1);

            var gsc = items.GetFileByType(Core.geoStoreFileName, scheme.GscFileName);
            if (gsc != null)
                filesToDownload.Add(gsc);

            var xls = items.GetFileByType(Core.xlsFileName, scheme.XlsFileName);
            if (xls != null)
                filesToDownload.Add(xls);

            var binParser = items.GetFileByType(Core.binParserFileName, scheme.BinParserFileName);
            if (binParser != null)
                filesToDownload.Add(binParser);

            var gpsAndCamFiles = items.GetFileByType(Core.gpsAndCamFilesFileName, scheme.TasFileName);
            if (gpsAndCamFiles != null)
                filesToDownload.Add(gpsAndCamFiles);

            var gs5Files = items.GetFileByType(Core.gs5FilesFileName, scheme.Gs5FilesFileName);

            if (gs5Files != null)
                filesToDownload.Add(gs5Files);

            return filesToDownload;
        }

        /// <summary>
        /// A null buffer or one that cannot be parsed as a scheme header gives DateTime.MinValue.
        /// Parse errors are logged, not thrown.
        /// </summary>
        static DateTime GetTimestamp(byte[] serverData)
        {
            if (serverData == null)
                return DateTime.MinValue;

            try
            {
                // The buffer holds only the head of the file, so ReadTimestampFromSchemeFile must
                // find the timestamp within those bytes.
                using (var ms = new MemoryStream(serverData))
                    return SyncDownloader.ReadTimestampFromSchemeFile(ms);
            }
            catch (Exception v)
            {
                GlobalSettings.LogError(Core.strNotschemestatus, v);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Opens a new loader for the actual download and starts the download as a job. After the
        /// task completes, whether or not it failed, DownloadSyncedData handles the result.
        /// </summary>
        void SyncStart(DataLoader.ServerInfo si, AGScheme scheme, DataLoader.ResponseFileItem[] items)
        {
            var filesToDownload = GetFilesToDownload(scheme, items);

            syncLoader = Apps.Setup.Service.CreateDataLoader(Apps.Setup.Service.CreateSettings(new Apps.Setup.AppsGlobalSettings()),
                new DataLoader.ServerConnection(DataLoader.ServerVersion.V2, si.Address, si.Port, si.Login, si.Password),
                GarraTix.ProxyTarget.DataLoader);

            var task = SyncDownloader.DownloadLatestAsJob(syncLoader, filesToDownload.ToArray(), null);

            var task1 = task.ContinueWith((t1) =>
            {
                DownloadSyncedData(t1, scheme, si);
            });
        }

        /// <summary>
        /// The loader is cleared first, so later ticks are no longer cancelled, even when the
        /// download failed.
        /// </summary>
        void DownloadSyncedData(Task<IEnumerable<GetFileItem>> task, AGScheme scheme, DataLoader.ServerInfo si)
        {
            syncLoader = null;

            // A cancelled, faulted or null result is reported both as an error popup and in the
            // log, and the scheme is not reloaded.
            if (task.AbortedOrWithError() || task.Result == null)
            {
                string mess = strDownloadingError + (task.Exception != null ? task.Exception.GetFullMessage() : strUnknownError);
                ShowPopup(strError, mess, MessageKind.Error);

                GlobalSettings.LogError(Core.strErrordownloadingstatus1 + scheme.SchemeName + Core.strAskschemedirectory + scheme.Directory + Core.strDescription + mess);
                return;
            }

            var files = task.Result.ToArray();
            // Writes each downloaded file to the local path the scheme gives for its type. Files
            // not present in the result are skipped.
            var chScheme = DwlFile(files.GetFileByType(Core.schemeFileName, scheme.Directory), scheme.Directory, si);
            var chGsc = DwlFile(files.GetFileByType(Core.geoStoreFileName, scheme.GscFileName), scheme.GscFileName, si);
            var chXls = DwlFile(files.GetFileByType(Core.xlsFileName, scheme.XlsFileName), scheme.XlsFileName, si);
            var chBinParser = DwlFile(files.GetFileByType(Core.binParserFileName, scheme.BinParserFileName), scheme.BinParserFileName, si);
            var chGps = DwlFile(files.GetFileByType(Core.gpsAndCamFilesFileName, scheme.TasFileName), scheme.TasFileName, si);
            var chGs5 = DwlFile(files.GetFileByType(Core.gs5FilesFileName, scheme.Gs5FilesFileName), scheme.Gs5FilesFileName, si);

            // The scheme is reloaded on the UI thread after all files have been written.
            Invoke(new Action(() => Core.ReloadScheme(scheme)));
        }

        /// <summary>
        /// Returns false and does nothing for a null item. Otherwise it records the file's
        /// modification time on the server info, so after several files the last one written
        /// decides the value. It then saves the data to fPath.
        /// </summary>
        bool DwlFile(DataLoader.GetFileItem file, string fPath, DataLoader.ServerInfo si)
        {
            if (file == null)
                return false;

            si.LastModified = file.Modified;

            Components.FileOperation.SaveDataFromMemoryStream(file.Data, fPath, delegate(System.IO.FileInfo fileInfo)
            {
                // The save callback can receive null. The file name is added to the database only
                // when file info is present.
                if (fileInfo != null)
                {
                    AddFileToDatabase(si, fileInfo.Name);
                }
            }, true);
            return true;
        }

        /// <summary>
        /// Builds the content of the sync alert: three radio options, then OK and Cancel buttons.
        /// Sharing RadioGroupIndex 0 makes the three options mutually exclusive.
        /// </summary>
        void syncRemoteFilesToAlert_FormLoad(object sender, AlertFormLoadEventArgs e)
        {
            discardLocalChangesCheck = new CheckEdit { Text = str_DiscardLocalChanges, Visible = true };
            discardLocalChangesCheck.Properties.CheckStyle = (CheckStyles)(-1);
            discardLocalChangesCheck.Properties.RadioGroupIndex = 0;

            mergeLocalChangesCheck = new CheckEdit { Text = str_MergeLocalChanges, Visible = true };
            mergeLocalChangesCheck.Properties.CheckStyle = (CheckStyles)(-1);
            mergeLocalChangesCheck.Properties.RadioGroupIndex = 0;

            syncCheck = new CheckEdit { Text = str_Sync, Visible = true };
            syncCheck.Properties.CheckStyle = (CheckStyles)(-1);
            syncCheck.Properties.RadioGroupIndex = 0;

            // Merge and sync can only be chosen when wmy is true. The default choice is discard
            // when wmy is false and merge when it is true.
            syncCheck.Enabled = mergeLocalChangesCheck.Enabled = wmy;

            if (!wmy)
                discardLocalChangesCheck.Checked = true;
            else
                mergeLocalChangesCheck.Checked = true;

            var btnOk = new SimpleButton { Text = "OK", Visible = true, Width = 75, DialogResult = DialogResult.OK };
            var btnCancel = new SimpleButton { Text = "Cancel", Visible = true, Width = 75, DialogResult = DialogResult.Cancel };
            btnOk.Click += Button_Click;
            btnCancel.Click += Button_Click;

            // With a 350-pixel alert, the buttons together take 75 + 10 + 75 = 160 pixels. That
            // leaves 190 pixels, so OK starts at 95 and Cancel at 95 + 10 + 75 = 180. When the
            // buttons are wider than the form, OK starts at 0.
            int iCap = 10;
            int btnWidth = btnOk.Width + iCap + btnCancel.Width;
            int lblBtnWidths = e.AlertForm.Width - btnWidth;

            // Align Radiobuttons
            discardLocalChangesCheck.Left = mergeLocalChangesCheck.Left = syncCheck.Left = 10;
            discardLocalChangesCheck.Width = mergeLocalChangesCheck.Width = syncCheck.Width = e.AlertForm.Width;
            discardLocalChangesCheck.Top = 80;
            mergeLocalChangesCheck.Top = 100;
            syncCheck.Top = 120;

            // Autosize Form
            e.AlertForm.Height = btnOk.Height + iCap * 2 + 140;

            btnOk.Left = lblBtnWidths >= 0 ? lblBtnWidths / 2 : 0;
            btnCancel.Left = btnOk.Left + iCap + btnOk.Width;
            btnOk.Top = btnCancel.Top = e.AlertForm.Height - btnOk.Height - iCap;

            e.AlertForm.Controls.Add(discardLocalChangesCheck);
            e.AlertForm.Controls.Add(mergeLocalChangesCheck);
            e.AlertForm.Controls.Add(syncCheck);
            e.AlertForm.Controls.Add(btnOk);
            e.AlertForm.Controls.Add(btnCancel);

            // Subscribes to look-and-feel changes and applies the current colors at once, so the
            // options match the skin from the start.
            syncRemoteFilesToAlert.LookAndFeel.StyleChanged += syncRemoteFilesToAlert_StyleChanged;
            syncRemoteFilesToAlert_StyleChanged(syncRemoteFilesToAlert, EventArgs.Empty);
        }

        void syncRemoteFilesToAlert_AlertFormWidth(object sender, AlertFormWidthEventArgs e)
        {
            // Sets the alert width that the layout in the form load handler relies on: 350 pixels
            // when wmy is false, 250 when it is true.
            e.Width = !wmy ? 350 : 250;
        }

        /// <summary>
        /// Handles both buttons. The alert is closed, and the callback stored in the alert's Tag
        /// gets whether OK was pressed and the chosen option.
        /// </summary>
        void Button_Click(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;

            if (btn == null) return;

            AlertForm frm = btn.Parent as DevExpress.XtraBars.Alerter.AlertForm;

            if (frm != null)
            {
                frm.Close();
                AlertInfo info = frm.Info;
                Action<bool, int> action = info.Tag as Action<bool, int>;

                if (action != null)
                {
                    // Option code: 1 is discard, 2 is merge, 3 is sync, and 0 means no option is
                    // checked.
                    int userResult = discardLocalChangesCheck.Checked ? 1 : mergeLocalChangesCheck.Checked ? 2 : syncCheck.Checked ? 3 : 0;
                    action(btn.DialogResult == DialogResult.OK, userResult);
                }
            }
        }

        /// <summary>
        /// Shows a file sync request through syncFiles on the UI thread, with the same marshalling
        /// as ShowPopup.
        /// </summary>
        void opRequest(string caption, string message, MessageKind kind, Action<bool, int> fileAction)
        {
            Action<string, string, MessageKind, Action<bool, int>> tryTo = syncFiles;

            if (InvokeRequired)
            {
                Core.mainForm.Invoke(tryTo, caption, message, kind, fileAction);
            }
            else
            {
                tryTo(caption, message, kind, fileAction);
            }
        }

        /// <summary>
        /// Uses the grid row text color of the current skin for the options. When the skin leaves
        /// it transparent, the common window text color is used instead, so the text stays
        /// readable.
        /// </summary>
        void syncRemoteFilesToAlert_StyleChanged(object sender, EventArgs e)
        {
            Color fgClr = GridSkins.GetSkin(LookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;

            if (Color.Transparent == fgClr)
            {
                fgClr = CommonSkins.GetSkin(LookAndFeel).Colors.GetColor(CommonColors.WindowText);
            }

            discardLocalChangesCheck.ForeColor = mergeLocalChangesCheck.ForeColor = syncCheck.ForeColor = fgClr;
        }
    }
}
