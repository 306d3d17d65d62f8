/*
 * A fixed-size modal dialog for entering one identifier-style role name. KeyPress filters
 * keystrokes, and each edit re-runs checkRoleName to enable OK, which closes with DialogResult.OK.
 * Callers read the result through the internal RoleNameTextEdit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor
{
    // Dialog box for adding a new role
    public class AddRoleForm : XtraForm
    {
        private IContainer components;
        private LabelControl RoleNameLabel;
        private SimpleButton OKButton;
        private SimpleButton CancelSimpleButton;
        internal TextEdit RoleNameTextEdit;

        public AddRoleForm()
        {
            InitializeComponent();
        }

        private void RoleNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Enable OK button only if name is valid
            OKButton.Enabled = checkRoleName(RoleNameTextEdit.Text);
        }

        private void RoleNameTextEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only allow control keys, alphanumeric keys and underscore
            e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_');
        }

        /// <summary>
        /// Letter or underscore first, then letters, digits or underscores. For example, "_role2"
        /// passes, "2role" fails at index 0, and null or empty fails.
        /// </summary>
        public static bool checkRoleName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            if (!char.IsLetter(name[0]) && name[0] != '_')
                return false;
            for (int i = 1; i < name.Length; i++)
                if (!char.IsLetterOrDigit(name[i]) && name[i] != '_')
                    return false;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.RoleNameLabel = new LabelControl();
            this.RoleNameTextEdit = new TextEdit();
            this.OKButton = new SimpleButton();
            this.CancelSimpleButton = new SimpleButton();
            ((ISupportInitialize)(this.RoleNameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RoleNameLabel
            // 
            this.RoleNameLabel.AutoSizeMode = LabelAutoSizeMode.None;
            this.RoleNameLabel.Location = new Point(9, 9);
            this.RoleNameLabel.Margin = new Padding(0);
            this.RoleNameLabel.Name = "RoleNameLabel";
            this.RoleNameLabel.Size = new Size(215, 21);
            this.RoleNameLabel.TabIndex = 0;
            this.RoleNameLabel.Text = "";
            // 
            // RoleNameTextEdit
            // 
            this.RoleNameTextEdit.Location = new Point(9, 30);
            this.RoleNameTextEdit.Margin = new Padding(0, 0, 0, 9);
            this.RoleNameTextEdit.Name = "RoleNameTextEdit";
            this.RoleNameTextEdit.Size = new Size(215, 20);
            this.RoleNameTextEdit.TabIndex = 1;
            this.RoleNameTextEdit.EditValueChanged += new EventHandler(this.RoleNameTextEdit_EditValueChanged);
            this.RoleNameTextEdit.KeyPress += new KeyPressEventHandler(this.RoleNameTextEdit_KeyPress);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Enabled = false;
            this.OKButton.Location = new Point(60, 59);
            this.OKButton.Margin = new Padding(0, 0, 4, 0);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(80, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "";
            // 
            // CancelSimpleButton
            // 
            this.CancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.CancelSimpleButton.Location = new Point(144, 59);
            this.CancelSimpleButton.Margin = new Padding(0);
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Size = new Size(80, 23);
            this.CancelSimpleButton.TabIndex = 3;
            this.CancelSimpleButton.Text = "";
            // 
            // AddRoleForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CancelSimpleButton;
            this.ClientSize = new Size(233, 91);
            this.Controls.Add(this.CancelSimpleButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.RoleNameTextEdit);
            this.Controls.Add(this.RoleNameLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRoleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "";
            ((ISupportInitialize)(this.RoleNameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
