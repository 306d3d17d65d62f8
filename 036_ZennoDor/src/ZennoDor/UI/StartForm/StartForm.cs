/*
 * Shows a start dialog that hosts a MainStartElement inside a StartElementManager, and reports how
 * the dialog ended through DialogResult. When the element raises SchemeOpening, the form sets
 * DialogResult to OK, then hides and closes itself. A close started by the user is refused if the
 * manager cannot close. If no scheme is current, the user must also confirm quitting, and a
 * confirmed quit sets DialogResult to Abort. ShowAtStartup is a static flag shared by all
 * instances.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.StartForm
{
    public sealed class StartForm : XtraForm
    {
        private IContainer components;
        private StartElementManager startElementManager;
        private static bool showAtStartup = true;

        public static bool ShowAtStartup
        {
            get
            {
                return showAtStartup;
            }
            set
            {
                showAtStartup = value;
            }
        }

        [Translatable]
        public string str_Title = "{0} - {1}";

        [Translatable]
        public string str_AreYouSureCloseProgram = "Are you sure you want to close the program?";

        public StartForm()
        {
            InitializeComponent();

            // Starting at None lets the closing handler tell a scheme opening (OK) apart from a
            // user close.
            DialogResult = DialogResult.None;

            var startElement = new MainStartElement();

            startElement.SchemeOpening += StartElement_SchemeOpening;

            startElementManager.Open(startElement, false);
        }

        private void StartForm_Load(object sender, EventArgs e)
        {
            Text = string.Format("{0} - {1}", AppBootstrap.AppSettings.GetLocalizedApplicationName(), str_Title);
        }

        private void StartElement_SchemeOpening(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            // Hiding first makes Visible false, so the closing handler returns early and shows no
            // prompt.
            Hide();
            Close();
        }

        private void StartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // a scheme is opening (DialogResult OK): under Mono setting DialogResult raises the closing events at once, while
            // the form is still shown
            if (!Visible || e.CloseReason != CloseReason.UserClosing || DialogResult == DialogResult.OK)
                return;

            // The manager's veto is checked first, so no question is asked when it refuses.
            e.Cancel = !startElementManager.CanClose;
            if (e.Cancel)
                return;

            // With a scheme already loaded, the close goes ahead with no prompt and DialogResult
            // left unchanged.
            if (AppBootstrap.AppSettings.CurrentScheme != null)
                return;

            // Button2 makes No the default answer.
            if (XtraMessageBox.Show(str_AreYouSureCloseProgram, AppBootstrap.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            // Abort marks a confirmed quit, which differs from the OK set when a scheme opens.
            DialogResult = DialogResult.Abort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(StartForm));
            startElementManager = new StartElementManager();
            SuspendLayout();
            startElementManager.Dock = DockStyle.Fill;
            startElementManager.Location = new System.Drawing.Point(0, 0);
            startElementManager.Name = ResourceStrings.DecryptString("9oUm69XO62fbuRl7", 58140);
            startElementManager.Size = new System.Drawing.Size(597, 359);
            startElementManager.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(597, 359);
            Controls.Add(startElementManager);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject(ResourceStrings.DecryptString("=tWTRTm8XlJnUidB", 60787));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(540, 340);
            Name = ResourceStrings.DecryptString("gBR|Xd+4oWZzg5g", 59870);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += StartForm_FormClosing;
            Load += StartForm_Load;
            ResumeLayout(false);
        }

    }
}
