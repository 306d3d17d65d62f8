/*
 * Shows a small modal dialog with a progress bar and a cancel button while elements are imported
 * from files under a tree node. When first shown, it passes itself, the file names and the node to
 * the owning ElementsForm's RunImportWorker, and receives updates through SetProgress. Its Owner
 * must be an ElementsForm, or the casts fail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
	public class ElementsImportFromFilesForm : CustomImportForm
	{
		private readonly string[] importFileNames;

		private System.ComponentModel.IContainer components;

		private SimpleButton cancelButton;

		private ProgressBarControl progressBar;

		[Obsolete("Use constructor with parameters", true)]
		public ElementsImportFromFilesForm()
		{
			InitializeComponent();
		}

		public ElementsImportFromFilesForm(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, string[] fileNames)
		{
			InitializeComponent();
			ParentNode = parentNode;
			importFileNames = fileNames;
		}

		private void ElementsImportFromFilesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// While ThreadWorking is true the close is refused, but the owner's CancelImport is
			// still called on every close attempt, so pressing Cancel asks the import to stop.
			e.Cancel = ThreadWorking;
			((ElementsForm)base.Owner).CancelImport();
		}

		internal override void SetProgress(int value)
		{
			progressBar.Position = value;
			// Update repaints the bar at once, so each new position shows right away.
			progressBar.Update();
		}

		private void ElementsImportFromFilesForm_Shown(object sender, EventArgs e)
		{
			((ElementsForm)base.Owner).RunImportWorker(this, ImportMode.FromFiles, null, importFileNames, ParentNode, true, true);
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
			cancelButton = new SimpleButton();
			progressBar = new ProgressBarControl();
			((System.ComponentModel.ISupportInitialize)progressBar.Properties).BeginInit();
			base.SuspendLayout();
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(153, 36);
			cancelButton.Margin = new Padding(0);
			cancelButton.Name = global::ResourceStrings.DecryptString("", 58302);
			cancelButton.Size = new Size(80, 23);
			cancelButton.TabIndex = 5;
			cancelButton.Text = global::ResourceStrings.DecryptString("", 61199);
			progressBar.Location = new Point(9, 9);
			progressBar.Margin = new Padding(0, 0, 0, 9);
			progressBar.Name = global::ResourceStrings.DecryptString("", 58105);
			progressBar.Properties.ShowTitle = true;
			progressBar.Size = new Size(376, 18);
			progressBar.TabIndex = 3;
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.CancelButton = cancelButton;
			base.ClientSize = new Size(394, 67);
			base.ControlBox = false;
			base.Controls.Add(cancelButton);
			base.Controls.Add(progressBar);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.IconOptions.ShowIcon = false;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = global::ResourceStrings.DecryptString("", 58855);
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			base.Text = global::ResourceStrings.DecryptString("", 60902);
			base.FormClosing += ElementsImportFromFilesForm_FormClosing;
			base.Shown += ElementsImportFromFilesForm_Shown;
			((System.ComponentModel.ISupportInitialize)progressBar.Properties).EndInit();
			base.ResumeLayout(false);
		}
	}
}
