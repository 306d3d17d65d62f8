/*
 * A settings sheet for removing old backup files on demand. Three editors are bound through bs to
 * DeleteOldFiles, DeleteOlderThanDays and OptionEnabled, and the deletion checkbox enables the age
 * picker and the Delete now button. The settings event resolves the backup folder, and the button
 * then collects matching .bin files below it, asks for confirmation with their count and size, and
 * deletes them on a background task. When deletion finishes, an alert is posted back to the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataBase {
	public partial class DeviceDataBaseModIndOptSheet : GarraTix.ModuleControl {
		/// <summary>
		/// Set by AGI_OptDataSetupEvent and used as the search root by the delete button; it stays
		/// null until then.
		/// </summary>
		string zSettingsFolderPath;
		string zModuleName;
		private IContainer components;
		private DevExpress.XtraEditors.GroupControl zGroupControl;
		private DevExpress.XtraEditors.CheckEdit zDeletionCheckEdit;
		private DevExpress.XtraEditors.LookUpEdit zDeleteFilesComboBox;
		private DevExpress.XtraEditors.CheckEdit zOptionCheckEdit;
		private DevExpress.XtraEditors.SimpleButton zRemoveButton;
		private DevExpress.XtraBars.Alerter.AlertControl zAlertControl;

        /// <summary>
        /// Each item's number is the age in days that ends up in the picker's EditValue; a value of
        /// 0 applies no age filter at all.
        /// </summary>
        [GarraTix.Translatable]
		public GarraTix.LookUpEditItem[] deleteFilesComboBoxItems = {
			new GarraTix.LookUpEditItem(0, "Do Not Delete"),
			new GarraTix.LookUpEditItem(1, "Older than 1 day"),
			new GarraTix.LookUpEditItem(2, "Older than 2 days"),
			new GarraTix.LookUpEditItem(3, "Older than 3 days"),
			new GarraTix.LookUpEditItem(4, "Older than 4 days"),
			new GarraTix.LookUpEditItem(5, "Older than 5 days"),
			new GarraTix.LookUpEditItem(6, "Older than 6 days"),
			new GarraTix.LookUpEditItem(7, "Older than 7 days"),
			new GarraTix.LookUpEditItem(8, "Older than 8 days"),
			new GarraTix.LookUpEditItem(9, "Older than 9 days"),
			new GarraTix.LookUpEditItem(10, "Older than 10 days"),
			new GarraTix.LookUpEditItem(11, "Older than 11 days"),
			new GarraTix.LookUpEditItem(12, "Older than 12 days"),
			new GarraTix.LookUpEditItem(24, "Older than 24 days"),
			new GarraTix.LookUpEditItem(36, "Older than 36 days")
		};

        [GarraTix.Translatable]
        public string str_NothingToDo = "There are no files to delete!";

        [GarraTix.Translatable]
        public string str_DeleteQuery = @"The {0} files found amount to approximately {1} MB.
This folder could contain non-AutoGRAPH files as well, please review the location of BackupPath folder with your chosen options for deleting files.

Do you wish to delete these files?";

        [GarraTix.Translatable]
        public string str_ResultCaption = "Files deleted!";

        [GarraTix.Translatable]
        public string str_ResultText = "All selected files have been deleted.";

		public DeviceDataBaseModIndOptSheet () {
			InitializeComponent ();
			}

        // this class's Module Control specific method
        void zCheckEdit_Deletion_CheckedChanged (object sender, EventArgs e) {
			// The designer starts both controls disabled, so they follow the checkbox from its
			// first change.
			zDeleteFilesComboBox.Enabled = zDeletionCheckEdit.Checked;
			zRemoveButton.Enabled		 = zDeletionCheckEdit.Checked;
			}

		// fills the age choices when the sheet is loaded
		void ModuleControl_Load (object sender, EventArgs e) {
            LookUpEdit     rLookUpEdit   = zDeleteFilesComboBox;

            rLookUpEdit.Properties.DataSource   = this.deleteFilesComboBoxItems;
            // One row per item, so all fifteen choices show without scrolling.
            rLookUpEdit.Properties.DropDownRows = this.deleteFilesComboBoxItems.Length;
            }

		// takes the module name and the backup folder from the settings
		void AGI_OptDataSetupEvent(object sender, GarraTix.ControlSettingsEventArgs e) {
			ModIndSettings modSets = e.SettingsObject as ModIndSettings;
			if (modSets == null) {
				return;
                }

            zModuleName         = ShellGlob.GetCurrentModuleName (e.ShellProvider);
			zSettingsFolderPath = Glob.PathRelativeToModule (e.ShellProvider, zModuleName, modSets.dataFolder, /*ask:*/true);
			}

		void zRemoveButton_Click (object sender, EventArgs e) {
			// EditValue must hold a boxed int from an item's value; with nothing selected the cast
			// throws.
			int daysOld = (int) zDeleteFilesComboBox.EditValue;
			string timeStampString;

			if (daysOld <= 0) {
				timeStampString = "";
				}
			else {
				// For seven days, the cutoff is today's UTC date minus seven days, written as
				// two-digit year, month and day.
				DateTime oldestTime = DateTime.UtcNow;
				oldestTime          = oldestTime.AddDays (-daysOld);
				timeStampString     = oldestTime.ToString ("yyMMdd");
				}

			Func<string, bool> isOldEnough;
			if (daysOld <= 0) {
				// With 0 or less, every .bin file found is selected.
				isOldEnough = fileName => true;
				}
			else {
				// File names are expected to start with a yyMMdd stamp; a plain string compare
				// then orders them by date, and names shorter than six characters are skipped.
				isOldEnough = fileName => { string name = System.IO.Path.GetFileName (fileName); return name.Length >= 6 && Glob.CompareCaseInsensitive (name.Substring (0, 6), timeStampString) <= 0; };
				}

			// Searches all subfolders, and throws if the folder is null or does not exist.
			System.IO.FileInfo[] logFiles = System.IO.Directory.GetFiles (zSettingsFolderPath, "*.bin", System.IO.SearchOption.AllDirectories)
																							  .Where   (isOldEnough)
																							  .Select  (fileName => new System.IO.FileInfo (fileName))
																							  .ToArray ();

			// With an empty result, only an information box is shown and nothing is deleted.
			if (logFiles.Any () == false) {
				DialogResult      apology = XtraMessageBox.Show (str_NothingToDo, Glob.GetCurrentProcessName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
            
			// Bytes divided by 1048576 give megabytes; for example, three files totalling 5242880
			// bytes are reported as 3 files and 5 MB.
			bool        deleteFiles     = XtraMessageBox.Show (string.Format (str_DeleteQuery, logFiles.Length, logFiles.Sum (fileInfo => fileInfo.Length) / 1048576.0),
														Glob.GetCurrentProcessName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			if (deleteFiles == false) {
				return;
				}

			// The deletion runs on a worker task, so the sheet stays responsive; the task is not
			// awaited here.
			var deleteTask = System.Threading.Tasks.Task.Factory.StartNew (() => DeleteFiles (logFiles));
		}

		// deletes the files found, then tells so in an alert on the sheet's form
		void DeleteFiles (System.IO.FileInfo[] files) {
			// A Delete that throws ends the loop, so later files are kept and the alert below is
			// not shown.
			foreach (System.IO.FileInfo file in files) {
				file.Delete ();
				}
			// This method runs on the worker task, so the alert is marshalled to the control's UI
			// thread.
			BeginInvoke (new Action (() => zAlertControl.Show (FindForm (), str_ResultCaption, str_ResultText)));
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
		/// <summary>
		/// Besides layout, this binds the three editors to bs and hooks SetControlSettings and Load
		/// to the handlers above.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.zGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.zDeletionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.zDeleteFilesComboBox = new DevExpress.XtraEditors.LookUpEdit();
			this.zRemoveButton = new DevExpress.XtraEditors.SimpleButton();
			this.zOptionCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.zAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zGroupControl)).BeginInit();
			this.zGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.zDeletionCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zDeleteFilesComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zOptionCheckEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// zGroupControl
			// 
			this.zGroupControl.Controls.Add(this.zDeletionCheckEdit);
			this.zGroupControl.Controls.Add(this.zDeleteFilesComboBox);
			this.zGroupControl.Controls.Add(this.zRemoveButton);
			this.zGroupControl.Controls.Add(this.zOptionCheckEdit);
			this.zGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.zGroupControl.Location = new System.Drawing.Point(0, 0);
			this.zGroupControl.Name = "zGroupControl";
			this.zGroupControl.Size = new System.Drawing.Size(476, 102);
			this.zGroupControl.TabIndex = 2;
			this.zGroupControl.Text = "Backup files";
			// 
			// zDeletionCheckEdit
			// 
			this.zDeletionCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.zDeletionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DeleteOldFiles", true));
			this.zDeletionCheckEdit.Location = new System.Drawing.Point(5, 29);
			this.zDeletionCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.zDeletionCheckEdit.Name = "zDeletionCheckEdit";
			this.zDeletionCheckEdit.Properties.Caption = "Delete old backup files";
			this.zDeletionCheckEdit.Size = new System.Drawing.Size(281, 19);
			this.zDeletionCheckEdit.TabIndex = 0;
			this.zDeletionCheckEdit.CheckedChanged += new System.EventHandler(this.zCheckEdit_Deletion_CheckedChanged);
			// 
			// zDeleteFilesComboBox
			// 
			this.zDeleteFilesComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.zDeleteFilesComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DeleteOlderThanDays", true));
			this.zDeleteFilesComboBox.Enabled = false;
			this.zDeleteFilesComboBox.Location = new System.Drawing.Point(286, 28);
			this.zDeleteFilesComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.zDeleteFilesComboBox.Name = "zDeleteFilesComboBox";
			this.zDeleteFilesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.zDeleteFilesComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Name")});
			this.zDeleteFilesComboBox.Properties.DisplayMember = "Text";
			this.zDeleteFilesComboBox.Properties.NullText = "";
			this.zDeleteFilesComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.zDeleteFilesComboBox.Properties.ShowFooter = false;
			this.zDeleteFilesComboBox.Properties.ShowHeader = false;
			this.zDeleteFilesComboBox.Properties.ValueMember = "Value";
			this.zDeleteFilesComboBox.Size = new System.Drawing.Size(180, 20);
			this.zDeleteFilesComboBox.TabIndex = 1;
			// 
			// zRemoveButton
			// 
			this.zRemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.zRemoveButton.Enabled = false;
			this.zRemoveButton.Location = new System.Drawing.Point(286, 52);
			this.zRemoveButton.Name = "zRemoveButton";
			this.zRemoveButton.Size = new System.Drawing.Size(180, 23);
			this.zRemoveButton.TabIndex = 2;
			this.zRemoveButton.Text = "Delete now";
			this.zRemoveButton.Click += new System.EventHandler(this.zRemoveButton_Click);
			// 
			// zOptionCheckEdit
			// 
			this.zOptionCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.zOptionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OptionEnabled", true));
			this.zOptionCheckEdit.Location = new System.Drawing.Point(5, 78);
			this.zOptionCheckEdit.Margin = new System.Windows.Forms.Padding(0);
			this.zOptionCheckEdit.Name = "zOptionCheckEdit";
			this.zOptionCheckEdit.Properties.Caption = "Additional option";
			this.zOptionCheckEdit.Size = new System.Drawing.Size(461, 19);
			this.zOptionCheckEdit.TabIndex = 3;
			// 
			// zAlertControl
			// 
			this.zAlertControl.AllowHtmlText = true;
			this.zAlertControl.ShowPinButton = false;
			// 
			// DeviceDataBaseModIndOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.zGroupControl);
			this.Name = "DeviceDataBaseModIndOptSheet";
			this.SettingsGroupIndex = 2;
			this.Size = new System.Drawing.Size(476, 117);
			this.Text = "LogDataViewer Options Data Sheet";
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.AGI_OptDataSetupEvent);
			this.Load += new System.EventHandler(this.ModuleControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zGroupControl)).EndInit();
			this.zGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.zDeletionCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zDeleteFilesComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zOptionCheckEdit.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		}
	}
