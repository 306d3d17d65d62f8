/*
 * Modal dialog that renders its message as HTML in a label with a single OK button, opens clicked
 * hyperlinks through the Windows shell, and sizes its client area to the label plus the button.
 * The static Show overloads build and show an instance, centring it over the owner when one is
 * given.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public class HtmlXtraMessageBox : XtraForm
    {
        /// <summary>
        /// This designer-facing constructor also blanks the OK button text.
        /// </summary>
        public HtmlXtraMessageBox() : this(string.Empty, string.Empty) { this.simpleButton1.Text = string.Empty; }

        protected HtmlXtraMessageBox(string title, string message)
        {
            InitializeComponent();
            this.Text = title;
            this.labelControl2.Text = message;
        }

        private void labelControl2_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            try
            {
                // The link text is handed to the shell to open; any launch failure is swallowed so
                // the dialog stays up.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                {
                    FileName = e.Link,
                    UseShellExecute = true
                });
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public static DialogResult Show(string title, string message)
        {
            return new HtmlXtraMessageBox(title, message).ShowDialog();
        }

        public static DialogResult Show(IWin32Window owner, string title, string message)
        {
            return new HtmlXtraMessageBox(title, message)
            {
                StartPosition = FormStartPosition.CenterParent
            }.ShowDialog(owner);
        }

        #region Windows Forms designer

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButton1;
        private LabelControl labelControl2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButton1.Location = new System.Drawing.Point(147, 81);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "OK";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelControl2.Location = new System.Drawing.Point(0, 0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Padding = new System.Windows.Forms.Padding(8);
            this.labelControl2.Size = new System.Drawing.Size(78, 68);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "{message}";
            this.labelControl2.AllowHtmlString = true;
            this.labelControl2.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.labelControl2_HyperlinkClick);
            this.labelControl2.Resize += new System.EventHandler(this.labelControl2_Resize);
            // 
            // HtmlXtraMessageBox
            // 
            this.AcceptButton = this.simpleButton1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(373, 112);
            this.ControlBox = false;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HtmlXtraMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "<title>";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void labelControl2_Resize(object sender, EventArgs e) { ResizeWindow(); }

        private void ResizeWindow()
        {
            // The height adds the button plus a 12-pixel margin to the label: the designer's 78 x
            // 68 label and 23-pixel button give a 78 x 103 client area.
            var size = new System.Drawing.Size(this.labelControl2.Width, this.labelControl2.Height + this.simpleButton1.Height + 12);
            // Setting the minimum and maximum to the same size pins the client area, so the user
            // cannot resize the window.
            this.MinimumClientSize = this.MaximumClientSize = size;
        }
    }
}
