/*
 * Handles cell editing for the property tree list and the property grid view. Per-cell editor
 * hooks pick an editor from the control's RegistryValuePersistentRepository or the shared
 * spinEditor/baseEditor. Focus and enable hooks block rows whose element lacks at least
 * SecurityLevel.add. Editor-button handlers clear, toggle, load from file or open a table editor,
 * then record the property ID in selectedPelrimex. The handlers share the fields treeList,
 * gridView, tableProperties, propType and selectedPelrimex, and ViewSettings carries the table
 * dialog size from one opening to the next.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Интерфейс редактирования свойств, с поддержкой редактирования нескольких элементов одновременно
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Обработчики событий

        #region Обработчики событий компонента дерева
        /// <summary>
        /// Picks the editor for each tree cell. The group column gets spinEditor for GroupPointer
        /// nodes and baseEditor otherwise. The value column gets an editor from the tree's external
        /// repository, and any other column keeps its default.
        /// </summary>
        private void TreeCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (!(sender is DevExpress.XtraTreeList.TreeList g))
            {
                return;
            }

            if (!(g.ExternalRepository is RegistryValuePersistentRepository repository))
            {
                return;
            }

            if (!(g.GetDataRecordByNode(e.Node) is TreeDeviceProperty item))
            {
                return;
            }

            if (e.Column == groupColumn)
            {//установка свойства отображения списка значений
                e.RepositoryItem = item.node != null && item.node.Type == GroupNodeType.GroupPointer ? spinEditor : baseEditor;
                return;
            }

            if (e.Column != valueColumn)
            {
                return;
            }

            // A property with no type yet is edited as the control-wide propType with a null
            // value, so an empty row still shows a usable editor.
            if (item.Type == PropType.unknown)
            {
                e.RepositoryItem = repository.GetRepositoryItem(propType, null);
                return;
            }

            e.RepositoryItem = repository.GetRepositoryItem(item.Type, item.Value);
        }

        /// <summary>
        /// <inheritdoc cref="TreeBeforeFocusNode"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeNodeEnabled(object sender, ZennoDor.UI.Controls.NodeEnabledEventArgs e)
        {
            if (!(sender is DevExpress.XtraTreeList.TreeList treeList) || !(treeList.GetDataRecordByNode(e.Node) is ZennoDor.Modules.ElementSelector.ElementTreeListNode node))
            {
                return;
            }
            // The comparison depends on SecurityLevel being ordered, so add and every higher level
            // enable the node. This is the same rule that TreeBeforeFocusNode applies to focusing.
            SecurityLevel securityLevel = CheckNodeEditable(node.GUID);

            e.Enabled = securityLevel >= SecurityLevel.add;
        }

        /// <summary>
        /// Разрешает перевести строку на редактирование только в том случае, если у конечного элемента будет право на добавление своих свойств
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeBeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
        {
            if (!(sender is DevExpress.XtraTreeList.TreeList treeList) || !(treeList.GetDataRecordByNode(e.Node) is ZennoDor.Modules.ElementSelector.ElementTreeListNode node))
            {
                return;
            }
            // Rows that fail the check cannot receive focus, so their editors never open.
            SecurityLevel securityLevel = CheckNodeEditable(node.GUID);

            e.CanFocus = securityLevel >= SecurityLevel.add;
        }

        /// <summary>
        /// Задает значения null всем выделеным свойствам в дереве
        /// </summary>
        /// <param name="treeList"></param>
        private void ClearSelectedValues(DevExpress.XtraTreeList.TreeList treeList)
        {
            // BeginUpdate/EndUpdate wrap the loop so every selected row is redrawn once at the
            // end, not after each change.
            treeList.BeginUpdate();
            foreach (TreeListNode node in treeList.Selection)
            {
                if (!(treeList.GetDataRecordByNode(node) is TreeDeviceProperty item))
                    continue;
                item.Type = PropType.unknown;
                item.Value = null;
                // The check keeps each ID in selectedPelrimex at most once when several cleared
                // rows, or repeated clears, touch the same property.
                if (!selectedPelrimex.Contains(item.ID))
                    selectedPelrimex.Add(item.ID);
                treeList.RefreshNode(node);
            }

            treeList.EndUpdate();
        }

        private void TreeButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Works on the focused node of the treeList field rather than on sender, and ignores
            // nodes whose record is not a TreeDeviceProperty.
            if (!(treeList.GetDataRecordByNode(treeList.FocusedNode) is TreeDeviceProperty item))
                return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Glyph:
                    // PostEditor commits any text still in the open editor, so EditPropertyTable
                    // sees the current value. A false result means nothing was edited or the
                    // dialog was cancelled, and then the ID is not recorded.
                    treeList.PostEditor();

                    if (!EditPropertyTable(item, propType))
                        return;

                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Delete:
                    item.Type = PropType.unknown;
                    item.Value = null;
                    treeList.BeginUpdate();
                    treeList.HideEditor();
                    treeList.RefreshNode(treeList.FocusedNode);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Ellipsis:
                    // Convert.ToBoolean returns false for a null value, so a cleared property
                    // toggles to true on the first press. The type is forced to Bool regardless of
                    // what it was.
                    bool checkValue = Convert.ToBoolean(item.Value);

                    checkValue = !checkValue;
                    treeList.CloseEditor();
                    item.Type = PropType.Bool;
                    item.Value = checkValue;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn);
                    treeList.EndUpdate();
                    break;
                case ButtonPredefines.Right:
                    // The button applies only to file and folder properties, and other types leave
                    // without marking the ID.
                    if (item.Type != PropType.file && item.Type != PropType.folder)
                        return;
                    // The pending value is posted before the editor is hidden, so
                    // LoadBinaryFromFile works on the committed item rather than on stale editor
                    // text.
                    treeList.PostEditor();
                    treeList.HideEditor();
                    if (!LoadBinaryFromFile(item))
                        // Если значение не было установлено из-за ошибки, то выходим
                        return;
                    treeList.RefreshNode(treeList.FocusedNode);
                    break;
                default:
                    return;
            }

            // Если шаблон еще не был установлен в реестр
            if (!selectedPelrimex.Contains(item.ID))
            {
                selectedPelrimex.Add(item.ID);
            }
        }

        #endregion

        #region Обработчики событий таблицы строк

        /// <summary>
        /// Picks the editor for each grid cell and, for the focused row only, switches whether the
        /// enabled column may be edited.
        /// </summary>
        private void GridCustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView gridView))
            {
                return;
            }

            if (!(gridView.GridControl.ExternalRepository is RegistryValuePersistentRepository repository))
            {
                return;
            }

            if (!(gridView.GetRow(e.RowHandle) is TableDeviceProperty item))
                return;

            if (e.Column == gridEnabledColumn && gridView.GetFocusedRow() == item)
            {
                // Editing of the enabled column is blocked while tableProperties holds an entry
                // with this row's ID and no node. The flag is set on the column itself, so it
                // follows whichever row is focused.
                if (tableProperties.Any((obj) => obj.node == null && obj.ID == item.ID))
                {
                    gridEnabledColumn.OptionsColumn.AllowEdit = false;
                }
                else
                {
                    gridEnabledColumn.OptionsColumn.AllowEdit = true;
                }
            }

            if (e.Column == gridUnitColumn)
            {
                e.RepositoryItem = item.node != null && item.node.Type == GroupNodeType.GroupPointer ? spinEditor : baseEditor;
                return;
            }

            // Only gridOrderColumn gets a value editor from the repository, while other columns
            // keep their defaults.
            if (e.Column != gridOrderColumn)
            {
                return;
            }

            e.RepositoryItem = repository.GetRepositoryItem(item.Type, item.Value);
        }

        /// <summary>
        /// Opens the table dialog for one tree property and writes the result back into it. It
        /// returns true only when the dialog was confirmed, and fallbackType supplies the type when
        /// the property has none.
        /// </summary>
        private bool EditPropertyTable(TreeDeviceProperty property, PropType fallbackType = PropType.unknown)
        {
            treeList.HideEditor();

            // With no value, no type and no fallback there is no type to build a table from, so
            // nothing opens.
            if (property.Value == null && property.Type == PropType.unknown && fallbackType == PropType.unknown)
            {
                return false;
            }

            //редактирование свойства, имеющего в качестве значения тип таблица
            PropertyTable valueAsTable = property.Value as PropertyTable;
            PropertyTable editingPropertyTable;

            if (valueAsTable != null)
            {
                // The dialog works on the result of Clone rather than on the stored table, so a
                // cancelled dialog does not touch property.Value.
                editingPropertyTable = (PropertyTable)valueAsTable.Clone();
            }
            else
            {
                // A plain value is wrapped as a single-entry table carrying its comment, so scalar
                // and table values share one dialog.
                var initialItem = new PropertyTableItem()
                {
                    value = property.Value,
                    comment = property.Comment,
                };

                var createPropTable = new PropertyTable(property.Type != PropType.unknown ? property.Type : fallbackType);
                createPropTable.addEntry(initialItem);

                editingPropertyTable = createPropTable;
            }

            PropertiesRegistryTableForm propertiesRegistryTableForm = new PropertiesRegistryTableForm(shell, elementGuid, property.ID, editingPropertyTable, property.Name);

            // Size.Empty means no size has been saved yet, and then the form keeps its own default
            // size.
            if (ViewSettings.propertyTableFormSize != Size.Empty)
            {
                propertiesRegistryTableForm.Size = ViewSettings.propertyTableFormSize;
            }

            TranslateExtendersUi.TranslateForm(propertiesRegistryTableForm);
            if (propertiesRegistryTableForm.ShowDialog(this) == DialogResult.Cancel)
            {
                return false;
            }

            // The fallback type is applied only after the dialog is confirmed, so a cancelled edit
            // leaves an untyped property untyped.
            if (property.Type == PropType.unknown)
            {
                property.Type = fallbackType;
            }

            var countEntries = editingPropertyTable.Entries.Length;
            // An emptied table clears the value, and CorrectByType is then called on the property.
            if (countEntries == 0)
            {
                property.Value = null;

                property.CorrectByType();
            }
            else if (countEntries == 1)
            {
                PropertyTableItem item = editingPropertyTable.Entries.FirstOrDefault();
                // One entry with no startDT or endDT is unwrapped. For example, a single entry
                // with value 5 and comment "a" becomes Value 5 and Comment "a". A dated entry
                // keeps the whole table.
                if (item == null || item.startDT.HasValue || item.endDT.HasValue)
                {
                    property.Value = editingPropertyTable;
                }
                else
                {
                    property.Value = item.value;
                    property.Comment = item.comment;
                }
            }
            else
            {
                property.Value = editingPropertyTable;
            }

            // The dialog size is stored only on confirmation, because the cancel path has already
            // returned.
            ViewSettings.propertyTableFormSize = propertiesRegistryTableForm.Size;

            return true;
        }

        private void GridButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The cast assumes the focused row is a TableDeviceProperty, and a missing focused row
            // exits early.
            TableDeviceProperty item = (TableDeviceProperty)gridView.GetFocusedRow();
            if (item == null)
                return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                    item.Value = null;
                    item.Type = PropType.unknown;
                    // The row is removed from tableProperties, yet its ID is still added to
                    // selectedPelrimex after the switch.
                    tableProperties.Remove(item);
                    break;
                case ButtonPredefines.Glyph:
                    // Any value that is not a TareTable, null included, is replaced by a new empty
                    // TareTable, so OpenPropertiesForm always gets a table.
                    if (item.Value is TareTable table == false)
                    {
                        item.Value = new TareTable();
                    }
                    OpenPropertiesForm((TareTable)item.Value, item.ID);
                    break;
                case ButtonPredefines.Ellipsis:
                    bool checkValue;
                    // Unlike the tree handler, a non-bool value counts as true here, so null
                    // toggles to false while a stored true toggles to false and false to true.
                    if (item.Value is bool boolValue)
                    {
                        checkValue = Convert.ToBoolean(boolValue);
                    }
                    else
                    {
                        checkValue = true;
                    }

                    checkValue = !checkValue;

                    // The editor is closed before the value is assigned, so the open editor does
                    // not write its old value back over the toggle.
                    gridView.CloseEditor();
                    item.Value = checkValue;
                    gridView.BeginUpdate();
                    gridView.RefreshRowCell(gridView.FocusedRowHandle, gridOrderColumn);
                    gridView.EndUpdate();
                    break;
                case ButtonPredefines.Right:
                    // As in the tree, the button applies only to file and folder properties, and a
                    // failed load returns before the ID is recorded.
                    if (item.Type != PropType.file && item.Type != PropType.folder)
                        return;
                    gridView.PostEditor();
                    gridView.HideEditor();
                    if (!LoadBinaryFromFile(item))
                        return;
                    break;
                default:
                    return;
            }

            if (!selectedPelrimex.Contains(item.ID))
            {
                selectedPelrimex.Add(item.ID);
            }
        }

        #endregion
        #endregion
    }
}
