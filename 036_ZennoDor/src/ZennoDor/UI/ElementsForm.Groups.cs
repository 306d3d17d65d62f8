/*
 * Handles the element tree's context-menu actions: adding a group or element node, collecting
 * security info per role name, and starting device or file imports. New nodes go into both
 * elementNodes and nodesById and are then focused with the name editor open. Security info is
 * gathered by walking children found through nodesById by ParentID, keeping one entry per role
 * name. Both import paths first turn the focused node into a group, stepping up to the parent when
 * an element is focused, and then open an import form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using static ZennoDor.Classes.GlobalSettings;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class ElementsForm : CustomSetupForm
    {
        #region contextmenu add group


        
         /// <summary>
         /// Nothing is added when no node is focused. When an element is focused, the new node
         /// becomes its sibling: with a focused element whose ParentID is P, the new node also gets
         /// ParentID P, because only the focused group's own ID is used as a parent.
         /// </summary>
         void AddGroupNode(GroupNodeType type)
         {
             ElementTreeViewNode parent;
             Guid parentID; 

            // The focused node's settings are saved first because focus moves to the new node at
            // the end; if saving fails, nothing is added.
            if (!SaveNodeSettings(elementTree.FocusedNode, false, false))
                return;

            var node = elementTree.FocusedNode;

            if (node != null)
             {
                 parent = (ElementTreeViewNode)elementTree.GetDataRecordByNode(node);

                 // The tree node is also moved up, so addGroupName gets the tree node that will
                 // actually hold the new node.
                 if (parent.Type == GroupNodeType.Element)
                 {
                     parentID = parent.ParentID;
                     node = node.ParentNode;
                 }
                 else
                     parentID = parent.ID;

                 bool isElement = type == GroupNodeType.Element;

                 ElementTreeViewNode newNode = new ElementTreeViewNode()
                 {
                     Name = addGroupName(node, type),
                     ID = Guid.NewGuid(),
                     ParentID = parentID,
                     Type = type,
                     ImageIndex = isElement ? 2 : 0
                 };

                 // The node is registered in both elementNodes and nodesById, so the tree lookup
                 // and the child scans in GetDescendantNodes both see it.
                 elementNodes.Add(newNode);

                 if (isElement)
                 {
                    // Only element nodes get settings: the common and individual sets are filled
                    // for the currently selected element type and tied to the new node's ID.
                    newNode.ElmComSettings.addMissingSettings(AppBootstrap.AppSettings, SettingsType.Common, SelectedElementType, false, null, null, newNode.ID);
                    newNode.ElmIndSettings.addMissingSettings(AppBootstrap.AppSettings, SettingsType.Individual, SelectedElementType, false, null, null, newNode.ID);
                 }

                 nodesById[newNode.ID] = newNode;

                 // The new node gets focus on the name column and its editor opens, so the
                 // generated name can be edited straight away.
                 elementTree.FocusedNode = elementTree.FindNodeByKeyID(newNode.ID);
                 elementTree.FocusedColumn = nameColumn;

                 elementTree.ShowEditor();
             }
         }


         /// <summary>
         /// Group and any unlisted type return the group caption. Element returns a caption that
         /// depends on SelectedElementType, and an unlisted element type falls back to the
         /// monitoring-object caption.
         /// </summary>
         private string GetGroupCaption(GroupNodeType type)
         {
             switch (type)
             {
                 case GroupNodeType.Group:
                     {
                         return CommonFields.str_Group;
                     }
                 case GroupNodeType.Element:
                     {

                         switch (SelectedElementType)
                         {
                             case ElementType.MonitObject: return CommonFields.str_MonitoringObject;
                             case ElementType.GeoZone: return CommonFields.str_GeoFence;
                             case ElementType.Driver: return CommonFields.str_Driver;
                             case ElementType.Implement: return CommonFields.str_Implement;
                             case ElementType.MonitTask: return CommonFields.str_Task;
                             default: return CommonFields.str_MonitoringObject;
                         }
                     }
                 default:
                     {
                         return CommonFields.str_Group;
                     }
             }
         }

         /// <summary>
         /// Hit-tests the current mouse position. Bit 4 of type chooses the parent: type 5 gives 5
         /// &amp; 4 = 4 and returns the parent node, while type 3 gives 0 and returns the hit node.
         /// If no node is under the cursor, the result is null.
         /// </summary>
         private TreeListNode GetHitNodeOrParent(TreeList treeList, int type)
         {
             var info = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));

             if (info.Node != null)            
                return (type & 4) != 0 ? info.Node.ParentNode : info.Node;


             return null;
         }


         private void OnAddGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
         {
             // The menu item's Tag text must match a GroupNodeType member name, because Enum.Parse
             // throws on any other value.
             AddGroupNode((GroupNodeType)Enum.Parse(typeof(GroupNodeType), e.Item.Tag.ToString()));
            
         }

        #endregion

        #region settings section
        /// <summary>
        /// Returns role name to security info, sorted by role name. Only installed modules that
        /// implement IDeviceDataBase are passed on. A null node gives an empty map. An element is
        /// looked up once by its SerialNo, and a group is walked recursively.
        /// </summary>
        SortedDictionary<string, ServerSecurityInfo> BuildSecurityInfoMap(ElementTreeViewNode node)
        {
            ServerSecurityInfo secInfo = null;

            SortedDictionary<string, ServerSecurityInfo> ret = new SortedDictionary<string, ServerSecurityInfo>();

            ZennoDor.UI.Classes.InstalledModule[] Config = AppBootstrap.AppSettings.installedModules.Where(m => m.Module is GarraTix.IDeviceDataBase).Cast<ZennoDor.UI.Classes.InstalledModule>().ToArray();

            if (node != null)
            {
                switch (node.Type)
                {
                    case GroupNodeType.Group:
                        CollectSecurityInfoRecursive(node, ref ret, Config);
                        break;

                    case GroupNodeType.Element:
                        secInfo = administration.GetServerSecurityInfo(node.SerialNo, Config);
                        if (secInfo != null)
                            ret.Add(secInfo.roleName, secInfo);
                        break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Walks child nodes depth-first. When two elements report the same role name, the stored
        /// entry is replaced whenever it compares greater than the new one, so the entry that
        /// compares smallest is kept. A group with no children hands the map to
        /// CompleteSecurityInfo and stops.
        /// </summary>
        void CollectSecurityInfoRecursive(ElementTreeViewNode node, ref SortedDictionary<string, ServerSecurityInfo> ret, ZennoDor.UI.Classes.InstalledModule[] modules)
        {
            // The child query is turned into an array once, so nodesById is scanned a single time
            // for each level.
            ElementTreeViewNode[] filteredChildren = GetDescendantNodes(node).ToArray();

            bool hasChildren = filteredChildren.Any();

            if (!hasChildren)
            {
                CompleteSecurityInfo(ref ret);
                return;
            }

            int i = 0;

            while (i < filteredChildren.Length)
            {
                var itemRole = filteredChildren[i];

                switch (itemRole.Type)
                {
                    case GroupNodeType.Group:
                        CollectSecurityInfoRecursive(itemRole, ref ret, modules);
                        break;

                    case GroupNodeType.Element:

                        var secInfo = administration.GetServerSecurityInfo(itemRole.SerialNo, modules);

                        if (secInfo != null)
                        {
                            if (ret.TryGetValue(secInfo.roleName, out var info))
                            {
                                if (info.CompareTo(secInfo) > 0)
                                    ret[secInfo.roleName] = secInfo;

                            }
                            else
                                ret.Add(secInfo.roleName, secInfo);
                        }
                        break;
                }
                i++;
            }
        }

        /// <summary>
        /// Returns only the direct children, meaning nodes whose ParentID equals this node's ID, by
        /// scanning every entry in nodesById. The result is lazy and is evaluated when it is
        /// enumerated.
        /// </summary>
        IEnumerable<ElementTreeViewNode> GetDescendantNodes(ElementTreeViewNode node)
        {
            return nodesById.Where(x => x.Value.ParentID == node.ID).Select(x=>x.Value);
        }

             
        #endregion

        #region Import devices

        /// <summary>
        /// Builds device key to a map of serial number to display text for every module that is an
        /// IDeviceProvider and returns access info. A serial that matches no tree row maps to null.
        /// A device key that repeats as the same string overwrites the earlier list.
        /// </summary>
        void BuildDeviceDisplayMap(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
            var newserialnumbers = new Dictionary<string, Dictionary<int, string>>();

            foreach (InstalledModule item in AppBootstrap.AppSettings.installedModules)
            {
                if (item.Module is IDeviceProvider devProv)
                {
                    var devAccInfo = devProv.GetDevAccessInfo(item.CreateShellProvider(ElementType.MonitObject));

                    if (devAccInfo != null)
                    {
                        foreach (var dev in devAccInfo.GetDeviceList())
                        {
                            Dictionary<int, string> vehicleList = new Dictionary<int, string>();
                            foreach (var serno in dev.Value)
                            {
                                var node = elementTree.FindNodeByFieldValue(SerialNoColumn.FieldName, serno);
                                if (node != null)
                                {
                                    string name = node.GetDisplayText(nameColumn);
                                    string label = node.GetDisplayText(LabelColumn);
                                    // Concatenating null adds nothing, so name "Truck 7" with a
                                    // blank label gives "Truck 7", and label "north" gives "Truck
                                    // 7; north".
                                    vehicleList[serno] = name + (string.IsNullOrWhiteSpace(label) ? null : "; " + label);
                                }
                                else
                                    vehicleList[serno] = null;
                            }

                            newserialnumbers[dev.Key.ToString()] = vehicleList;
                        }

                    }
                }

            }

            // Despite its name, this node is the import target: the focused group, or the parent
            // of a focused element.
            var toRemove = elementTree.FocusedNode;

           
            if (GetElementNode(toRemove).Type == GroupNodeType.Element)
                toRemove = toRemove.ParentNode;
            
            ShowDevicesImportForm(newserialnumbers, toRemove);
        }

        #endregion

        /// <summary>
        /// Saves the focused node's settings, builds a file filter for the selected element type,
        /// and imports the chosen files into the focused group. For element types without a case
        /// here, the previous filter is left unchanged.
        /// </summary>
        private void OnImportFileClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            if (!SaveNodeSettings(elementTree.FocusedNode, false, false))
                return;

            var elementType = SelectedElementType;
            switch (elementType)
            {
                case ElementType.MonitObject:
                    fileDialog.Filter = str_allFiles + "|" + str_allSupported + "                        |" + str_VehiclesGroupFiles + "|" + str_AtgFiles + "|" + str_ExcelWorkbooks + "|" + str_AgeFiles + "|" + str_WlpFiles + "|" + str_WlpArchives;
                    break;
               
                case ElementType.GeoZone:
                    fileDialog.Filter = str_allFiles + "|*.*|" + str_allSupported + "|*.agp;*.kml;*.kmz;*.plt;*.xlsx;*.age|" + str_CheckPointsFiles + "|*.agp|" + str_GoogleEarthFiles + "|*.kml;*.kmz|" + str_PLTFiles + "|*.plt|" + str_ExcelWorkbooks + "|*.xlsx|" + str_AgeFiles + "|*.age";
                    break;
                
                case ElementType.Driver:
                    fileDialog.Filter = str_allFiles + "|" + str_allSupported + "                   |" + str_CsvFiles + "|" + str_ExcelWorkbooks + "|" + str_AgeFiles + "|" + str_WlpFiles + "|" + str_WlpArchives + "|" + str_DDDFiles;
                    break;
                case ElementType.Implement:
                    fileDialog.Filter = str_allFiles + "|" + str_allSupported + "|" + str_ExcelWorkbooks + "|" + str_AgeFiles + "|" + str_WlpFiles + "|" + str_WlpArchives;
                    break;
            }

            // FilterIndex counts from one, so 2 selects the second description and pattern pair,
            // which in the GeoZone filter is the all-supported entry.
            fileDialog.FilterIndex = 2;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (fileDialog.FileNames.Length > 0)
                {
                    var focused = elementTree.FocusedNode;

                    // As with device import, a focused element is replaced by its parent group so
                    // the files are imported into the group.
                    if(GetElementNode(focused).Type == GroupNodeType.Element)
                        focused = focused.ParentNode;

                    ShowFilesImportForm(fileDialog.FileNames, focused);
                }
            }

        }
    }
}
