/*
 * Event handlers for the group property editing tree. Mouse and key handlers focus a node and open
 * its editor. They stamp the control-wide propType onto the focused record and add edited IDs to
 * changedPelrimex. CommitChanges later sorts those IDs into plain values and tables and writes
 * them to the registry for elementType. A separate hover path keeps currentNode and
 * highlightBackColor in step with the cursor and the skin.
 */
using System;
using GarraTix;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.IO;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using ZennoDor.UI.Controls;
using RegistryKeys = System.Collections.Generic.Dictionary<
        System.Guid, GarraTix.RegistryProperty[]>;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Элемент управления групового редактирования свойств.
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Методы
        /// <summary>
        /// Shows the file dialog, with a filter chosen by the property type, and reads the whole
        /// file into a RegistryPropertyBinaryData that also carries the file name. Returns true
        /// only when deviceProperty.Value was replaced. Cancel, a file over the limit or any
        /// exception returns false and leaves Value unchanged.
        /// </summary>
        private bool LoadBinaryValue(DeviceProperty deviceProperty)
        {
            byte[] data = null;
            bool edited = false;
            if (deviceProperty.Type == (PropType)9)
                openFileDialog.Filter = ResourceStrings.Decrypt("", 62660);
            else
                openFileDialog.Filter = ResourceStrings.Decrypt("", 60160);
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                return false;
            try
            {
                using (var fs = openFileDialog.OpenFile())
                {
                    // The limit is 10,000,000 bytes. A 12,000,000-byte file shows a warning and
                    // returns before any buffer is allocated.
                    if (fs.Length > 10000000) // 10 Mb
                    {
                        XtraMessageBox.Show(this, StrFileTooLarge, 
                            StrWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    var content = new RegistryPropertyBinaryData();
                    // The buffer is sized to the stream length, so the file is read into one
                    // array.
                    data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    content.content = data;
                    content.name = Path.GetFileName(openFileDialog.FileName);
                    deviceProperty.Value = content;
                    edited = true;
                }
            } catch (Exception)
            {
                // Какие-то ошибки при попытке загрузить файл свойства
            }
            return edited;
        }
        /// <summary>
        /// Writes every ID in changedPelrimex to the registry in two batches, keyed by tree node
        /// ID, with one property per node. PropsChanged becomes true only when at least one batch
        /// is sent.
        /// </summary>
        private void CommitChanges()
        {
            var registryKeys = new RegistryKeys();   
            var registryTables = new RegistryKeys();
            
            // Table values and plain values go to different registry calls, so they are split
            // here.
            foreach (var key in changedPelrimex)
            {
                var dataRecord = treeProperties.FirstOrDefault(deviceProp => deviceProp.ID == key);
                if (dataRecord.Value is PropertyTable)
                {
                    // The key is the node ID, so a later changed property on the same node
                    // replaces the earlier one in the batch.
                    registryTables[dataRecord.TreeNode.ID] = new[] { dataRecord.RegistryProperty };
                }
                else
                {
                    registryKeys[dataRecord.TreeNode.ID] = new[] { dataRecord.RegistryProperty };
                }
            }
            if (registryKeys.Any())
            {
                zennoDor.PropertiesRegistry.SetProps(elementType, registryKeys, true, default(DateTime));
                // Moving into directoryName happens only after the values are set, and is skipped
                // when the name is null or blank.
                if (!string.IsNullOrWhiteSpace(directoryName))
                {
                    zennoDor.PropertiesRegistry.MovePropsToDirectory(elementType, true,
                        registryKeys, directoryName);
                }
                PropsChanged = true;
            }
            if (registryTables.Any())
            {
                zennoDor.PropertiesRegistry.SetPropsTable(elementType, registryTables);
                if (!string.IsNullOrWhiteSpace(directoryName))
                {
                    zennoDor.PropertiesRegistry.MovePropsTableToDirectory(elementType, true,
                        registryTables, directoryName);
                }
                PropsChanged = true;
            }
            // Clearing the set makes the next commit start empty, so properties already sent are
            // not sent again.
            changedPelrimex.Clear();
        }
        
        private void OnFocusedNodeItemClick(object sender, ItemClickEventArgs e) =>
            ResetSelectedProperties(treeList);

        /// <summary>
        /// Обработка событий интерфейса для нажатия клавиши мыши.
        /// </summary>
        /// <remarks>Метод вызывается для порождения меню по правой кнопке мыши.</remarks>
        private void OnTreeMouseDown(object sender, MouseEventArgs e)
        {
            // Handles only right clicks, and only while the tree is not dragging or editing.
            var list = (TreeList)sender;
            if (e.Button != MouseButtons.Right || list.State != TreeListState.Regular)
                return;
            TreeListHitInfo hitInfo = list.CalcHitInfo(e.Location);
            if (hitInfo.Node == null)
                return;
            // A click on an already selected node keeps the whole selection, so a menu action
            // applies to every selected row.
            if (list.Selection.Contains(hitInfo.Node))
            {
                contextMenu.ShowPopup(list.PointToScreen(e.Location));
                return;
            }

            if (hitInfo.HitInfoType != (HitInfoType)12 && hitInfo.HitInfoType != (HitInfoType)13
                && hitInfo.HitInfoType != (HitInfoType)15 && hitInfo.HitInfoType != (HitInfoType)1)
                return;

            // Without Ctrl or Shift the selection shrinks to the clicked node. With either
            // modifier the existing selection is kept as is.
            if ((ModifierKeys & Keys.Control) != Keys.Control)
            {
                if ((ModifierKeys & Keys.Shift) != Keys.Shift)
                {
                    list.Selection.Clear();
                    list.FocusedNode = hitInfo.Node;
                    treeList.FocusedNode.Selected = true;
                }
            }

            contextMenu.ShowPopup(list.PointToScreen(e.Location));
        }

        private void OnValueCellClick(object sender, MouseEventArgs e)
        {
            // Ctrl-clicks are left to the tree so that multi-selection is not interrupted by an
            // editor.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
                return;

            var list = (TreeList) sender;
            TreeListHitInfo hitInfo = list.CalcHitInfo(e.Location);
            var node = hitInfo.Node;
            
            if (node == null)
                return;
            
            // Only a click in valueColumn2 focuses that cell and opens its editor at once.
            if (hitInfo.Column != valueColumn2)
                return;
            
            list.FocusedNode = hitInfo.Node;
            list.FocusedColumn = hitInfo.Column;
            list.ShowEditor();
        }
        /// <summary>
        /// Applies propType first, which reopens the editor. Then, for text types, the typed
        /// character is sent again to this window so it reaches that editor. The original key is
        /// always marked handled, so for other types it is dropped.
        /// </summary>
        private void OnTreeKeyPress(object sender, KeyPressEventArgs e)
        {
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (node == null)
                return;

            ApplyPropertyType(node);
            if (IsTextValueType(node))
            {
                SetForegroundWindow(this.Handle);
                var c = (char) e.KeyChar;
                SendKeys.SendWait(c.ToString(CultureInfo.InvariantCulture));
            }
            e.Handled = true;
        }
        private void OnTreeKeyDown2(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            // Only Ctrl+V is handled here. All other keys pass through untouched.
            if (key != Keys.V || !e.Control)
                return;
            
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (node == null)
                return;
   
            ApplyPropertyType(node);
            if (IsTextValueType(node))
            {
                // The clipboard text replaces the value, and CorrectByType then adjusts it to the
                // type.
                node.Value = Clipboard.GetText();
                node.CorrectByType();
                treeList.BeginUpdate();
                treeList.PostEditor();
                treeList.EndUpdate();
            }
            
            // The ID is recorded even when the type is not text, because ApplyPropertyType has
            // already changed the record's type. The Contains check keeps each ID in the list only
            // once.
            if(!changedPelrimex.Contains(node.ID))
                changedPelrimex.Add(node.ID);

            e.Handled = true;
        }
        /// <summary>
        /// Lists the eight types whose value is entered as typed or pasted text. Every other type
        /// returns false.
        /// </summary>
        private static bool IsTextValueType(TreeDeviceProperty p)
        {
            switch (p.Type)
            {
                case (PropType)0:
                case (PropType)1:
                case (PropType)2:
                case (PropType)5:
                case (PropType)16:
                case (PropType)4:
                case (PropType)15:
                case (PropType)17:
                    return true;
                default:
                    return false;
            }

        }

        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            treeList.CopyToClipboard();
        }
        private void OnResetTypeClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode node = treeList.FocusedNode;
            // Does nothing when the focused node has no TreeDeviceProperty record.
            if (!(treeList.GetDataRecordByNode(node) is TreeDeviceProperty treeProperty))
                return;
            ApplyPropertyType(treeProperty);
        }

        /// <summary>
        /// Overwrites the record type with the control-wide propType, so every edited property ends
        /// up with that same type. The editor is hidden before the refresh and shown after it, so
        /// it is rebuilt for the new type. Only FocusedNode is refreshed, so callers pass the
        /// focused record.
        /// </summary>
        private void ApplyPropertyType(TreeDeviceProperty p)
        {
            p.Type = propType;
            p.CorrectByType();
            treeList.BeginUpdate();
            treeList.HideEditor();
            treeList.RefreshNode(treeList.FocusedNode);
            treeList.ShowEditor();
            treeList.EndUpdate();
        }
        private void OnFocusedNodeChanged(object sender, EventArgs e)
        {
            // Only nodes whose security level, cast to int, is 2 or more trigger this.
            if ((int)GetNodeSecurityLevel(treeList.FocusedNode) >= 2)
                MarkFocusedPropertyChanged();
        }
        private void MarkFocusedPropertyChanged()
        {
            var node = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
            if (!(node is TreeDeviceProperty treeProperty))
                return;
            ApplyPropertyType(treeProperty);
            // The cell is refreshed and the ID recorded only when EditPropertyTable returns true.
            // It is called with (PropType)(-1).
            if(!EditPropertyTable(treeProperty, (PropType)(-1)))
                return;
            
            treeList.BeginUpdate();
            treeList.RefreshCell(treeList.FocusedNode, valueColumn2);
            treeList.EndUpdate();
            if (!changedPelrimex.Contains(treeProperty.ID))
                changedPelrimex.Add(treeProperty.ID);
        }
        
        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            UpdateHighlightColor((UserLookAndFeel)sender);
        }

        private void UpdateHighlightColor(ISkinProvider provider)
        {
            // The skin highlight color is reused with alpha 40 of 255, which is about 16% opacity,
            // so the text stays readable.
            Color skinColor = CommonSkins.GetSkin(provider).Colors[CommonColors.Highlight];
            highlightBackColor = Color.FromArgb(40, skinColor);
        }
        private void OnTreeMouseMoveHighlight(object sender, MouseEventArgs e)
        {
            // Passes the node under the cursor, or null over empty space, which clears the
            // highlight.
            HighlightNode(treeList.CalcHitInfo(e.Location).Node);
        }

        private void OnTreeMouseLeave(object sender, EventArgs e)
        {
            HighlightNode(null);
        }

        private void OnGetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Only cells of currentNode get the hover color. All others keep their normal
            // appearance.
            if (e.Node == currentNode)
                e.Appearance.BackColor = highlightBackColor;
        }
        private void OnTreeListRefresh(object sender, EventArgs e)
        {
            var origin = (TreeList) sender;
            // Each refresh applies the filter again to the tree that raised the event.
            ApplyFilter(origin);
        }
        #endregion
    }
}
