/*
 * A fixed-size dialog that asks for a file path and keeps the text typed into its box in FileName.
 * The constructor fills both the box and FileName, and each later edit of the box overwrites
 * FileName through the TextChanged handler. Finish closes with OK and Cancel with Cancel, and
 * Enter and Escape do the same, but neither button reverts FileName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DataViewer {
	public class SaveEntriesForm : DevExpress.XtraEditors.XtraForm {
		private string fileName;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.TextEdit zFilenameTextEdit;
		private DevExpress.XtraEditors.GroupControl zRecentFoldersGroupControl;
		private DevExpress.XtraEditors.SimpleButton zCancelButton;
		private DevExpress.XtraEditors.SimpleButton zFinishButton;
		private DevExpress.XtraEditors.LabelControl zLabelControl;

		/// <summary>
		/// The true error flag turns any call of this constructor from code into a compile error.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public SaveEntriesForm () {
			InitializeComponent ();
			}
		public SaveEntriesForm (string fileName) {
			InitializeComponent ();

			// FileName is assigned directly as well, so it holds the given path even if setting
			// Text raises no change event.
			this.FileName = zFilenameTextEdit.Text = fileName;
			}

		public string FileName {
			get {
				return fileName;
				}
			private set	 {
				fileName = value;
				}
			}
		 void zFilenameTexEdit_TextChanged (object sender, System.EventArgs e) {
			// The cast relies on this handler being attached only to TextEdit controls;
			// zFilenameTextEdit is the one wired to it here.
			TextEdit rTextEdit = (TextEdit) sender;
			this.FileName = rTextEdit.Text;
			}

		protected override void Dispose (bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose ();
					}
				}
			base.Dispose (disposing);
			}
		#region Windows Forms Designer generated code
		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent() {
			this.zFilenameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.zRecentFoldersGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.zCancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.zFinishButton = new DevExpress.XtraEditors.SimpleButton();
			this.zLabelControl = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.zFilenameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zRecentFoldersGroupControl)).BeginInit();
			this.zRecentFoldersGroupControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// zFilenameTextEdit
			// 
			this.zFilenameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.zFilenameTextEdit.Location = new System.Drawing.Point(0, 12);
			this.zFilenameTextEdit.Margin = new System.Windows.Forms.Padding(0);
			this.zFilenameTextEdit.Name = "zFilenameTextEdit";
			this.zFilenameTextEdit.Size = new System.Drawing.Size(284, 20);
			this.zFilenameTextEdit.TabIndex = 1;
			this.zFilenameTextEdit.TextChanged += new System.EventHandler(this.zFilenameTexEdit_TextChanged);
			// 
			// zRecentFoldersGroupControl
			// 
			this.zRecentFoldersGroupControl.Controls.Add(this.zCancelButton);
			this.zRecentFoldersGroupControl.Controls.Add(this.zFinishButton);
			this.zRecentFoldersGroupControl.Location = new System.Drawing.Point(0, 32);
			this.zRecentFoldersGroupControl.Margin = new System.Windows.Forms.Padding(0);
			this.zRecentFoldersGroupControl.Name = "zRecentFoldersGroupControl";
			this.zRecentFoldersGroupControl.ShowCaption = false;
			this.zRecentFoldersGroupControl.Size = new System.Drawing.Size(284, 37);
			this.zRecentFoldersGroupControl.TabIndex = 4;
			// 
			// zCancelButton
			// 
			this.zCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.zCancelButton.Location = new System.Drawing.Point(204, 7);
			this.zCancelButton.Name = "zCancelButton";
			this.zCancelButton.Size = new System.Drawing.Size(75, 23);
			this.zCancelButton.TabIndex = 1;
			this.zCancelButton.Text = "Cancel";
			// 
			// zFinishButton
			// 
			this.zFinishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.zFinishButton.Location = new System.Drawing.Point(123, 7);
			this.zFinishButton.Name = "zFinishButton";
			this.zFinishButton.Size = new System.Drawing.Size(75, 23);
			this.zFinishButton.TabIndex = 0;
			this.zFinishButton.Text = "Finish";
			// 
			// zLabelControl
			// 
			this.zLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.zLabelControl.Location = new System.Drawing.Point(0, -1);
			this.zLabelControl.Name = "zLabelControl";
			this.zLabelControl.Size = new System.Drawing.Size(49, 13);
			this.zLabelControl.TabIndex = 5;
			this.zLabelControl.Text = "File Path:";
			// 
			// AFCategoryCodeSaveDialog
			// 
			this.AcceptButton = this.zFinishButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.zCancelButton;
			this.ClientSize = new System.Drawing.Size(284, 70);
			this.Controls.Add(this.zLabelControl);
			this.Controls.Add(this.zRecentFoldersGroupControl);
			this.Controls.Add(this.zFilenameTextEdit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AFCategoryCodeSaveDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save Filtered Entries As";
			((System.ComponentModel.ISupportInitialize)(this.zFilenameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zRecentFoldersGroupControl)).EndInit();
			this.zRecentFoldersGroupControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		}
	}
