/*
 * A dialog that asks for a new role name. The KeyPress handler drops any typed character other
 * than letters, digits, underscore and control keys. Every text change re-runs checkRoleName,
 * which enables OK only for a valid name. OK closes the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI;

public class AddRoleForm : XtraForm
{
	private IContainer components;

	private LabelControl lblRole;

	private SimpleButton btnOk;

	private SimpleButton btnCancel;

	internal TextEdit RoleNameEdit;

	public AddRoleForm()
	{
		InitializeComponent();
	}

	private void RoleNameEdit_EditValueChanged(object sender, EventArgs e)
	{
		btnOk.Enabled = checkRoleName(RoleNameEdit.Text);
	}

	private void RoleNameEdit_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Setting Handled to true discards the key. Control characters pass so that Backspace and
		// clipboard shortcuts still work.
		e.Handled = !(char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_');
	}

	/// <summary>
	/// The first character must be a letter or underscore; later ones may also be digits. For
	/// example, "_a1" passes, "1a" fails on its first character, and "a-b" fails at index 1.
	/// </summary>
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
		int i = 1;
		while (i < name.Length)
		{
			if (!char.IsLetterOrDigit(name[i]) && name[i] != '_')
			{
				return false;
			}
			i++;
		}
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
		lblRole = new LabelControl();
		RoleNameEdit = new TextEdit();
		btnOk = new SimpleButton();
		btnCancel = new SimpleButton();
		((ISupportInitialize)RoleNameEdit.Properties).BeginInit();
		SuspendLayout();
		lblRole.AutoSizeMode = LabelAutoSizeMode.None;
		lblRole.Location = new Point(9, 9);
		lblRole.Margin = new Padding(0);
		lblRole.Name = "labelControl1";
		lblRole.Size = new Size(215, 21);
		lblRole.TabIndex = 0;
		lblRole.Text = Resources.UI_AddRoleFormlblRole;
		RoleNameEdit.Location = new Point(9, 30);
		RoleNameEdit.Margin = new Padding(0, 0, 0, 9);
		RoleNameEdit.Name = "textEdit1";
		RoleNameEdit.Size = new Size(215, 20);
		RoleNameEdit.TabIndex = 1;
		RoleNameEdit.EditValueChanged += RoleNameEdit_EditValueChanged;
		RoleNameEdit.KeyPress += RoleNameEdit_KeyPress;
		btnOk.DialogResult = DialogResult.OK;
		btnOk.Enabled = false;
		btnOk.Location = new Point(60, 59);
		btnOk.Margin = new Padding(0, 0, 4, 0);
		btnOk.Name = "btnOk";
		btnOk.Size = new Size(80, 23);
		btnOk.TabIndex = 2;
		btnOk.Text = Resources.UI_FilterFormButtonOkText;
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(144, 59);
		btnCancel.Margin = new Padding(0);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(80, 23);
		btnCancel.TabIndex = 3;
		btnCancel.Text = Resources.UI_FilterFormButtonCancelText;
		AcceptButton = btnOk;
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		CancelButton = btnCancel;
		ClientSize = new Size(233, 91);
		Controls.Add(btnCancel);
		Controls.Add(btnOk);
		Controls.Add(RoleNameEdit);
		Controls.Add(lblRole);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		IconOptions.ShowIcon = false;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AddRoleForm";
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = Resources.UI_AddRoleFormFormText;
		((ISupportInitialize)RoleNameEdit.Properties).EndInit();
		ResumeLayout(false);
	}
}
