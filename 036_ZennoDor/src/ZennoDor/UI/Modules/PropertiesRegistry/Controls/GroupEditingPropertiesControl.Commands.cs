/*
 * Runs the commands and input events of a group property editor built on a DevExpress tree list: a
 * taring dialog, loading a file into a binary property, and writing edited values to the shell's
 * property registry. Mouse and key handlers focus nodes, open the value editor or context menu,
 * and add the IDs of edited properties to selectedPelrimex. ApplyChanges later reads that set,
 * splits the entries into table and non-table properties, writes each group to the registry, and
 * then empties the set.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls {
    public partial class GroupEditingPropertiesControl : XtraUserControl {
        #region Методы
        /// <summary>
        /// Any active grid editor is hidden before the modal dialog opens. After the dialog closes,
        /// its size and window state are written back into the settings object it was given.
        /// </summary>
        private void OpenPropertiesForm(TareTable table, Guid deviceGuid) {
            gridView.HideEditor();
            var settings = AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.PropertiesRegistry, ElementType.Device, default(Guid), InheritType.Inherit);
            // Saved settings are used only when the array has at least one element and the first
            // one is a ViewSettings; otherwise a new default ViewSettings is used.
            var savedSettings = settings is { Length: >= 1 } ? settings[0] as ViewSettings : null;
            ViewSettings v = savedSettings ?? new ViewSettings();
            var form = new PropertiesRegistryTaringForm(shell, deviceGuid) { ViewSettings = v, RightToLeft = RightToLeft, tareTable = table };
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
            // A maximized form reports its maximized size, so RestoreBounds is used to keep the
            // normal-window size instead.
            v.taringFormSize = form.WindowState != System.Windows.Forms.FormWindowState.Maximized ? form.Size : form.RestoreBounds.Size;
            v.TaringFormState = form.WindowState;
        }
        /// <summary>
        /// Returns true only when a file is chosen, opens without error and is at most 10,000,000
        /// bytes. The property's Value is then replaced by the file name and bytes. Cancelling, a
        /// file that is too large (a warning is shown) or any exception returns false and leaves
        /// the property unchanged.
        /// </summary>
        private bool LoadBinaryFromFile(DeviceProperty property) {
            var type = property.Type;
            // Image properties get a different file dialog filter from every other type.
            if (type == PropType.Image) {
                fileDialog.Filter = ResourceStrings.DecryptString("", 60929);
            } else {
                fileDialog.Filter = ResourceStrings.DecryptString("", 59404);
            }
            if (fileDialog.ShowDialog(this) != DialogResult.OK) {
                return false;
            }
            try {
                var stream = fileDialog.OpenFile();
                try {
                    if (stream.Length > 10000000L) {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else {
                        var bytes = new byte[stream.Length];
                        stream.Read(bytes, 0, bytes.Length);
                        var data = new RegistryPropertyBinaryData {
                            name = Path.GetFileName(fileDialog.FileName),
                            content = bytes
                        };
                        property.Value = data;
                        return true;
                    }
                } finally {
                    stream.Dispose();
                }
            } catch (Exception) {
            }
            return false;
        }
        /// <summary>
        /// Groups properties by their tree node ID. Because each dictionary entry is replaced
        /// rather than appended, two selected properties with the same node ID keep only the later
        /// one.
        /// </summary>
        private void ApplyChanges() {
            var registryKeys = new Dictionary<Guid, RegistryProperty[]>();
            var registryTables = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var key in selectedPelrimex) {
                var treeDeviceProperty = deviceProperties.FirstOrDefault(i => Equals(i.ID, key));
                if (treeDeviceProperty.Value is PropertyTable) {
                    registryTables[treeDeviceProperty.node.ID] = new RegistryProperty[] {
                        treeDeviceProperty.registryProperty
                    };
                } else {
                    registryKeys[treeDeviceProperty.node.ID] = new RegistryProperty[] {
                        treeDeviceProperty.registryProperty
                    };
                }
            }
            // Values are set before they are moved. The directory move happens only when
            // directoryPath is not blank, and PropsChanged is raised when either group was
            // written.
            if (registryKeys.Any()) {
                shell.PropertiesRegistry.SetProps(elementType, registryKeys, true, default(DateTime));
                if (!string.IsNullOrWhiteSpace(directoryPath)) {
                    shell.PropertiesRegistry.MovePropsToDirectory(elementType, true, registryKeys, directoryPath);
                }
                PropsChanged = true;
            }
            if (registryTables.Any()) {
                shell.PropertiesRegistry.SetPropsTable(elementType, registryTables);
                if (!string.IsNullOrWhiteSpace(directoryPath)) {
                    shell.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, registryTables, directoryPath);
                }
                PropsChanged = true;
            }
            // Emptied so that the next apply starts with no pending edits.
            selectedPelrimex.Clear();
        }
        #endregion

        private void OnMenuItemClick(object sender, ItemClickEventArgs e) {
            ClearSelectedValues(treeList);
        }
        /// <summary>
        /// Right clicks are handled only while the tree is in its Regular state. A click on a node
        /// that is already selected opens the menu without changing the selection, which keeps a
        /// multi-selection intact.
        /// </summary>
        private void OnTreeMouseDown(object sender, MouseEventArgs e) {
            var list = (TreeList)sender;
            if (e.Button != MouseButtons.Right || list.State != TreeListState.Regular) {
                return;
            }
            var hitInfo = list.CalcHitInfo(e.Location);
            if (hitInfo.Node is null) {
                return;
            }
            if (list.Selection.Contains(hitInfo.Node)) {
                contextMenu.ShowPopup(list.PointToScreen(e.Location));
                return;
            }
            // Clicks outside the row, indent, state image or cell areas open no menu.
            if (hitInfo.HitInfoType is not HitInfoType.Row and not HitInfoType.RowIndent and not HitInfoType.StateImage
                    and not HitInfoType.Cell) {
                return;
            }
            // Without Ctrl or Shift, the selection shrinks to the clicked node before the menu
            // opens.
            if (!ModifierKeys.HasFlag(Keys.Control) && !ModifierKeys.HasFlag(Keys.Shift)) {
                list.Selection.Clear();
                list.FocusedNode = hitInfo.Node;
                treeList.FocusedNode.Selected = true;
            }
            contextMenu.ShowPopup(list.PointToScreen(e.Location));
        }
        /// <summary>
        /// Clicking a node in the value column opens its editor at once. Ctrl-clicks are skipped so
        /// that they only change the selection.
        /// </summary>
        private void OnTreeMouseUp(object sender, MouseEventArgs e) {
            if (ModifierKeys.HasFlag(Keys.Control)) {
                return;
            }
            var list = (TreeList)sender;
            TreeListHitInfo hitInfo = list.CalcHitInfo(e.Location);
            if (hitInfo.Node is null) {
                return;
            }
            if (!Equals(hitInfo.Column, valueColumn)) {
                return;
            }
            list.FocusedNode = hitInfo.Node;
            list.FocusedColumn = hitInfo.Column;
            list.ShowEditor();
        }
        /// <summary>
        /// For text-typed properties, this brings its own window to the foreground and re-sends the
        /// typed character through SendKeys so that it reaches the editor. The original key press
        /// is marked handled whenever a property is focused.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e) {
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            var keyChar = e.KeyChar;
            if (node is null) {
                return;
            }
            ApplyPropTypeToProperty(node);
            if (IsTextValueType(node)) {
                SetForegroundWindow(Handle);
                SendKeys.SendWait(keyChar.ToString(CultureInfo.InvariantCulture));
            }
            e.Handled = true;
        }
        /// <summary>
        /// On Ctrl+V, clipboard text is stored in text-typed values and corrected by type, then
        /// posted between BeginUpdate and EndUpdate. The ID is recorded for ApplyChanges even for
        /// non-text types, and the Contains check keeps it from being added twice.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.V || !e.Control) {
                return;
            }
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (node is null) {
                return;
            }
            ApplyPropTypeToProperty(node);
            if (IsTextValueType(node)) {
                node.Value = Clipboard.GetText();
                node.CorrectByType();
                treeList.BeginUpdate();
                treeList.PostEditor();
                treeList.EndUpdate();
            }
            if (!selectedPelrimex.Contains(node.ID)) {
                selectedPelrimex.Add(node.ID);
            }
            e.Handled = true;
        }
        /// <summary>
        /// Lists the types whose values can be typed or pasted as text; any other type returns
        /// false.
        /// </summary>
        static bool IsTextValueType(TreeDeviceProperty property) {
            switch (property.Type) {
            case PropType.String:
            case PropType.Integer:
            case PropType.Double:
            case PropType.DateTime:
            case PropType.Time:
            case PropType.Phone:
            case PropType.Email:
            case PropType.Url: {
                return true;
            }
            default: {
                return false;
            }
            }
        }
        private void OnCopyClick(object sender, ItemClickEventArgs e) {
            treeList.CopyToClipboard();
        }
        /// <summary>
        /// Only applies the property type to the focused record, and does nothing when no property
        /// is focused.
        /// </summary>
        private void OnEditItemClick(object sender, ItemClickEventArgs e) {
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (node is not { }) {
                return;
            }
            ApplyPropTypeToProperty(node);
        }
    }
}
