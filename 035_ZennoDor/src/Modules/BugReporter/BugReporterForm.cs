/*
 * Collects a bug report, made of a description, a contact line and optional attached files, and
 * files it as an issue with the Redmine tracker. Send runs validation, then passes the description
 * lines to a background task. A continuation reports the outcome on the UI thread. Each attachment
 * is a read-only ButtonEdit inside filesGroupLayout, and the editor's Tag marks it as still
 * attached. The contact text is saved to mail.txt in the Personal folder and read back when the
 * form is shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using System.Threading.Tasks;
using System.IO;
using System.Drawing;

namespace ZennoDor.Modules.BugReporter
{
    public partial class BugReporterForm : XtraForm
    {
        public BugReporterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds every file picked in the multi-select dialog as an attachment. The designer binds
        /// this handler to btnCancel's Click.
        /// </summary>
        private void printBtn_Click(object sender, EventArgs e)
        {
            if (dlgFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string s in dlgFileDialog.FileNames)
                {
                    AttachFile(s);
                }
            }
        }

        /// <summary>
        /// Only hides the attachment's item. Clearing Tag is what makes SendException skip its
        /// file.
        /// </summary>
        private void buttonClear_Click(object sender, ButtonPressedEventArgs e)
        {
            LayoutControlItem item = (sender as ButtonEdit).Tag as LayoutControlItem;
            (sender as ButtonEdit).Tag = null;
            item.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void btnPrintScreen_Click(object sender, EventArgs e)
        {
            int w, h;
            w = SystemInformation.VirtualScreen.Width;
            h = SystemInformation.VirtualScreen.Height;

            using (Bitmap bip = new Bitmap(w, h))
            using (Graphics G = Graphics.FromImage((bip)))
            {
                G.CopyFromScreen(SystemInformation.VirtualScreen.Left, SystemInformation.VirtualScreen.Top, 0, 0, bip.Size);
                // The counter keeps names distinct when two captures share a second. For example,
                // a 3840x1080 desktop gives "... 3840x1080 (<time> #0).png" and then "#1".
                string filePath = string.Format("{0}AGNET_PrintScreen - {1}x{2} ({3} #{4}).png", Path.GetTempPath(), w, h, DateTime.Now.ToString("yyyy-dd-MM_hh-mm-ss"), total++);
                bip.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
                this.AttachFile(filePath);
            }
        }

        private void btxDescription_TextChanged(object sender, EventArgs e)
        {
            // Send is enabled by non-blank text, or by filesGroupLayout holding more than its one
            // spacer, that is, at least one added attachment. Hidden attachments still count.
            this.btnSend.Enabled = (!string.IsNullOrEmpty(this.btxDescription.Text.Trim()) || this.filesGroupLayout.Items.Count > 1) ? true : false;
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!this.dxValidationProvider1.Validate())
            {
                return;
            }
            // Each non-empty line of the trimmed description becomes one element. SendException
            // uses the first as the subject.
            var files = (this.btxDescription.Text.Trim()).Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToArray();

            this.btnSend.Enabled = false;

            // SendFinished runs whether SendException finished or threw.
            Task.Factory.StartNew(() => this.SendException(files)).ContinueWith(this.SendFinished);
        }

        /// <summary>
        /// Files the report with the tracker: the description's lines (the first is the subject), the contact address and,
        /// when asked, the attached files; the contact address is kept for the next report (the form reads it back).
        /// Runs off the UI thread, so the form's values are read through Invoke.
        /// </summary>
        private void SendException(string[] lines)
        {
            string mail = null;
            string[] files = null;
            this.Invoke(new Action(() =>
                {
                    mail = this.editMail.Text;
                    // Takes only items holding a ButtonEdit with a non-null Tag. This drops the
                    // spacer and any deleted attachments. An unchecked box sends no files.
                    files = this.chedAttachFiles.Checked
                        ? this.filesGroupLayout.Items.OfType<LayoutControlItem>()
                            .Where(item => item.Control is ButtonEdit edit && edit.Tag != null)
                            .Select(item => (string)((ButtonEdit)item.Control).EditValue).ToArray()
                        : new string[0];
                }));
            // Written before any upload, so the contact is kept even if sending fails.
            File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), mailFile), mail);

            // For the lines "Crash" and "On save" with contact "me", Subject is "Crash" and
            // Description is those three texts on separate lines. ToList forces each whole-file
            // upload before CreateObject runs, and any exception faults the task.
            var issue = new Redmine.Net.Api.Types.Issue
            {
                Subject = lines.FirstOrDefault(),
                Description = string.Join(Environment.NewLine, lines) + Environment.NewLine + mail,
                Uploads = files.Select(file =>
                    {
                        var upload = this.manager.UploadFile(File.ReadAllBytes(file));
                        upload.FileName = Path.GetFileName(file);
                        return upload;
                    }).ToList()
            };
            this.manager.CreateObject(issue);
        }

        /// <summary>
        /// On failure the form stays open. On success it closes. The empty catch drops exceptions
        /// thrown by Invoke itself, such as when the form's handle is gone.
        /// </summary>
        private void SendFinished(Task task)
        {
            try
            {
                var something = this.Invoke(new Action(() =>
                    {
                        if (task.IsFaulted)
                        {
                            XtraMessageBox.Show("Отправка прошла с ошибками :'(", str_Failed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            XtraMessageBox.Show("Сообщение успешно доставлено !!!", str_OK, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                        }
                    }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// EditValue keeps the full path for upload, while the text shows only the file name. Tag
        /// links the editor to its layout item for buttonClear_Click.
        /// </summary>
        private void AttachFile(string filePath)
        {
            ButtonEdit edit = new ButtonEdit();
            edit.Text = Path.GetFileName(filePath);
            edit.EditValue = filePath;
            edit.ButtonClick += new ButtonPressedEventHandler(buttonClear_Click);

            edit.Properties.ReadOnly = true;
            edit.Properties.Buttons[0].Kind = ButtonPredefines.Delete;

            LayoutControlItem editLayout = this.layoutControl1.AddItem(edit) as LayoutControlItem;
            editLayout.TextVisible = false;
            LayoutControlItem item = editLayout;
            edit.Tag = item;
            this.filesGroupLayout.AddItem(item);
            return;

        }

        private void BugReporterForm_Load(object sender, EventArgs e)
        {
            bool result = this.btxDescription.DoValidate();
        }

        /// <summary>
        /// KeyPreview lets the form see keys first. KeyData must match exactly, so F12 or Escape
        /// with a modifier held does nothing.
        /// </summary>
        private void BugReporterForm_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyData == Keys.F12) || (e.KeyData == Keys.Escape))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Fires on both show and hide, and prefills the contact saved by the last send.
        /// </summary>
        private void BugReporterForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            string tmpFile = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "mail.txt");
            if (File.Exists(tmpFile))
                this.editMail.Text = File.ReadAllText(tmpFile);
        }

        /// <summary>
        /// Setting this fires TextChanged, so prefilled text also enables Send.
        /// </summary>
        internal string Description
        {
            set
            {
                this.btxDescription.Text = value;
            }
        }
    }
}
