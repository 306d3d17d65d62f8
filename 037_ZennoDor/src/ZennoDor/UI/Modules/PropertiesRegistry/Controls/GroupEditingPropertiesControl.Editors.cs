/*
 * Supplies the editors and button handlers used to edit property values in groups, through a tree
 * list and a grid. The CustomNodeCellEdit and CustomRowCellEdit handlers pick the repository item
 * for each cell. Device nodes get a spin editor, and value cells get a type-specific editor from
 * the control's external repository. Button handlers reset, toggle or load a value, or open a
 * dialog, for the focused property, and each handled press adds the property ID once to
 * changedPelrimex. Table values are edited in PropertiesRegistryTableForm on a cloned
 * PropertyTable, and TareTable values in PropertiesRegistryTaringForm, with dialog sizes kept in
 * view settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

public partial class GroupEditingPropertiesControl : XtraUserControl
{
    /// <summary>
    /// A cast of -1 is used throughout as the marker for a property that has no type set; cleared
    /// properties get it together with a null value.
    /// </summary>
    private const PropType UndefinedPropType = (PropType)(-1);

    /// <summary>
    /// Clears every selected property in the tree and records its ID so the change is picked up
    /// later. Nodes that are not properties are skipped. changedPelrimex is checked first, so each ID is
    /// added only once.
    /// </summary>
    private void ResetSelectedProperties(TreeList tree)
    {
        // BeginUpdate holds back repainting until EndUpdate, so resetting many selected nodes
        // redraws the tree once instead of once per node.
        tree.BeginUpdate();
        IEnumerator<TreeListNode> enumerator = ((TreeListMultiSelection)tree.Selection).GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                TreeListNode current = enumerator.Current;
                if (!(tree.GetDataRecordByNode(current) is TreeDeviceProperty treeDeviceProperty))
                {
                    continue;
                }
                treeDeviceProperty.Type = UndefinedPropType;
                treeDeviceProperty.Value = null;
                if (!changedPelrimex.Contains(treeDeviceProperty.ID))
                {
                    changedPelrimex.Add(treeDeviceProperty.ID);
                }
                tree.RefreshNode(current);
            }
        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
        }
        tree.EndUpdate();
    }

    private void OnTreeCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
        if (!(sender is TreeList tree))
        {
            return;
        }
        PersistentRepository persistentRepository = tree.ExternalRepository;
        if (persistentRepository == null)
        {
            return;
        }
        if (!(tree.GetDataRecordByNode(e.Node) is TreeDeviceProperty treeDeviceProperty))
        {
            return;
        }
        if (e.Column == minColumn)
        {
            // The min column is editable with the spin editor only for records whose tree node is
            // a Device; every other record, including one with no tree node, gets
            // defaultRepository.
            e.RepositoryItem = (treeDeviceProperty.TreeNode != null && treeDeviceProperty.TreeNode.Type == GroupNodeType.Device) ? spinEdit : defaultRepository;
            return;
        }
        if (e.Column != valueColumn2)
        {
            return;
        }
        // A property with no type yet is edited with the editor for the control's current propType
        // and no value, so a new value can be typed straight into an empty cell.
        if (treeDeviceProperty.Type == UndefinedPropType)
        {
            e.RepositoryItem = ((RegistryValuePersistentRepository)tree.ExternalRepository).GetRepositoryItem(propType, null);
        }
        else
        {
            e.RepositoryItem = ((RegistryValuePersistentRepository)tree.ExternalRepository).GetRepositoryItem(treeDeviceProperty.Type, treeDeviceProperty.Value);
        }
    }

    private void OnGridCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        ReplicaPropertyMatcher matcher = new ReplicaPropertyMatcher();
        if (!(sender is GridView view))
        {
            return;
        }
        PersistentRepository persistentRepository = view.GridControl.ExternalRepository;
        if (persistentRepository == null)
        {
            return;
        }
        matcher.Source = (TableDeviceProperty)view.GetRow(e.RowHandle);
        if (matcher.Source == null)
        {
            return;
        }
        // AllowEdit is set on the whole column, so it is recomputed each time the editor for the
        // focused row's cell is requested. Editing is turned off when any entry of tableProperties
        // satisfies matcher.IsOtherInstance for this row.
        if (e.Column == gridEditColumn && (object)matcher.Source == view.GetFocusedRow())
        {
            if (tableProperties.Any(matcher.IsOtherInstance))
            {
                gridEditColumn.OptionsColumn.AllowEdit = false;
            }
            else
            {
                gridEditColumn.OptionsColumn.AllowEdit = true;
            }
        }
        if (e.Column == gridGroupColumn)
        {
            // Same rule as the tree's min column: a spin editor only for Device nodes, otherwise
            // defaultRepository.
            e.RepositoryItem = (matcher.Source.TreeNode != null && matcher.Source.TreeNode.Type == GroupNodeType.Device) ? spinEdit : defaultRepository;
            return;
        }
        if (e.Column == ValueColumn)
        {
            e.RepositoryItem = ((RegistryValuePersistentRepository)view.GridControl.ExternalRepository).GetRepositoryItem(matcher.Source.Type, matcher.Source.Value);
        }
    }

    private bool EditPropertyTable(TreeDeviceProperty property, PropType defaultType = UndefinedPropType)
    {
        // Closes any open cell editor first, so the dialog and the cell do not both edit the same
        // value.
        treeList.HideEditor();
        // With no value, no type and no fallback type there is nothing to build a table from, so
        // the dialog is not shown.
        if (property.Value == null && property.Type == UndefinedPropType && defaultType == UndefinedPropType)
        {
            return false;
        }
        PropertyTable propertyTable;
        if (property.Value is PropertyTable sourceTable)
        {
            // The dialog works on a clone, so pressing Cancel leaves the property's original table
            // untouched.
            propertyTable = (PropertyTable)sourceTable.Clone();
        }
        else
        {
            PropertyTableItem entry = new PropertyTableItem
            {
                value = property.Value,
                comment = property.Comment
            };
            // A plain value is wrapped as a one-entry table. Its type is the property's own type,
            // or defaultType when the type is still undefined.
            propertyTable = new PropertyTable((property.Type != UndefinedPropType) ? property.Type : defaultType);
            propertyTable.addEntry(entry);
        }
        PropertiesRegistryTableForm propertiesRegistryTableForm = new PropertiesRegistryTableForm(zennoDor, currentElementGuid, property.ID, propertyTable, property.Name);
        // Size.Empty means no size has been stored yet, so the form keeps its default size on
        // first use.
        if (ViewSettings.propertyTableFormSize != Size.Empty)
        {
            propertiesRegistryTableForm.Size = ViewSettings.propertyTableFormSize;
        }
        TranslateExtendersUi.TranslateForm(propertiesRegistryTableForm);
        if (propertiesRegistryTableForm.ShowDialog(this) == DialogResult.Cancel)
        {
            return false;
        }
        // Type is filled in only after OK, so a cancelled edit leaves an untyped property untyped.
        if (property.Type == UndefinedPropType)
        {
            property.Type = defaultType;
        }
        // The result is collapsed back to the simplest form. With 0 entries the value becomes null
        // and is corrected by type. With 1 entry that has neither startDT nor endDT, the value and
        // comment become plain again. Otherwise the property keeps the whole table. For example, a
        // single entry with a startDT remains a table.
        int num = propertyTable.Entries.Length;
        if (num != 0)
        {
            if (num == 1)
            {
                PropertyTableItem propertyTableItem = propertyTable.Entries.FirstOrDefault();
                if (propertyTableItem == null || propertyTableItem.startDT.HasValue || propertyTableItem.endDT.HasValue)
                {
                    property.Value = propertyTable;
                }
                else
                {
                    property.Value = propertyTableItem.value;
                    property.Comment = propertyTableItem.comment;
                }
            }
            else
            {
                property.Value = propertyTable;
            }
        }
        else
        {
            property.Value = null;
            property.CorrectByType();
        }
        // Reached only after OK, so the size of a cancelled dialog is not remembered.
        ViewSettings.propertyTableFormSize = propertiesRegistryTableForm.Size;
        return true;
    }

    private void OnTreeButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        TreeDeviceProperty treeDeviceProperty = treeList.GetDataRecordByNode(treeList.FocusedNode) as TreeDeviceProperty;
        if (treeDeviceProperty == null)
        {
            return;
        }
        switch (e.Button.Kind)
        {
            // Unhandled button kinds return here, so they never mark the property as changed.
            default:
                return;
            case ButtonPredefines.Ellipsis:
                // Posts the typed text into the record before building the table, so the dialog
                // starts from the current cell content.
                treeList.PostEditor();
                if (!EditPropertyTable(treeDeviceProperty, propType))
                {
                    return;
                }
                treeList.BeginUpdate();
                treeList.RefreshCell(treeList.FocusedNode, valueColumn2);
                treeList.EndUpdate();
                break;
            case ButtonPredefines.Delete:
                treeDeviceProperty.Type = UndefinedPropType;
                treeDeviceProperty.Value = null;
                treeList.BeginUpdate();
                treeList.HideEditor();
                treeList.RefreshNode(treeList.FocusedNode);
                treeList.EndUpdate();
                break;
            case ButtonPredefines.Glyph:
                {
                    // Convert.ToBoolean gives false for a null value, so the first click on an
                    // empty cell sets it to true. The type is forced to PT_Boolean whatever it was
                    // before.
                    bool flag = Convert.ToBoolean(treeDeviceProperty.Value);
                    flag = !flag;
                    treeList.CloseEditor();
                    treeDeviceProperty.Type = PropType.PT_Boolean;
                    treeDeviceProperty.Value = flag;
                    treeList.BeginUpdate();
                    treeList.RefreshCell(treeList.FocusedNode, valueColumn2);
                    treeList.EndUpdate();
                    break;
                }
            case ButtonPredefines.Plus:
                // Loading a value from a file applies only to binary and file properties. For the
                // others the press is ignored and nothing is recorded.
                if (treeDeviceProperty.Type != PropType.PT_Binary && treeDeviceProperty.Type != PropType.PT_File)
                {
                    return;
                }
                treeList.PostEditor();
                treeList.HideEditor();
                if (!LoadBinaryValue(treeDeviceProperty))
                {
                    return;
                }
                treeList.RefreshNode(treeList.FocusedNode);
                break;
        }
        // Reached only by cases that changed the property. The Contains check keeps each ID in
        // changedPelrimex at most once.
        if (!changedPelrimex.Contains(treeDeviceProperty.ID))
        {
            changedPelrimex.Add(treeDeviceProperty.ID);
        }
    }

    private void OnGridButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        TableDeviceProperty tableDeviceProperty = (TableDeviceProperty)gridView.GetFocusedRow();
        if (tableDeviceProperty == null)
        {
            return;
        }
        switch (e.Button.Kind)
        {
            default:
                return;
            case ButtonPredefines.Delete:
                tableDeviceProperty.Value = null;
                tableDeviceProperty.Type = UndefinedPropType;
                // Besides clearing the value, Delete drops the row from tableProperties.
                tableProperties.Remove(tableDeviceProperty);
                break;
            case ButtonPredefines.Ellipsis:
                // Any value that is not already a TareTable is replaced by an empty TareTable, and
                // the dialog edits that object in place. The ID is recorded whatever the dialog
                // result.
                if (!(tableDeviceProperty.Value is TareTable))
                {
                    tableDeviceProperty.Value = new TareTable();
                }
                EditTareTable((TareTable)tableDeviceProperty.Value, tableDeviceProperty.ID);
                break;
            case ButtonPredefines.Glyph:
                {
                    // A value that is not a bool counts as true, so after inverting, the first
                    // click turns a null or non-bool value into false. An existing bool is simply
                    // inverted.
                    bool flag = !(tableDeviceProperty.Value is bool) || Convert.ToBoolean(tableDeviceProperty.Value);
                    flag = !flag;
                    gridView.CloseEditor();
                    tableDeviceProperty.Value = flag;
                    gridView.BeginUpdate();
                    gridView.RefreshRowCell(gridView.FocusedRowHandle, ValueColumn);
                    gridView.EndUpdate();
                    break;
                }
            case ButtonPredefines.Plus:
                if (tableDeviceProperty.Type != PropType.PT_Binary && tableDeviceProperty.Type != PropType.PT_File)
                {
                    return;
                }
                gridView.PostEditor();
                gridView.HideEditor();
                if (!LoadBinaryValue(tableDeviceProperty))
                {
                    return;
                }
                break;
        }
        if (!changedPelrimex.Contains(tableDeviceProperty.ID))
        {
            changedPelrimex.Add(tableDeviceProperty.ID);
        }
    }

    private void EditTareTable(TareTable tareTable, Guid propertyId)
    {
        gridView.HideEditor();
        ZennoDor.Modules.PropertiesRegistry.ViewSettings viewSettings;
        // The first returned setting is used only if it is a ViewSettings. With no settings, or
        // one of another type, a fresh ViewSettings is used instead.
        IAutoGRAPHSettings[] mySettings = AppBootstrap.ApplicationHost.propertiesRegistryModule.ShellProvider.GetMySettings(SettingsType.ViewSettings, ElementType.ZennoDor, default(Guid), InheritType.Default);
        if (mySettings != null && mySettings.Length >= 1)
        {
            ZennoDor.Modules.PropertiesRegistry.ViewSettings viewSettings2 = mySettings[0] as ZennoDor.Modules.PropertiesRegistry.ViewSettings;
            viewSettings = ((viewSettings2 == null) ? new ZennoDor.Modules.PropertiesRegistry.ViewSettings() : viewSettings2);
        }
        else
        {
            viewSettings = new ZennoDor.Modules.PropertiesRegistry.ViewSettings();
        }
        ZennoDor.Modules.PropertiesRegistry.ViewSettings viewSettings3 = viewSettings;
        PropertiesRegistryTaringForm propertiesRegistryTaringForm;
        // The using block disposes the taring form once its modal dialog has closed and its size
        // and state have been read.
        using (propertiesRegistryTaringForm = new PropertiesRegistryTaringForm(zennoDor, propertyId)
               {
                   ViewSettings = viewSettings3,
                   RightToLeft = RightToLeft,
                   lub = tareTable
               })
        {
            TranslateExtendersUi.TranslateForm(propertiesRegistryTaringForm);
            propertiesRegistryTaringForm.ShowDialog(this);
            // When the form is maximized, RestoreBounds gives its normal size, so the stored size
            // is never the maximized one. The window state itself is stored separately on the next
            // line.
            viewSettings3.taringFormSize = ((propertiesRegistryTaringForm.WindowState != FormWindowState.Maximized) ? propertiesRegistryTaringForm.Size : propertiesRegistryTaringForm.RestoreBounds.Size);
            viewSettings3.TaringFormState = propertiesRegistryTaringForm.WindowState;
        }
    }
}
