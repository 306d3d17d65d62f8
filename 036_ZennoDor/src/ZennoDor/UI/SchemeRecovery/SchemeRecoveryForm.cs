/*
 * Lists the backup files of the current scheme and restores the one the user picks. The static
 * LoadFiles gathers the paths, the constructor wraps each in a SchemeBackupItem and binds them to
 * the list, and LoadFile does the restore. To restore, the user must confirm, the backup is
 * loaded, the stored scheme under the loaded GUID is removed and the loaded result is saved in its
 * place. The form closes with DialogResult.OK only when all of these steps succeed.
 */
namespace ZennoDor.UI.SchemeRecovery
{
    using GarraTix;
    using ZennoDor.Classes;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using ZennoDor.SchemeStorage;
    using System.IO;
    using System.Collections.Generic;
    using static System.IO.Directory;

    public class SchemeRecoveryForm : XtraForm
    {
        private IContainer components;
        private SimpleButton btnSelect;
        private ListBoxControl listControl;
        [Translatable]
        public string LoadQuestion = "UI.SchemeRecovery.SchemeRecoveryForm.LoadQuestion";
        [Translatable]
        public string LoadWarning = "UI.SchemeRecovery.SchemeRecoveryForm.LoadWarning";
        [Translatable]
        public string LoadError = "UI.SchemeRecovery.SchemeRecoveryForm.LoadError";
        /// <summary>
        /// The list's DataSource, so the items added in the constructor are what the user sees and
        /// selects.
        /// </summary>
        private readonly BindingList<SchemeBackupItem> backupItems = new();

        /// <summary>
        /// Marked as an error so compiling code cannot call it; it builds the controls with no
        /// items.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public SchemeRecoveryForm() => InitializeComponent();

        /// <summary>
        /// Items keep the order of the files array, and an empty array gives an empty list.
        /// InitializeComponent must run before the DataSource is set, because it creates
        /// listControl.
        /// </summary>
        public SchemeRecoveryForm(string[] files)
        {
            LoadQuestion = "UI.SchemeRecovery.SchemeRecoveryForm.LoadQuestion";
            LoadWarning = "UI.SchemeRecovery.SchemeRecoveryForm.LoadWarning";
            LoadError = "UI.SchemeRecovery.SchemeRecoveryForm.LoadError";

            backupItems = new BindingList<SchemeBackupItem>();
            InitializeComponent();

            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                backupItems.Add(new SchemeBackupItem(file));
            }

            listControl.DataSource = backupItems;
        }

