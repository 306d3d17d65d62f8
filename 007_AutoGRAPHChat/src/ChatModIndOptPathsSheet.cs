using System;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHChat
{
    /// <summary>
    /// Chat folder options
    /// </summary>
    public partial class ChatModIndOptPathsSheet : ModuleControl
    {
        /// <summary>
        /// Module setup export profile directory
        /// </summary>
        private string setupExportProfileDirectory;

        /// <summary>
        /// Chat folder options
        /// </summary>
        public ChatModIndOptPathsSheet() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Browse for a folder.
        /// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">Instance containing the event data</param>
        private void setupNotesFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            //Set the varable for the text box.
            string setupNotesFullPath = Environment.ExpandEnvironmentVariables(
                ((ButtonEdit)sender).Text);

            // Set the selected path in the foldet browser dialog to the current one.
            setupFolderBrowserDialog.SelectedPath = setupNotesFullPath;

            // If it is blank use the export profile folder.
            if (string.IsNullOrWhiteSpace(setupFolderBrowserDialog.SelectedPath))
            {
                // An empty box starts the dialog at the user data folder, which GetControlSettings
                // sets; before that the field is null.
                setupFolderBrowserDialog.SelectedPath = setupExportProfileDirectory;
            }

            // Exceptions from the dialog are swallowed, so a failed browse leaves the text
            // unchanged.
            try
            {
                // Select a directory.
                if (setupFolderBrowserDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK ||
                    string.Compare(setupNotesFullPath, setupFolderBrowserDialog.SelectedPath, true) == 0)
                {
                    // No change - return.
                    return;
                }

                // If we are here we got a new directory, set the properties.
                ((ButtonEdit)sender).Text = setupFolderBrowserDialog.SelectedPath;
            }
                // Any problem is ignored and folder browser is not shown.
            catch
            {
            }
        }

        /// <summary>
        /// Settings are about to get data - set the data
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Contains the control settings for event</param>
        private void chatModPageLocationSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            // Another settings type is ignored and the boxes keep their current text.
            if (settings == null)
            {
                return;
            }

            // This is refreshed on every load, so browsing falls back to the current user's data
            // folder.
            this.setupExportProfileDirectory = e.ShellProvider.UserDataFolder;
            // The setting may be stored relative to the user data folder; it is shown as an
            // absolute path.
            this.setupChatFolderTextBox.Text = e.ShellProvider.GetAbsoluteFileName(this.setupExportProfileDirectory,
                settings.HistoryFolder, false);
            this.setupFilesFolderTextBox.Text = e.ShellProvider.GetAbsoluteFileName(this.setupExportProfileDirectory,
                settings.FilesFolder, false);
        }

        /// <summary>
        /// Settings need to be saves.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Contains the control settings for event</param>
        private void chatModPageLocationSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if (settings == null)
            {
                return;
            }

            // Reset here as well, so saving does not depend on GetControlSettings having run
            // first.
            this.setupExportProfileDirectory = e.ShellProvider.UserDataFolder;
            // Stored relative to the user data folder where possible, so the setting still works
            // if that folder moves.
            settings.HistoryFolder = e.ShellProvider.GetRelativeFileName(this.setupExportProfileDirectory,
                this.setupChatFolderTextBox.Text, true);
            settings.FilesFolder = e.ShellProvider.GetRelativeFileName(this.setupExportProfileDirectory,
                this.setupFilesFolderTextBox.Text, true);
        }
    }
}
