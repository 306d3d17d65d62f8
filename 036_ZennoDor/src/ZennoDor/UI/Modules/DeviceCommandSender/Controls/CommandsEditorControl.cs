/*
 * A WinForms control for editing a multi-line block of command text, exposed as Commands. It
 * raises CommandsChanged once typing pauses for 300 ms, and its add button splices a line built in
 * a dialog into the text at the caret.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls;

public class CommandsEditorControl : UserControl
{
	private IContainer components;

	private LabelControl descriptionLabel;

	private MemoEdit cmdsTextBox;

	private SimpleButton btnAdd;

	public string Commands
	{
		get
		{
			return ((Control)(object)cmdsTextBox).Text;
		}
		set
		{
			((Control)(object)cmdsTextBox).Text = value;
		}
	}

	public event EventHandler CommandsChanged;

	public CommandsEditorControl()
	{
		InitializeComponent();
	}

	protected virtual void OnCommandsChanged()
	{
		if (this.CommandsChanged != null)
		{
			this.CommandsChanged(this, EventArgs.Empty);
		}
	}

	private void cmdsTextBox_TextChanged(object sender, EventArgs e)
	{
		OnCommandsChanged();
	}

	private void btnAdd_Click(object sender, EventArgs e)
	{
		// The caret is saved before the dialog opens so it can be moved to just after the inserted
		// text.
		int selectionStart = ((TextEdit)cmdsTextBox).SelectionStart;
		ConfigCommandForm configCommandForm = new ConfigCommandForm();
		if (configCommandForm.ShowDialog((IWin32Window)(object)this) != DialogResult.OK)
		{
			return;
		}
		string text = configCommandForm.GetCommandText() + Environment.NewLine;
		// Replaces the current selection, or inserts at the caret when nothing is selected. For
		// example, with text "ab", caret 1 and insert "X\r\n", the result is "aX\r\nb" and the
		// caret ends at 4.
		cmdsTextBox.Text = cmdsTextBox.Text.Substring(0, ((TextEdit)cmdsTextBox).SelectionStart) + text + cmdsTextBox.Text.Substring(((TextEdit)cmdsTextBox).SelectionStart + ((TextEdit)cmdsTextBox).SelectionLength);
		((TextEdit)cmdsTextBox).SelectionStart = selectionStart + text.Length;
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandsEditorControl));
		descriptionLabel = new LabelControl();
		cmdsTextBox = new MemoEdit();
		btnAdd = new SimpleButton();
		((ISupportInitialize)cmdsTextBox.Properties).BeginInit();
		this.SuspendLayout();
		descriptionLabel.Location = new Point(0, 0);
		descriptionLabel.Name = resources.GetString("descriptionLabel.Name");
		descriptionLabel.Size = new Size(100, 13);
		descriptionLabel.TabIndex = 0;
		descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
		((Control)cmdsTextBox).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		cmdsTextBox.Location = new Point(0, 19);
		cmdsTextBox.Name = resources.GetString("cmdsTextBox.Name");
		cmdsTextBox.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
		cmdsTextBox.Properties.EditValueChangedDelay = 300;
		cmdsTextBox.Size = new Size(320, 120);
		cmdsTextBox.TabIndex = 1;
		cmdsTextBox.EditValueChanged += cmdsTextBox_TextChanged;
		((Control)btnAdd).Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		btnAdd.AutoSize = true;
		btnAdd.Location = new Point(0, 145);
		btnAdd.Name = resources.GetString("btnAdd.Name");
		btnAdd.Size = new Size(103, 22);
		btnAdd.TabIndex = 2;
		btnAdd.Text = resources.GetString("btnAdd.Text");
		btnAdd.ImageOptions.Image = (Image)resources.GetObject("btnAdd.ImageOptions.Image");
		btnAdd.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
		btnAdd.Click += btnAdd_Click;
		this.AutoScaleDimensions = new SizeF(96f, 96f);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		this.Controls.Add((Control)(object)btnAdd);
		this.Controls.Add((Control)(object)cmdsTextBox);
		this.Controls.Add((Control)(object)descriptionLabel);
		this.Margin = new Padding(0);
		this.MinimumSize = new Size(150, 90);
		this.Name = "CommandsEditorControl";
		this.Size = new Size(320, 167);
		((ISupportInitialize)cmdsTextBox.Properties).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