        /// <summary>
        /// Old-format schemes use their Name as the folder and new-format schemes use their GUID. A
        /// missing folder or any exception while listing gives an empty array. Union drops
        /// duplicate paths across the two patterns, and the result is sorted by file name without
        /// extension, descending.
        /// </summary>
        public static string[] LoadFiles()
        {
            string path = Path.Combine(GlobalSettings.backupsFolder, !AppBootstrap.AppSettings.CurrentScheme.NewFormat ? AppBootstrap.AppSettings.CurrentScheme.Name: AppBootstrap.AppSettings.CurrentScheme.GUID.ToString());
            if (!Exists(path))
            {
                return new string[0];
            }

            try
            {
                var files = GetFiles(path, "*.agex").Union(GetFiles(path, "*.ascex"));
                return files.OrderByDescending(Path.GetFileNameWithoutExtension).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        private void btnSelect_Click(object sender, EventArgs e) => LoadFile();

        /// <summary>
        /// IndexFromPoint returns -1 when the click is off every item, so a double-click on empty
        /// space does not restore the selected item.
        /// </summary>
        private void List_DoubleClick(object sender, MouseEventArgs e)
        {
            if (listControl.IndexFromPoint(e.Location) != -1)
            {
                LoadFile();
            }
        }

        private void LoadFile()
        {
            // With no selection, or if the user answers No, nothing happens and the form stays
            // open.
            if (!(listControl.SelectedItem is SchemeBackupItem selectedItem))
            {
                return;
            }
            if (XtraMessageBox.Show(this, this.LoadQuestion, this.LoadWarning, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            string name = AppBootstrap.AppSettings.CurrentScheme.Name;
            // The path to load comes from the current scheme's GUID and the item's File, not from
            // the item path alone.
            string fileName = SchemeBackup.GetBackupFilePath(AppBootstrap.AppSettings.CurrentScheme.GUID, selectedItem.File);
            ZennoDor.Classes.GlobalSettings.LogInfo("UI.Windows.Scheme.SchemeRecoveryForm.LoadSchemeFile", name, AppBootstrap.AppSettings.CurrentScheme.GUID.ToString());
            SchemeOpeningResult schemeResult = SchemeBackup.Load(fileName);
            // A null result means the backup could not be loaded; the error is shown and the form
            // stays open.
            if (schemeResult == null)
            {
                XtraMessageBox.Show(this, this.LoadError);
            }
            else
            {
                ISchemeStorage storage = AppBootstrap.SchemeStorageService;
                // The scheme is replaced under the GUID stored in the loaded backup, and Save is
                // attempted only if Remove succeeded.
                if (!storage.Remove(schemeResult.SchemeStore.GUID))
                {
                    XtraMessageBox.Show(this, this.LoadError);
                }
                else if (!storage.Save(schemeResult.SchemeStore.GUID, schemeResult))
                {
                    XtraMessageBox.Show(this, this.LoadError);
                }
                else
                {
                    // Lets a caller using ShowDialog tell a completed restore from a plain close.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Wired to the button's KeyDown. Escape closes without setting DialogResult.OK, and
        /// Handled stops further handling of the key.
        /// </summary>
        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }

            e.Handled = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The list is added before the button, so the Fill-docked list takes the space left above
        /// the bottom-docked button.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelect = new SimpleButton();
            this.listControl = new ListBoxControl();
            ((ISupportInitialize)this.listControl).BeginInit();
            base.SuspendLayout();
            this.btnSelect.Dock = DockStyle.Bottom;
            this.btnSelect.Location = new System.Drawing.Point(0, 221);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(194, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.KeyDown += List_KeyDown;
            this.btnSelect.Text = "UI.SchemeRecovery.SchemeRecoveryForm.OpenButton";
            this.btnSelect.Click += btnSelect_Click;
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.IconOptions.ShowIcon = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(194, 244);
            base.Controls.Add(this.listControl);
            base.Controls.Add(this.btnSelect);
            base.Name = "SchemeRecoveryForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.listControl.Dock = DockStyle.Fill;
            this.listControl.DisplayMember = "BackupDate";
            this.listControl.ValueMember = "File";
            this.listControl.Location = new System.Drawing.Point(0, 0);
            this.listControl.Margin = new Padding(0);
            this.listControl.Name = "listControl";
            this.listControl.TabIndex = 1;
            this.listControl.Size = new System.Drawing.Size(194, 221);
            this.listControl.KeyDown += btnSelect_Click;
            this.listControl.MouseDoubleClick += List_DoubleClick;
            ((ISupportInitialize)this.listControl).EndInit();
            base.ResumeLayout(false);
            base.Text = "UI.SchemeRecovery.SchemeRecoveryForm.Title";
        }
    }

    /// <summary>
    /// Pairs a backup path with its creation time as display text; ValueMember binds to File.
    /// </summary>
    public class SchemeBackupItem
    {
        private string date;
        private string file;

        public string Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public string File
        {
            get
            {
                return this.file;
            }
            set
            {
                this.file = value;
            }
        }
        /// <summary>
        /// Date is computed once here from the file's creation time and is not refreshed afterward.
        /// </summary>
        public SchemeBackupItem(string file)
        {
            File = file;
            Date = SchemeBackup.GetFileCreatingTime(file).ToString("UI.SchemeRecovery.SchemeRecoveryForm.DateFormat");
        }
    }
}
