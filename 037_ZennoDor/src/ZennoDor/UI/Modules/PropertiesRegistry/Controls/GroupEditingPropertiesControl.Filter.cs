/*
 * Filters the properties tree by its find text, keeps the branches around matching nodes open,
 * records which property IDs the user edited, and builds tree rows for one property across a set
 * of elements. ApplyFilter runs FilterNodeOperation over every node and then has HideEmptyBranches
 * re-show groups left with no visible children. OnFilterNode sets each node's visibility while
 * filter text is present. The edit handlers share the changedPelrimex collection.
 * RebuildDeviceProperties groups tableProperties by element ID and appends TreeDeviceProperty rows
 * to treeProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {

        #region HELPERS

        private static void ApplyFilter(TreeList e)
        {
            var filterString = e.FindFilterText;
            // The loop returns after one pass, so it acts as an if: blank or whitespace filter
            // text leaves node visibility untouched.
            while (!string.IsNullOrWhiteSpace(filterString))
            {
                var op = FilterNodeOperation.GetInstance(filterString);
                e.NodesIterator.DoOperation(op);
                // Runs after the operation so it sees the visibility the filter has just set.
                HideEmptyBranches(e);
                return;
            }
        }

        /// <summary>
        /// Only the first root node is examined, and only when visible. A visible child whose
        /// children are all hidden gets them shown again. For example, a group whose three leaves
        /// all failed the filter reappears with all three leaves.
        /// </summary>
        private static void HideEmptyBranches(TreeList e)
        {
            var parentNode = e.Nodes.FirstNode;
            while (parentNode != null && parentNode.Visible)
            {
                foreach (TreeListNode node in parentNode.Nodes)
                {
                    if (node.Visible && node.HasChildren && !node.Nodes.Any(q => q.Visible))
                        ShowAllNodes(node.Nodes);
                }
                return;
            }
        }

        /// <summary>
        /// Recursion only enters nodes whose children are all hidden, so a subtree with any visible
        /// node keeps its filtered state.
        /// </summary>
        private static void ShowAllNodes(IEnumerable e)
        {
            foreach (TreeListNode node in e)
            {
                node.Visible = true;
                if (node.HasChildren && !node.Nodes.Any(q => q.Visible))
                    ShowAllNodes(node.Nodes);
            }
        }

        private void OnFilterNode(object sender, FilterNodeEventArgs e)
        {
            if(string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
                return;
            // Handled makes the TreeList use this visibility instead of its own; with blank filter
            // text the handler returns first and the default filtering stays.
            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;
            if(e.IsFitDefaultFilter)
                ExpandToNode(e.Node);
        }

        private static void ExpandToNode(TreeListNode e)
        {
            // Starts at the node itself and climbs to the root, expanding each collapsed level so
            // a deep match is on screen.
            for(var node = e; node != null; node = node.ParentNode)
            {
                if (!node.Expanded)
                    node.Expanded = true;
            }
        }

        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var item = (((TreeList)sender).GetDataRecordByNode(e.Node)) as TreeDeviceProperty;
            // Rows not backed by a TreeDeviceProperty are ignored.
            if (item == null)
                return;
            var column = e.Column;
            if (column == valueColumn)
                item.CorrectByType();
            // An item of Unknown type edited in valueColumn2 takes the control's propType before
            // being corrected.
            if (column == valueColumn2 && item.Type == PropType.Unknown)
            {
                item.Type = propType;
                item.CorrectByType();
            }
            // changedPelrimex records each ID at most once; the loop body always exits after one pass.
            while (!changedPelrimex.Contains(item.ID))
            {
                changedPelrimex.Add(item.ID);
                break;
            }
        }

        private void OnValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only valueColumn2 edits with a non-blank string count, and only when the new value
            // differs from the item's Value.
            if (e.Column != valueColumn2)
                return;
            var item = (((TreeList)sender).GetDataRecordByNode(e.Node)) as TreeDeviceProperty;
            if (item == null || string.IsNullOrWhiteSpace(e.Value as string))
                return;
            while (item.Value != e.Value && !changedPelrimex.Contains(item.ID))
            {
                changedPelrimex.Add(item.ID);
                break;
            }
        }

        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Any editor button press marks the focused property as changed.
            MarkFocusedPropertyChanged();
        }

        /// <summary>
        /// Rows are appended, and treeProperties is not cleared here.
        /// </summary>
        private void RebuildDeviceProperties()
        {
            var newValues = new Dictionary<Guid, PropertyTableItem[]>();
            // Duplicate PelriMex in elementNodes are collapsed so each device yields one row.
            foreach (var id in elementNodes.Select(q => q.ID).ToList())
            {
                if(newValues.ContainsKey(id))
                    continue;
                newValues[id] = tableProperties.Where(q => q.ElementID == id).Select(q => new PropertyTableItem(q.Position, q.StartDT, q.EndDT, q.Length, q.Value, q.Configuration)).ToArray();
            }
            var newProps = new Dictionary<Guid, RegistryProperty[]>();
            var emptyProps = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var kvp in newValues)
            {
                var prop = new RegistryProperty(propertyName);
                ((GarraTix.IZennoDor)zennoDor).PropertiesRegistry.GetPropsTable(elementType, kvp.Key, true, prop, false);
                // Type comes from the element's first table entry. Elements with no entries get
                // Unknown explicitly.
                prop.type = tableProperties.Where(q => q.ElementID == kvp.Key).Select(q => q.Type).FirstOrDefault();
                if (!tableProperties.Where(q => q.ElementID == kvp.Key).Select(q => q.Type).Any())
                    prop.type = PropType.Unknown;
                var value = kvp.Value;
                if (value != null)
                {
                    // Several entries, or a single entry with a start or end date, become a
                    // PropertyTable. Two entries make a table. One undated entry is a plain value.
                    if(value.Length > 1 || (value.Length == 1 && (value[0].startDT != null || value[0].endDT != null)))
                    {
                        // Entries with a null value are dropped. If none remain, prop.value is not
                        // set here.
                        var items = value.Where(q => q.value != null).ToArray();
                        if (items.Any())
                            prop.value = new PropertyTable(prop.type) { items = new SortedSet<PropertyTableItem>(items) };
                        newProps[kvp.Key] = new[] { prop };
                        continue;
                    }
                    if (value.Length != 0 && value[0] != null)
                    {
                        prop.value = value[0].value;
                        emptyProps[kvp.Key] = new[] { prop };
                        continue;
                    }
                }
                // Elements with no entries get a null value.
                prop.value = null;
                emptyProps[kvp.Key] = new[] { prop };
            }
            // Plain-value rows are added before table rows, so they come first in treeProperties.
            if (emptyProps.Any())
            {
                foreach (var kvp in emptyProps)
                {
                    var propertyTableItems = kvp.Value;
                    for (var i = 0; i < propertyTableItems.Length; i++)
                    {
                        var registryProperty = propertyTableItems[i];
                        // The element lookup always succeeds, because every key came from
                        // elementNodes.
                        treeProperties.Add(new TreeDeviceProperty(elementNodes.FirstOrDefault(q => q.ID == kvp.Key), registryProperty,
                            ((GarraTix.IZennoDor)zennoDor).GetDeviceTimeZone(kvp.Key)));
                    }
                }
            }
            if (!newProps.Any())
                return;
            foreach (var kvp in newProps)
            {
                var propertyTableItems = kvp.Value;
                for (var i = 0; i < propertyTableItems.Length; i++)
                {
                    var registryProperty = propertyTableItems[i];
                    treeProperties.Add(new TreeDeviceProperty(elementNodes.FirstOrDefault(q => q.ID == kvp.Key), registryProperty,
                        ((GarraTix.IZennoDor)zennoDor).GetDeviceTimeZone(kvp.Key)));
                }
            }
        }
        #endregion
    }
}
