/*
 * Runs a small dialog that collects the server host, port, login and password for sending the
 * current scheme, prefilled from stored recent connections. On load it reads the history from
 * RecentConnections.xml under the user data folder, puts the distinct hosts in the host list and
 * selects the first one. Choosing a host refills the login list, and choosing a login sets the
 * port and password from the matching entry. It also adds up the sizes of the scheme's existing
 * files and shows the caption, modification time and size in the header label. The history storage
 * object is only created during load, so saving recent values depends on load having run first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;
using ZennoDor.UI.Extenders;
using System.Collections.Generic;
using ZennoDor.Classes;
using System.Threading;
using GarraTix;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils;

namespace ZennoDor.UI.SyncServer
{
    /// <summary>
    /// Загружает файлы на сервер.
    /// </summary>
    public partial class UploadSchemaToWebForm : XtraForm
    {
        /// <summary>
        /// Assigned by Recent() during load and null before that, so SaveRecent must not run
        /// earlier.
        /// </summary>
        RecentStorage recentStorage;
        /// <summary>
        /// History entries for this form, filled once on load; both selection handlers return early
        /// while it is empty, which leaves the designer defaults such as port 80.
        /// </summary>
        private readonly List<RecentConnectionInfo> recent = new List<RecentConnectionInfo>();
        /// <summary>
        /// Signalled once by the Cancel button; WaitOne(0) tests it without blocking.
        /// </summary>
        private readonly ManualResetEvent closing = new ManualResetEvent(false);
        /// <summary>
        /// Total bytes of the scheme files found on load; for example, files of 3072 and 1024 bytes
        /// give 4096, shown as 4.00 КБ.
        /// </summary>
        private long registryImageSize;

        CancellationTokenSource cancellationToken;

        //Resources
        [Translatable]
        public string StrInvalidResponse = "Сервер вернул неверный ответ.";
        [Translatable]
        public string StrResponseError = "Ответ содержит ошибку";
        [Translatable]
        public string StrCancel = "Отмена";
        [Translatable]
        public string StrOk = "ОК";
        [Translatable]
        public string StrUploading = "Отправка";
        [Translatable]
        public string StrImporting = "Обработка...";
        /// <summary>
        /// Placeholders: {0} is the bytes sent so far and {1} is the total bytes.
        /// </summary>
        [Translatable]
        public string StrUploadingProgress = "Отправка {0} байт из {1} байт.";
        [Translatable]
        public string StrUploadingCompleted = "Отправка выполнена.";
        [Translatable]
        public string StrUploadingInfo = "Отправка файла {0}\r\nот {1} {2}\r\nобщим объемом {3} {4}";
        [Translatable]
        public string StrKB = "КБ";

        //Constructors
        /// <summary>
        /// Создает новый экземпляр класса <see cref="UploadSchemaToWebForm"/>.
        /// </summary>
        public UploadSchemaToWebForm()
        {
            InitializeComponent();
        }

        //Events Handling
        void UploadSchemeToWebFormLoad(object sender, EventArgs e)
        {
            // Load also fires inside the designer; returning early there avoids reading
            // application settings and scheme files.
            if (DesignMode)
                return;
            this.recent.AddRange(Recent());
            // Distinct keeps first-seen order, so index 0 is the host of the first record the
            // storage returned.
            var hosts = this.recent.Select(_ => _.Host).Distinct().Cast<object>().ToArray();
            if (hosts.Any())
            {
                this.mruHost.Properties.Items.AddRange(hosts);
                this.mruHost.SelectedIndex = 0;
                // Called directly so the login list, port and password follow the first host at
                // once.
                MruHostSelectedIndexChanged(this.mruHost, EventArgs.Empty);
            }

            var schemaCaption = global::AppBootstrap.Settings.CurrentScheme.Caption;
            var schemaModified = global::AppBootstrap.Settings.CurrentScheme.Modified;
            // GetDataSize skips missing files, so with none found the size is 0 and the label
            // reads 0.00.
            registryImageSize = GetDataSize().ToArray().Select(_ => new FileInfo(_).Length).ToArray().Sum(_ => _);
            labelMessage.Text = String.Format("{0} от {1} размером {2:F2} {3}", schemaCaption, schemaModified, registryImageSize / 1024.0, StrKB);
        }

        IEnumerable<RecentConnectionInfo> Recent()
        {
            recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "RecentConnections.xml");
            // Entries are looked up under this form's full type name, the same key SaveRecent
            // writes to.
            return recentStorage.GetValues(GetType().FullName);
        }

        /// <summary>
        /// Lazily yields, in a fixed order, the paths of up to eight scheme files that exist at
        /// enumeration time; the caller's ToArray forces the checks.
        /// </summary>
        private static IEnumerable<string> GetDataSize() 
        {
            var scheme = global::AppBootstrap.Settings.CurrentScheme;
            if (File.Exists(scheme.OldSchemeFileName))
                yield return scheme.OldSchemeFileName;

            if (File.Exists(scheme.OldSecurityFileName))
                yield return scheme.OldSecurityFileName;

            if (File.Exists(scheme.OldDevicesFileName))
                yield return scheme.OldDevicesFileName;

            if (File.Exists(scheme.OldGeoFencesFileName))
                yield return scheme.OldGeoFencesFileName;

            if (File.Exists(scheme.OldDriversFileName))
                yield return scheme.OldDriversFileName;

            if (File.Exists(scheme.OldImplementsFileName))
                yield return scheme.OldImplementsFileName;

            if (File.Exists(scheme.OldTasksFileName))
                yield return scheme.OldTasksFileName;

            if (File.Exists(scheme.OldDesktopFileName))
                yield return scheme.OldDesktopFileName;
        }

        void UploadSchemeToWebFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // With a token source set, closing cancels it; with none, this handler does nothing.
            if (cancellationToken == null)
                return;
            cancellationToken.Cancel();
        }

        void BtCancelClick(object sender, EventArgs e)
        {
            // Signals only if not already set; Close then raises the closing handler.
            if (!closing.WaitOne(0))
                closing.Set();
            Close();
        }

        void SaveRecent()
        {
            // Writes the current host, login and port under the key Recent() reads, stamped with
            // UTC time.
            recentStorage.SetValues(GetType().FullName, new RecentConnectionInfo
            {
                Created = DateTime.UtcNow,
                Host = mruHost.Text,
                IsWeb = true,
                Login = mruLogin.Text,
                Port = (int)numPort.Value,
            }, true);
        }

        void MRUEditSelectedIndexChanged(object sender, EventArgs e) 
        {
            if (!this.recent.Any())
                return;

            var control = (MRUEdit)sender;

            // Matches both the selected host and the selected login; among duplicates the first
            // entry wins, and with no match the port falls back to 80 and the password is cleared.
            var recent = this.recent.FirstOrDefault(_ => _.Host == (string)mruHost.SelectedItem && _.Login == (string)control.SelectedItem);

            numPort.Value = recent == null ? 80 : recent.Port;
            controlPassword.Text = recent == null ? string.Empty : recent.Password;
        }

        void MruHostSelectedIndexChanged(object sender, EventArgs e) 
        {
            if (!this.recent.Any())
                return;

            // Logins are not deduplicated here, unlike hosts.
            RecentConnectionInfo[] recent = this.recent.Where(_ => _.Host == (string)mruHost.SelectedItem).ToArray();
            if (recent.Any())
            {
                this.mruLogin.Properties.Items.Clear();
                this.mruLogin.Properties.Items.AddRange(recent.Select(_ => _.Login).Cast<object>().ToArray());
                this.mruLogin.SelectedIndex = 0;
                MRUEditSelectedIndexChanged(this.mruLogin, EventArgs.Empty);
            }
            else 
            {
                // No stored entry matches this host, so the login, password and login list are
                // cleared to keep another host's values from staying.
                this.mruLogin.Text = null;
                this.controlPassword.Text = null;
                this.mruLogin.Properties.Items.Clear();
                this.mruLogin.SelectedIndex = -1;
            }
        }

        void RestrictHostAdding(object sender, AddingMRUItemEventArgs e)
        {
            // Stops a host from being added to the drop-down when a stored entry already has
            // exactly that host string.
            if (this.recent.Any(_ => _.Host == (string)e.Item))
                e.Cancel = true;
        }

        void UploadSchemeToWebFormShown(object sender, EventArgs e)
        {
            layoutControlWebReg.Select();
            // Focus goes to the first field still needing input: the login if it is empty, else
            // the password if it is empty, else the OK button.
            if (!String.IsNullOrEmpty(mruLogin.Text)) {
                if (String.IsNullOrEmpty(controlPassword.Text))
                    controlPassword.Focus();
                else
                    btOk.Focus();
            } else
                mruLogin.Focus();
        }

    }
}
