/*
 * Edits the areas folder path of a ModComSettings object. GetControlSettings loads it, storing the
 * shell and the user data folder, and shows the stored path as absolute; SetControlSettings saves
 * the box text back as a path relative to that folder. The browse button and text edits depend on
 * the shell and folder fields that GetControlSettings fills, so it must run before them.
 */
using ZennoDor.UI.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.IZennoDor;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComOptAreaPrmsSheet : ModuleControl
    {
        public DeviceDataHandlerModComOptAreaPrmsSheet()
        {
            InitializeComponent();
        }

        private void DeviceDataHandlerModComOptAreaPrmsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings; if (settings == null) return;
            settings.areasFolder = ((IZennoDor)e.ShellProvider).GetRelativeFileName(_executableDir, txtAreasFolder.Text, true);
        }

        private void DeviceDataHandlerModComOptAreaPrmsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModComSettings; if (settings == null) return;
            // _shell has to be set before the text box is filled below, because changing the text
            // raises EditValueChanged, which calls SetLabelPlaceHolderText through _shell.
            _shell = e.ShellProvider;
            _executableDir = ((IZennoDor)e.ShellProvider).UserDataFolder;
            txtAreasFolder.Text = ((IZennoDor)e.ShellProvider).GetAbsoluteFileName(_executableDir, settings.areasFolder, false);
            lblWorkingFolderPlaceholder.Text = $"{str_RelativeTo}: {_executableDir}";
        }

        #region strings
        [Translatable]
        public string str_RelativeTo = "Relative to";
        #endregion

        IZennoDor _shell;
        string _executableDir;

        private void FolderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Environment variables in the typed path are expanded before seeding the dialog, and
            // a blank box falls back to the user data folder.
            var BaseDir = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
            folderBrowserDialog.SelectedPath = BaseDir;
            if (string.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath))
            {
                folderBrowserDialog.SelectedPath = _executableDir;
            }
            try
            {
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The box is rewritten only when the chosen folder differs ignoring case, so
                    // picking the same folder raises no EditValueChanged.
                    if (string.Compare(BaseDir, folderBrowserDialog.SelectedPath, true) != 0)
                    {
                        ((ButtonEdit)sender).Text = folderBrowserDialog.SelectedPath;
                    }
                }
            }
            catch { }
        }

        private void txtAreasFolder_EditValueChanged(object sender, EventArgs e)
        {
            SetLabelPlaceHolderText();
        }

        private void SetLabelPlaceHolderText()
        {
            var s_relative = _shell.GetRelativeFileName(_executableDir, txtAreasFolder.Text, true);
            // The hint label is shown only while the path resolves relative to the user data
            // folder, meaning the relative form starts with ".\".
            lblWorkingFolderPlaceholder.Visible = s_relative != null && s_relative.StartsWith(".\\");
        }
    }
}
