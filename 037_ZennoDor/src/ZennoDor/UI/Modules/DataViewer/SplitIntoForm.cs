/*
 * A dialog that asks whether to create each of two files and under what name. The constructor
 * checks each box whose suggested name is non-blank, and each checkbox enables or disables its own
 * text box. On any close, Cancel included, the closing handler copies both texts into the public
 * properties and derives the create flags. The caller must therefore check the dialog result
 * before using them.
 */
namespace ZennoDor.UI.Modules.DataViewer
{
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class SplitIntoForm : XtraForm
	{
		private string fileName1;
		private string fileName2;
		private bool createFile1;
		private bool createFile2;
		private IContainer components;
		private CheckEdit createFile1CheckEdit;
		private TextEdit fileName1TextEdit;
		private CheckEdit createFile2CheckEdit;
		private TextEdit fileName2TextEdit;
		private GroupControl buttonsGroupControl;
		private SimpleButton cancelButton;
		private SimpleButton okButton;

		public string FileName1
		{
			get
			{
				return this.fileName1;
			}
			private set
			{
				this.fileName1 = value;
			}
		}

		public string FileName2
		{
			get
			{
				return this.fileName2;
			}
			private set
			{
				this.fileName2 = value;
			}
		}

		public bool CreateFile1
		{
			get
			{
				return this.createFile1;
			}
			private set
			{
				this.createFile1 = value;
			}
		}

		public bool CreateFile2
		{
			get
			{
				return this.createFile2;
			}
			private set
			{
				this.createFile2 = value;
			}
		}

		/// <summary>
		/// Marked obsolete with error set to true, so any code calling this constructor fails to
		/// compile.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public SplitIntoForm()
		{
			this.InitializeComponent();
		}

		public SplitIntoForm(string fileName1, string fileName2)
		{
			this.InitializeComponent();
			// Both text boxes start disabled; checking a box here raises CheckedChanged, which
			// enables its text box. A blank or null name leaves the box unchecked and the text box
			// disabled.
			this.createFile1CheckEdit.Checked = !string.IsNullOrWhiteSpace(fileName1);
			this.fileName1TextEdit.Text = fileName1;
			this.createFile2CheckEdit.Checked = !string.IsNullOrWhiteSpace(fileName2);
			this.fileName2TextEdit.Text = fileName2;
		}

		private void CreateFile1CheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit checkEdit = (CheckEdit)sender;
			this.fileName1TextEdit.Enabled = checkEdit.Checked;
		}

