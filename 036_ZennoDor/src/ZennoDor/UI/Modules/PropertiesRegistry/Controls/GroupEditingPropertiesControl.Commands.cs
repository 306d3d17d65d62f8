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
        private void OpenPropertiesForm(TareTable e, Guid f) {
            gridView.HideEditor();
            var g = AppBootstrap.ModuleRegistry.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.PropertiesRegistry, ElementType.Device, default(Guid), InheritType.Inherit);
            var h = g is { Length: >= 1 } ? g[0] as ViewSettings : null;
            ViewSettings v = h ?? new ViewSettings();
            var j = new PropertiesRegistryTaringForm((IZennoDor)shell, f) { ViewSettings = v, RightToLeft = RightToLeft, tareTable = e };
            TranslateExtendersUi.TranslateForm(j);
            j.ShowDialog(this);
            v.taringFormSize = j.WindowState != System.Windows.Forms.FormWindowState.Maximized ? j.Size : j.RestoreBounds.Size;
            v.TaringFormState = j.WindowState;
        }
        private bool LoadBinaryFromFile(DeviceProperty e) {
            var f = e.Type;
            if (f == PropType.Image) {
                fileDialog.Filter = ResourceStrings.DecryptString("", 60929);
            } else {
                fileDialog.Filter = ResourceStrings.DecryptString("", 59404);
            }
            if (fileDialog.ShowDialog(this) != DialogResult.OK) {
                return false;
            }
            try {
                var h = fileDialog.OpenFile();
                try {
                    if (h.Length > 10000000L) {
                        XtraMessageBox.Show(this, StrFileTooLarge, StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else {
                        var i = new byte[h.Length];
                        h.Read(i, 0, i.Length);
                        var j = new RegistryPropertyBinaryData {
                            name = Path.GetFileName(fileDialog.FileName),
                            content = i
                        };
                        e.Value = j;
                        return true;
                    }
                } finally {
                    h.Dispose();
                }
            } catch (Exception) {
            }
            return false;
        }
        private void ApplyChanges() {
            var e = new Dictionary<Guid, RegistryProperty[]>();
            var f = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var g in selectedPelrimex) {
                var treeDeviceProperty = deviceProperties.FirstOrDefault(i => Equals(i.ID, g));
                if (treeDeviceProperty.Value is PropertyTable) {
                    f[treeDeviceProperty.node.ID] = new RegistryProperty[] {
                        treeDeviceProperty.registryProperty
                    };
                } else {
                    e[treeDeviceProperty.node.ID] = new RegistryProperty[] {
                        treeDeviceProperty.registryProperty
                    };
                }
            }
            if (e.Any()) {
                shell.PropertiesRegistry.SetProps(elementType, e, true, default(DateTime));
                if (!string.IsNullOrWhiteSpace(directoryPath)) {
                    shell.PropertiesRegistry.MovePropsToDirectory(elementType, true, e, directoryPath);
                }
                PropsChanged = true;
            }
            if (f.Any()) {
                shell.PropertiesRegistry.SetPropsTable(elementType, f);
                if (!string.IsNullOrWhiteSpace(directoryPath)) {
                    shell.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, f, directoryPath);
                }
                PropsChanged = true;
            }
            selectedPelrimex.Clear();
        }
        #endregion

        private void OnMenuItemClick(object sender, ItemClickEventArgs e) {
            ClearSelectedValues(treeList);
        }
        private void OnTreeMouseDown(object sender, MouseEventArgs e) {
            var g = (TreeList)sender;
            if (e.Button != MouseButtons.Right || g.State != TreeListState.Regular) {
                return;
            }
            var h = g.CalcHitInfo(e.Location);
            if (h.Node is null) {
                return;
            }
            if (g.Selection.Contains(h.Node)) {
                contextMenu.ShowPopup(g.PointToScreen(e.Location));
                return;
            }
            if (h.HitInfoType is not HitInfoType.Row and not HitInfoType.RowIndent and not HitInfoType.StateImage
                    and not HitInfoType.Cell) {
                return;
            }
            if (!ModifierKeys.HasFlag(Keys.Control) && !ModifierKeys.HasFlag(Keys.Shift)) {
                g.Selection.Clear();
                g.FocusedNode = h.Node;
                treeList.FocusedNode.Selected = true;
            }
            contextMenu.ShowPopup(g.PointToScreen(e.Location));
        }
        private void OnTreeMouseUp(object sender, MouseEventArgs e) {
            if (ModifierKeys.HasFlag(Keys.Control)) {
                return;
            }
            var g = (TreeList)sender;
            TreeListHitInfo h = g.CalcHitInfo(e.Location);
            if (h.Node is null) {
                return;
            }
            if (!Equals(h.Column, valueColumn)) {
                return;
            }
            g.FocusedNode = h.Node;
            g.FocusedColumn = h.Column;
            g.ShowEditor();
        }
        private void OnKeyPress(object sender, KeyPressEventArgs e) {
            var g = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            var i = e.KeyChar;
            if (g is null) {
                return;
            }
            ApplyPropTypeToProperty(g);
            if (IsReadOnlyProperty(g)) {
                SetForegroundWindow(Handle);
                SendKeys.SendWait(i.ToString(CultureInfo.InvariantCulture));
            }
            e.Handled = true;
        }
        private void OnKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.V || !e.Control) {
                return;
            }
            var h = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (h is null) {
                return;
            }
            ApplyPropTypeToProperty(h);
            if (IsReadOnlyProperty(h)) {
                h.Value = Clipboard.GetText();
                h.CorrectByType();
                treeList.BeginUpdate();
                treeList.PostEditor();
                treeList.EndUpdate();
            }
            if (!selectedPelrimex.Contains(h.ID)) {
                selectedPelrimex.Add(h.ID);
            }
            e.Handled = true;
        }
        static bool IsReadOnlyProperty(TreeDeviceProperty e) {
            switch (e.Type) {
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
        private void OnEditItemClick(object sender, ItemClickEventArgs e) {
            var g = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (g is not { }) {
                return;
            }
            ApplyPropTypeToProperty(g);
        }
    }
}
