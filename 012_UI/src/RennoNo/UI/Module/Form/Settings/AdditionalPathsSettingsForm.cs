/*
 * Lets the user edit a log folder that is shown as an absolute path but stored relative to the
 * user data folder. When settings are loaded, ModuleControl_GetControlSettings caches the shell
 * provider and user data folder, then converts the stored LogPath to absolute text. When settings
 * are written, ModuleControl_SetControlSettings converts that text back to relative form. The
 * browse button fills the text from a folder dialog. Each text change shows or hides the
 * relative-path hint. The text-change and save paths both use state cached by the load handler, so
 * that handler must run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using RennoNo.Module.Settings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ModuleControl = GarraTix.ModuleControl;
using IZennoDor = GarraTix.IZennoDor;

namespace RennoNo.UI.Module.Form.Settings
{
    public class AdditionalPathsSettingsForm : GarraTix.ModuleControl
    {
        #region Private Fields

        private IZennoDor shellProvider;
        private string userDataFolder;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblLogPath;
        private DevExpress.XtraEditors.ButtonEdit LogPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        private DevExpress.XtraEditors.LabelControl RelativePathLabel;

        #endregion

        #region Constructors

        public AdditionalPathsSettingsForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LogPath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblLogPath = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.alertControl1 = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.RelativePathLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // LogPath
            // 
            this.LogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LogPath.Location = new System.Drawing.Point(0, 24);
            this.LogPath.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.LogPath.Name = "LogPath";
            this.LogPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.LogPath.Size = new System.Drawing.Size(476, 20);
            this.LogPath.TabIndex = 1;
            this.LogPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LogPath_ButtonClick);
            this.LogPath.EditValueChanged += new System.EventHandler(this.LogPath_EditValueChanged);
            // 
            // lblLogPath
            // 
            this.lblLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLogPath.Location = new System.Drawing.Point(0, 0);
            this.lblLogPath.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogPath.Name = "lblLogPath";
            this.lblLogPath.Size = new System.Drawing.Size(476, 20);
            this.lblLogPath.TabIndex = 0;
            this.lblLogPath.Text = "Log Folder";
            // 
            // alertControl1
            // 
            this.alertControl1.AutoHeight = true;
            this.alertControl1.ShowPinButton = false;
            // 
            // RelativePathLabel
            // 
            this.RelativePathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RelativePathLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.RelativePathLabel.Appearance.Image = global::RennoNo.UI.Properties.Resources.Information;
            this.RelativePathLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RelativePathLabel.Appearance.Options.UseFont = true;
            this.RelativePathLabel.Appearance.Options.UseImage = true;
            this.RelativePathLabel.Appearance.Options.UseImageAlign = true;
            this.RelativePathLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.RelativePathLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.RelativePathLabel.Location = new System.Drawing.Point(0, 48);
            this.RelativePathLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.RelativePathLabel.Name = "RelativePathLabel";
            this.RelativePathLabel.Size = new System.Drawing.Size(476, 20);
            this.RelativePathLabel.TabIndex = 2;
            this.RelativePathLabel.ToolTip = "These paths are relative to the Userdata folder as defined in the installation se" +
    "ttings.";
            // 
            // AdditionalPathsSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.RelativePathLabel);
            this.Controls.Add(this.LogPath);
            this.Controls.Add(this.lblLogPath);
            this.Name = "AdditionalPathsSettingsForm";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(476, 89);
            this.Text = "Additional Paths";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ModuleControl_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ModuleControl_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogPath.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Start of the hint label text; ModuleControl_GetControlSettings appends " - " and the
        /// cached user data folder.
        /// </summary>
        [Translatable]
        public string str_RelativeTo = "Relative to the Userdata folder as defined in the install settings";

        private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // get the settings
            ModIndSettings cBoxPortOpsSettings = e.SettingsObject as ModIndSettings;

            // exit if not correct object
            if (cBoxPortOpsSettings == null) return;

            // Uses the userDataFolder cached by the last ModuleControl_GetControlSettings; if that
            // never ran, the folder passed is null.
            cBoxPortOpsSettings.LogPath = e.ShellProvider.GetRelativeFileName(this.userDataFolder, LogPath.Text, true);
        }

        private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // get the settings
            ModIndSettings cBoxPortOpsSettings = e.SettingsObject as ModIndSettings;

            // exit if not correct
            if (cBoxPortOpsSettings == null) return;

            // This must be assigned before LogPath.Text is set below, because setting the text
            // raises EditValueChanged, and that handler calls UpdateRelativePath on shellProvider.
            shellProvider = e.ShellProvider as IZennoDor;
            this.userDataFolder = shellProvider.UserDataFolder;

            LogPath.Text = shellProvider.GetAbsoluteFileName(this.userDataFolder, cBoxPortOpsSettings.LogPath, false);
            RelativePathLabel.Text = this.str_RelativeTo + " - " + this.userDataFolder;
        }


        /// <summary>
        /// Seeds the dialog with the expanded text, or with the user data folder when the text is
        /// blank. The text is replaced only on OK with a folder that differs, ignoring case, from
        /// the expanded start. Any exception is swallowed, which leaves the text unchanged.
        /// </summary>
        private void LogPath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // environment variables need to be expanded for selection in the browse
            string directory = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
            folderBrowserDialog1.SelectedPath = directory;
            // Example: empty text expands to "", so the dialog opens at userDataFolder instead.
            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
                folderBrowserDialog1.SelectedPath = this.userDataFolder;
            
            try
            {
                // Example: with text "%X%\Logs", reselecting the folder it expands to compares
                // equal, so the text keeps its variable form and EditValueChanged does not fire.
                if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK && string.Compare(directory, folderBrowserDialog1.SelectedPath, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    ((ButtonEdit) sender).Text = folderBrowserDialog1.SelectedPath;
                }
            }
            catch
            {
                
            }
        }

        private void LogPath_EditValueChanged(object sender, EventArgs e)
        {
            UpdateRelativePath();
        }

        private void UpdateRelativePath()
        {
            var path = shellProvider.GetRelativeFileName(this.userDataFolder, LogPath.Text, true);
            // The hint shows only when the relative form is non-null and begins with a dot, such
            // as "..\Logs"; otherwise it is hidden.
            RelativePathLabel.Visible = path != null && path.StartsWith(@".");
        }

        #endregion
    }
}