		private void CreateFile2CheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit checkEdit = (CheckEdit)sender;
			this.fileName2TextEdit.Enabled = checkEdit.Checked;
		}

		private void SplitIntoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.FileName1 = this.fileName1TextEdit.Text;
			// A checked box with a whitespace-only name such as "  " still yields false, so a true
			// flag always comes with a usable name.
			this.CreateFile1 = this.createFile1CheckEdit.Checked && !string.IsNullOrWhiteSpace(this.FileName1);
			this.FileName2 = this.fileName2TextEdit.Text;
			this.CreateFile2 = this.createFile2CheckEdit.Checked && !string.IsNullOrWhiteSpace(this.FileName2);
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
			this.createFile1CheckEdit = new CheckEdit();
			this.fileName1TextEdit = new TextEdit();
			this.createFile2CheckEdit = new CheckEdit();
			this.fileName2TextEdit = new TextEdit();
			this.buttonsGroupControl = new GroupControl();
			this.cancelButton = new SimpleButton();
			this.okButton = new SimpleButton();
			((ISupportInitialize)this.createFile1CheckEdit.Properties).BeginInit();
			((ISupportInitialize)this.fileName1TextEdit.Properties).BeginInit();
			((ISupportInitialize)this.createFile2CheckEdit.Properties).BeginInit();
			((ISupportInitialize)this.fileName2TextEdit.Properties).BeginInit();
			((ISupportInitialize)this.buttonsGroupControl).BeginInit();
			this.buttonsGroupControl.SuspendLayout();
			base.SuspendLayout();
			this.createFile1CheckEdit.Dock = DockStyle.Top;
			this.createFile1CheckEdit.Location = new global::System.Drawing.Point(0, 0);
			this.createFile1CheckEdit.Name = "";
			this.createFile1CheckEdit.Properties.Caption = "";
			this.createFile1CheckEdit.Size = new global::System.Drawing.Size(284, 20);
			this.createFile1CheckEdit.TabIndex = 0;
			this.createFile1CheckEdit.CheckedChanged += CreateFile1CheckEdit_CheckedChanged;
			this.fileName1TextEdit.Dock = DockStyle.Top;
			this.fileName1TextEdit.Enabled = false;
			this.fileName1TextEdit.Location = new global::System.Drawing.Point(0, 20);
			this.fileName1TextEdit.Name = "";
			this.fileName1TextEdit.ShowToolTips = false;
			this.fileName1TextEdit.Size = new global::System.Drawing.Size(284, 20);
			this.fileName1TextEdit.TabIndex = 1;
			this.createFile2CheckEdit.Dock = DockStyle.Top;
			this.createFile2CheckEdit.Location = new global::System.Drawing.Point(0, 40);
			this.createFile2CheckEdit.Name = "";
			this.createFile2CheckEdit.Properties.Caption = "";
			this.createFile2CheckEdit.Size = new global::System.Drawing.Size(284, 20);
			this.createFile2CheckEdit.TabIndex = 2;
			this.createFile2CheckEdit.CheckedChanged += CreateFile2CheckEdit_CheckedChanged;
			this.fileName2TextEdit.Dock = DockStyle.Top;
			this.fileName2TextEdit.Enabled = false;
			this.fileName2TextEdit.Location = new global::System.Drawing.Point(0, 60);
			this.fileName2TextEdit.Name = "";
			this.fileName2TextEdit.Size = new global::System.Drawing.Size(284, 20);
			this.fileName2TextEdit.TabIndex = 3;
			this.buttonsGroupControl.BorderStyle = BorderStyles.NoBorder;
			this.buttonsGroupControl.Controls.Add(this.cancelButton);
			this.buttonsGroupControl.Controls.Add(this.okButton);
			this.buttonsGroupControl.Dock = DockStyle.Top;
			this.buttonsGroupControl.Location = new global::System.Drawing.Point(0, 80);
			this.buttonsGroupControl.Name = "";
			this.buttonsGroupControl.ShowCaption = false;
			this.buttonsGroupControl.Size = new global::System.Drawing.Size(284, 37);
			this.buttonsGroupControl.TabIndex = 4;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new global::System.Drawing.Point(204, 7);
			this.cancelButton.Name = "";
			this.cancelButton.Size = new global::System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new global::System.Drawing.Point(123, 7);
			this.okButton.Name = "";
			this.okButton.Size = new global::System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "";
			base.AcceptButton = this.okButton;
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.CancelButton = this.cancelButton;
			base.ClientSize = new global::System.Drawing.Size(284, 115);
			base.Controls.Add(this.buttonsGroupControl);
			base.Controls.Add(this.fileName2TextEdit);
			base.Controls.Add(this.createFile2CheckEdit);
			base.Controls.Add(this.fileName1TextEdit);
			base.Controls.Add(this.createFile1CheckEdit);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.IconOptions.ShowIcon = false;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "";
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = "";
			base.FormClosing += SplitIntoForm_FormClosing;
			((ISupportInitialize)this.createFile1CheckEdit.Properties).EndInit();
			((ISupportInitialize)this.fileName1TextEdit.Properties).EndInit();
			((ISupportInitialize)this.createFile2CheckEdit.Properties).EndInit();
			((ISupportInitialize)this.fileName2TextEdit.Properties).EndInit();
			((ISupportInitialize)this.buttonsGroupControl).EndInit();
			this.buttonsGroupControl.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
