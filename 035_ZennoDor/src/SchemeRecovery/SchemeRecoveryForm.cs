/*
 * Dialog that lists the current scheme's backup archives and restores the chosen one. LoadFiles
 * gathers the paths, and the constructor wraps each in a SchemeBackupItem bound to the list box,
 * which shows Date and keeps File as the value. The button, Enter, or a double-click on an item
 * asks the user to confirm and then calls SchemeBackup.Load in old format. A successful restore
 * closes the dialog with DialogResult.OK; a failure shows LoadError and keeps it open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using DevExpress.XtraEditors;

namespace ZennoDor.SchemeRecovery
{
    public class SchemeRecoveryForm : XtraForm
    {
        private IContainer components;
        private SimpleButton load;
        private ListBoxControl listBox;

        /// <summary>
        /// Messages for the restore confirmation and error boxes; their defaults come from
        /// Resources.
        /// </summary>
        [Translatable]
        public string LoadQuestion = Resources.SchemeRestoreQuestion;
        [Translatable]
        public string LoadWarning = Resources.SchemeRestoreWarning;
        [Translatable]
        public string LoadError = Resources.ErrorRestoringScheme;

        private readonly BindingList<SchemeBackupItem> bindingList = new BindingList<SchemeBackupItem>();


        /// <summary>
        /// Marked obsolete with error set, so any compiled call to it fails; it would leave the
        /// list empty.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public SchemeRecoveryForm()
        {
            InitializeComponent();
        }

        public SchemeRecoveryForm(string[] files)
        {
            InitializeComponent();

            foreach (string file in files)
            {
                bindingList.Add(new SchemeBackupItem(file));
            }
            listBox.DataSource = bindingList;
        }


        /// <summary>
        /// Returns archive paths from the current scheme's backup folder in the reverse of
        /// Directory.GetFiles order, or an empty array when the folder is missing or listing fails.
        /// </summary>
        public static string[] LoadFiles()
        {
            string backup = Path.Combine(GlobalSettings.backupsFolder, FilenameHandler.GetFileName(GlobalSettings.CurrentScheme));
            if (!Directory.Exists(backup))
                return new string[] { };
            try
            {
                return Directory.GetFiles(backup, "*" + GlobalSettings.ArchiveExtension).Reverse().ToArray();
            }
            catch (Exception)
            {
                return new string[] { };
            }
        }


        void load_Click(object sender, EventArgs e)
        {
            btLoad_Click();
        }

        void OnListBoxDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint gives -1 when the double-click misses every item, so clicks on empty
            // space do nothing.
            if (listBox.IndexFromPoint(e.Location) != -1)
                btLoad_Click();
        }


        void btLoad_Click()
        {
            SchemeBackupItem schemeBackupItem = listBox.SelectedItem as SchemeBackupItem;
            if (schemeBackupItem == null)
                return;
            if (MessageBox.Show(this, LoadQuestion, LoadWarning, MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            string schemeName = FilenameHandler.GetFileName(GlobalSettings.CurrentScheme);
            // The item's File is a full path, so Path.Combine inside BackupFileName returns it
            // unchanged while still making sure the backup folders exist. The restore always uses
            // the old format with the current scheme's name and GUID.
            if (SchemeBackup.Load(SchemeBackup.BackupFileName(schemeName, GlobalSettings.CurrentScheme.Guid, false, schemeBackupItem.File), schemeName, GlobalSettings.CurrentScheme.Guid, false))
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(this, LoadError);
        }

        private void OnListBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps the handled key from reaching the list box.
                e.SuppressKeyPress = true;
                btLoad_Click();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                Close();
            }
        }

        private void OnLoadKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape) 
                return;
            e.SuppressKeyPress = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.load = new DevExpress.XtraEditors.SimpleButton();
            this.listBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).BeginInit();
            this.SuspendLayout();
            // 
            // load
            // 
            this.load.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.load.Location = new System.Drawing.Point(0, 221);
            this.load.Name = "load";
            this.load.Size = new System.Drawing.Size(194, 23);
            this.load.TabIndex = 0;
            this.load.Text = "Восстановить";
            this.load.Click += new System.EventHandler(this.load_Click);
            this.load.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnLoadKeyDown);
            // 
            // listBox
            // 
            this.listBox.DisplayMember = "Date";
            this.listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox.Location = new System.Drawing.Point(0, 0);
            this.listBox.Margin = new System.Windows.Forms.Padding(0);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(194, 221);
            this.listBox.TabIndex = 1;
            this.listBox.ValueMember = "File";
            this.listBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyDown);
            this.listBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnListBoxDoubleClick);
            // 
            // SchemeRecoveryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 244);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.load);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SchemeRecoveryForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Форма восстановления логических конфигураций";
            ((System.ComponentModel.ISupportInitialize)(this.listBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
