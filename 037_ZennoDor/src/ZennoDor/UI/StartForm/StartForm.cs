/*
 * Builds a MainStartElement, subscribes the form to its SchemeOpening event and passes it to
 * StartElementManager.Open during construction. When the form is shown, its caption is built from
 * a resource format string, the localized application name and the translatable title. When the
 * user closes the visible form, the close is blocked while StartElementManager.CanClose is false.
 * If no scheme is current, the user must also confirm, and a confirmed close leaves the form with
 * DialogResult Abort.
 */
using System;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.StartForm.Controls;

namespace ZennoDor.UI.StartForm
{
    public sealed partial class StartForm : XtraForm
    {
        [Translatable] public string str_Title = "Select action";
        [Translatable] public string str_AreYouSureCloseProgram = "Are you sure to close {0}?";

        public static bool ShowAtStartup { get; set; } = true;

        private IContainer components;

        public StartForm()
        {
            this.InitializeComponent();

            var mainElement = new MainStartElement();

            mainElement.SchemeOpening += new EventHandler(this.MainElement_SchemeOpening);

            StartElementManager.Open(mainElement, false);

            // The result starts as None, and the close confirmation below is where it becomes
            // Abort.
            this.DialogResult = DialogResult.None;
        }

        private void StartForm_Shown(object sender, EventArgs eventArgs)
        {
            this.Text = string.Format(ResourceStrings.Decrypt("", 57657), AppBootstrap.ApplicationHost.GetLocalizedApplicationName(), this.str_Title);
        }

        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes started from code, while the form is hidden, or for other reasons such as
            // system shutdown skip every check here.
            if (this.Visible && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = !StartElementManager.CanClose;
                if (!e.Cancel)
                {
                    if (AppBootstrap.ApplicationHost.CurrentScheme == null)
                    {
                        // Button2 is the default, so pressing Enter answers No and keeps the form
                        // open. If a scheme is current, the close goes ahead without asking and
                        // DialogResult keeps its value.
                        if (XtraMessageBox.Show(this.str_AreYouSureCloseProgram, AppBootstrap.ApplicationHost.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) e.Cancel = true;
                        else this.DialogResult = DialogResult.Abort;
                    }
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The components container can be null when the designer created no components.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private StartElementManager StartElementManager;


    }
}
