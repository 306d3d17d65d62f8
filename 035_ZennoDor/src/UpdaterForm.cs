/*
 * Shows an update dialog that checks for new application packages in the background, lets the user
 * download them and edits two stored startup options. The host must call SetUpdaterListener before
 * the form is shown, because the visibility handler and every check use that listener. A check
 * runs on a long-running task, and its result comes back on the UI thread to UpdateLoaderEnded.
 * That method fills _files with the packages still to download and enables the update button.
 * Downloads run on another task whose error and progress callbacks marshal back to the UI, and all
 * of them poll the shared CanceledEvent to stop early.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWaitForm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.AutoUpdater;


namespace ZennoDor{
public class UpdaterForm : XtraForm {
        /// <summary>
        /// The [Translatable] texts are instance fields rather than constants, so their values can
        /// be reassigned on each form at run time.
        /// </summary>
        [Translatable]
        public string str_SomeFilesDownloadedWithError =
            "При скачивании некоторых файлов возникла ошибка. \n Вы можете повторить попытку. \n В случае повторной неудачи скачайте и установите последнюю версию программы с официального сайта.";

        [Translatable]
        public string str_Warning = "Внимание!";

        [Translatable]
        public string str_UpdateNow = "Обновиться сейчас?";

        [Translatable]
        public string CheckForUpdates = "Проверка обновлений...";

        [Translatable]
        public string UpdatesAvailable = "Доступны обновления";

        [Translatable]
        public string UpdatesNotFound = "Обновления не найдены";

        [Translatable]
        public string DownloadingUpdate = "Загрузка обновления...";

        [Translatable]
        public string Of = "из";

        [Translatable]
        public string UpdatesAreDowmloaded = "Обновления загружены";

        [Translatable]
        public string RequiredAdmin = "Для внесения изменений необходимо запустить программу с правами администратора";

        [Translatable]
        public string ConnectionFiled = "Ошибка подключения";

        [Translatable]
        public string CorruptedFile = "Ошибка целостности файлов";

        [Translatable]
        public string UserCanceled = "Отменено пользователем";
        /// <summary>
        /// Set only through SetUpdaterListener. VisibleChanged, StartCheckingUpdates, CloseUpdater
        /// and BtnUpdateClick dereference it without a null check, so it must be assigned before
        /// the form is shown; only ForceUpdate tolerates null.
        /// </summary>
        private AutoUpdaterListener _updaterListener;
        /// <summary>
        /// Holds the same text as nameof(CheckAtStartup), so the property getter and ChangeSetting
        /// read and write one stored parameter.
        /// </summary>
        private const string AutoUpdateCheck = "CheckAtStartup";
        private const string BetaCheck = "CheckBeta";
        private readonly List<VersionApplicationPackage> _files = new List<VersionApplicationPackage>();
        /// <summary>
        /// Manual-reset, so once set it stays signalled for every callback that polls it with
        /// WaitOne(0), until StartCheckingUpdates or UpdaterCallback resets it. The same instance
        /// is handed to the listener in UpdaterForm_VisibleChanged.
        /// </summary>
        private readonly ManualResetEvent CanceledEvent = new ManualResetEvent(false);
        /// <summary>
        /// LoadComplited replaces it with the version of the first pending package whose name
        /// starts with "AutoGRAPH". When there is no such package it keeps its previous value,
        /// which UpdateLoaderEnded still shows.
        /// </summary>
        private string dowloadedVersion = FileUtils.CurrentPath;
        /// <summary>
        /// Set while a check runs. Only StartCheckingUpdates tests it; UpdateLoaderEnded and
        /// UpdateLoaderError clear it.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Bytes per mebibyte (1024 * 1024), used to turn package sizes into the megabyte figures
        /// of the progress text.
        /// </summary>
        private const float InMb = 1048576f;
        private IContainer components = null;

        public UpdaterForm() {

            InitializeComponent();
            ClearTempFiles();
        }

        /// <summary>
        /// A missing or unparsable stored value yields true and writes "True" back, so later reads
        /// find a parsable value.
        /// </summary>
        public static bool CheckAtStartup {
            get {
                bool result;
                if (!bool.TryParse(Designer.GetParameter(nameof(CheckAtStartup)), out result)) {
                    result = true;
                    Designer.SetDefaultParameters(nameof(CheckAtStartup), result.ToString());
                }

                return result;
            }
        }

        /// <summary>
        /// Same pattern as CheckAtStartup, but the fallback is false.
        /// </summary>
        private static bool CheckBeta {
            get {
                bool result;
                if (!bool.TryParse(Designer.GetParameter(BetaCheck), out result)) {
                    result = false;
                    Designer.SetDefaultParameters(BetaCheck, result.ToString());
                }

                return result;
            }
        }

        //Удаляем временные файлы после обновления
        private static void ClearTempFiles() {
            var updated = Path.Combine(FileUtils.CurrentPath, "updated.ag");
            if (File.Exists(updated)) File.Delete(updated);
        }

        /// <summary>
        /// Keeps only packages that still need the remote version, are not marked updated and have
        /// not started downloading (DownloadPercent 0). A null result or a null file list leaves
        /// _files empty.
        /// </summary>
        private void LoadComplited(VersionUpdaterResult result) {
            _files.Clear();
            if (result?.files == null) return;
            _files.AddRange(result.files
                .Where(app =>
                    app.NeedsUpdate(app.remotePackage) && !app.IsUpdated && app.DownloadPercent == 0));
            var vap = _files.FirstOrDefault(app => app.Name.StartsWith("AutoGRAPH"));
            if (vap == null) return;
            dowloadedVersion = vap.Version;
        }

        /// <summary>
        /// Runs on both show and hide. The checkbox values are assigned before the CheckedChanged
        /// subscription, so loading the stored beta value does not itself start a check.
        /// </summary>
        private void UpdaterForm_VisibleChanged(object sender, EventArgs e) {
            if (DesignMode)
                return;

            ScaleController.ScaleRoot(this);

            _updaterListener.CanceledEvent = CanceledEvent;
            chkUpdater.Checked = CheckAtStartup;
            chkBetta.Checked = CheckBeta;
            chkBetta.CheckedChanged += ChkBetta_CheckedChanged;
        }

        internal void SetUpdaterListener(AutoUpdaterListener listener) {
            _updaterListener = listener;
        }

        /// <summary>
        /// Must run on the UI thread: the continuation is scheduled on the current synchronization
        /// context, so CheckForUpdatesCompleted and UpdateLoaderEnded touch the controls on that
        /// thread. A second call while a check is running returns at once.
        /// </summary>
        internal void StartCheckingUpdates() {
            if (_isBusy) return;
            btnUpdate.Enabled = false;
            chkBetta.Enabled = false;
            chkUpdater.Enabled = false;
            lblMessage.Visible = false;
            vpbProgress.Caption = CheckForUpdates;
            vpbProgress.Visible = true;
            _isBusy = true;
            CanceledEvent.Reset();

            Task.Factory.StartNew(() => _updaterListener.CheckForUpdates(), TaskCreationOptions.LongRunning)
                .ContinueWith(CheckForUpdatesCompleted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Stops the listener and re-enables the controls; it leaves _isBusy as it is.
        /// </summary>
        internal void CloseUpdater() {
            _updaterListener.Stop();
            btnUpdate.Enabled = true;
            chkBetta.Enabled = true;
            chkUpdater.Enabled = true;
        }

        /// <summary>
        /// True once any pending package has reported a full download.
        /// </summary>
        internal bool Updated => _files.Any(h => h.DownloadPercent == 100);

        /// <summary>
        /// Passes a copy of the pending list, so later changes to _files do not alter what the
        /// listener received. Without a listener nothing happens.
        /// </summary>
        internal void ForceUpdate() {
            _updaterListener?.Start(_files.ToArray());
        }

        private void BtnUpdateClick(object sender, EventArgs eventArgs) {
            btnUpdate.Enabled = false;
            chkBetta.Enabled = false;
            chkUpdater.Enabled = false;
            lblMessage.Visible = false;
            vpbProgress.Caption = DownloadingUpdate;
            vpbProgress.Visible = true;
            UpdaterCallback(_updaterListener.GetUpdateLoader());
        }

        /// <summary>
        /// Both callbacks are subscribed before the loader starts on a pool thread, so they are in
        /// place for its first report. They run on that thread, which is why they marshal their
        /// work to the UI.
        /// </summary>
        private void UpdaterCallback(UpdateLoader loader) {
            CanceledEvent.Reset();
            if (loader == null) return;

            loader.Subscribe(UpdateLoaderError);
            loader.Subscribe(UpdateLoaderProgressChanged);
            Task.Factory.StartNew(() => loader.Start());
        }

        /// <summary>
        /// Ignored after cancellation. BeginInvoke queues the UI update without blocking the loader
        /// thread. When result is true, an extra message box reports that some files failed and
        /// suggests retrying.
        /// </summary>
        private void UpdateLoaderError(bool result, Exception e) {
            if (CanceledEvent.WaitOne(0)) return;

            BeginInvoke(new Action(() => {
                _isBusy = false;
                btnUpdate.Enabled = true;
                chkBetta.Enabled = true;
                chkUpdater.Enabled = true;
                vpbProgress.Visible = false;
                lblMessage.Visible = true;
                lblMessage.Text = ConnectionFiled;
                lblMessage.ImageAlignToText = ImageAlignToText.LeftCenter;

                if (Logger.Trace) Logger.Log("AutoUpdate", e?.Message ?? "UpdateLoaderError", ExceptionImportanceTypes.Debug);

                if (result) {
                    XtraMessageBox.Show(this, str_SomeFilesDownloadedWithError, str_Warning, MessageBoxButtons.OK);
                }
            }));
        }

        /// <summary>
        /// Returns false once CanceledEvent is set. The figure assumes packages download in _files
        /// order: the sizes of all packages before app are added to the bytes of app received so
        /// far. Example: with sizes 2097152 and 3145728 and the second package at 1048576 bytes,
        /// the text is (2097152 + 1048576) / 1048576 = 3.00 of 5.00.
        /// </summary>
        private bool UpdateLoaderProgressChanged(VersionApplicationPackage app, int dowloaded, int total, int progress) {
            if (CanceledEvent.WaitOne(0)) return false;
            app.DownloadPercent = progress;

            var totalBytesToReceive = _files.Sum(h => h.DownladSize) / InMb;

            var downloadedBytesAsMB = 0f;
            foreach (var item in _files) {
                // If app is not in _files, the loop adds every size before adding the current
                // bytes.
                if (item == app) break;
                downloadedBytesAsMB += item.DownladSize;
            }

            var downloadedMb = (downloadedBytesAsMB + dowloaded) / InMb;

            // Invoke blocks the loader thread until the description is set. The handle check keeps
            // Invoke from running before the control has a window handle.
            if (vpbProgress.IsHandleCreated) {
                vpbProgress.Invoke(new Action(() => vpbProgress.Description =
                    downloadedMb.ToString("0.00") + " " + Of + " " + totalBytesToReceive.ToString("0.00")));
            }

            return !CanceledEvent.WaitOne(0);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Enter pressed in any child control reaches
        /// this handler and clicks the update button.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Return) {
                btnUpdate.PerformClick();
            }
        }

        /// <summary>
        /// Called on the UI thread through CheckForUpdatesCompleted. The update button is
        /// re-enabled only for the Updated status; every other status only sets the label icon and
        /// text.
        /// </summary>
        private void UpdateLoaderEnded(VersionUpdaterResult result) {
            _isBusy = false;
            vpbProgress.Visible = false;
            lblMessage.Visible = true;
            chkUpdater.Enabled = true;
            chkBetta.Enabled = true;
            btnUpdate.Enabled = false;

            switch (result.Status) {
                case AutoUpdaterStatus.Updated:
                    LoadComplited(result);
                    lblMessage.Appearance.Image = Properties.Resources.info;
                    lblMessage.Text = UpdatesAvailable + ": " + dowloadedVersion + ".";
                    btnUpdate.Enabled = true;
                    // A check that finishes while the form is hidden shows the dialog with its
                    // owner, but only when updates exist.
                    if (!Visible) {
                        Show(Owner);
                        return;
                    }

                    break;
                case AutoUpdaterStatus.NoUpdates:
                    lblMessage.Appearance.Image = Properties.Resources.ok;
                    lblMessage.Text = UpdatesNotFound;
                    break;
                case AutoUpdaterStatus.ConnectionError:
                    lblMessage.Appearance.Image = Properties.Resources.error;
                    lblMessage.Text = ConnectionFiled;
                    break;
                case AutoUpdaterStatus.ErrorFilesUpdate:
                    lblMessage.Appearance.Image = Properties.Resources.error;
                    lblMessage.Text = CorruptedFile;
                    break;
                case AutoUpdaterStatus.CanceledByUser:
                    lblMessage.Appearance.Image = Properties.Resources.info;
                    lblMessage.Text = UserCanceled;
                    break;
            }
        }

        private void picBtnSettings_Click(object sender, EventArgs e) {
            ToogleGroupControl(!gbOptions.Visible);
        }

        /// <summary>
        /// Adds or subtracts the panel height so the bottom-docked options panel does not squeeze
        /// the upper controls. Callers pass the opposite of the current visibility; a repeated call
        /// with the same state would change Height twice.
        /// </summary>
        private void ToogleGroupControl(bool state) {
            if (state) {
                gbOptions.Visible = true;
                Height = Height + gbOptions.Height;
            } else {
                gbOptions.Visible = false;
                Height = Height - gbOptions.Height;
            }
        }

        private void UpdaterForm_Click(object sender, EventArgs e) {
            if (gbOptions.Visible) {
                ToogleGroupControl(false);
            }
        }

        private void ChkAutoUpdateCheckedChanging(object sender, ChangingEventArgs e) {
            ChangeSetting(AutoUpdateCheck, e);
        }

        private void ChkBettaCheckedChanging(object sender, ChangingEventArgs e) {
            ChangeSetting(BetaCheck, e);
        }

        /// <summary>
        /// Writes the new value, then reads it back to see whether it was stored. The change is
        /// accepted only when the read value parses and differs from OldValue. An empty, unparsable
        /// or unchanged read shows the administrator warning and cancels the checkbox change.
        /// Example: with old false and new true, a read of "True" keeps the change and a read of
        /// "False" cancels it.
        /// </summary>
        private void ChangeSetting(string name, ChangingEventArgs e) {
            var value = (bool)e.NewValue;
            Designer.SetDefaultParameters(name, value.ToString());

            string key = Designer.GetParameter(name);
            bool defaultValue;
            if (!string.IsNullOrEmpty(key)) {
                if (bool.TryParse(key, out defaultValue)) {
                    if (defaultValue != (bool)e.OldValue)
                        return;
                }
            }

            MessageBox.Show(this, RequiredAdmin, str_Warning);
            e.Cancel = true;
        }

        /// <summary>
        /// Shown fires the first time the form is displayed, so each new form starts one check.
        /// </summary>
        private void UpdaterForm_Shown(object sender, EventArgs e) {
            StartCheckingUpdates();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Re-checks after the beta option flips. While a check is running, the _isBusy guard makes
        /// this a no-op.
        /// </summary>
        private void ChkBetta_CheckedChanged(object sender, EventArgs e) {
            StartCheckingUpdates();
        }

        private void CheckForUpdatesCompleted(Task<VersionUpdaterResult> task) {
            UpdateLoaderEnded(task.Result);
        }

        //======================================================================================//
        #region IDE Code

        private void InitializeComponent() {
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.vpbProgress = new DevExpress.XtraWaitForm.ProgressPanel();
            this.chkUpdater = new DevExpress.XtraEditors.CheckEdit();
            this.chkBetta = new DevExpress.XtraEditors.CheckEdit();
            this.gbOptions = new DevExpress.XtraEditors.GroupControl();
            this.picBtnInfo = new DevExpress.XtraEditors.HyperlinkLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdater.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBetta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOptions)).BeginInit();
            this.gbOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(129, 44);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "Обновить";
            this.btnUpdate.Click += new System.EventHandler(this.BtnUpdateClick);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.Appearance.Options.UseTextOptions = true;
            this.lblMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblMessage.Location = new System.Drawing.Point(0, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.lblMessage.Size = new System.Drawing.Size(329, 19);
            this.lblMessage.TabIndex = 3;
            // 
            // vpbProgress
            // 
            this.vpbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vpbProgress.AnimationToTextDistance = 0;
            this.vpbProgress.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.vpbProgress.Appearance.Options.UseBackColor = true;
            this.vpbProgress.Appearance.Options.UseTextOptions = true;
            this.vpbProgress.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.vpbProgress.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.vpbProgress.AppearanceCaption.Options.UseFont = true;
            this.vpbProgress.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.vpbProgress.AppearanceDescription.Options.UseFont = true;
            this.vpbProgress.BarAnimationElementThickness = 2;
            this.vpbProgress.Description = "";
            this.vpbProgress.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.vpbProgress.Caption = "";
            this.vpbProgress.Location = new System.Drawing.Point(0, 12);
            this.vpbProgress.Name = "vpbProgress";
            this.vpbProgress.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.vpbProgress.AutoHeight = false;
            this.vpbProgress.Size = new System.Drawing.Size(329, 19);
            this.vpbProgress.TabIndex = 4;
            // 
            // chkUpdater
            // 
            this.chkUpdater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUpdater.Location = new System.Drawing.Point(5, 5);
            this.chkUpdater.Name = "chkUpdater";
            this.chkUpdater.Properties.Caption = "Включить обновления при запуске";
            this.chkUpdater.Size = new System.Drawing.Size(312, 19);
            this.chkUpdater.TabIndex = 5;
            this.chkUpdater.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ChkAutoUpdateCheckedChanging);
            // 
            // chkBetta
            // 
            this.chkBetta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBetta.Location = new System.Drawing.Point(5, 30);
            this.chkBetta.Name = "chkBetta";
            this.chkBetta.Properties.Caption = "Использовать бета-версию";
            this.chkBetta.Size = new System.Drawing.Size(312, 19);
            this.chkBetta.TabIndex = 6;
            this.chkBetta.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ChkBettaCheckedChanging);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.chkBetta);
            this.gbOptions.Controls.Add(this.chkUpdater);
            this.gbOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbOptions.Location = new System.Drawing.Point(0, 77);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.ShowCaption = false;
            this.gbOptions.Size = new System.Drawing.Size(329, 56);
            this.gbOptions.TabIndex = 7;
            // 
            // picBtnInfo
            // 
            this.picBtnInfo.Appearance.Options.UseTextOptions = true;
            this.picBtnInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.picBtnInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.picBtnInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBtnInfo.Location = new System.Drawing.Point(240, 47);
            this.picBtnInfo.Name = "picBtnInfo";
            this.picBtnInfo.Size = new System.Drawing.Size(77, 13);
            this.picBtnInfo.TabIndex = 8;
            this.picBtnInfo.Text = "О программе";
            this.picBtnInfo.Click += new System.EventHandler(this.picBtnSettings_Click);
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 133);
            this.Controls.Add(this.picBtnInfo);
            this.Controls.Add(this.vpbProgress);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.gbOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdaterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Обновления AutoGRAPH";
            this.VisibleChanged += new System.EventHandler(this.UpdaterForm_VisibleChanged);
            this.Shown += new System.EventHandler(this.UpdaterForm_Shown);
            this.Click += new System.EventHandler(this.UpdaterForm_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdater.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBetta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOptions)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region IDE Vars

        private SimpleButton btnUpdate;
        /// <summary>
        /// lblMessage and vpbProgress share one location and size. The code shows one and hides the
        /// other to swap between progress and result.
        /// </summary>
        private LabelControl lblMessage;
        private ProgressPanel vpbProgress;
        private CheckEdit chkUpdater;
        private CheckEdit chkBetta;
        private GroupControl gbOptions;
        private HyperlinkLabelControl picBtnInfo;

        #endregion
    }
}
