/*
 * Dialog that asks for up to two file names, each behind a checkbox that enables its text box. The
 * constructor fills the boxes and ticks each checkbox whose name is non-empty. On closing, the
 * form copies the texts into FileName1 and FileName2 and sets CreateFile1 and CreateFile2. The
 * closing handler runs for OK and Cancel alike, so callers must check the DialogResult before
 * using these values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace ZennoDor.Modules.DataViewer
{
	public class SplitIntoForm : XtraForm
	{
		private string fileName1;
		private string fileName2;

		private bool save1;
		private bool save2;

		private IContainer components;
		private CheckEdit chkInverted1;
		private TextEdit FileName1TextEdit;
		private CheckEdit chkInverted2;
		private TextEdit FileName2TextEdit;
		private GroupControl groupControl1;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;

		/// <summary>
		/// Calling this from code is a compile error, so only the two-name constructor can set the
		/// initial state.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public SplitIntoForm()
		{
			InitializeComponent();
		}

		public SplitIntoForm(string fileName1, string fileName2)
		{
			InitializeComponent();

			FileName1TextEdit.Text = fileName1;
			FileName2TextEdit.Text = fileName2;

			// Ticking the box raises CheckedChanged, which enables the text box. For example,
			// "a.csv" ticks and enables box 1, while null or "" leaves it unticked and disabled.
			chkInverted1.Checked = !string.IsNullOrEmpty(fileName1);
			chkInverted2.Checked = !string.IsNullOrEmpty(fileName2);
		}

		public string FileName1
		{
			get { return fileName1; }
			private set { fileName1 = value; }
		}

		public string FileName2
		{
			get { return fileName2; }
			private set { fileName2 = value; }
		}

		public bool CreateFile1
		{
			get { return save1; }
			private set { save1 = value; }
		}

		public bool CreateFile2
		{
			get { return save2; }
			private set { save2 = value; }
		}

		private void chkInverted1_CheckedChanged(object sender, EventArgs e)
		{
			var thisCheck = (CheckEdit) sender;
			FileName1TextEdit.Enabled = thisCheck.Checked;
		}

		private void chkInverted2_CheckedChanged(object sender, EventArgs e)
		{
			var thisCheck = (CheckEdit) sender;
			FileName2TextEdit.Enabled = thisCheck.Checked;
		}

		private void SplitIntoForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			FileName1 = FileName1TextEdit.Text;
			// A ticked box with empty text still gives false, and so does an unticked box with
			// text.
			CreateFile1 = chkInverted1.Checked && !string.IsNullOrEmpty(FileName1);

			FileName2 = FileName2TextEdit.Text;
			CreateFile2 = chkInverted2.Checked && !string.IsNullOrEmpty(FileName2);
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it may be null here.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// All rows dock Top and are added in reverse order, because docking lays out the
		/// last-added control first. This puts chkInverted1 at the top and the button group at the
		/// bottom.
		/// </summary>
		private void InitializeComponent()
		{
			chkInverted1 = new CheckEdit();
			FileName1TextEdit = new TextEdit();
			chkInverted2 = new CheckEdit();
			FileName2TextEdit = new TextEdit();
			groupControl1 = new GroupControl();
			btnCancel = new SimpleButton();
			btnOk = new SimpleButton();
			((ISupportInitialize) chkInverted1.Properties).BeginInit();
			((ISupportInitialize) FileName1TextEdit.Properties).BeginInit();
			((ISupportInitialize) chkInverted2.Properties).BeginInit();
			((ISupportInitialize) FileName2TextEdit.Properties).BeginInit();
			((ISupportInitialize) groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			SuspendLayout();

			chkInverted1.Dock = DockStyle.Top;
			chkInverted1.Location = new Point(0, 0);
			chkInverted1.Name = "chkInverted1";
			chkInverted1.Properties.Caption = "First file";
			chkInverted1.Size = new Size(284, 19);
			chkInverted1.TabIndex = 0;
			chkInverted1.CheckedChanged += chkInverted1_CheckedChanged;

			FileName1TextEdit.Dock = DockStyle.Top;
			FileName1TextEdit.Enabled = false;
			FileName1TextEdit.Location = new Point(0, 19);
			FileName1TextEdit.Name = "FileName1TextEdit";
			FileName1TextEdit.TabStop = false;
			FileName1TextEdit.Size = new Size(284, 20);
			FileName1TextEdit.TabIndex = 1;

			chkInverted2.Dock = DockStyle.Top;
			chkInverted2.Location = new Point(0, 39);
			chkInverted2.Name = "chkInverted2";
			chkInverted2.Properties.Caption = "Second file";
			chkInverted2.Size = new Size(284, 19);
			chkInverted2.TabIndex = 2;
			chkInverted2.CheckedChanged += chkInverted2_CheckedChanged;

			FileName2TextEdit.Dock = DockStyle.Top;
			FileName2TextEdit.Enabled = false;
			FileName2TextEdit.Location = new Point(0, 58);
			FileName2TextEdit.Name = "FileName2TextEdit";
			FileName2TextEdit.Size = new Size(284, 20);
			FileName2TextEdit.TabIndex = 3;

			groupControl1.BorderStyle = BorderStyles.NoBorder;
			groupControl1.Controls.Add(btnCancel);
			groupControl1.Controls.Add(btnOk);
			groupControl1.Dock = DockStyle.Top;
			groupControl1.Location = new Point(0, 78);
			groupControl1.Name = "groupControl1";
			groupControl1.ShowCaption = false;
			groupControl1.Size = new Size(284, 37);
			groupControl1.TabIndex = 4;

			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(204, 7);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";

			btnOk.DialogResult = DialogResult.OK;
			btnOk.Location = new Point(123, 7);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(75, 23);
			btnOk.TabIndex = 0;
			btnOk.Text = "OK";

			AcceptButton = btnOk;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new Size(284, 115);
			Controls.Add(groupControl1);
			Controls.Add(FileName2TextEdit);
			Controls.Add(chkInverted2);
			Controls.Add(FileName1TextEdit);
			Controls.Add(chkInverted1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SplitIntoForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Split into";
			FormClosing += SplitIntoForm_FormClosing;

			((ISupportInitialize) chkInverted1.Properties).EndInit();
			((ISupportInitialize) FileName1TextEdit.Properties).EndInit();
			((ISupportInitialize) chkInverted2.Properties).EndInit();
			((ISupportInitialize) FileName2TextEdit.Properties).EndInit();
			((ISupportInitialize) groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
