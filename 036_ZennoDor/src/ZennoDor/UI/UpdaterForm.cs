/*
 * A modal dialog that checks for, downloads and installs application updates through a
 * ShellUpdater, which must be supplied with SetUpdateService before the form loads because
 * Form_Load uses it at once. When the form is shown, the version check runs on a long-running task
 * and its result comes back on the UI thread. Packages kept by SetUpdates are stored in
 * _updateApps, whose order drives the megabyte totals in the progress text. A single
 * ManualResetEvent is shared with the updater as its ReadyEvent: while it is set, the progress and
 * completion callbacks stop touching the UI. The two check boxes persist their values in AppConfig
 * and cancel the change when the stored value does not take.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZennoDor.UI.Classes.AutoUpdater;
using DevExpress.XtraEditors.Controls;
using System.Threading;
using System.Threading.Tasks;
using ZennoDor.UI.Extenders;
using GarraTix;
using AG = AGGlobal;

namespace ZennoDor.UI
{
    public partial class UpdaterForm : XtraForm
    {
        /// <summary>
        /// These public fields carrying TranslatableAttribute hold the form's user-facing text,
        /// such as the part names used by PartName, the progress descriptions and the message box
        /// text. Form_Load passes the form to TranslateForm after the designer code has run.
        /// </summary>
        [TranslatableAttribute]
        public string str_PartNameUpdater = "Update to Smoke ID v2 App";
        [TranslatableAttribute]
        public string str_PartNameAg = "Smoke ID v2 App";
        [TranslatableAttribute]
        public string str_PartNameDx = "DevExpress Video Learning";
        [TranslatableAttribute]
        public string str_SomeFilesDownloadedWithError = @"Some files downloaded with errors.";
        [TranslatableAttribute]
        public string str_Warning = "Warning";
        [TranslatableAttribute]
        public string str_UpdateNow = "The application files have been downloaded. Update now?";
        [TranslatableAttribute]
        public string CheckForUpdates = "Checking for updates...";
        [TranslatableAttribute]
        public string UpdatesAvailable = "The updates are available";
        [TranslatableAttribute]
        public string UpdatesWarning = "\"Update administrator?\" The function requests administrative rights to the AutoGRAPH system update window, which includes: \r\n\r\n1. Updating proprietary applications intended for transferring measurement data from the device to our testing center for processing and analysis. \r\n\r\n2. Updates to third-party company applications that are necessary for the AutoGRAPH system to function properly.\r\n\r\nClick \"Yes\" if you want to update administrator. Administrator updating requires you to restart your computer.\r\n\r\nClick \"No\" if you want to update the AutoGRAPH application itself, which does not require your computer to restart.";
        [TranslatableAttribute]
        public string UpdatesNotFound = "There are no updates available";
        [TranslatableAttribute]
        public string DownloadingUpdate = "Downloading the updates...";
        [TranslatableAttribute]
        public string Of = "of";
        [TranslatableAttribute]
        public string UpdatesAreDowmloaded = "The updates were downloaded.\r\n\r\nRestart the application?";
        [TranslatableAttribute]
        public string RequiredAdmin = "The application must be run as administrator.";
        [TranslatableAttribute]
        public string ConnectionFiled = "Unable to connect to the update server. Check your internet connection and network settings.";
        [TranslatableAttribute]
        public string CorruptedFile = "If the file is corrupted, please download it manually. If not updated, please, else contact AG Shell technical assistance.";
        [TranslatableAttribute]
        public string UserCanceled = "The user canceled the operation. To complete the update, please run the AG Shell downloaded file (autograph_update.exe).";

        /// <summary>
        /// The order of this list matters: UpdateDownloadProcess adds up the lengths of the items
        /// before the current one to get the bytes already downloaded.
        /// </summary>
        private readonly List<VersionApplicationPackage> _updateApps = new List<VersionApplicationPackage>();
        private ShellUpdater _updater;
        /// <summary>
        /// Set by StartDownload and cleared nowhere here, so the check runs at most once for each
        /// form instance.
        /// </summary>
        private bool _checkStarted;
        private const string settingsNameAutoupdate = "CheckAtStartup";
        private const string settingsNameCheckBeta = "CheckBeta";
        /// <summary>
        /// Bytes per megabyte (1024 × 1024), so 5242880 bytes divided by this gives 5.0 MB.
        /// </summary>
        private const float divider = 1048576f;
        /// <summary>
        /// A fixed client width. ReDraw changes only the height.
        /// </summary>
        private const int _width = 390;
        /// <summary>
        /// Starts unsignaled. StartDownload resets it and ApplyUpdates sets it. When it is set,
        /// UpdateDownloadProcess returns false and DownloadFinished skips the UI.
        /// </summary>
        private readonly ManualResetEvent _stopUpdateEvent = new(false);

        /// <summary>
        /// The stored settings are assigned before the CheckedChanged handler is attached, so
        /// loading the beta flag does not start a check. EditValueChanging_CheckValue also returns
        /// early because no handle exists yet, so nothing is written back.
        /// </summary>
        public UpdaterForm()
        {
            InitializeComponent();
            CleanTempFiles();
            checkEditAtStartup.Checked = CheckAtStartup;
            checkEditBetaVersions.Checked = BetaInstallerIsRunning;
            checkEditBetaVersions.CheckedChanged += this.CheckBetaVersions_CheckedChanged;
        }

        /// <summary>
        /// A missing or unparsable value falls back to true, and "True" is written so that later
        /// reads parse.
        /// </summary>
        public static bool CheckAtStartup
        {
            get
            {
                if (!bool.TryParse(AppConfig.GetValue(settingsNameAutoupdate), out bool result))
                {
                    result = true;
                    AppConfig.AddOrChange(settingsNameAutoupdate, true.ToString());
                }
                return result;
            }
        }
        /// <summary>
        /// Same pattern as CheckAtStartup, except that the default and the value written back are
        /// false.
        /// </summary>
        private static bool BetaInstallerIsRunning
        {
            get
            {
                if (!bool.TryParse(AppConfig.GetValue(settingsNameCheckBeta), out bool result))
                {
                    result = false;
                    AppConfig.AddOrChange(settingsNameCheckBeta, false.ToString());
                }
                return result;
            }
        }

        private static void CleanTempFiles()
        {
            var tempFile = Path.Combine(Path.GetTempPath(), "autograph.download.data.zip");
            if (File.Exists(tempFile)) File.Delete(tempFile);
        }

        /// <summary>
        /// Keeps only items that are newer than their remotePackage, have no error and have Hidden
        /// equal to 0. A null context or null Application leaves the list empty.
        /// </summary>
        private void SetUpdates(UpdateContext obj)
        {
            _updateApps.Clear();
            if (obj?.Application is null) return;
            _updateApps.AddRange(obj.Application.Items.Where(item => PackageVersionExtensions.IsNewerThan(item, item.remotePackage) && !item.HasError && item.Hidden == 0));
        }

        #region Events
        internal void SetUpdateService(ShellUpdater updater) => _updater = updater;
        private void Form_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;
            ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(this);

            // The event is handed to the updater before any check starts, so both sides see the
            // same stop signal.
            _updater.ReadyEvent = _stopUpdateEvent;
            ReDraw();
        }
        /// <summary>
        /// Any visibility change collapses the settings group if it is expanded, so the dialog
        /// reopens at its compact height.
        /// </summary>
        private void VisibleChanged_HelpInformation(object sender, EventArgs e)
        {
            var helpInformationIsShown = layoutControlGroupBody.Visible;

            if (helpInformationIsShown) ShowHelpInformation(false);
        }
        /// <summary>
        /// Starting the check on Shown lets the dialog appear before the background work begins.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e) => StartDownload();
        private void Keys_Help(object sender, KeyEventArgs e)
        {
            // Enter triggers the Install button even when focus is elsewhere, because KeyPreview
            // is enabled on the form.
            if (e.KeyCode == Keys.Enter)
                this.simpleButtonInstall.PerformClick();
        }
        /// <summary>
        /// Signals the updater, then re-enables the controls that StartDownload and the Install
        /// click disabled.
        /// </summary>
        internal void ApplyEnabledState()
        {
            _updater.SignalReady();
            simpleButtonInstall.Enabled = true;
            checkEditAtStartup.Enabled = true;
            checkEditBetaVersions.Enabled = true;
        }

        internal bool HasPendingPackages()
        {
            // True as soon as any package reports Progress of 100.
            return _updateApps.Where(item => item.Progress == 100).ToArray().Any();
        }
        internal void NotifyUpdateService()
        {
            _updater?.ApplyPackages(_updateApps.ToArray());
        }
        /// <summary>
        /// Locks the controls and swaps the label for the progress panel, resizing before the
        /// install begins so the new layout is visible during it.
        /// </summary>
        private void UpdateAG6_Click(object sender, EventArgs e)
        {
            simpleButtonInstall.Enabled = false;
            this.checkEditAtStartup.Enabled = false;
            this.checkEditBetaVersions.Enabled = false;
            this.layoutControlItemLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(false);

            progressPanel.Description = DownloadingUpdate;
            this.layoutControlItemProgress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(true);
            ReDraw();

            StartInstall(_updater.ActiveUpdateSource);
        }
        internal void StartDownload()
        {
            if (_checkStarted) return;
            simpleButtonInstall.Enabled = false;
            this.checkEditAtStartup.Enabled = false;
            this.checkEditBetaVersions.Enabled = false;
            this.layoutControlItemLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(false);

            progressPanel.Description = CheckForUpdates;
            this.layoutControlItemProgress.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(true);
            _checkStarted = true;
            ReDraw();

            // Reset before the new check so its callbacks are not treated as stopped.
            // FromCurrentSynchronizationContext captures the caller's context, so StartDownload
            // must run on the UI thread. If the check task faulted, t.Result rethrows as an
            // AggregateException.
            _stopUpdateEvent.Reset();
            Task.Factory.StartNew(_updater.CheckAppVersionFiles, TaskCreationOptions.LongRunning)
                .ContinueWith(t => UpdateAppsBySources(t.Result), TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void CheckBetaVersions_CheckedChanged(object sender, EventArgs e) => StartDownload();
        /// <summary>
        /// Applies the packages straight away when there is no current scheme or it is unmodified.
        /// Otherwise the user must answer Yes. The stop event is set in every case, including No.
        /// </summary>
        private void ApplyUpdates()
        {
            var scheme = AppBootstrap.AppSettings.CurrentScheme;
            if (scheme is null || !AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                _updater.ApplyPackages(_updateApps.ToArray());
            }
            else if (XtraMessageBox.Show(this.LookAndFeel, str_UpdateNow, str_Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _updater.ApplyPackages(_updateApps.ToArray());
            }
            _stopUpdateEvent.Set();
        }
        private void DownloadFinished(bool succeeded, Exception error)
        {
            // WaitOne(0) tests the event without blocking. Invoke runs ShowDownloadResult on the
            // UI thread and blocks the caller until it finishes.
            if (_stopUpdateEvent.WaitOne(0)) return;
            Invoke(new Action(() => ShowDownloadResult(succeeded, error)));
        }
        /// <summary>
        /// Example: the list holds A (2097152 bytes) and B (3145728 bytes), and B reports 1048576
        /// bytes. sumbyt is 2097152, so the text reads "3.0 of 5.0 MB". The event is checked both
        /// before and after updating, and false is returned whenever it is set. If app is not in
        /// the list, sumbyt becomes the full total.
        /// </summary>
        private bool UpdateDownloadProcess(VersionApplicationPackage app, int downloadedBytes, int fileLength, int progress)
        {
            if (_stopUpdateEvent.WaitOne(0)) return false;

            app.Progress = progress;
            var totalMegabytes = _updateApps.Sum(item => item.Length) / divider;
            var sumbyt = 0f;
            foreach (var item in _updateApps)
            {
                if (item == app) break;
                sumbyt += item.Length;
            }
            var downloadedMegabytes = (sumbyt + downloadedBytes) / divider;

            // Invoke needs a window handle, so the update is skipped until the panel has one.
            if (this.progressPanel.IsHandleCreated) progressPanel.Invoke(new Action(() =>
            {
                progressPanel.Description =
                    $"{DownloadingUpdate} {downloadedMegabytes:0.0} {Of} {totalMegabytes:0.0} MB...";
                progressPanel.Refresh();
            }));
            return !_stopUpdateEvent.WaitOne(0);
        }
        private string GetUpdateList(List<VersionApplicationPackage> list)
        {
            return String.Join(Environment.NewLine, list.Select(NewMethod));
        }
        private string NewMethod(VersionApplicationPackage item) => string.Format("{0} {1}", PartName(item), item.Version);
        /// <summary>
        /// An Href equal to one of three file-name constants gets its translated caption. Any other
        /// Href is shown as it is.
        /// </summary>
        private string PartName(VersionApplicationPackage item)
        {
            switch (item.Href)
            {
                case AG.Original.AGUpdater.FileName:
                    return str_PartNameAg;
                case AG.Original.DxUpdater.FileName:
                    return str_PartNameDx;
                case AG.Original.UpdaterName:
                    return str_PartNameUpdater;
                default:
                    return item.Href;
            }
        }
        private void ToggleHelpInformation(object sender, EventArgs e)
        {
            // The group is shown unless it is already Always visible, so repeated clicks toggle
            // it.
            bool v = this.layoutControlGroupBody.Visibility != DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            ShowHelpInformation(v);
        }
        private void ShowHelpInformation(bool value)
        {
            this.layoutControlGroupBody.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibilityConvertor.FromBoolean(value);
            ReDraw();
        }
        private void ReDraw()
        {
            // The height comes from the layout root's minimum size, so the dialog grows or shrinks
            // as items are shown or hidden.
            this.ClientSize = new Size(_width, this.layoutControl1.Root.MinSize.Height);
        }
        private void EditValueChanging_CheckAtStartup(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
            => EditValueChanging_CheckValue(settingsNameAutoupdate, e);
        private void EditValueChanging_CheckBeta(object sender, ChangingEventArgs e)
            => EditValueChanging_CheckValue(settingsNameCheckBeta, e);
        /// <summary>
        /// Writes the new value, then reads it back. The change is accepted only if the stored
        /// value parses and differs from the old one. For example, with old false and new true,
        /// reading back "True" returns early. If the store still reads "False", or the value is
        /// blank or unparsable, the admin warning appears and e.Cancel keeps the old state.
        /// </summary>
        private void EditValueChanging_CheckValue(string setting, ChangingEventArgs e)
        {
            // Skips the check while the form has no handle, which covers the constructor's initial
            // assignments.
            if (!this.IsHandleCreated) return;

            bool val = (bool)e.NewValue;
            AppConfig.AddOrChange(setting, val.ToString());

            string str = AppConfig.GetValue(setting);

            if (!string.IsNullOrWhiteSpace(str) && bool.TryParse(str, out bool b) && b != (bool)e.OldValue)
                return;

            XtraMessageBox.Show(this, RequiredAdmin, str_Warning);

            e.Cancel = true;
        }
        #endregion
    }
}
