/*
 * Handles the element selector panel's context actions. It opens an element's source file or data
 * folder in Explorer and copies the focused element's serial number, first parameter value or
 * coordinates to the clipboard. It also saves virtual trees to user settings and notifies selector
 * modules, reloads the panel when the virtual tree choice changes, and disposes drawing brushes.
 * Each copy handler follows the same steps: clear the clipboard, take the focused tree row, step
 * up to the parent row if it is a group, then require a serial number before copying anything.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Paint;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Menu;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using System.Diagnostics;
using Keys = System.Windows.Forms.Keys;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using IDeviceSelector = GarraTix.UI.IDeviceSelector;
using IGeoFenceSelector = GarraTix.UI.IGeoFenceSelector;
using IDriverSelector = GarraTix.UI.IDriverSelector;
using IImplementSelector = GarraTix.UI.IImplementSelector;
using System.Windows.Forms;
using System.IO;


namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// Module panel class of ElementSelector 
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Prefers the current source's own file when it exists on disk; otherwise falls back to
        /// the active element's folder under the shell data folder.
        /// </summary>
        private void OpenSourceFolder(object sender, ItemClickEventArgs e)
        {
            SourceInfo sourceInfo = CurrentSource;
            if (!(sourceInfo == null))
            {
                bool hasFileName = !string.IsNullOrEmpty(CurrentSource.fullFileName);
                bool fileExists = hasFileName && File.Exists(CurrentSource.fullFileName);
                if (hasFileName && fileExists)
                {
                    // The "/select," switch makes Explorer open the containing folder with the
                    // file highlighted, and the early return skips the data-folder fallback.
                    Process.Start("explorer.exe", "/select, \"" + CurrentSource.fullFileName);
                    return;
                }
            }
            // Reached when there is no current source, it has no file name, or the file is gone;
            // without a serial number there is no folder to open, so nothing happens.
            int? serialNumber = Shell.GetSerialNumber(GetActiveElementId());
            if (!serialNumber.HasValue)
            {
                return;
            }
            string dataFolder = Shell.GetDataFolder();
            if (dataFolder != null && !string.IsNullOrEmpty(dataFolder))
            {
                // Serial numbers are zero-padded to seven digits, so 42 becomes the subfolder
                // "0000042"; if that subfolder does not exist, Explorer opens the data folder root
                // instead.
                string text = Path.Combine(dataFolder, serialNumber.Value.ToString("D7"));
                Process.Start("explorer.exe", Directory.Exists(text) ? text : dataFolder);
            }
        }

        private void HandleFindShortcut(object sender, KeyEventArgs e)
        {
            // Ctrl+F runs the find bar item exactly as if it had been clicked.
            if (e.Control && e.KeyCode == Keys.F)
            {
                findItem.PerformClick();
            }
        }

        private void CopySerialNumber(object sender, ItemClickEventArgs e)
        {
            // Clearing first means any early return below leaves the clipboard empty rather than
            // holding older content.
            Clipboard.Clear();
            ElementTreeListNode node = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;
            // Group rows carry no serial number of their own, so the row of the focused node's
            // direct parent is used instead; only one level is climbed.
            if (node != null && node.Type == GroupNodeType.Group)
            {
                node = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }
            if (node == null)
            {
                return;
            }
            int? serialNo = node.SerialNo;
            if (serialNo.HasValue)
            {
                Clipboard.SetText(serialNo.Value.ToString());
            }
        }

        private void CopyFirstParamValue(object sender, ItemClickEventArgs e)
        {
            Clipboard.Clear();
            ElementTreeListNode node = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;
            if (node != null && node.Type == GroupNodeType.Group)
            {
                node = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }
            if (node == null)
            {
                return;
            }
            int? serialNo = node.SerialNo;
            // Elements without a serial number are skipped, matching the other copy actions.
            if (!serialNo.HasValue)
            {
                return;
            }
            OnlineInfo onlineInfo = node.onlineInfo;
            // Takes the value of the first entry in finalParams; the always-true predicate means
            // an empty finalParams makes First throw InvalidOperationException rather than return
            // null.
            object value = (onlineInfo != null) ? onlineInfo.finalParams.First((KeyValuePair<string, object> o) => true).Value : null;
            string text = value?.ToString();
            // Null, empty or whitespace-only values leave the clipboard cleared.
            if (!string.IsNullOrWhiteSpace(text))
            {
                Clipboard.SetText(text);
            }
        }

        private void CopyCoordinates(object sender, ItemClickEventArgs e)
        {
            Clipboard.Clear();
            ElementTreeListNode node = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;
            if (node != null && node.Type == GroupNodeType.Group)
            {
                node = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }
            if (node == null)
            {
                return;
            }
            int? serialNo = node.SerialNo;
            // Coordinates exist only on online data, so elements with no onlineInfo copy nothing.
            if (!serialNo.HasValue || node.onlineInfo == null)
            {
                return;
            }
            Coordinates coordinates = node.onlineInfo.finalFields.Coords;
            // The invariant culture keeps a dot as the decimal separator on any system locale,
            // giving text such as "55.75, 37.61" with latitude first.
            Clipboard.SetText(string.Format(NumberFormatInfo.InvariantInfo, "{0}, {1}", coordinates.latitude, coordinates.longitude));
        }

        /// <summary>
        /// Refresh list in combobox TreeList
        /// </summary>
        public void RefreshListVirtualTreeComboBox()
        {
            // Rebinds the lookup editor to the current virtualTrees collection so its list shows
            // later changes.
            lookupEditor.DataSource = virtualTrees;
        }
        /// <summary>
        /// Save virtual trees 
        /// </summary>
        private void PersistVirtualTreesAndNotify()
           
        {
            Shell.Logger.LogInfo("Saving virtual trees");

            // Only the first user settings entry is updated, and only when it is a ModComSettings;
            // otherwise nothing is saved but modules are still notified.
            IAutoGRAPHSettings[] mySettings = Shell.GetMySettings(SettingsType.User, ElementType.Element);

            if (mySettings != null && mySettings.Length >= 1)
            {
                var modComSettings = mySettings[0] as ModComSettings;
                if (modComSettings != null)
                {
                    modComSettings.VirtualTrees = virtualTrees;
                    Shell.SetMySettings(mySettings, SettingsType.User, ElementType.Element);
                }
            }

            List<InstalledModule> modules =
                AppBootstrap.AppSettings.installedModules
                    .Cast<InstalledModule>()
                    .ToList();

            Type type = null;
            // The panel's element type picks the selector interface to notify; any other element
            // type leaves type null, so no module matches below.
            switch (elementType)
            {
                case ElementType.Device:
                    {
                        type = typeof(IDeviceSelector);
                        break;
                    }
                case ElementType.Geofence:
                    {
                        type = typeof(IGeoFenceSelector);
                        break;
                    }
                case ElementType.Driver:
                    {
                        type = typeof(IDriverSelector);
                        break;
                    }
                case ElementType.Implement:
                    {
                        type = typeof(IImplementSelector);
                        break;
                    }
            }

            // Every installed module implementing that interface is told about the change; a
            // failure in one module is logged and does not stop the rest.
            foreach (var module in modules.Where(x => x.Module.GetType().GetInterfaces().Contains(type)))
            {
                try
                {
                    module.Module.FireChanges(
                        module.ShellProvider,
                        SettingsType.All | SettingsType.User,
                        elementType,
                        null,
                        Guid.Empty);
                }
                catch (Exception ex)
                {
                     Shell.Logger.LogFatal("Exception when processing FireChanges", ex, module);
                }
            }
        }

        /// <summary>
        /// Method handler of the type: EditValue_Changed 
        /// </summary>
        private void OnVirtualTreeGuidChanged(object sender, EventArgs e)
        {
            // Any edit value that is not a Guid, such as no selection, maps to Guid.Empty.
            activeGroupId = comboBarItem.EditValue is Guid guid ? guid : Guid.Empty;
            // Reloads the panel's data so the tree reflects the newly chosen virtual tree.
            FireChanges(
                SettingsType.All,
                elementType,
                Shell,
                Images,
                false,
                true,
                Shell.Guid,
                false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call, while the
            // brushes are released on both paths; the null checks cover brushes that were never
            // created.
            if (disposing && componentContainer != null)
            {
                componentContainer.Dispose();
            }
            headerBrush?.Dispose();
            errorBrush?.Dispose();
            hoverBrush?.Dispose();
            gridBrush?.Dispose();
            busyBrush?.Dispose();
            borderBrush?.Dispose();
            // The base class is disposed last, after this panel's own resources.
            base.Dispose(disposing);
        }
    }
}
