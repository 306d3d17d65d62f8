/*
 * Edits a module's settings object from a settings sheet that the host drives. One handler copies
 * the display priority and the list of device settings files from the object into the radio
 * buttons and the grid. The other handler writes them back. Paths are resolved through the host
 * against its common data folder on load and made relative to it on save. The add and remove
 * buttons change only the in-memory list the grid is bound to, so nothing reaches the settings
 * object until the write-back handler runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Classes;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;


namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerModComABaseSheet : ModuleControl
    {
        public DeviceDataHandlerModComABaseSheet()
            : base()
        {
            InitializeComponent();
        }

        #region Переменные

        /// <summary>
        /// Working list of picked files. It becomes the grid's data source on load, and the buttons
        /// edit it in place, so the grid needs RefreshData after each change.
        /// </summary>
        private List<AddrSettings> settings = new List<AddrSettings>();
        // the source the designer binds the polling check and the channel count to (its InitializeComponent uses it, makes it not)
        private BindingSource aGSettingsBindingSource = new BindingSource();

        #endregion
        #region Обработчики
        #region Каллбаки

        /// <summary>
        /// Wired to GetControlSettings. It fills the controls from a ModComSettings object and does
        /// nothing for any other object type.
        /// </summary>
        private void DeviceControlSettingsEvent(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModComSettings s = e.SettingsObject as ModComSettings;
            if (s == null)
                return;

            string path;

            // A priority outside the four listed cases leaves every radio button as it was.
            switch (s.ADisplayPriority)
            {
                case AddressDisplayPriority.ByName:
                    radioButtonByName.Checked = true;
                    break;
                case AddressDisplayPriority.ByModel:
                    radioButtonByModel.Checked = true;
                    break;
                case AddressDisplayPriority.ByAddress:
                    radioButtonByAddress.Checked = true;
                    break;
                case AddressDisplayPriority.ByProtocol:
                    radioButtonByProtocol.Checked = true;
                    break;
            }

            IZennoDor host = (GarraTix.UI.IZennoDor)e.ShellProvider;

            for (int i = 0; i < s.addrSettings.Count; i++)
            {
                path = host.GetAbsoluteFileName(host.CommonDataFolder, s.addrSettings[i].Aga2Location, false);
                settings.Add(new AddrSettings(path));
            }
            addrSettingsBindingSource.DataSource = settings;
        }

        /// <summary>
        /// Wired to SetControlSettings. It writes the controls' state back into a ModComSettings
        /// object and ignores any other object type.
        /// </summary>
        private void DeviceControlGetSettingsEvent(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            ModComSettings s = e.SettingsObject as ModComSettings;
            if (s == null)
                return;

            string path;

            // Checks the buttons in the order name, model, address, protocol; if none is checked,
            // the object keeps its current priority.
            s.ADisplayPriority = radioButtonByName.Checked ?
                    AddressDisplayPriority.ByName :
                    radioButtonByModel.Checked ?
                    AddressDisplayPriority.ByModel :
                    radioButtonByAddress.Checked ?
                    AddressDisplayPriority.ByAddress :
                    radioButtonByProtocol.Checked ?
                    AddressDisplayPriority.ByProtocol : s.ADisplayPriority;


            IZennoDor host = (GarraTix.UI.IZennoDor)e.ShellProvider;

            // The object's list is cleared and rebuilt from the sheet's list, so files removed in
            // the grid are dropped from the saved settings too.
            s.addrSettings.Clear();
            for (int i = 0; i < settings.Count; i++)
            {
                path = host.GetRelativeFileName(host.CommonDataFolder, settings[i].Aga2Location, true);
                s.addrSettings.Add(new AddrSettings(path));
            }
        }

        #endregion

        private void btnOpenSettingsFile_Click(object sender, EventArgs e)
        {
            AddrSettings stt = gridView.GetFocusedRow() as AddrSettings;
            // With no focused row, the dialog opens in the Devices folder under the common data
            // folder with an empty file name. Otherwise it opens in that row's folder with its
            // file preselected.
            string initialDirectory = (stt == null)
                                    ? string.Empty
                                    : stt.Aga2Location;

            openFileDialogSettings.InitialDirectory = string.IsNullOrEmpty(initialDirectory)
                ? Path.Combine(GlobalSettings.commonDataFolder, @"Devices")
                : Path.GetDirectoryName(initialDirectory);
            openFileDialogSettings.FileName = Path.GetFileName(initialDirectory);
            if (openFileDialogSettings.ShowDialog() == DialogResult.OK)
            {
                if (AddFile(openFileDialogSettings.FileNames))
                    gridView.RefreshData();
            }
        }

        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
            AddrSettings stt = gridView.GetFocusedRow() as AddrSettings;
            if (stt == null)
                return;
            // Removes the exact object shown in the focused row, matched by reference. The grid is
            // refreshed only if that object was in the list.
            if (settings.Remove(stt))
                gridView.RefreshData();
        }
        #endregion
        #region Методы

        /// <summary>
        /// Adds each picked path that is not already listed, comparing lowercased paths but storing
        /// the original text, and returns true if at least one was added. Example: with
        /// C:\Dev\a.aga2 listed, picking c:\dev\A.aga2 and c:\dev\b.aga2 skips the first, adds the
        /// second, and returns true.
        /// </summary>
        private bool AddFile(string[] paths)
        {
            bool isAdded = false;

            if (paths == null)
                return isAdded;

            for (int i = 0; i < paths.Length; i++) // for each picked file
            {
                string path = paths[i].ToLower();
                int j = 0;
                for (; j < settings.Count; j++) // exams the item is already in list
                {
                    if (settings[j].Aga2Location.ToLower() == path)
                        break;
                }
                // j equals Count only when the inner loop ran to the end without finding a match.
                if (j == settings.Count) // if not
                {
                    settings.Add(new AddrSettings(paths[i]));
                    isAdded = true;
                }
            }

            return isAdded;
        }
        #endregion

    }
}
