/*
 * Builds the rows of a group property editor and wires the editors for its tree and grid.
 * ForEachNodeProperty reads one named registry property for each element node and hands it to a
 * callback such as AddTableProperties, which turns it into TableDeviceProperty rows. Along the way
 * it records every property type seen in loadedPropTypes. InitializeRepositories later passes that
 * list to the editor repositories, so the loading pass must run first. The captions, the hidden
 * columns and the lookup editor depend on elementType, and the security-level handlers only let
 * nodes with at least read-write access be chosen or focused.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl
      : XtraUserControl
    {
        private void AddTableProperties(ElementTreeViewNode node, RegistryProperty property, TimeZoneInfo timeZone)
        {
            // A type still equal to -1 is the marker set in ForEachNodeProperty before the
            // registry lookup, meaning the lookup left it unset, so no row is added.
            if (property.type == (PropType)(-1))
                return;
            if (property.value is PropertyTable propertyTable)
            {
                // A table value gives one row per entry, and an empty table adds no rows.
                foreach (PropertyTableItem entry in propertyTable.Entries)
                    tableProperties.Add(new TableDeviceProperty(node, property.type, entry, timeZone));
            }
            else
            {
                // A scalar value is wrapped in a single item whose two dates are both null, so it
                // still shows as one table row.
                DateTime? nullable = new DateTime?();
                PropertyTableItem item;

                item = new PropertyTableItem(nullable, nullable, property.value);
                tableProperties.Add(new TableDeviceProperty(node, property.type, item, timeZone));
            }
        }

        /// <summary>
        /// Sets the tree name caption to the group prefix, the localized text and the element kind,
        /// then hides the columns that kind does not use. For example, Driver hides both minColumn
        /// and statusColumn, while Implement hides only minColumn. Any other element type leaves
        /// captions and visibility as they were.
        /// </summary>
        private void ApplyColumnCaptions()
        {
            string str = CommonFields.str_Group + AgLocalizationStringTable.Instance["AGNativeUIStringTable_EditingPropertiesGridView"];
            switch (elementType)
            {
                case ElementType.MonitoringObject:
                    nameColumn.Caption = str + CommonFields.str_MonitoringObject;
                    actionColumn.Visible = false;
                    break;
                case ElementType.GeoFence:
                    nameColumn.Caption = str + CommonFields.str_GeoFence;
                    minColumn.Visible = false;
                    statusColumn.Visible = false;
                    break;
                case ElementType.Driver:
                    nameColumn.Caption = str + CommonFields.str_Driver;
                    minColumn.Visible = false;
                    statusColumn.Visible = false;
                    break;
                case ElementType.Implement:
                    nameColumn.Caption = str + CommonFields.str_Implement;
                    minColumn.Visible = false;
                    break;
                case ElementType.Task:
                    nameColumn.Caption = str + CommonFields.str_Task;
                    minColumn.Visible = false;
                    statusColumn.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Grid counterpart of ApplyColumnCaptions. Only MonitoringObject hides
        /// monitoringGridColumn, and the other four listed kinds hide gridGroupColumn instead.
        /// </summary>
        private void ApplyGridCaptions()
        {
            string str = CommonFields.str_Group + AgLocalizationStringTable.Instance["AGNativeUIStringTable_EditingPropertiesGridView"];
            switch (elementType)
            {
                case ElementType.MonitoringObject:
                    nameGridColumn.Caption = str + CommonFields.str_MonitoringObject;
                    monitoringGridColumn.Visible = false;
                    break;
                case ElementType.GeoFence:
                    nameGridColumn.Caption = str + CommonFields.str_GeoFence;
                    gridGroupColumn.Visible = false;
                    break;
                case ElementType.Driver:
                    nameGridColumn.Caption = str + CommonFields.str_Driver;
                    gridGroupColumn.Visible = false;
                    break;
                case ElementType.Implement:
                    nameGridColumn.Caption = str + CommonFields.str_Implement;
                    gridGroupColumn.Visible = false;
                    break;
                case ElementType.Task:
                    nameGridColumn.Caption = str + CommonFields.str_Task;
                    gridGroupColumn.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// When elementNodes is null it returns before anything is recorded, including propType.
        /// </summary>
        private void ForEachNodeProperty(Action<ElementTreeViewNode, RegistryProperty, TimeZoneInfo> action)
        {
            if (elementNodes == null)
                return;
            foreach (ElementTreeViewNode elementTreeViewNode in elementNodes)
            {
                // Seeds the type with -1 so that, after the lookup, callers can tell whether the
                // registry supplied a type.
                RegistryProperty property = new RegistryProperty(propertyName){type = (PropType)(-1)};
                // The registry fills the one-element array in place, so the same property object
                // is read afterward.
                zennoDor.PropertiesRegistry.GetPropsTable(elementType, elementTreeViewNode.ID, false, new RegistryProperty[]{property}, true);
                // Table values are replaced by clones before the callback, so edits to rows act on
                // the clone rather than on the object the registry returned.
                CloneTableValue(property);
                TimeZoneInfo timeZone = zennoDor.GetDeviceTimeZone(elementTreeViewNode.ID);
                action(elementTreeViewNode, property, timeZone);
                // Skips the -1 marker and duplicates, so each type enters loadedPropTypes once.
                if (property.type != (PropType)(-1) && !loadedPropTypes.Contains(property.type))
                    loadedPropTypes.Add(property.type);
                // Remembers the node matching currentElementGuid, which InitializeRepositories
                // focuses later.
                if (elementTreeViewNode.ID == currentElementGuid)
                    focusedNodeId = elementTreeViewNode.ID;
            }
            // propType is always listed, even when no node reported it, so the repositories also
            // get an editor for it.
            if (!loadedPropTypes.Contains(propType))
                loadedPropTypes.Add(propType);
        }

        /// <summary>
        /// For the tare-table type the value must be a PropertyTable or a TareTable, because any
        /// other value fails the cast. For other types only PropertyTable values are cloned, and
        /// scalars stay as they are.
        /// </summary>
        private static void CloneTableValue(RegistryProperty property)
        {
            PropType type = property.type;
            if (PropType.ePT_TareTable == type)
                property.value = property.value is PropertyTable propertyTable ? (object) propertyTable.Clone() : ((TareTable) property.value).Clone();
            else if (property.value is PropertyTable)
                property.value = property.value.CloneObject();
        }

        private void InitializeRepositories(object sender, EventArgs e)
        {
            // Skips repository setup in the designer, where zennoDor and the loaded data are not
            // prepared.
            if (DesignMode)
                return;
            // The tree and grid repositories differ in their button handler and their sixth
            // argument. Each gets a snapshot of loadedPropTypes, so types added later are not
            // covered.
            treeList.ExternalRepository = new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, loadedPropTypes.ToArray(), true, new Action<object, ButtonPressedEventArgs>(OnTreeButtonPressed), true, true, true);
            PropertyGrid.ExternalRepository = new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, loadedPropTypes.ToArray(), true, new Action<object, ButtonPressedEventArgs>(OnGridButtonPressed), false, true, true);
            // The grid name column gets the element lookup editor, and its value changes retarget
            // the focused row.
            nameGridColumn.ColumnEdit = GetLookupEditor();
            nameGridColumn.ColumnEdit.EditValueChanged += new EventHandler(OnLookupEditValueChanged);
            RepositoryItemImageComboBox repositoryItem = ((EditorsRepositoryBase) treeList.ExternalRepository).Items[RepositoryItemName.eRIN_CH_Status.ToString()] as RepositoryItemImageComboBox;
            // If the status combo is missing, every later step is skipped, including the refresh,
            // the expand and the initial focus.
            if (repositoryItem == null)
                return;
            repositoryItem.GlyphAlignment = HorzAlignment.Center;
            // The same status editor instance serves both the tree value column and the grid edit
            // column.
            valueColumn.ColumnEdit = (RepositoryItem) repositoryItem;
            gridEditColumn.ColumnEdit = (RepositoryItem) repositoryItem;
            UpdateHighlightColor(treeList.LookAndFeel);
            treeList.LookAndFeel.StyleChanged += new EventHandler(OnLookAndFeelChanged);
            ActiveControl = treeList;
            treeList.RefreshDataSource();
            gridView.RefreshData();
            // Assumes the tree has at least one node, because FirstNode is used directly.
            treeList.Nodes.FirstNode.Expand();
            // Focuses the node found through focusedNodeId, then brings it into view on
            // valueColumn2.
            treeList.SetFocusedNode(treeList.FindNodeByKeyID(focusedNodeId));
            treeList.FocusedColumn = valueColumn2;
            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        /// <summary>
        /// Runs when an element is picked in the grid lookup. It stops on a non-Guid value, an
        /// unknown id, no focused row or Guid.Empty.
        /// </summary>
        private void OnLookupEditValueChanged(object sender, EventArgs e)
        {
            LookupEditState state = new LookupEditState();
            state.LookupEdit = (TreeListLookUpEdit) sender;
            object editValue = state.LookupEdit.EditValue;
            if (!(editValue is Guid))
                return;
            Guid key = (Guid) editValue;
            ElementTreeViewNode elementTreeViewNode;
            if (!nodesById.TryGetValue(key, out elementTreeViewNode))
                return;
            state.Property = (TableDeviceProperty) gridView.GetFocusedRow();
            if (state.Property == null || (Guid) state.LookupEdit.EditValue == Guid.Empty)
                return;
            // Moves the focused row to the chosen element and takes that element's device time
            // zone.
            state.Property.TreeNode = elementTreeViewNode;
            state.Property.TimeZone = zennoDor.GetDeviceTimeZone(elementTreeViewNode.ID);
            // The type comes from an existing row that satisfies MatchesLookupValue, or falls back
            // to propType when none does.
            TableDeviceProperty property = tableProperties.FirstOrDefault(state.MatchesLookupValue);
            if (property != null)
                state.Property.Type = property.Type;
            else
                state.Property.Type = propType;
            // Replaces the row's item with a new empty one, so values from the previous element
            // are not kept.
            state.Property.TableItem = new PropertyTableItem();
        }

        /// <summary>
        /// Each listed element type gets a repository limited to its own device-channel-number
        /// type, and the method returns that repository's lookup item. Because of the "as" cast,
        /// the result is null if the item is absent. Only MonitoringObject also filters nodes
        /// through OnCheckNodeEnabled. Any other element type gets buttonEditor.
        /// </summary>
        private RepositoryItem GetLookupEditor()
        {
            switch (elementType)
            {
                case ElementType.MonitoringObject:
                    RegistryValuePersistentRepository persistentRepository1 = new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, new PropType[1]{PropType.ePT_MonitoringObjectDeviceChannelNumber}, false, null, false, false, true);
                    persistentRepository1.CheckNodeEnabled += new EventHandler<NodeEnabledEventArgs>(OnCheckNodeEnabled);
                    return ((EditorsRepositoryBase) persistentRepository1).Items[RepositoryItemName.eRIN_DL_MonitoringObjectDeviceChannelNumber.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.GeoFence:
                    return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, new PropType[1]{PropType.ePT_GeozoneDeviceChannelNumber}, false, null, false, false, true)).Items[RepositoryItemName.eRIN_DL_GeozoneDeviceChannelNumber.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Driver:
                    return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, new PropType[1]{PropType.ePT_DriverDeviceChannelNumber}, false, null, false, false, true)).Items[RepositoryItemName.eRIN_DL_DriverDeviceChannelNumber.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Implement:
                    return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, new PropType[1]{PropType.ePT_ImplementDeviceChannelNumber}, false, null, false, false, true)).Items[RepositoryItemName.eRIN_DL_ImplementDeviceChannelNumber.ToString()] as RepositoryItemTreeListLookUpEdit;
                case ElementType.Task:
                    return ((EditorsRepositoryBase) new RegistryValuePersistentRepository(zennoDor, treeList.LookAndFeel, new PropType[1]{PropType.ePT_TaskDeviceChannelNumber}, false, null, false, false, true)).Items[RepositoryItemName.eRIN_DL_TaskDeviceChannelNumber.ToString()] as RepositoryItemTreeListLookUpEdit;
                default:
                    return buttonEditor;
            }
        }

        /// <summary>
        /// Leaves e.Enabled untouched for records that are not ElementTreeListNode. For the rest it
        /// enables only those with read-write access or higher.
        /// </summary>
        private void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            object obj = null;
            if (sender is TreeList treeList)
                obj = treeList.GetDataRecordByNode(e.Node);
            if (!(obj is ElementTreeListNode elementTreeListNode))
                return;
            e.Enabled = GetSecurityLevelById(elementTreeListNode.GUID) >= SecurityLevel.eSL_ReadWrite;
        }

        /// <summary>
        /// Works like OnCheckNodeEnabled but blocks focus, so the keyboard cannot move onto nodes
        /// below read-write access either.
        /// </summary>
        private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            object obj = null;
            if (sender is TreeList treeList)
                obj = treeList.GetDataRecordByNode(e.Node);
            if (!(obj is ElementTreeListNode elementTreeListNode))
                return;
            e.CanFocus = GetSecurityLevelById(elementTreeListNode.GUID) >= SecurityLevel.eSL_ReadWrite;
        }

        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            TreeList treeList = (TreeList) sender;
            switch (keyCode)
            {
                // Clears the multi-selection, then focuses the node at the visible index equal to
                // treeProperties.Count. For example, with three properties that is index 3, the
                // fourth visible node.
                case Keys.Insert:
                    ((TreeListMultiSelection) treeList.Selection).Clear();
                    e.Handled = true;
                    treeList.FocusedNode = treeList.GetNodeByVisibleIndex(treeProperties.Count);
                    break;
                // Hands the selected nodes to ResetSelectedProperties. Setting Handled stops the
                // tree's own processing of the key.
                case Keys.Delete:
                    ResetSelectedProperties(treeList);
                    e.Handled = true;
                    break;
            }
        }
    }
}
