/*
 * Adds new groups and elements to the form's element tree, works out per-role security info for a
 * selected record, and gathers devices from device-provider modules for import. New records go
 * into both elementNodes and the nodesById lookup, and the security and import code read the
 * hierarchy back through nodesById and elementTree. Security collection starts at
 * CollectSecurityInfo, which takes one element directly or walks a group recursively, keeping one
 * entry per role name. Device import asks each provider module for its device list, matches the
 * IDs against the tree's serial-number column, and passes the result with the target group to
 * ShowDevicesImport.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraPrinting.Preview;
using Exception = System.Exception;

namespace ZennoDor.UI
{
    public partial class ElementsForm
    {
        /// <summary>
        /// Создание группы или устройства.
        /// </summary>
        /// <param name="groupType">Тип создаваемой группы: элемент или категория.</param>
        void AddGroupNode(GroupNodeType groupType)
        {
            // Pending edits on the focused node are applied first; if that fails, nothing is
            // created.
            if (!ApplyNodeSettings(elementTree.FocusedNode, false, false)) return;

            TreeListNode selectedNode = this.elementTree.FocusedNode;
            var selectedElement = ((ElementTreeViewNode)elementTree.GetDataRecordByNode(selectedNode));
            Guid parentId = Guid.Empty;

            // A new node is never placed under an element: if an element is focused, it goes into
            // that element's parent group. For example, focused element X in group G gives parent
            // G, and focused group G also gives parent G.
            if (selectedElement.Type == GroupNodeType.Element)
                selectedNode = selectedNode.ParentNode;            

            parentId = (selectedElement.Type == GroupNodeType.Element) ? selectedElement.ParentID : selectedElement.ID;

            var isElement = groupType == GroupNodeType.Element;

            // создание и заполнение новой группы, вставка ее в список
            ElementTreeViewNode data =
                new ElementTreeViewNode
                {
                    Name = getNewGroupName(selectedNode, groupType),
                    ID = Guid.NewGuid(),
                    ParentID = parentId,
                    Type = groupType,
                    ImageIndex = isElement ? 2 : 0                    
                };
            // The record is added to elementNodes before the settings are filled and before
            // nodesById is updated, so the tree can find it by ID below.
            this.elementNodes.Add(data);
            // Only non-element nodes get communication and indication settings, filled with the
            // missing defaults for this form's ElementType and tied to the new ID.
            if (!isElement)
            {
                data.ElmComSettings.addMissingSettings(AppBootstrap.Settings, SettingsType.Communication, this.ElementType, false, null, null, data.ID);
                data.ElmIndSettings.addMissingSettings(AppBootstrap.Settings, SettingsType.Indication, this.ElementType, false, null, null, data.ID);
            }
            this.nodesById[data.ID] = data;

            // выделение новой группы
            this.elementTree.FocusedNode = this.elementTree.FindNodeByKeyID(data.ID);
            // Focusing the name column and opening the editor lets the user replace the default
            // name straight away.
            this.elementTree.FocusedColumn = this.nameColumn;
            // активация редактирования
            this.elementTree.ShowEditor();
        }

        /// <summary>
        /// Возвращает стандартное имя новой группы, в зависимости от ее типа.
        /// </summary>
        /// <param name="groupType">Тип группы.</param>
        /// <returns></returns>
        string GetNodeCaption(GroupNodeType groupType)
        {
            // Every type other than Element gets the generic group caption.
            if (groupType != GroupNodeType.Element)
                return GlobalSettings.CommonFields.str_Group;

            switch (this.ElementType)
            {
                case ElementType.MonitoringObject:
                    return GlobalSettings.CommonFields.str_MonitoringObject;
                case ElementType.GeoFence:
                    return GlobalSettings.CommonFields.str_GeoFence;
                case ElementType.Driver:
                    return GlobalSettings.CommonFields.str_Driver;
                case ElementType.Implement:
                    return GlobalSettings.CommonFields.str_Implement;
                case ElementType.Task:
                    return GlobalSettings.CommonFields.str_Task;
                // Element types not listed here fall back to the monitoring-object caption.
                default:
                    return GlobalSettings.CommonFields.str_MonitoringObject;
            }
        }

        /// <summary>
        /// Возвращает узел дерева под курсором или его родительский элемент.
        /// </summary>
        /// <param name="et">Редактируемый список объектов.</param>
        /// <param name="wparam">Флаги; при установленном бите 4 возвращается родительский элемент.</param>
        /// <returns></returns>
        TreeListNode GetHitNode(TreeList et, int wparam)
        {
            TreeListHitInfo mouseHitInfo = et.CalcHitInfo(et.PointToClient(Control.MousePosition));
            // Returns null when the cursor is not over any node.
            if (mouseHitInfo.Node == null) return null;

            return ((wparam & 4) != 0) ?
                mouseHitInfo.Node.ParentNode : mouseHitInfo.Node;
        }

        /// <summary>
        /// Создание группы по клику на меню.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddGroupItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag must hold the name of a GroupNodeType value: Enum.Parse throws
            // on any other text, and a null Tag throws before parsing.
            AddGroupNode((GroupNodeType)Enum.Parse(typeof(GroupNodeType), e.Item.Tag.ToString()));
        }

        /// <summary>
        /// Returns the security info keyed and sorted by role name. A null record, or a type that
        /// is neither Element nor Group, gives an empty dictionary.
        /// </summary>
        private SortedDictionary<string, ServerSecurityInfo> CollectSecurityInfo(ElementTreeViewNode record)
        {
            var childServersInfo = new SortedDictionary<string, ServerSecurityInfo>();
            // Only enabled modules are passed on, and the Cast throws if one of them is not an
            // InstalledModule.
            var installedPugins = AppBootstrap.Settings.installedModules.Where(m => m.IsEnabled == true).Cast<ZennoDor.UI.Classes.InstalledModule>().ToArray();

            if (record != null)
            {
                var groupType = record.Type;

                if (groupType == GroupNodeType.Element)
                {
                    var serverInfo = this.administration.GetServerSecurityInfo(record.SerialNo, installedPugins);
                    if (serverInfo != null)
                    {
                        // The dictionary is new here, so Add cannot hit a duplicate role.
                        childServersInfo.Add(serverInfo.roleName, serverInfo);
                    }
                }
                else if (groupType == GroupNodeType.Group)
                {
                    CollectChildSecurityInfo(record, ref childServersInfo, installedPugins);                    
                }
            }

            return childServersInfo;
        }
        /// <summary>
        /// Walks the group's direct children depth-first, descending into subgroups and adding one
        /// entry per role for the elements found.
        /// </summary>
        private void CollectChildSecurityInfo(ElementTreeViewNode record, ref SortedDictionary<string, ServerSecurityInfo> destDictionary, ZennoDor.UI.Classes.InstalledModule[] installedModules)
        {
            var childRecords = GetDescendantNodes(record).ToArray();
            // A group with no direct children, including an empty nested subgroup, merges in the
            // RoleSecurityInfo entries instead.
            if (!childRecords.Any())
            {
                MergeSecurityInfo(ref destDictionary);
                return;
            }

            for (int i = 0; i < childRecords.Length; i++)
            {
                var rec = childRecords[i];
                GroupNodeType rt = rec.Type;

                if (rt == GroupNodeType.Group)
                {
                    CollectChildSecurityInfo(rec, ref destDictionary, installedModules);
                }
                else if (rt == GroupNodeType.Element)
                {
                    var serverInfo = this.administration.GetServerSecurityInfo(rec.SerialNo, installedModules);
                    // Elements with no security info are skipped.
                    if (serverInfo == null) continue;

                    ServerSecurityInfo existingInfo;
                    if (destDictionary.TryGetValue(serverInfo.roleName, out existingInfo))
                    {
                        // When two elements share a role, the new info replaces the stored one
                        // only if the stored one compares greater. For example, with stored A and
                        // new B, B is kept when A.CompareTo(B) > 0, so the smaller value by
                        // CompareTo wins.
                        if (existingInfo.CompareTo(serverInfo) > 0)
                            destDictionary[serverInfo.roleName] = serverInfo;
                    }
                    else
                        destDictionary.Add(serverInfo.roleName, serverInfo);
                }
            }
        }
        /// <summary>
        /// Applies the same smaller-wins rule as the child walk, for each RoleSecurityInfo entry.
        /// </summary>
        private void MergeSecurityInfo(ref SortedDictionary<string, ServerSecurityInfo> dest)
        {
            foreach (var item in RoleSecurityInfo)
            {
                ServerSecurityInfo serverInfo;
                // The lookup uses the entry's Key, but the write uses the value's roleName.
                if (dest.TryGetValue(item.Key, out serverInfo))
                {
                    if (serverInfo.CompareTo(item.Value) > 0)
                        dest[item.Value.roleName] = item.Value;
                }
                else
                    dest.Add(item.Value.roleName, item.Value);
            }
        }
        /// <summary>
        /// Returns direct child elements
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        private IEnumerable<ElementTreeViewNode> GetDescendantNodes(ElementTreeViewNode record)
        {
            return nodesById.Where(n => n.Value.ParentID == record.ID).Select(n => n.Value);
        }
        /// <summary>
        /// Collects the devices known to device providers and shows them for import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeviceListItemClick(object sender, ItemClickEventArgs e)
        {
            Dictionary<string, Dictionary<int, string>> records = new Dictionary<string, Dictionary<int, string>>();
            TreeListNode selectedNode = null;            


            // Every installed module is checked here, not only the enabled ones; only those whose
            // Module implements IDeviceProvider contribute devices.
            foreach (var item in AppBootstrap.Settings.installedModules)
            {
                if (item.Module is IDeviceProvider)
                {
                    var deviceProvider = (IDeviceProvider)item.Module;

                    // The shell provider is always created for the MonitoringObject element type,
                    // whatever this form's ElementType is.
                    IDeviceAccessInfo devInfo = deviceProvider.GetDevAccessInfo(item.CreateShellProvider(ElementType.MonitoringObject));

                    if (devInfo != null)
                    {
                        // Each entry pairs an address with the device IDs found there.
                        foreach (var address in devInfo.GetDeviceList())
                        {
                            Dictionary<int, string> deviceNames = new Dictionary<int, string>();
                            foreach (var devID in address.Value)
                            {
                                // A device counts as known when some tree node's serial-number
                                // field equals its ID.
                                var deviceRec = this.elementTree.FindNodeByFieldValue(SerialNoColumn.FieldName, devID);
                                if (deviceRec != null)
                                {
                                    var treeNodeName = deviceRec.GetDisplayText(this.nameColumn);
                                    var gridNodeName = deviceRec.GetDisplayText(this.DescriptionColumn);
                                    deviceNames[devID] = treeNodeName + (string.IsNullOrWhiteSpace(gridNodeName) ? "" : "(" + gridNodeName);
                                }
                                else deviceNames[devID] = null;
                            }

                            // Records are keyed by the address text, so a repeated address, even
                            // from another provider, replaces the earlier entry.
                            records[address.Key.ToString()] = deviceNames;
                        }
                    }
                }
            }

            // The import target is the focused group, or the parent group when an element is
            // focused, matching how AddGroupNode picks the parent.
            selectedNode = this.elementTree.FocusedNode;
            if (GetElementNode(selectedNode).Type == GroupNodeType.Element)
                selectedNode = selectedNode.ParentNode;
            ShowDevicesImport(records, selectedNode);
        }
    }
}
