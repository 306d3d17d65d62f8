/*
 * Edits the optional folder of the photo sheets as one page of module settings. When settings are
 * restored, the control keeps the shell provider and base path from the event arguments and shows
 * the stored path in relative or absolute form against that base. When settings are collected, it
 * turns the editor text back into a full path for ModIndSettings.PhotoSheetsPath. The button opens
 * a folder dialog, and each edit change reruns the check that shows or hides the info label, which
 * reads the fields set during restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.DeviceDataBase
{
    /// <summary>
    /// User control for the settings of entering an optional path to
    /// the image directory / photo sheets in the context of 
    /// the AutoGRAPH software unit module "Device Database".
    /// </summary>
    public class DeviceDataBaseModIndOptPhotoSheet : ModuleControl
    {
        /// <summary>
        /// Shell provider and base path taken from the restore event; both stay null until
        /// SettingsRestoring has run with a ModIndSettings object.
        /// </summary>
        private IZennoDor BaseShellProvider;
        private string BaseShellPath;

        
        /// <summary>
        /// Prefix of the lblDirectoryInfo text, followed by a space and the base path.
        /// </summary>
        [TranslatableAttribute]
        public string str_RelativeTo = "Relativ zu:";
        

        /// <summary>
        /// Local constructor.
        /// </summary>
        public DeviceDataBaseModIndOptPhotoSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get the entered data.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DeviceDataBaseModIndOptPhotoSheet_SettingsGetting(object sender, ControlSettingsEventArgs e)
        {
            // Settings of any other type are ignored and nothing is written.
            ModIndSettings ModIndSettings = e.Settings as ModIndSettings;
            if (ModIndSettings == null)
                return;

            // The stored value is a full path built from the base path and the editor text, the
            // reverse of the conversion done when restoring.
            ModIndSettings.PhotoSheetsPath = Tools.AddInTools.ComputeFullPath(Tools.TypeConvertors.ToControlSettingsEventArgs(e), BaseShellPath, btnSelectFolder.Text, true);
        }

        /// <summary>
        /// Display the transmitted data.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void DeviceDataBaseModIndOptPhotoSheet_SettingsRestoring(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings ModIndSettings = e.Settings as ModIndSettings;
            if (ModIndSettings == null)
                return;

            // Both fields are set before the editor text, so that UpdateFoldersInfo, run when that
            // text changes, already sees the provider and base path.
            BaseShellProvider = Tools.TypeConvertors.ToControlSettingsEventArgs(e);
            BaseShellPath = Tools.TypeConvertors.ToControlSettingsEventArgs(e).BaseShellPath;
            // The stored full path is shown in the form returned by ComputeRelativeOrAbsolutePath
            // against the base path.
            btnSelectFolder.Text = Tools.AddInTools.ComputeRelativeOrAbsolutePath(Tools.TypeConvertors.ToControlSettingsEventArgs(e), BaseShellPath, ModIndSettings.PhotoSheetsPath, false);
            lblDirectoryInfo.Text = str_RelativeTo + " " + BaseShellPath;
        }

        /// <summary>
        /// Open a folder selection dialog.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        private void btnSelectFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The dialog starts at the trimmed editor text, or at the base path when that text is
            // empty or whitespace.
            string ProjBase = btnSelectFolder.Text.Trim();
            folderBrowserDialog.SelectedPath = ProjBase;

            if (String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
                folderBrowserDialog.SelectedPath = BaseShellPath;

            // Any exception while showing the dialog is swallowed and the editor text stays as it
            // was.
            try
            {
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The comparison ignores case, so picking the same folder with other letter
                    // case leaves the text, and the edit change handler, untouched.
                    if (string.Compare(ProjBase, folderBrowserDialog.SelectedPath, true) != 0)
                        btnSelectFolder.Text = folderBrowserDialog.SelectedPath;
                }
            }
            catch { }
        }

        private void btnSelectFolder_EditValueChanged(object sender, EventArgs e)
        {
            UpdateFoldersInfo();
        }

        /// <summary>
        /// Shows lblDirectoryInfo only when the computed full path ends in a backslash, and hides
        /// it when the result is null. A result such as X:\Sheets\ shows the label, while X:\Sheets
        /// hides it.
        /// </summary>
        private void UpdateFoldersInfo()
        {
            string PhotoSheetsDirPathFull = Tools.AddInTools.ComputeFullPath(BaseShellProvider, BaseShellPath, btnSelectFolder.Text, true);
            lblDirectoryInfo.Visible = (PhotoSheetsDirPathFull == null ? false : PhotoSheetsDirPathFull.EndsWith("\\"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSelectFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblPhotoSheetsPath = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.lblDirectoryInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectFolder.Location = new System.Drawing.Point(0, 24);
            this.btnSelectFolder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnSelectFolder.Size = new System.Drawing.Size(476, 20);
            this.btnSelectFolder.TabIndex = 1;
            this.btnSelectFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnSelectFolder_ButtonClick);
            this.btnSelectFolder.EditValueChanged += new System.EventHandler(this.btnSelectFolder_EditValueChanged);
            // 
            // lblPhotoSheetsPath
            // 
            this.lblPhotoSheetsPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPhotoSheetsPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPhotoSheetsPath.Location = new System.Drawing.Point(0, 0);
            this.lblPhotoSheetsPath.Margin = new System.Windows.Forms.Padding(0);
            this.lblPhotoSheetsPath.Name = "lblPhotoSheetsPath";
            this.lblPhotoSheetsPath.Size = new System.Drawing.Size(476, 20);
            this.lblPhotoSheetsPath.TabIndex = 0;
            this.lblPhotoSheetsPath.Text = "Folder of the photo sheets:";
            // 
            // alertControl
            // 
            this.alertControl.AllowHtmlText = true;
            this.alertControl.ShowPinButton = false;
            // 
            // lblDirectoryInfo
            // 
            this.lblDirectoryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDirectoryInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.lblDirectoryInfo.Appearance.Image = global::ZennoDor.Properties.Resources.Warning_16x16;
            this.lblDirectoryInfo.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDirectoryInfo.Appearance.Options.UseFont = true;
            this.lblDirectoryInfo.Appearance.Options.UseImage = true;
            this.lblDirectoryInfo.Appearance.Options.UseTextOptions = true;
            this.lblDirectoryInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDirectoryInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblDirectoryInfo.Location = new System.Drawing.Point(0, 48);
            this.lblDirectoryInfo.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblDirectoryInfo.Name = "lblDirectoryInfo";
            this.lblDirectoryInfo.Size = new System.Drawing.Size(476, 20);
            this.lblDirectoryInfo.TabIndex = 2;
            this.lblDirectoryInfo.ToolTip = "The photo sheets are kept in separate folders.";
            // 
            // DeviceDataBaseModIndOptPhotoSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblDirectoryInfo);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.lblPhotoSheetsPath);
            this.Name = "DeviceDataBaseModIndOptPhotoSheet";
            this.Order = 1;
            this.Size = new System.Drawing.Size(476, 100);
            this.Text = "Photo sheets";
            this.SettingsGetting += new GarraTix.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_SettingsGetting);
            this.SettingsRestoring += new GarraTix.ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_SettingsRestoring);
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectFolder.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The container also owns alertControl, which is created with it, so disposing the
        /// container releases that control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblPhotoSheetsPath;
        private DevExpress.XtraEditors.ButtonEdit btnSelectFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private DevExpress.XtraEditors.LabelControl lblDirectoryInfo;
    }
}
