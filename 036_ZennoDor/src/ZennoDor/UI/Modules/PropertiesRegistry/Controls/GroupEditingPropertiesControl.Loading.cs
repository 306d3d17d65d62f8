/*
 * Moves one property between two views of the same devices: a per-device tree list
 * (deviceProperties) and a flat grid with one row per table entry (tableProperties). Each tab
 * switch clears the collection for the tab being shown and rebuilds it from the other one.
 * LoadProperties groups grid rows by device, and RebuildTableProperties splits device values back
 * into rows. An undated single value survives both directions unchanged. Grid edits on a few
 * columns record the row's ID in selectedPelrimex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        private void LoadProperties()
        {
            // Keyed by device ID. A device that appears twice in elementNodes is only collected
            // once, because of the ContainsKey check below.
            Dictionary<Guid, PropertyTableItem[]> itemsById = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (Guid id in elementNodes.Select(node => node.ID).ToList())
            {
                if (itemsById.ContainsKey(id))
                    continue;
                // A table row may list many devices, so each device collects every row whose
                // DevicePelriMex include it.
                itemsById[id] = tableProperties.Where(p => p.DevicePelriMex.Contains(id)).Select(p => new PropertyTableItem(p.startDT, p.endDT, p.value)).ToArray();
            }
            Dictionary<Guid, RegistryProperty[]> tableGroups, valueGroups;
            tableGroups = new Dictionary<Guid, RegistryProperty[]>();
            valueGroups = new Dictionary<Guid, RegistryProperty[]>();
            foreach (KeyValuePair<Guid, PropertyTableItem[]> pair in itemsById)
            {
                RegistryProperty property;
                property = new RegistryProperty(propertyName);
                // The registry call receives the fresh property. Afterwards type is always
                // overwritten. Value is overwritten in every branch except a dated table whose
                // items all have null values.
                shell.PropertiesRegistry.GetPropsTable(elementType, pair.Key, true, property, false);
                // Type comes from the first grid row naming this device. When no row names it, the
                // next line sets type to -1, which RebuildTableProperties uses to leave the device
                // out of the grid.
                property.type = tableProperties.Where(p => p.DevicePelriMex.Contains(pair.Key)).Select(p => p.type).FirstOrDefault();
                if (!tableProperties.Where(p => p.DevicePelriMex.Contains(pair.Key)).Select(p => p.type).Any())
                    property.type = (PropType)(-1);
                PropertyTableItem[] items;
                items = pair.Value;
                // A device is treated as a table when it has two or more items, or a single item
                // with a start or end date. For example, one item with both dates null becomes a
                // plain value, while one item with only startDT set becomes a one-entry table.
                if (items != null && (items.Length > 1 || (items.Length == 1 && (items[0].startDT != null || items[0].endDT != null))))
                {
                    PropertyTableItem[] filledItems;
                    // Items with a null value are dropped. If none remain, the device still goes
                    // into tableGroups, but its value keeps whatever the registry call left.
                    filledItems = items.Where(item => item.value != null).ToArray();
                    if (filledItems.Any())
                    {
                        property.value = new PropertyTable(property.type) { items = new SortedSet<PropertyTableItem>(filledItems) };
                    }
                    tableGroups[pair.Key] = new[] { property };
                }
                else if (items != null && items.Length > 0)
                {
                    // A single undated item supplies its value directly.
                    if (items[0] != null)
                    {
                        property.value = items[0].value;
                    }
                    else
                        property.value = null;
                    valueGroups[pair.Key] = new[] { property };
                }
                else
                {
                    // No grid rows mention this device, so it gets a null value (and type -1 from
                    // above).
                    property.value = null;
                    valueGroups[pair.Key] = new[] { property };
                }
            }
            // Plain-value devices are added before table devices, so the tree lists them first.
            // Each group holds exactly one property, so the inner loops run once per device.
            if (valueGroups.Any())
            {
                foreach (KeyValuePair<Guid, RegistryProperty[]> group in valueGroups)
                {
                    for (int i = 0; i < group.Value.Length; i++)
                    {
                        RegistryProperty property = group.Value[i];
                        // The node is looked up again by ID, and the device's own time zone is
                        // attached for display.
                        TreeDeviceProperty treeProperty = new TreeDeviceProperty(elementNodes.FirstOrDefault(node => node.ID == group.Key), property, shell.GetDeviceTimeZone(group.Key));
                        deviceProperties.Add(treeProperty);
                    }
                }
            }
            if (tableGroups.Any())
            {
                foreach (KeyValuePair<Guid, RegistryProperty[]> group in tableGroups)
                {
                    for (int i = 0; i < group.Value.Length; i++)
                    {
                        RegistryProperty property = group.Value[i];
                        TreeDeviceProperty treeProperty = new TreeDeviceProperty(elementNodes.FirstOrDefault(node => node.ID == group.Key), property, shell.GetDeviceTimeZone(group.Key));
                        deviceProperties.Add(treeProperty);
                    }
                }
            }
        }

        private void RebuildTableProperties()
        {
            RegistryProperty[] properties;
            int index;
            RegistryProperty property;
            PropertyTableItem item;
            PropertyTable table;
            Dictionary<Guid, RegistryProperty[]> valueGroups = new Dictionary<Guid, RegistryProperty[]>();
            Dictionary<Guid, RegistryProperty[]> tableGroups = new Dictionary<Guid, RegistryProperty[]>();
            // Grouping is by node ID. A later tree entry for the same device replaces an earlier
            // one in the same dictionary.
            using (IEnumerator<TreeDeviceProperty> enumerator = deviceProperties.GetEnumerator())
                while (enumerator.MoveNext())
                {
                    TreeDeviceProperty current = enumerator.Current;
                    // The displayed Value decides between plain and table handling, not
                    // registryProperty.value.
                    PropertyTable currentTable = current.Value as PropertyTable;
                    if (currentTable == null)
                    {
                        valueGroups[current.node.ID] = new[] { current.registryProperty };
                        continue;
                    }
                    tableGroups[current.node.ID] = new[] { current.registryProperty };
                }
            if (valueGroups.Any())
            {
                foreach (KeyValuePair<Guid, RegistryProperty[]> group in valueGroups)
                {
                    properties = group.Value;
                    for (index = 0; index < properties.Length; index++)
                    {
                        property = properties[index];
                        // A plain value becomes one undated entry. LoadProperties later reads an
                        // entry like this back as a plain value, so the round trip keeps it
                        // unchanged.
                        item = new PropertyTableItem(null, null, property.value);
                        TableDeviceProperty tableProperty;
                        tableProperty = new TableDeviceProperty(elementNodes.FirstOrDefault(node => node.ID == group.Key), property.type, item, shell.GetDeviceTimeZone(group.Key));
                        // Devices marked with type -1 (no grid rows when the tree was built)
                        // produce no grid row here.
                        if (property.type != (PropType)(-1))
                        {
                            tableProperties.Add(tableProperty);
                        }
                    }
                }
            }
            if (tableGroups.Any())
            {
                foreach (KeyValuePair<Guid, RegistryProperty[]> group in tableGroups)
                {
                    properties = group.Value;
                    for (index = 0; index < properties.Length; index++)
                    {
                        property = properties[index];
                        // If the stored value is not a PropertyTable, this device adds no rows
                        // even though it was grouped as a table.
                        table = property.value as PropertyTable;
                        if (table != null)
                        {
                            // Each table entry becomes its own grid row, carrying the property's
                            // type and the device's time zone.
                            foreach (PropertyTableItem entry in table.Entries)
                            {
                                TableDeviceProperty tableProperty;
                                tableProperty = new TableDeviceProperty(elementNodes.FirstOrDefault(node => node.ID == group.Key), property.type, entry, shell.GetDeviceTimeZone(group.Key));
                                if (property.type != (PropType)(-1))
                                {
                                    tableProperties.Add(tableProperty);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Edits made in one tab reach the other only through this rebuild, because the target
            // collection is cleared first.
            if (e.Page == firstTabPage)
            {
                treeList.BeginUpdate();
                deviceProperties.Clear();
                LoadProperties();
                treeList.RefreshDataSource();
                ApplyElementCaptions();
                treeList.EndUpdate();
                // The first node is expanded, and focus returns to the node whose ID is stored in
                // focusedNodeId.
                treeList.Nodes.FirstNode.Expand();
                treeList.SetFocusedNode(treeList.FindNodeByID(focusedNodeId));
            }
            else if (e.Page == advancedTabPage)
            {
                gridView.BeginUpdate();
                tableProperties.Clear();
                RebuildTableProperties();
                ApplyColumnCaption();
                gridView.EndUpdate();
                // Focus and selection move to the last grid row, the one added last by
                // RebuildTableProperties.
                gridView.FocusedRowHandle = tableProperties.Count - 1;
                gridView.SelectRow(tableProperties.Count - 1);
            }
        }

        private void OnTabPageChanging(object sender, TabPageChangingEventArgs e)
        {
        }

        private void OnCellValueChanged2(object sender, CellValueChangedEventArgs e)
        {
            // Only edits in these five columns are tracked; changes in other columns return early.
            if (e.Column != gridDescriptionColumn && e.Column != dateColumn && e.Column != gridNameColumn && e.Column != gridEnabledColumn && e.Column != gridOrderColumn)
            {
                return;
            }
            TableDeviceProperty row = (TableDeviceProperty)((GridView)sender).GetRow(e.RowHandle);
            // Rows with an empty ID are ignored.
            if (row == null || row.ID == default(Guid))
            {
                return;
            }
            if (e.Column == gridEnabledColumn)
            {
                object value = e.Value;
                // When the new value in the enabled column is a PropType, the row's value is
                // converted to match that type through correctByType.
                if (value is PropType)
                {
                    PropType type = (PropType)value;
                    row.Value = RegistryPropertyExtenders.correctByType(type, row.Value);
                }
            }
            // The Contains check keeps each row ID in selectedPelrimex only once, however many
            // cells of that row are edited.
            if (!selectedPelrimex.Contains(row.ID))
            {
                selectedPelrimex.Add(row.ID);
            }
        }
    }
}
