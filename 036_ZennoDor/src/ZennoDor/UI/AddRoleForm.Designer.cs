using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
public class AddRoleForm : XtraForm
{
	private IContainer components;

	private LabelControl labelControl_RoleName;

	private SimpleButton simpleButton_OK;

	private SimpleButton simpleButton_Cancel;

	internal TextEdit nameTextBox;

	private void nameTextBox_EditValueChanged(object sender, EventArgs e)
	{
		this.simpleButton_OK.Enabled = AddRoleForm.checkRoleName(this.nameTextBox.Text);
	}

	public AddRoleForm()
	{
		this.InitializeComponent();
	}

	private void nameTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
	}

	public static bool checkRoleName(string name)
	{
		if (string.IsNullOrWhiteSpace(name))
		{
			return false;
		}
		if (!char.IsLetter(name[0]) && name[0] != '_')
		{
			return false;
		}
		for (int i = 1; i < name.Length; i++)
		{
			if (!char.IsLetterOrDigit(name[i]) && name[i] != '_')
			{
				return false;
			}
		}
		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.labelControl_RoleName = new LabelControl();
		this.nameTextBox = new TextEdit();
		this.simpleButton_OK = new SimpleButton();
		this.simpleButton_Cancel = new SimpleButton();
		((ISupportInitialize)this.nameTextBox.Properties).BeginInit();
		base.SuspendLayout();
		this.labelControl_RoleName.AutoSizeMode = LabelAutoSizeMode.None;
		this.labelControl_RoleName.Location = new Point(9, 9);
		this.labelControl_RoleName.Margin = new Padding(0);
		this.labelControl_RoleName.Name = ResourceStrings.DecryptString("", 62352);
		this.labelControl_RoleName.Size = new Size(215, 21);
		this.labelControl_RoleName.TabIndex = 0;
		this.labelControl_RoleName.Text = ResourceStrings.DecryptString("", 58217);
		this.nameTextBox.Location = new Point(9, 30);
		this.nameTextBox.Margin = new Padding(0, 0, 0, 9);
		this.nameTextBox.Name = ResourceStrings.DecryptString("", 61193);
		this.nameTextBox.Size = new Size(215, 20);
		this.nameTextBox.TabIndex = 1;
		this.nameTextBox.EditValueChanged += new EventHandler(this.nameTextBox_EditValueChanged);
		this.nameTextBox.KeyPress += new KeyPressEventHandler(this.nameTextBox_KeyPress);
		this.simpleButton_OK.DialogResult = DialogResult.OK;
		this.simpleButton_OK.Enabled = false;
		this.simpleButton_OK.Location = new Point(60, 59);
		this.simpleButton_OK.Margin = new Padding(0, 0, 4, 0);
		this.simpleButton_OK.Name = ResourceStrings.DecryptString("", 61555);
		this.simpleButton_OK.Size = new Size(80, 23);
		this.simpleButton_OK.TabIndex = 2;
		this.simpleButton_OK.Text = ResourceStrings.DecryptString("", 57513);
		this.simpleButton_Cancel.DialogResult = DialogResult.Cancel;
		this.simpleButton_Cancel.Location = new Point(144, 59);
		this.simpleButton_Cancel.Margin = new Padding(0);
		this.simpleButton_Cancel.Name = ResourceStrings.DecryptString("", 61367);
		this.simpleButton_Cancel.Size = new Size(80, 23);
		this.simpleButton_Cancel.TabIndex = 3;
		this.simpleButton_Cancel.Text = ResourceStrings.DecryptString("", 62093);
		base.AcceptButton = this.simpleButton_OK;
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.CancelButton = this.simpleButton_Cancel;
		base.ClientSize = new Size(233, 91);
		base.Controls.Add(this.simpleButton_Cancel);
		base.Controls.Add(this.simpleButton_OK);
		base.Controls.Add(this.nameTextBox);
		base.Controls.Add(this.labelControl_RoleName);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.IconOptions.ShowIcon = false;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = ResourceStrings.DecryptString("", 57439);
		base.ShowInTaskbar = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = ResourceStrings.DecryptString("", 61489);
		((ISupportInitialize)this.nameTextBox.Properties).EndInit();
		base.ResumeLayout(false);
	}
}
}
