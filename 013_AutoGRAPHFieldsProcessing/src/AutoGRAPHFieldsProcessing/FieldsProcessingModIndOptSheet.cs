/*
 * Options panel that edits a ModIndSettings object: whether to save images and which folder
 * receives them. The host raises GetControlSettings to fill the panel, turning the stored path
 * into an absolute one against the user data folder. It raises SetControlSettings to write the
 * path back relative to that folder. The checkbox enables or disables the folder editor, whose
 * button opens a folder picker.
 */
namespace AutoGRAPHFieldsProcessing
{
    using GarraTix;
    using DevExpress.XtraEditors;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FieldsProcessingModIndOptSheet : ModuleControl
    {
        private IZennoDor shell;
        private string userDataFolder;

        public FieldsProcessingModIndOptSheet()
        {
            this.InitializeComponent();
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            this.shell = e.ShellProvider;
            if (!(e.SettingsObject is ModIndSettings))
            {
                return;
            }
            // Cached so the folder picker can start here when the editor is empty.
            this.userDataFolder = this.shell.UserDataFolder;
            this.buttonEditImagesFolder.Text = this.shell.GetAbsoluteFileName(this.userDataFolder, ((ModIndSettings) e.SettingsObject).ImagesFolderPath, false);
            DevExpress.XtraEditors.ButtonEdit buttonEdit2 = this.buttonEditImagesFolder;
            // Chained assignment: the stored flag sets both the checkbox and the editor's Enabled
            // state.
            buttonEdit2.Enabled = this.checkEditSaveImages.Checked = ((ModIndSettings) e.SettingsObject).SaveImages;
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModIndSettings))
            {
                return;
            }
            this.userDataFolder = e.ShellProvider.UserDataFolder;
            ModIndSettings settingsObject = (ModIndSettings) e.SettingsObject;
            // Stored relative to the user data folder; the load handler reverses this.
            settingsObject.ImagesFolderPath = e.ShellProvider.GetRelativeFileName(this.userDataFolder, this.buttonEditImagesFolder.Text, true);
            settingsObject.SaveImages = this.checkEditSaveImages.Checked;
        }

        private void ButtonEditImagesFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Environment variables such as %APPDATA% are expanded so the dialog opens at a real
            // path.
            string text = Environment.ExpandEnvironmentVariables(((ButtonEdit) sender).Text);
            this.folderBrowserDialog.SelectedPath = text;
            if (string.IsNullOrWhiteSpace(this.folderBrowserDialog.SelectedPath))
            {
                this.folderBrowserDialog.SelectedPath = this.userDataFolder;
            }
            try
            {
                // The text changes only on OK and when the chosen path differs from the expanded
                // text, ignoring case. Any exception from the dialog is swallowed and leaves the
                // text unchanged.
                if ((this.folderBrowserDialog.ShowDialog(this) == DialogResult.OK) && (string.Compare(text, this.folderBrowserDialog.SelectedPath, true) != 0))
                {
                    ((ButtonEdit) sender).Text = this.folderBrowserDialog.SelectedPath;
                }
            }
            catch
            {
            }
        }

        private void CheckEditSaveImages_CheckedChanged(object sender, EventArgs e)
        {
            this.buttonEditImagesFolder.Enabled = ((CheckEdit) sender).Checked;
        }
    }
}
