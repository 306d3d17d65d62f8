/*
 * Lists schemes with their synchronization state in a DevExpress grid and lets the user, once
 * signed in through authControl, upload, merge, download, add a key revision or remove a scheme's
 * server copy, row by row. Each action handler calls EnableControls(false) and starts a
 * BackgroundWorkerWithToken. Its DoWork takes the synchronizer of the focused grid row and calls
 * it with schemeCommunicator, passing progress to the bottom progress bar and status label. The
 * completed handler shows the outcome, may save connection info or open the scheme, refreshes the
 * list and re-enables the controls. CustomRowCellEdit swaps per-row editors so a cell offers a
 * button only for actions that row permits, and closing by the user is refused while a job runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZennoDor.UI.SchemesSynchronization
{
    public partial class SchemesManagerForm : XtraForm
    {
        #region fields

        #region fields for localization

        /// <summary>
        /// Public localizable texts used for the status label and message boxes; several are
        /// prefixes that the handlers below join with an error message or a SchemeAccessResult
        /// name.
        /// </summary>
        [Translatable] public string str_Ready = "Ready";
        [Translatable] public string str_SchemeOpening = "Scheme opening";
        [Translatable] public string str_Confirmation = "Confirmation";
        [Translatable] public string str_SureConfirmation = "Sure?";
        [Translatable] public string str_SchemeWasAdded = "Scheme was added";
        [Translatable] public string str_SchemeCantBeAdded = "Scheme can't be added";
        [Translatable] public string str_KeyRevisionWasAdded = "Key revision was added";
        [Translatable] public string str_KeyRevisionCantBeAdded = "Key revision can't be added";
        [Translatable] public string str_SchemeWasDeleted = "Scheme was deleted";
        [Translatable] public string str_SchemeCantBeDeleted = "Scheme can't be deleted";
        [Translatable] public string str_SchemeDownloadQuestion = "Local changes will be discarded\r\nDownload the scheme from the server?";
        [Translatable] public string str_SchemeWasDownloaded = "Scheme was successfully downloaded from the server";
        [Translatable] public string str_SchemeDownloadError = "Error while scheme downloading: ";
        [Translatable] public string str_SchemeWasSynchronized = "Synchronization is complete";
        [Translatable] public string str_SchemeSynchronizeError = "Scheme synchronize error: ";
        /// <summary>
        /// Ends with an opening quote on purpose: the completed handlers append the scheme caption
        /// and then "\"?" to close the question.
        /// </summary>
        [Translatable] public string str_OpenSchemeQuestion = "Do you want to close the current scheme and open \"";
        [Translatable] public string str_ListIsEmpty = "No schemes for synchronization";
        [Translatable] public string str_Loading = "Loading...";
        [Translatable] public string str_DeletingScheme = "Deleting scheme...";

        [Translatable] public string str_LoadingListError = "Error while updating list: ";
        [Translatable] public string str_Merge = "Merge";
        [Translatable] public string str_Discard = "Discard";
        [Translatable] public string str_DiscardLocalChanges = "Local scheme changes will be discarded";

        [Translatable] public string str_AddScheme = "Add scheme";
        [Translatable] public string str_ReadSchemeFilesForUpload = "Reading scheme files for uploading";
        [Translatable] public string str_UploadFilesToServer = "Uploading files to server";
        [Translatable] public string str_DownloadSchemeInfo = "Downloading scheme info";
        [Translatable] public string str_IncorrectInfoFile = "Scheme info file is corrupted";
        [Translatable] public string str_DownloadFilesFromServer = "Downloading files from server";
        [Translatable] public string str_SaveSchemeFiles = "Saving scheme files";
        [Translatable] public string str_DeleteSchemeFiles = "Deleting scheme files";
        [Translatable] public string str_GetSchemeStructure = "Getting scheme structure";
        [Translatable] public string str_ReadSchemeFiles = "Reading scheme files";
        [Translatable] public string str_ReadSyncFiles = "Reading files to synchronize";
        [Translatable] public string str_CheckChanges = "Checking changes in files";
        [Translatable] public string str_SynchronizeFiles = "Synchronizing files";
        [Translatable] public string str_DeleteFilesFromServer = "Deleting files from server";
        [Translatable] public string str_NewRevision = "Adding new revision";
        [Translatable] public string str_SaveFileToSync = "Save file to sync";
        [Translatable] public string str_DeleteFileFromSync = "Delete file from sync";
        [Translatable] public string str_Completing = "Completing";

        #endregion

        /// <summary>
        /// A bare RepositoryItem with no buttons; CustomRowCellEdit assigns it to action cells
        /// whose action is not allowed for that row, so the cell shows nothing clickable.
        /// </summary>
        private readonly RepositoryItem repositoryItemErrors = new RepositoryItem();
        /// <summary>
        /// Set to null when authentication starts.
        /// </summary>
        private IDataLoader schemeSyncCommunicator;
        /// <summary>
        /// Passed to every synchronizer call and to DeleteScheme; each background job depends on
        /// it.
        /// </summary>
        private ISchemeLoader schemeCommunicator;
        /// <summary>
        /// Bound to the grid by loadList; created in the constructor so binding never receives
        /// null.
        /// </summary>
        private List<SchemesSynchronizerForForm> schemesSynchronizers;
        /// <summary>
        /// Read by gridView_CustomDrawEmptyForeground to choose between the loading text and the
        /// empty-list text, and cleared when the list worker completes.
        /// </summary>
        private bool loadingSchemeList;
        /// <summary>
        /// These flags decide whether the optional columns are shown (loadList) and whether their
        /// cells get action editors (CustomRowCellEdit).
        /// </summary>
        private bool showServerChangesColumn;
        private bool showRemoveFromSyncColumn;
        private bool showUploadSchemeColumn;
        private bool showNewKeyRevisionColumn;
        private RecentConnectionInfo recentConnectionInfo;
        /// <summary>
        /// Translucent tint painted behind the hovered row; computed by updateColors from the
        /// active skin.
        /// </summary>
        private Color highlightColor;
        /// <summary>
        /// Grid row handle under the mouse, or -1 when none; changed only through the
        /// HighlightedRowHandle setter so repaints happen.
        /// </summary>
        private int highlightedRowHandle = -1;
        #endregion

        #region constructor

        public SchemesManagerForm()
        {
            // InitializeComponent must run first so the grid and event wiring exist before any
            // data is prepared.
            InitializeComponent();
            schemesSynchronizers = new List<SchemesSynchronizerForForm>();
        }

        private void SchemeSynchronizer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closings reported as UserClosing are checked; other reasons always go through.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            // simpleButtonClose is disabled by EnableControls(false) for the length of a job, so
            // this refuses to close while work is in progress; the completed handlers that later
            // call openScheme re-enable controls first so its Close is not refused here.
            e.Cancel = !simpleButtonClose.Enabled;
        }
        #endregion

        #region backgroundWorkers

        #region loading list backgroundWorkers

        /// <summary>
        /// Reloads the scheme list off the UI thread, reporting fixed milestones 5, 25, 35 and 100
        /// percent around the clearing and refilling.
        /// </summary>
        private void loadList_DoWork(object sender, DoWorkEventArgs e)
        {
            var backgroundWorkerWithToken = sender as BackgroundWorkerWithToken;
            backgroundWorkerWithToken?.ReportProgress(5, str_Loading);
            // The grid must only be touched on its own thread, so clearing is marshalled through
            // Invoke when called from the worker, or done directly otherwise.
            if (InvokeRequired)
                Invoke(new Action(clearGridList));
            else
                gridControlForScheme.DataSource = null;
            backgroundWorkerWithToken?.ReportProgress(25, str_Loading);
            backgroundWorkerWithToken?.ReportProgress(35, str_Loading);
            // false is passed here while the handlers that refresh after an action pass true.
            updateSchemesList(false);
            backgroundWorkerWithToken?.ReportProgress(100, str_Completing);
        }

        /// <summary>
        /// Runs after the list worker whether or not it failed; an exception from DoWork arrives as
        /// e.Error and is logged and shown once.
        /// </summary>
        private void loadList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                var message = str_LoadingListError + e.Error.Message;
                GlobalSettings.LogError(message, e.Error);
                XtraMessageBox.Show(this, str_LoadingListError + e.Error.Message, string.Empty, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            // Re-enabling and dropping the loading flag happen in both the success and error
            // paths, so the empty-grid text switches from loading to "no schemes".
            EnableControls(true);
            loadingSchemeList = false;
        }

        /// <summary>
        /// Saves the current connection details for the focused row's scheme so later
        /// synchronizations can reuse them.
        /// </summary>
        private void saveConnectionInfo()
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;
            // Nothing is saved after a disconnect, because authControl1_Disconnected sets
            // recentConnectionInfo to null.
            if (recentConnectionInfo == null)
                return;
            // Stored per scheme, keyed by the synchronizer's SchemeGuid.
            SchemeServerInfoCrypt.SaveDataToFile(synchronizer.SchemeGuid, recentConnectionInfo);
            // When the affected scheme is the one open in the main window, its updates menu is
            // refreshed to reflect the saved connection.
            if (AppBootstrap.AppSettings.CurrentScheme?.GUID == synchronizer.SchemeGuid)
                AppBootstrap.MainWindow.UpdateSchemeUpdatesMenuState(true);
        }

        #endregion

        #region uploadToServer backgroundWorkers

        /// <summary>
        /// Handles the button in gridColumn3, which CustomRowCellEdit only shows for rows without a
        /// server scheme, so this uploads a local scheme to the server.
        /// </summary>
        private void uploadToServer_Click(object sender, ButtonPressedEventArgs e)
        {
            // SaveDesktop is called only when a scheme is open and its WasModified flag is false;
            // the same check precedes the key revision, sync and removal jobs.
            if (AppBootstrap.AppSettings.CurrentScheme != null && !AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.SaveDesktop();
            }

            EnableControls(false);

            // A new worker is created per click, and only one job can start at a time because
            // EnableControls(false) disables the grid before it runs.
            var bw = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            bw.DoWork += uploadToServer_DoWork;
            bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
            bw.RunWorkerCompleted += uploadToServer_RunWorkerCompleted;
            bw.RunWorkerAsync();

        }

        /// <summary>
        /// Uses the row focused when the worker runs; if no synchronizer is found, e.Result is left
        /// unset.
        /// </summary>
        private void uploadToServer_DoWork(object sender, DoWorkEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;
            // The lambda forwards each (percent, text) pair from the synchronizer to the worker's
            // ReportProgress, which raises startingBackgroundWork_ProgressChanged.
            e.Result = synchronizer.UploadToServer(schemeCommunicator,
                (p, s) =>
                {
                    if (sender is not BackgroundWorkerWithToken worker)
                        return;
                    worker.ReportProgress(p, s);
                });

        }

        /// <summary>
        /// Three outcomes: an exception is logged and shown, Successful saves connection info and
        /// confirms, any other SchemeAccessResult is shown by its enum name.
        /// </summary>
        private void uploadToServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeCantBeAdded + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeCantBeAdded + e.Error.Message, string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // e.Result holds the SchemeAccessResult returned by UploadToServer.
                if ((SchemeAccessResult) e.Result == SchemeAccessResult.Successful)
                {
                    saveConnectionInfo();
                    XtraMessageBox.Show(this, str_SchemeWasAdded, string.Empty, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                    XtraMessageBox.Show(this, str_SchemeCantBeAdded + ((SchemeAccessResult) e.Result).ToString(), string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The list is refreshed and controls re-enabled on every path so the row's new state
            // appears.
            updateSchemesList(true);
            EnableControls(true);
        }

        #endregion

        #region setNewKeyRevision backgroundWorkers

        /// <summary>
        /// Same flow as the upload button but runs AddKeyRevison for the focused row;
        /// CustomRowCellEdit shows this button only when the row has server and local schemes and
        /// CanSaveItems.
        /// </summary>
        private void setNewKeyRevision_Click(object sender, ButtonPressedEventArgs e)
        {
            if (AppBootstrap.AppSettings.CurrentScheme != null && !AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.SaveDesktop();
            }
            EnableControls(false);

            var bw = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            bw.DoWork += setNewRevision_DoWork;
            bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
            bw.RunWorkerCompleted += setNewRevision_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Progress from AddKeyRevison is relayed through the worker the same way as for uploads.
        /// </summary>
        private void setNewRevision_DoWork(object sender, DoWorkEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;
            e.Result = synchronizer.AddKeyRevison(schemeCommunicator,
                (p, s) =>
                {
                    if (sender is not BackgroundWorkerWithToken worker)
                        return;
                    worker.ReportProgress(p, s);
                });
        }

        /// <summary>
        /// Mirrors uploadToServer_RunWorkerCompleted, with the key revision messages.
        /// </summary>
        private void setNewRevision_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_KeyRevisionCantBeAdded + e.Error.Message, e.Error);
                XtraMessageBox.Show(this,
                    str_KeyRevisionCantBeAdded + e.Error.Message,
                    string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if ((SchemeAccessResult) e.Result == SchemeAccessResult.Successful)
                {
                    saveConnectionInfo();
                    XtraMessageBox.Show(this,
                        str_KeyRevisionWasAdded,
                        string.Empty, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                    XtraMessageBox.Show(this, str_KeyRevisionCantBeAdded + ((SchemeAccessResult) e.Result).ToString(),
                        string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            updateSchemesList(true);
            EnableControls(true);
        }
        #endregion

        #region downloadFromServer backgroundWorkers

        /// <summary>
        /// Chosen by syncBtnForceUpdateClicked when the user discards local changes or no question
        /// was asked; it replaces the local copy with the server one without merging.
        /// </summary>
        private void downloadFromServer_DoWork(object sender, DoWorkEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;
            // DownloadWithoutSynchronization returns a string: null or empty means success, any
            // other text is the error to show.
            e.Result = synchronizer.DownloadWithoutSynchronization(schemeCommunicator,
                (p, s) =>
                {
                    if (sender is not BackgroundWorkerWithToken worker)
                        return;
                    worker.ReportProgress(p, s);
                }, null);
        }

        /// <summary>
        /// Controls are re-enabled first so that openScheme's Close, called further down, is not
        /// refused by the FormClosing check.
        /// </summary>
        private void downloadFromServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableControls(true);
            if (e.Error != null)
            {
                var message = str_SchemeDownloadError + e.Error.Message;
                GlobalSettings.LogError(message, e.Error);
                XtraMessageBox.Show(this, str_SchemeDownloadError + e.Error.Message, string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // A non-empty string is treated as a failed download even though no exception was
                // thrown.
                var successLoad = (string) e.Result;
                if (
                    !string.IsNullOrEmpty(successLoad))
                    XtraMessageBox.Show(this, str_SchemeDownloadError + successLoad, string.Empty,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                else
                {
                    saveConnectionInfo();
                    // The local schemes list is refreshed so the downloaded scheme can be found by
                    // GUID in includedSchemes.
                    AppBootstrap.AppSettings.RefreshLocalSchemesList();
                    var synchronizerToLoad = GetSelectedSynchronizer(gridView.FocusedRowHandle);
                    if (synchronizerToLoad != null)
                    {
                        // The focused row is read again after the download; if it or its scheme is
                        // missing, the handler falls through to refreshing the list.
                        var syncedScheme = AppBootstrap.AppSettings.includedSchemes.FirstOrDefault(x => x.GUID == synchronizerToLoad.SchemeGuid);
                        if (syncedScheme != null)
                        {
                            // The scheme already open is reopened without asking; any other scheme
                            // is opened only after the user answers Yes.
                            if (syncedScheme.GUID == AppBootstrap.AppSettings.CurrentScheme?.GUID ||
                                XtraMessageBox.Show(this,
                                    str_SchemeWasDownloaded + Environment.NewLine + str_OpenSchemeQuestion +
                                    synchronizerToLoad.Caption + "\"?",
                                    str_Confirmation,
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Returns before updateSchemesList because openScheme closes this
                                // form.
                                openScheme(syncedScheme);
                                return;
                            }
                        }
                    }
                }
            }

            updateSchemesList(true);
        }

        /// <summary>
        /// Shared progress handler: the bar always takes the percentage, while the label changes
        /// only when a non-empty text comes with it, with "..." appended (str_Completing becomes
        /// "Completing...").
        /// </summary>
        private void startingBackgroundWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControlProgress.Position = e.ProgressPercentage;
            var message = e.UserState as string;
            if(string.IsNullOrEmpty(message))
                return;
            labelControlStatus.Text = message + "...";
        }

        #endregion

        #region upload backgroundWorkers

        /// <summary>
        /// Single switch between busy and idle: busy shows the progress panel, sets the wait cursor
        /// and disables the grid group, auth control and close button; idle resets the bar to 0 and
        /// the status to str_Ready.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            if (enabled)
                progressBarControlProgress.Position = 0;
            panelControlProgress.Visible = !enabled;
            Cursor = enabled ? Cursors.Default : Cursors.WaitCursor;
            // The chained assignment gives all three controls the same state; disabling
            // simpleButtonClose is also what FormClosing checks.
            groupControlSchemesSync.Enabled = authControl.Enabled = simpleButtonClose.Enabled = enabled;
            if(enabled)
                labelControlStatus.Text = str_Ready;
        }

        /// <summary>
        /// async void so it can be called from the completed handlers; the form closes before the
        /// scheme is opened by AppBootstrap.
        /// </summary>
        private async void openScheme(AGScheme syncedScheme)
        {
            labelControlStatus.Text = str_SchemeOpening;
            Close();
            // The null check comes after Close, so a null scheme still closes the form but opens
            // nothing.
            if (syncedScheme == null)
                return;
            await AppBootstrap.OpenScheme(syncedScheme.GUID, LoadMode.Default, null);
        }
        #endregion

        #region sync backgroundWorkers

        /// <summary>
        /// Starts a merge-style Synchronize for the focused row; the button appears only when the
        /// row has server and local schemes, CanManageScheme is true and AvailabilityStatus is
        /// empty.
        /// </summary>
        private void syncBtnUpdateClicked(object sender, ButtonPressedEventArgs e)
        {
            EnableControls(false);

            var bw = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            bw.DoWork += syncUpdate_DoWork;
            bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
            bw.RunWorkerCompleted += sync_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Download button handler: decides between merging and discarding local changes, then runs
        /// sync_DoWork or downloadFromServer_DoWork.
        /// </summary>
        private void syncBtnForceUpdateClicked(object sender, ButtonPressedEventArgs e)
        {
            var synchronizerToForceUpdate = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizerToForceUpdate == null)
                return;

            // Stays No when the row lacks a local scheme or cannot be managed, which goes straight
            // to a plain download without asking.
            var dialogResult = DialogResult.No;
            if (synchronizerToForceUpdate.CanManageScheme && synchronizerToForceUpdate.HasLocalScheme)
            {
                // An empty message means merging is possible; otherwise the text explains why, and
                // only discard or cancel are offered.
                var message = synchronizerToForceUpdate.IsSynchronizeAvailable(schemeCommunicator);
                if (string.IsNullOrEmpty(message))
                {
                    // The active message box localizer is swapped for one built from str_Merge and
                    // str_Discard around this dialog so its Yes/No buttons carry those texts, then
                    // the previous one is restored.
                    var messageBoxLocalizer = DevExpress.XtraEditors.Controls.Localizer.Active;
                    DevExpress.XtraEditors.Controls.Localizer.Active = new XtraMessageBoxLocalizer(messageBoxLocalizer, str_Merge, str_Discard);
                    dialogResult = XtraMessageBox.Show(this,
                        str_SchemeDownloadQuestion,
                        str_Confirmation, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    DevExpress.XtraEditors.Controls.Localizer.Active = messageBoxLocalizer;
                }
                else
                {
                    dialogResult = XtraMessageBox.Show(this, message + Environment.NewLine + str_DiscardLocalChanges,
                        str_Confirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }

                // Cancel from either dialog aborts before controls are disabled.
                if (dialogResult == DialogResult.Cancel)
                    return;
            }

            EnableControls(false);

            var bw = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            // Yes (the Merge button) synchronizes; No (Discard) and OK (discard after the warning)
            // both download without synchronization.
            if (dialogResult == DialogResult.Yes)
            {
                bw.DoWork += sync_DoWork;
                bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
                bw.RunWorkerCompleted += sync_RunWorkerCompleted;
            }
            else
            {
                bw.DoWork += downloadFromServer_DoWork;
                bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
                bw.RunWorkerCompleted += downloadFromServer_RunWorkerCompleted;
            }
            bw.RunWorkerAsync();

        }

        /// <summary>
        /// Merges the focused row's scheme with the server copy through Synchronize, passing false
        /// and three null arguments after the progress relay.
        /// </summary>
        private void sync_DoWork(object sender, DoWorkEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;

            if (AppBootstrap.AppSettings.CurrentScheme != null && !AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.SaveDesktop();
            }
            // Progress is forwarded through the worker exactly as in the other jobs.
            e.Result = synchronizer.Synchronize(schemeCommunicator, false,
                (p, s) =>
                {
                    if (sender is not BackgroundWorkerWithToken worker)
                        return;
                    worker.ReportProgress(p, s);
                }, null, null, null);
        }

        /// <summary>
        /// Same shape as downloadFromServer_RunWorkerCompleted, but the result is a
        /// SchemeAccessResult and only Successful leads to saving connection info and offering to
        /// open the scheme.
        /// </summary>
        private void sync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EnableControls(true);
            if (e.Error != null)
            {
                var message = str_SchemeSynchronizeError + e.Error.Message;
                GlobalSettings.LogError(message, e.Error);
                XtraMessageBox.Show(this, str_SchemeSynchronizeError + e.Error.Message, string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // Any value other than Successful is shown by its enum name and the list is then
                // refreshed.
                var result = (SchemeAccessResult) e.Result;
                if (result != SchemeAccessResult.Successful)
                    XtraMessageBox.Show(this, str_SchemeSynchronizeError + result.ToString(), string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    saveConnectionInfo();
                    AppBootstrap.AppSettings.RefreshLocalSchemesList();
                    var synchronizerToLoad = GetSelectedSynchronizer(gridView.FocusedRowHandle);
                    if (synchronizerToLoad != null)
                    {
                        var syncedScheme = AppBootstrap.AppSettings.includedSchemes.FirstOrDefault(x => x.GUID == synchronizerToLoad.SchemeGuid);
                        if (syncedScheme != null)
                        {
                            if (syncedScheme.GUID == AppBootstrap.AppSettings.CurrentScheme?.GUID ||
                                XtraMessageBox.Show(this,
                                    str_SchemeWasSynchronized + Environment.NewLine + str_OpenSchemeQuestion +
                                    synchronizerToLoad.Caption + "\"?",
                                    str_Confirmation,
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                openScheme(syncedScheme);
                                return;
                            }
                        }
                    }
                }
            }

            updateSchemesList(true);
        }

        /// <summary>
        /// Asks for confirmation before deleting the server copy; answering No leaves everything
        /// untouched.
        /// </summary>
        private void removeFromSync_Click(object sender, ButtonPressedEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;
            if (XtraMessageBox.Show(this, str_SureConfirmation, str_Confirmation, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
                return;

            if (AppBootstrap.AppSettings.CurrentScheme != null && !AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.SaveDesktop();
            }

            EnableControls(false);

            var bw = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            bw.DoWork += removeFromSync_DoWork;
            bw.ProgressChanged += startingBackgroundWork_ProgressChanged;
            bw.RunWorkerCompleted += removeFromSync_RunWorkerCompleted;
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Reports 25 percent, deletes the row's ServerScheme with the flag true, then reports 100
        /// percent.
        /// </summary>
        private void removeFromSync_DoWork(object sender, DoWorkEventArgs e)
        {
            var synchronizer = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (synchronizer == null)
                return;

            var backgroundWorkerWithToken = sender as BackgroundWorkerWithToken;
            backgroundWorkerWithToken?.ReportProgress(25, str_DeletingScheme);
            // The SchemeAccessResult from DeleteScheme becomes e.Result for the completed handler.
            e.Result = schemeCommunicator.DeleteScheme(synchronizer.ServerScheme, true);
            backgroundWorkerWithToken?.ReportProgress(100, str_Completing);
        }

        /// <summary>
        /// Logs and reports the deletion, then refreshes the list and re-enables controls on every
        /// path.
        /// </summary>
        private void removeFromSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Read before updateSchemesList so the log line still names the GUID of the row that
            // was deleted.
            var synchronizerToDelete = GetSelectedSynchronizer(gridView.FocusedRowHandle);
            if (e.Error != null)
            {
                GlobalSettings.LogError(str_SchemeCantBeDeleted + e.Error.Message, e.Error);
                XtraMessageBox.Show(this, str_SchemeCantBeDeleted + e.Error.Message, string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                var result = (SchemeAccessResult) e.Result;
                if (result == SchemeAccessResult.Successful)
                {
                    GlobalSettings.LogInfo(str_SchemeWasDeleted + synchronizerToDelete?.SchemeGuid.ToString());
                    XtraMessageBox.Show(this, str_SchemeWasDeleted, string.Empty, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                    XtraMessageBox.Show(this, str_SchemeCantBeDeleted + result.ToString(), string.Empty,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            updateSchemesList(true);

            EnableControls(true);
        }
        #endregion

        #endregion

        #region user events

        /// <summary>
        /// Picks the editor for each action cell from the row's synchronizer state, so a button
        /// appears only where its action applies and other cells get repositoryItemErrors.
        /// </summary>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative handles are not data rows here, so they keep their default editor.
            if (e.RowHandle < 0)
                return;
            var synchronizerForRow = GetSelectedSynchronizer(e.RowHandle);
            if (synchronizerForRow == null)
                return;

            // The upload button appears only for rows without a server scheme, and only while
            // showServerChangesColumn is set.
            if (showServerChangesColumn && e.Column == gridColumn3)
                e.RepositoryItem = synchronizerForRow.HasServerScheme
                    ? repositoryItemErrors
                    : repositoryItemButtonEditSchemeChanged;

            // The download button needs a server scheme; rows without one get the blank item.
            if (e.Column == gridColumn4)
                e.RepositoryItem = synchronizerForRow.HasServerScheme
                    ? repositoryItemButtonEditDownload
                    : repositoryItemErrors;

            // With server and local schemes and CanManageScheme, a non-empty AvailabilityStatus
            // swaps in the click-disabled status glyph, whose text toolTipController shows;
            // otherwise the sync button is used.
            if (e.Column == gridColumnAddToSync)
            {
                var status = synchronizerForRow.AvailabilityStatus;
                e.RepositoryItem = synchronizerForRow.HasServerScheme && synchronizerForRow.HasLocalScheme && synchronizerForRow.CanManageScheme
                    ? !string.IsNullOrEmpty(status)
                        ? repositoryItemButtonEditShowStatus
                        : repositoryItemButtonEditAddToSync
                    : repositoryItemErrors;
            }

            // A key revision needs both copies plus CanSaveItems.
            if (e.Column == gridColumnNewKeyRevision)
            {
                e.RepositoryItem = synchronizerForRow.HasServerScheme && synchronizerForRow.HasLocalScheme && synchronizerForRow.CanSaveItems
                    ? repositoryItemButtonEditNewKeyRevision
                    : repositoryItemErrors;
            }

            // When the remove column is off, the method stops here and that column keeps its
            // designer editor.
            if (!showRemoveFromSyncColumn)
                return;
            if (e.Column == gridColumnRemoveFromSync)
            {
                e.RepositoryItem = synchronizerForRow.HasServerScheme && synchronizerForRow.CanDeleteScheme
                    ? repositoryItemButtonEditRemoveFromSync
                    : repositoryItemErrors;
            }
        }

        /// <summary>
        /// Custom ordering for the GUID column: rows are first split by whether they have a server
        /// modification time, and the grid's own comparison decides ties.
        /// </summary>
        private void gridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (e.Column == gridColumn1)
            {
                var synchronizer1 = (SchemesSynchronizerForForm) e.RowObject1;
                var synchronizer2 = (SchemesSynchronizerForForm) e.RowObject2;
                e.Result = compareByModifiedTime(synchronizer1, synchronizer2);
                if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
                    e.Result = -e.Result;
                // Leaving Handled false on a tie lets the grid compare the GUID values itself, so
                // rows with equal server-time presence stay in GUID order.
                if (e.Result != 0)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Returns 0 when both or neither row has ModifiedTimeOnServer, otherwise -1 for the row
        /// that has one; e.g. s1 with a time and s2 without gives -1, so s1 sorts first in
        /// ascending order, and the caller negates this to 1 for descending.
        /// </summary>
        private static int compareByModifiedTime(SchemesSynchronizerForForm s1, SchemesSynchronizerForForm s2)
        {
            DateTime? t1 = s1.ModifiedTimeOnServer;
            DateTime? t2 = s2.ModifiedTimeOnServer;
            // The XOR is false exactly when both values are present or both are null.
            if ((t1.HasValue ^ t2.HasValue) == false)
                return 0;
            return t1.HasValue ? -1 : 1;
        }

        /// <summary>
        /// Supplies a tooltip only over the sync column of a data row whose status glyph is shown,
        /// mirroring the conditions CustomRowCellEdit uses for repositoryItemButtonEditShowStatus.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControlForScheme)
                return;

            GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.Column != gridColumnAddToSync)
                return;
            if (!hitInfo.InRow)
                return;
            var synchronizerForRow = GetSelectedSynchronizer(hitInfo.RowHandle);
            if (synchronizerForRow == null)
                return;
            if (!synchronizerForRow.HasServerScheme)
                return;
            if (!synchronizerForRow.HasLocalScheme)
                return;
            if (!synchronizerForRow.CanManageScheme)
                return;

            // No status text means the regular sync button is there, so no tooltip is needed.
            if (string.IsNullOrEmpty(synchronizerForRow.AvailabilityStatus))
                return;
            e.Info = new DevExpress.Utils.ToolTipControlInfo(synchronizerForRow, synchronizerForRow.AvailabilityStatus);
            // The object, built from the hit kind and the row handle, identifies the hovered spot
            // so moving to another row gives the tooltip a new target.
            e.Info.Object = hitInfo.HitTest + hitInfo.RowHandle;
        }

        /// <summary>
        /// Maps a grid row handle to its bound synchronizer; the as-cast yields null for a missing
        /// row or another row type, and every caller checks for null.
        /// </summary>
        private SchemesSynchronizerForForm GetSelectedSynchronizer(int rowHandle)
        {
            return gridView.GetRow(rowHandle) as SchemesSynchronizerForForm;
        }

        #endregion

        #region loading list

        private void clearGridList()
        {
            gridControlForScheme.DataSource = null;
        }

        private void resetGridList()
        {
            gridControlForScheme.DataSource = null;
        }

        /// <summary>
        /// Binds the synchronizer list and shows or hides the optional columns; the indices 3, 4
        /// and 7 match the designer's placement, and -1 hides a column.
        /// </summary>
        private void loadList()
        {
            gridControlForScheme.DataSource = schemesSynchronizers;
            gridColumn3.VisibleIndex = showServerChangesColumn ? 3 : -1;
            gridColumnNewKeyRevision.VisibleIndex = showNewKeyRevisionColumn ? 4 : -1;
            gridColumnRemoveFromSync.VisibleIndex = showRemoveFromSyncColumn ? 7 : -1;
        }
        #endregion

        #region serverUserControl events

        /// <summary>
        /// Drops schemeSyncCommunicator and locks the form while authentication runs;
        /// authControl1_Error re-enables it on failure.
        /// </summary>
        private void authControl1_AuthenticationStarted(object sender, EventArgs e)
        {
            schemeSyncCommunicator = null;
            EnableControls(false);
        }

        /// <summary>
        /// Shows the authentication error and unlocks the form.
        /// </summary>
        private void authControl1_Error(object sender, ZennoDor.UI.Controls.ErrorEventArgs e)
        {
            XtraMessageBox.Show(this, e.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            EnableControls(true);
        }

        /// <summary>
        /// Clears the grid and the saved connection so no later action writes stale connection
        /// info.
        /// </summary>
        private void authControl1_Disconnected(object sender, EventArgs e)
        {
            gridControlForScheme.DataSource = null;
            recentConnectionInfo = null;
        }

        private void sbClose_Click(object sender, EventArgs e) => Close();

        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            updateColors((DevExpress.LookAndFeel.UserLookAndFeel)sender);
        }

        /// <summary>
        /// Derives the hover tint from the skin's Highlight color.
        /// </summary>
        private void updateColors(DevExpress.Skins.ISkinProvider skinProvider)
        {
            var sc = DevExpress.Skins.CommonSkins.GetSkin(skinProvider);
            var highlightColor = sc.Colors[DevExpress.Skins.CommonColors.Highlight];
            // Keeps the highlight RGB with alpha 40 of 255, so the row background stays readable
            // under the tint.
            this.highlightColor = Color.FromArgb(40, highlightColor);
        }

        /// <summary>
        /// Tracks the row under the mouse; CalcHitInfo gives a handle for any hovered row, and the
        /// setter ignores repeats.
        /// </summary>
        private void gridView_MouseMove(object sender, MouseEventArgs e)
        {
            var hitInfo = gridView.CalcHitInfo(e.Location);
            HighlightedRowHandle = hitInfo.RowHandle;
        }

        /// <summary>
        /// -1 matches no row, so leaving the grid removes the tint.
        /// </summary>
        private void gridView_MouseLeave(object sender, EventArgs e)
        {
            HighlightedRowHandle = -1;
        }

        /// <summary>
        /// Paints every cell of the hovered row with the translucent highlight.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if(e.RowHandle != highlightedRowHandle)
                return;
            e.Appearance.BackColor = highlightColor;
        }

        /// <summary>
        /// Write-only property that keeps highlightedRowHandle and the painted rows in step.
        /// </summary>
        private int HighlightedRowHandle
        {
            set
            {
                if (highlightedRowHandle == value)
                    return;
                var prevHandle = highlightedRowHandle;
                highlightedRowHandle = value;
                // Both the old and the new row are refreshed, so the tint moves instead of piling
                // up on earlier rows.
                gridView.RefreshRow(prevHandle);
                gridView.RefreshRow(highlightedRowHandle);
            }
        }
        /// <summary>
        /// Draws a centered message in the empty grid: the loading text while a list load is
        /// running, otherwise the "no schemes" text.
        /// </summary>
        private void gridView_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            e.Cache.DrawString(loadingSchemeList ? str_Loading : str_ListIsEmpty, e.Appearance.Font,
                e.Appearance.GetForeBrush(e.Cache), e.Bounds,
                new StringFormat
                {
                    Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center,
                });
        }


        #endregion
    }
}
