/*
 * A dialog that takes a web address, a sync interval, a saved-connection name and a key, then
 * starts a SchemaUploader for the current scheme. On load it reads past connections from a
 * RecentStorage kept under the app data folder and fills the two drop-downs from them. Picking a
 * URL refills the connection names, and picking a name refills the interval and key. Load must run
 * before OK, because UpdateRecents writes back through the storage that Load opens. A FormClosing
 * handler cancels the token source that OK creates.
 */
namespace ZennoDor.SyncServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using global::ZennoDor.Classes;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// Implements a dialog for uploading a schema to AGWF.
    /// </summary>
    public partial class UploadSchemaToWebForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts unsignaled. OK resets it and Cancel sets it; neither handler waits on it.
        /// </summary>
        private readonly ManualResetEvent setupEvent = new ManualResetEvent(false);
        private readonly List<RecentConnectionInfo> recentConnections = new List<RecentConnectionInfo>();
        /// <summary>
        /// Assigned only in GetRecentConnections during Load; UpdateRecents relies on it being set.
        /// </summary>
        private RecentStorage recentStorage;
        /// <summary>
        /// Total bytes of the scheme files that exist on disk, used only for the size shown on the
        /// label.
        /// </summary>
        private long filesSize;
        private System.Threading.CancellationTokenSource cts;

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadSchemaToWebForm"/> class.
        /// </summary>
        public UploadSchemaToWebForm()
        {
            this.InitializeComponents();
        }

        private void UploadSchemaToWebFormLoad(object sender, EventArgs e)
        {
            // Skips file and storage access while the form is hosted in the designer.
            if (DesignMode)
            {
                return;
            }

            this.recentConnections.AddRange(this.GetRecentConnections());
            // Distinct keeps one entry per URL even when several saved connections share it.
            var urls = this.recentConnections.Select(c => c.Url).Distinct().Cast<object>().ToArray();
            if (urls.Any())
            {
                this.mruEditUrl.Properties.Items.AddRange(urls);
                this.mruEditUrl.SelectedIndex = 0;
                // Called directly so the name, interval and key fields fill in for the preselected
                // URL as well.
                this.MruEditUrlEditValueChanged(this.mruEditUrl, EventArgs.Empty);
            }

            var scheme = Program.MainForm.currentScheme;
            var name = scheme.schemaName();
            var creationTime = scheme.schemaCreationDate();
            var filesLength = FilesNames().Select(fileName => new FileInfo(fileName).Length).ToArray();
            // For example, two files of 2048 and 1024 bytes give 3072, which the label shows as
            // 3072 / 1024.0 = 3.0 KB.
            this.filesSize = filesLength.Any() ? filesLength.Sum(x1 => x1) : 0;
            this.labelUploadingIndicator.Text = string.Format(global::ZennoDor.res.griMessageUploadSchemaToWebForm, name, creationTime, this.filesSize / 1024.0, this.StrKB);
        }

        private IEnumerable<RecentConnectionInfo> GetRecentConnections()
        {
            // Entries are filed under this form's full type name, so other forms sharing the
            // storage keep separate lists.
            var path = Path.Combine(Program.AppDataFolder(), "SchemeCopies");
            this.recentStorage = RecentStorage.Load(path);
            return this.recentStorage.Query(this.GetType().FullName);
        }

        /// <summary>
        /// A lazy iterator that yields up to eight scheme file paths in a fixed order and skips any
        /// that do not exist. It is enumerated again on each use, so the existence checks run each
        /// time.
        /// </summary>
        private static IEnumerable<string> FilesNames()
        {
            var scheme = Program.MainForm.currentScheme;
            if (File.Exists(scheme.schemaObjectSchemaFileName()))
            {
                yield return scheme.schemaObjectSchemaFileName();
            }

            if (File.Exists(scheme.schemaReportSchemaFileName()))
            {
                yield return scheme.schemaReportSchemaFileName();
            }

            if (File.Exists(scheme.schemaGraphSchemaFileName()))
            {
                yield return scheme.schemaGraphSchemaFileName();
            }

            if (File.Exists(scheme.schemaKeyboardSchemaFileName()))
            {
                yield return scheme.schemaKeyboardSchemaFileName();
            }

            if (File.Exists(scheme.schemaAdditionalSchemeFile()))
            {
                yield return scheme.schemaAdditionalSchemeFile();
            }

            if (File.Exists(scheme.schemaLayoutSchemaFileName()))
            {
                yield return scheme.schemaLayoutSchemaFileName();
            }

            if (File.Exists(scheme.schemaDevicesSchemaFile()))
            {
                yield return scheme.schemaDevicesSchemaFile();
            }

            if (File.Exists(scheme.schemaUdaSchemaFile()))
            {
                yield return scheme.schemaUdaSchemaFile();
            }
        }

        private void SimpleButtonOkClick(object sender, EventArgs e)
        {
            this.setupEvent.Reset();

            // Both buttons are hidden before the upload starts, so neither can be clicked a second
            // time.
            this.simpleButtonCancel.Visible = this.simpleButtonOk.Visible = false;
            Thread.Sleep(0);
            var uploader = new SchemaUploader(this.mruEditUrl.Text, Convert.ToInt32(this.spinEditInterval.EditValue), this.mruEditSavedConnection.Text, this.textEditKey.Text);
            uploader.StrResponseError = this.StrResponseError;
            uploader.StrCancel = this.StrCancel;
            uploader.StrOk = this.StrOk;
            uploader.StrUploadingCompleted = this.StrUploadingCompleted;
            uploader.StrUploadingInfo = this.StrUploadingInfo;
            uploader.StrUploading = this.StrUploading;
            uploader.StrUploadingProgress = this.StrUploadingProgress;
            uploader.StrInvalidResponse = this.StrInvalidResponse;
            uploader.StrKBSec = Program.MainForm.Strings.str_KBSec;
            uploader.StrRemaining = Program.MainForm.Strings.str_Remaining;
            uploader.StrImporting = this.StrImporting;
            this.cts = new CancellationTokenSource();
            // The arguments are two nulls and an empty token rather than this.cts.
            uploader.UploadAsync(null, null, default(CancellationToken));
            // The entry is saved right after the call returns.
            this.UpdateRecents();
            this.Close();
        }

        private void UpdateRecents()
        {
            var recent = this.recentStorage;
            var key = this.GetType().FullName;
            // The interval is stored in Value and the key in Tag;
            // MruEditSavedConnectionEditValueChanged reads them back from those same fields.
            var connection = new RecentConnectionInfo(); 
            connection.Date = DateTime.Now;

            connection.Url    = this.mruEditUrl.Text;
            connection.Enable = true;
            connection.Name   = this.mruEditSavedConnection.Text;
            connection.Value  = Convert.ToInt32(this.spinEditInterval.EditValue);
            connection.Tag    = this.textEditKey.Text;

            recent.Update(key, connection, true);
        }

        private void SimpleButtonCancelClick(object sender, EventArgs e)
        {
            // WaitOne(0) only tests the signal and does not block; the event is set once, on the
            // first Cancel.
            if (!this.setupEvent.WaitOne(0))
            {
                this.setupEvent.Set();
            }

            this.Close();
        }

        private void MruEditUrlEditValueChanged(object sender, EventArgs e)
        {
            // Without any stored history, typed values are left alone.
            if (!this.recentConnections.Any())
            {
                return;
            }

            var edit = (MRUEdit)sender;
            var url = (string)edit.EditValue;
            // The match on URL is exact and case-sensitive, while the lookup by name below ignores
            // case on both URL and name.
            var connection = this.recentConnections.Where(c => c.Url == url).ToArray();
            if (connection.Any())
            {
                var names = connection.Select(x1 => x1.Name).Cast<object>().ToArray();
                this.mruEditSavedConnection.Properties.Items.Clear();

                this.mruEditSavedConnection.Properties.Items.AddRange(names);
                this.mruEditSavedConnection.SelectedIndex = 0;
                this.MruEditSavedConnectionEditValueChanged(this.mruEditSavedConnection, EventArgs.Empty);
                return;
            }

            // For a URL with no history, the name, the key and the name list are all cleared.
            this.mruEditSavedConnection.Text = null;
            this.textEditKey.Text = null;
            this.mruEditSavedConnection.Properties.Items.Clear();
            this.mruEditSavedConnection.SelectedIndex = -1;
        }

        private void MruEditSavedConnectionEditValueChanged(object sender, EventArgs e)
        {
            if (!this.recentConnections.Any())
            {
                return;
            }

            var edit = (MRUEdit)sender;
            var name = (string)edit.EditValue;
            var url = (string)this.mruEditUrl.EditValue;
            // Picks the first entry whose URL and name both match, ignoring case.
            var connection = this.recentConnections.FirstOrDefault(c => 
                string.Equals(c.Url, url, StringComparison.OrdinalIgnoreCase) && string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (connection == null)
            {
                // 80 is also the interval the designer sets as the starting value.
                this.spinEditInterval.EditValue = 80m;
                this.textEditKey.Text = string.Empty;
                return;
            }

            this.spinEditInterval.EditValue = Convert.ToDecimal(connection.Value);
            this.textEditKey.Text = connection.Tag;
        }

        /// <summary>
        /// Cancels adding any URL that is not already among the stored connections, so typed URLs
        /// are not added to the drop-down list.
        /// </summary>
        private void MruEditUrlAddingMruItem(object sender, AddingMRUItemEventArgs e)
        {
            if (this.recentConnections.Any(c => c.Url == e.Item as string))
            {
                return;
            }

            e.Cancel = true;
        }

        private void UploadSchemaToWebFormShown(object sender, EventArgs e)
        {
            this.layoutControl1.BestFit();
            // Focus goes to the first field still empty, first the name and then the key, or else
            // to OK when both are filled.
            if (string.IsNullOrEmpty(this.mruEditSavedConnection.Text))
            {
                this.mruEditSavedConnection.Focus();
            }
            else if (string.IsNullOrEmpty(this.textEditKey.Text))
            {
                this.textEditKey.Focus();
            }
            else
            {
                this.simpleButtonOk.Focus();
            }
        }

        private void UploadSchemaToWebFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // The field is copied to a local so the null check and the Cancel call act on the same
            // instance; it stays null if OK was never pressed.
            var cts = this.cts;
            cts?.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
