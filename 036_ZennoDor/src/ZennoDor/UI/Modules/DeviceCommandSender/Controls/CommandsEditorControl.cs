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
		int selectionStart = ((TextEdit)cmdsTextBox).SelectionStart;
		ConfigCommandForm configCommandForm = new ConfigCommandForm();
		if (configCommandForm.ShowDialog((IWin32Window)(object)this) != DialogResult.OK)
		{
			return;
		}
		string text = configCommandForm.GetCommandText() + Environment.NewLine;
		((Control)cmdsTextBox).Text = ((Control)cmdsTextBox).Text.Substring(0, ((TextEdit)cmdsTextBox).SelectionStart) + text + ((Control)cmdsTextBox).Text.Substring(((TextEdit)cmdsTextBox).SelectionStart + ((TextEdit)cmdsTextBox).SelectionLength);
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
		((Control)this).SuspendLayout();
		((Control)descriptionLabel).Location = new Point(0, 0);
		((Control)descriptionLabel).Name = resources.GetString("descriptionLabel.Name");
		((Control)descriptionLabel).Size = new Size(100, 13);
		((Control)descriptionLabel).TabIndex = 0;
		((Control)descriptionLabel).Text = resources.GetString("descriptionLabel.Text");
		((Control)cmdsTextBox).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		((Control)cmdsTextBox).Location = new Point(0, 19);
		((Control)cmdsTextBox).Name = resources.GetString("cmdsTextBox.Name");
		cmdsTextBox.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
		cmdsTextBox.Properties.EditValueChangedDelay = 300;
		((Control)cmdsTextBox).Size = new Size(320, 120);
		((Control)cmdsTextBox).TabIndex = 1;
		((BaseEdit)cmdsTextBox).EditValueChanged += cmdsTextBox_TextChanged;
		((Control)btnAdd).Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		((Control)btnAdd).AutoSize = true;
		((Control)btnAdd).Location = new Point(0, 145);
		((Control)btnAdd).Name = resources.GetString("btnAdd.Name");
		((Control)btnAdd).Size = new Size(103, 22);
		((Control)btnAdd).TabIndex = 2;
		((Control)btnAdd).Text = resources.GetString("btnAdd.Text");
		btnAdd.ImageOptions.Image = (Image)resources.GetObject("btnAdd.ImageOptions.Image");
		btnAdd.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
		((Control)btnAdd).Click += btnAdd_Click;
		((ContainerControl)this).AutoScaleDimensions = new SizeF(96f, 96f);
		((ContainerControl)this).AutoScaleMode = AutoScaleMode.Dpi;
		((Control)this).Controls.Add((Control)(object)btnAdd);
		((Control)this).Controls.Add((Control)(object)cmdsTextBox);
		((Control)this).Controls.Add((Control)(object)descriptionLabel);
		((Control)this).Margin = new Padding(0);
		((Control)this).MinimumSize = new Size(150, 90);
		((Control)this).Name = "CommandsEditorControl";
		((Control)this).Size = new Size(320, 167);
		((ISupportInitialize)cmdsTextBox.Properties).EndInit();
		((Control)this).ResumeLayout(false);
		((Control)this).PerformLayout();
	}
}
