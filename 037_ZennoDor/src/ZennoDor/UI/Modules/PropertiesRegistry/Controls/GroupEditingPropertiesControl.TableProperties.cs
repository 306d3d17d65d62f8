/*
 * Builds the grid ("table") view of a group property edit and writes its edits back to the
 * properties registry. RebuildTableProperties turns each simple tree value into one undated row
 * and each property table into one row per entry. OnTabPageChanged rebuilds whichever of the tree
 * or the grid is opened. OnCellValueChanged2 records each edited owner ID in changedPelrimex.
 * SaveProperties reads that set to decide, per owner, whether to write a plain value or a dated
 * table, and then clears it. OnValidateRow rejects a second undated row for the same owner and
 * rows without a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Methods

        /// <summary>
        /// Only appends to tableProperties, so the caller clears it first. Properties are keyed by
        /// tree node ID, so a later tree entry for the same node replaces an earlier one. Each row
        /// is tied to the first Device element node and carries the time zone of its owning node.
        /// Rows of type Unknown are built but not added.
        /// </summary>
        private void RebuildTableProperties()
        {
            Dictionary<Guid, RegistryProperty[]> simpleProps = new Dictionary<Guid, RegistryProperty[]>();
            Dictionary<Guid, RegistryProperty[]> propTables = new Dictionary<Guid, RegistryProperty[]>();

            // Sorts tree entries into plain values and property tables by the type of the entry's
            // Value.
            foreach (var simpleProperty in treeProperties)
            {
                if (!(simpleProperty.Value is PropertyTable))
                {
                    simpleProps[simpleProperty.TreeNode.ID] = new[] {simpleProperty.RegistryProperty};
                }
                else
                {
                    propTables[simpleProperty.TreeNode.ID] = new[] {simpleProperty.RegistryProperty};
                }
            }
    
            if (simpleProps.Any())
            {
                foreach (var simpleProp in simpleProps)
                {
                    RegistryProperty[] properies = simpleProp.Value;
                    for (int i = 0; i < properies.Length; i++)
                    {
                        RegistryProperty prop = properies[i];

                        // A plain value becomes a row with no start or end date.
                        PropertyTableItem tableItem = new PropertyTableItem(null, null, prop.value);
                        TableDeviceProperty tableProp = new TableDeviceProperty(elementNodes.FirstOrDefault(x => x.elmType == ElementType.Device), prop.type, tableItem, zennoDor.GetDeviceTimeZone(simpleProp.Key));
                        
                        if (prop.type != PropType.Unknown)
                        {
                            tableProperties.Add( tableProp );
                        }
                    }
                }
            }

            if (propTables.Any())
            {
                foreach (var simpleProp in propTables)
                {
                    foreach (RegistryProperty property in simpleProp.Value)
                    {
                        // Only registry values that really are a PropertyTable give rows, one per
                        // entry in Entries order.
                        var table = property.value as PropertyTable;
                        if (table == null)
                        {
                            continue;
                        }

                        foreach (var propItem in table.Entries)
                        {
                            var tableProp = new TableDeviceProperty(elementNodes.FirstOrDefault(x => x.elmType == ElementType.Device), property.type, propItem,
                                zennoDor.GetDeviceTimeZone(simpleProp.Key));

                            if (property.type != PropType.Unknown)
                            {
                                tableProperties.Add(tableProp);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each view is rebuilt inside BeginUpdate/EndUpdate, so the control redraws once after all
        /// changes.
        /// </summary>
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            var newPage = e.Page;

            if (newPage == propertiesTabPage)
            {
                treeList.BeginUpdate();
                {
                    treeProperties.Clear();
                    RebuildDeviceProperties();
                    treeList.RefreshDataSource();
                    ApplyColumnCaptions();
                }
                treeList.EndUpdate();
                // Expects the rebuilt tree to have a root node; focus then returns to the node
                // stored in focusedNodeId2.
                treeList.Nodes.FirstNode.Expand();
                treeList.SetFocusedNode(treeList.FindNodeByID(focusedNodeId2));
            }
            else if (newPage == tableTabPage)
            {
                gridView.BeginUpdate();
                {
                    // Cleared here because RebuildTableProperties only appends.
                    tableProperties.Clear();
                    RebuildTableProperties();
                    ApplyGridCaptions();
                }
                gridView.EndUpdate();
                // Focuses and selects the last row, e.g. handle 4 when there are 5 rows.
                gridView.FocusedRowHandle = tableProperties.Count - 1;
                gridView.SelectRow(tableProperties.Count - 1);
            }
        }

        private void OnTabPageChanging(object sender, TabPageChangingEventArgs e)
        {
        }

        /// <summary>
        /// Only edits in the five editable columns count. Rows with an empty ID are never recorded;
        /// OnValidateRow removes such rows.
        /// </summary>
        private void OnCellValueChanged2(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != gridEditColumn && e.Column != ValueColumn && e.Column != EndDateColumn && e.Column != StartDateColumn && e.Column != nameGridColumn)
            {
                return;
            }

            var tableProp = (TableDeviceProperty) ((GridView) sender).GetRow(e.RowHandle);

            if (tableProp == null)
            {
                return;
            }

            if (tableProp.ID == Guid.Empty)
            {
                return;
            }

            // Changing the type column converts the current value with correctByType, so the value
            // fits the new type.
            if (e.Column == gridEditColumn)
            {
                if (e.Value is PropType)
                {
                    tableProp.Value = RegistryPropertyExtenders.correctByType((PropType) e.Value, tableProp.Value);
                }
            }

            // Each owner ID is recorded once, so SaveProperties handles an owner once however many
            // of its cells changed.
            if (changedPelrimex .Contains(tableProp.ID))
            {
                return;
            }

            changedPelrimex.Add( tableProp.ID );
        }

        private void SaveProperties()
        {
            // Gathers all current grid rows for each changed owner; the ContainsKey check skips
            // repeated IDs.
            Dictionary<Guid, PropertyTableItem[]> tablesByOwnerId = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (Guid guid in changedPelrimex)
            {
                if (!tablesByOwnerId.ContainsKey(guid))
                {
                    tablesByOwnerId[guid] = tableProperties.Where(x => x.ID == guid).Select(x => (PropertyTableItem) x)
                        .ToArray();
                }
            }

            var simpleProps = new Dictionary<Guid, RegistryProperty[]>();
            var propTables = new Dictionary<Guid, RegistryProperty[]>();
           
            foreach (var id in tablesByOwnerId.Keys)
            {
                // Each owner starts from a fresh property named propertyName, which is passed to
                // GetPropsTable before its type and value are set from the grid rows.
                RegistryProperty currentP = new RegistryProperty(propertyName);

                zennoDor.PropertiesRegistry.GetPropsTable(elementType, id, false, currentP, false);

                // The type comes from the owner's first row; with no rows it is the default
                // PropType.
                currentP.type = tableProperties.Where(x => x.ID == id).Select(z => z.type).FirstOrDefault();
                
                var propElements = tablesByOwnerId[id];
                // More than one row, or a single row with a start or end date, is saved as a
                // table. E.g. one row with only a value gives a plain value, one row with a start
                // date gives a one-entry table, and no rows gives a plain null.
                if (propElements != null && (propElements.Length > 1 || propElements.Length == 1 && ( propElements[0].startDT != null
                                                                                                    || propElements[0].endDT != null)))
                {
                    // The SortedSet orders items by PropertyTableItem's comparison and keeps one
                    // of any items that compare equal. With no valid elements, currentP keeps its
                    // earlier value but is still written as a table.
                    var validElements = propElements.Where(
                        tableItem => tableItem != default(PropertyTableItem) || tableItem.value != null).ToArray();

                    if (validElements.Any())
                    {
                        currentP.value = new PropertyTable(currentP.type)
                        {
                            items =
                                new SortedSet<PropertyTableItem>(validElements)
                        };
                    }

                    propTables[id] =  new[] {currentP};
                }
                else
                {
                    // A single undated row saves its value; an empty row list or a default row
                    // sets the value to null.
                    if (propElements != null && (propElements.Length != 0 && propElements[0] != default(PropertyTableItem)))
                    {
                        currentP.value = propElements[0].value;
                    }
                    else
                    {
                        currentP.value = null;
                    }

                    simpleProps[id] = new[] {currentP};
                }
            }

            // Plain values and tables go through separate registry calls. Each group is moved to
            // directoryName when one is set, and PropsChanged marks that something was written.
            if (simpleProps.Any())
            {
                zennoDor.PropertiesRegistry.SetProps(elementType, simpleProps, true);

           
                if (!string.IsNullOrWhiteSpace( directoryName ) ){
                    zennoDor.PropertiesRegistry.MovePropsToDirectory( elementType, true, simpleProps, directoryName );
                }
              
                PropsChanged = true;
            }

            if (propTables.Any())
            {
                zennoDor.PropertiesRegistry.SetPropsTable(elementType, propTables);

                if (!string.IsNullOrWhiteSpace(directoryName))
                {
                    zennoDor.PropertiesRegistry.MovePropsTableToDirectory( elementType, true, propTables, directoryName );
                }
            
                PropsChanged = true;
            }

            // The list of changed PelriMex is cleared only after both writes, so a failure in the
            // registry calls leaves them marked as changed.
            changedPelrimex.Clear();
        }

        /// <summary>
        /// Runs when a row is committed. If any row has an empty ID, that row is dropped and this
        /// row is accepted without further checks. Otherwise at most one error is set per call.
        /// </summary>
        private void OnValidateRow(object sender, ValidateRowEventArgs e)
        {
            var emptyRow = tableProperties.FirstOrDefault(x => x.ID == Guid.Empty);
            if (emptyRow != null)
            {
                tableProperties.Remove(emptyRow);
                return;
            }

            var prop = (TableDeviceProperty) e.Row;
            // An owner may have only one row without DateFrom. E.g. with an existing row (X, no
            // start), a new row (X, no start) is rejected and the error is shown on EndDateColumn.
            if (prop.DateFrom == null && tableProperties.FirstOrDefault(x => x != prop && x.ID == prop.ID && x.DateFrom == null) != null)
            {
                var gridView = sender as GridView;
                gridView?.SetColumnError(EndDateColumn, StrFieldRequired);
                e.Valid = false;
                return;
            }

            if (prop.Value == null)
            {
                var gridView = sender as GridView;
                gridView?.SetColumnError(ValueColumn, StrFieldRequired);
                e.Valid = false;
            }
        }

        /// <summary>
        /// The grid shows no message box of its own, so the column errors set in OnValidateRow are
        /// the only feedback.
        /// </summary>
        private void OnInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        #endregion Methods
    }
}
