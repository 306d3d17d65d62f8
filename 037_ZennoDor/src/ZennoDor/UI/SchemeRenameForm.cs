/*
 * Provides two scheme dialogs and a small exception type. SchemeRenameForm is a fixed-size modal
 * prompt that opens with a given name and rejects keystrokes that cannot appear in a file name. It
 * closes with OK only when the text is non-empty, and returns the typed text through Caption.
 * SchemeUpdateWaitForm is a progress window whose Load pushes its caption and description strings
 * into an embedded progress panel. WrappedException carries another exception's message and keeps
 * that exception as its inner cause.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

internal class WrappedException : Exception
{
    /// <summary>
    /// Reads e.Message directly, so e must be non-null; the passed exception becomes
    /// InnerException.
    /// </summary>
    public WrappedException(Exception e) : base(e.Message, e)
    {
    }
}

namespace ZennoDor.UI {
    public class SchemeRenameForm : XtraForm{
        private readonly SchemeRenameFormTypeEnum _formType;
        private IContainer components;
        private SimpleButton btn_Ok;
        private SimpleButton btn_Cancel;
        private TextEdit txt_Name;
        private PanelControl pnl_Main;
        public string Caption
        {
            get
            {
                return this.txt_Name.Text;
            }
        }
        [Translatable]
        public string str_SaveAs = "SaveAs";
        [Translatable]
        public string str_NewName = "New name";
        [Translatable]
        public string str_Cancel = "Cancel";
        [Translatable]
        public string str_NameCannotBeEmpty = "New name cannot be empty";
        public SchemeRenameForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Replaces the English defaults with Russian text before the controls exist; the name goes
        /// into the text box only after InitializeComponent has created it.
        /// </summary>
        public SchemeRenameForm(string schemeName, SchemeRenameFormTypeEnum formType)
        {
            this.str_SaveAs = "Сохранить как";
            this.str_NewName = "Новое имя";
            this.str_Cancel = "Отмена";
            this.str_NameCannotBeEmpty = "Новое имя не может быть пустым";
            this.InitializeComponent();
            this._formType = formType;
            this.txt_Name.Text = schemeName;
        }
        private void SchemeRenameForm_Load(object sender, EventArgs e)
        {
            this.btn_Cancel.Text = this.str_Cancel;
            // Only the SaveAs mode changes the title; any other mode keeps the title set in
            // InitializeComponent.
            if (this._formType == SchemeRenameFormTypeEnum.SaveAs)
            {
                this.Text = this.str_SaveAs;
            }
        }
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            // An empty box shows the warning and returns without setting DialogResult, so the form
            // stays open for the user to correct the name.
            if (string.IsNullOrEmpty(this.txt_Name.Text))
            {
                XtraMessageBox.Show(this.str_NameCannotBeEmpty);
                return;
            }
            this.DialogResult = DialogResult.OK;
            base.Close();
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }
        private void Control_KeyPressEvent(object sender, KeyPressEventArgs e)
        {
            // Backspace is let through first because GetInvalidFileNameChars on Windows includes
            // control characters, and '\b' is one of them, so the check below would otherwise
            // block deleting text.
            if (e.KeyChar == '\b')
            {
                e.Handled = false;
                return;
            }
            // Marking the key handled drops the character, so typing '/' or ':' inserts nothing
            // into the name.
            if (Path.GetInvalidFileNameChars().Any(invalidChar => e.KeyChar == invalidChar))
            {
                e.Handled = true;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btn_Cancel = new SimpleButton();
            this.btn_Ok = new SimpleButton();
            this.txt_Name = new TextEdit();
            this.pnl_Main = new PanelControl();
            ((ISupportInitialize)this.txt_Name.Properties).BeginInit();
            ((ISupportInitialize)this.pnl_Main).BeginInit();
            this.pnl_Main.SuspendLayout();
            base.SuspendLayout();
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new Point(163, 37);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 21;
            this.btn_Cancel.Text = "Отмена";
            this.btn_Cancel.Click += this.btn_Cancel_Click;
            this.btn_Ok.Location = new Point(66, 37);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new Size(75, 23);
            this.btn_Ok.TabIndex = 20;
            this.btn_Ok.Text = "OK";
            this.btn_Ok.Click += this.btn_Ok_Click;
            this.txt_Name.Location = new Point(27, 8);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new Size(254, 20);
            this.txt_Name.TabIndex = 18;
            this.txt_Name.KeyPress += this.Control_KeyPressEvent;
            this.pnl_Main.Controls.Add(this.btn_Cancel);
            this.pnl_Main.Controls.Add(this.txt_Name);
            this.pnl_Main.Controls.Add(this.btn_Ok);
            this.pnl_Main.Dock = DockStyle.Fill;
            this.pnl_Main.Location = new Point(0, 0);
            this.pnl_Main.Name = "pnl_Main";
            this.pnl_Main.Size = new Size(309, 68);
            this.pnl_Main.TabIndex = 22;
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(309, 68);
            this.ControlBox = false;
            this.Controls.Add(this.pnl_Main);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SchemeRenameForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SaveAs";
            this.Load += this.SchemeRenameForm_Load;
            ((ISupportInitialize)this.txt_Name.Properties).EndInit();
            ((ISupportInitialize)this.pnl_Main).EndInit();
            this.pnl_Main.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
namespace ZennoDor.UI {

    public class SchemeUpdateWaitForm : WaitForm
    {
        private IContainer components;
        private ProgressPanel ProgressPanel1;
        private TableLayoutPanel MainPanel;
        [Translatable]
        public string str_Caption = "Обмен данными...";
        [Translatable]
        public string str_Description = "Идет обмен данными между приложением и сервером. Пожалуйста, подождите.";
        public SchemeUpdateWaitForm()
        {
            this.InitializeComponent();
            // Set after InitializeComponent so the panel sizes its height to the caption and
            // description fonts configured there.
            this.ProgressPanel1.AutoHeight = true;
        }
        private void SchemeUpdateWaitForm_Load(object sender, EventArgs e)
        {
            // Translation runs before the strings are applied, so whatever it writes into the
            // Translatable fields is the text that appears.
            TranslateExtendersUi.TranslateForm(this);
            this.SetCaption(this.str_Caption);
            this.SetDescription(this.str_Description);
        }
        public override void SetCaption(string caption)
        {
            // Each setter updates the base wait form and mirrors the same text into
            // ProgressPanel1, the only visible control on this form.
            base.SetCaption(caption);
            this.ProgressPanel1.Caption = caption;
        }
        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            this.ProgressPanel1.Description = description;
        }
        public override void ProcessCommand(Enum cmd, object arg)
        {
            base.ProcessCommand(cmd, arg);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.ProgressPanel1 = new ProgressPanel();
            this.MainPanel = new TableLayoutPanel();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            this.ProgressPanel1.Appearance.BackColor = Color.Transparent;
            this.ProgressPanel1.Appearance.Options.UseBackColor = true;
            this.ProgressPanel1.AppearanceCaption.Font = new Font("Tahoma", 12f);
            this.ProgressPanel1.AppearanceCaption.Options.UseFont = true;
            this.ProgressPanel1.AppearanceDescription.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point);
            this.ProgressPanel1.AppearanceDescription.Options.UseFont = true;
            this.ProgressPanel1.Caption = "";
            this.ProgressPanel1.Description = "";
            this.ProgressPanel1.Dock = DockStyle.Fill;
            this.ProgressPanel1.ImageHorzOffset = 20;
            this.ProgressPanel1.Location = new Point(0, 17);
            this.ProgressPanel1.Margin = new Padding(0, 3, 0, 3);
            this.ProgressPanel1.Name = "ProgressPanel1";
            this.ProgressPanel1.Size = new Size(246, 39);
            this.ProgressPanel1.TabIndex = 0;
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MainPanel.BackColor = Color.Transparent;
            this.MainPanel.ColumnCount = 1;
            this.MainPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.MainPanel.Controls.Add(this.ProgressPanel1, 0, 0);
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Location = new Point(0, 0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Padding = new Padding(0, 14, 0, 14);
            this.MainPanel.RowCount = 1;
            this.MainPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.MainPanel.Size = new Size(246, 73);
            this.MainPanel.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(246, 73);
            this.Controls.Add(this.MainPanel);
            this.DoubleBuffered = true;
            this.Name = "ProgressWaitForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Load += this.SchemeUpdateWaitForm_Load;
            this.MainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
