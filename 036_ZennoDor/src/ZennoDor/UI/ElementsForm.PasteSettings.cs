/*
 * Pastes copied option settings onto the elements selected in the element tree, removes settings
 * down group subtrees, and handles tree filtering, node visibility and focus changes on the form.
 * A paste reads an OptionsExchangeItem from the copy/paste store and finds its options node. It
 * checks each selected element's security levels and passes the permitted ones to
 * ApplyPastedSettings, which resolves the installed module and writes group-level or element-level
 * settings. Every settings write is preceded by copySettings on the node and followed by
 * fixModifiedSettings. Focus changes are cancelled, with isChangePending set, for users without
 * full access when the focused pair differs from the selection or lacks ReadWrite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        private void OnPasteClick(object sender, ItemClickEventArgs e)
        {
            int num3;
            TreeListNode treeListNode;
            // A null result means the store held nothing usable under optionsExchangeItemsKey, so
            // the user gets the error box and nothing changes.
            OptionsExchangeItem optionsExchangeItem = CopyPaste<OptionsExchangeItem>.Paste(optionsExchangeItemsKey);
            if (optionsExchangeItem == null)
            {
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The pasted item names its source options node by ID; if that node is no longer in
            // optionsNodes, the paste is dropped without a message.
            OptionsTreeViewNode item = (from node in optionsNodes
                                        where node.ID == optionsExchangeItem.NodeId
                                        select node).FirstOrDefault();
            if (item == null)
                return;
            // The cast to the UI InstalledModule gives the security levels for the item's settings
            // type; they are fetched once and reused for every selected element.
            var securityLevels = ((ZennoDor.UI.Classes.InstalledModule)item.iModule).GetSecurityLevels(optionsExchangeItem.Type);
            try
            {
                TreeListNode[] array = elementTree.Selection.ToArray<TreeListNode>();
                for (num3 = 0; num3 < array.Length; num3++)
                {
                    treeListNode = array[num3];
                    if (treeListNode == null)
                        continue;
                    ElementTreeViewNode elementTreeViewNode = GetElementNode(treeListNode);
                    if (elementTreeViewNode != null)
                    {
                        // Each key is a security option name for the element; when every value is
                        // null the element has no server restrictions and the settings are pasted
                        // without a level check.
                        SortedDictionary<string, ServerSecurityInfo> sortedDictionary = BuildSecurityInfoMap(elementTreeViewNode);
                        if (sortedDictionary.All((KeyValuePair<string, ServerSecurityInfo> pair) => pair.Value == null))
                        {
                            ApplyPastedSettings(elementTreeViewNode, optionsExchangeItem);
                        }
                        else
                        {
                            IEnumerable<string> collection = sortedDictionary.Keys;
                            // The lowest level over all tabs carried by the item must reach
                            // ReadWrite, so one read-only tab blocks the whole paste for that
                            // element, which is skipped silently. An empty OptionTabs makes Min
                            // throw, which lands in the catch below.
                            if (optionsExchangeItem.OptionTabs.Min((string tab) => securityLevels.GetMinimumSecurityLevel(collection.ToArray(), SelectedElementType, optionsExchangeItem.Type, tab)) >= SecurityLevel.ReadWrite)
                            {
                                ApplyPastedSettings(elementTreeViewNode, optionsExchangeItem);
                            }
                        }
                    }
                }
                // The options tree is refreshed once after the loop; an exception part-way leaves
                // the elements already processed changed.
                FilterOptionsTree(true);
            }
            catch (Exception ex)
            {
                ZennoDor.Classes.GlobalSettings.LogError(str_CantPaste, ex);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Group-common items resolve their module by full type name, group-individual items by
        /// module name, since one type can have several named instances; any other settings type is
        /// ignored.
        /// </summary>
        private static void ApplyPastedSettings(ElementTreeViewNode node, OptionsExchangeItem item)
        {
            InstalledModule val;
            if (item.Type == SettingsType.GroupCommon)
            {
                val = AppBootstrap.AppSettings.installedModules.FirstOrDefault((InstalledModule module) => module.ModuleInfo.Type.FullName == item.ModuleTypeFullName);
            }
            else if (item.Type == SettingsType.GroupIndividual)
            {
                val = AppBootstrap.AppSettings.installedModules.FirstOrDefault((InstalledModule module) => module.Name == item.ModuleName);
            }
            else
            {
                return;
            }
            if (val == null)
                return;

            // A settings snapshot is taken before any change to the node; it is reached even when
            // a later null or node-type check returns without writing.
            node.copySettings();
            SettingsType sType = item.Type;
            if (sType == SettingsType.GroupCommon)
            {
                // Individual settings go to element-level storage, so they apply only to element
                // nodes and not to groups.
                if (item.IsIndividualSettings)
                {
                    if (item.ElementSettings == null || node.Type != GroupNodeType.Element)
                        return;
                    KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> value = default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>);
                    if (node.ElmComSettings.Settings != null)
                        value = node.ElmComSettings.Settings.FirstOrDefault((KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]> pair) => pair.Key.Type == val.ModuleInfo.Type && pair.Key.ModuleName == val.ModuleInfo.ModuleName);
                    // FirstOrDefault returns a default pair when no entry matches; comparing with
                    // that default decides whether to overwrite the existing entry's array in
                    // place or add a new one at SettingsArrayIndex.
                    if (!default(KeyValuePair<ModuleClassInfo, IAutoGRAPHSettings[]>).Equals(value))
                        node.ElmComSettings.Settings[value.Key] = item.ElementSettings;
                    else
                        node.ElmComSettings.addSettings(val, item.ElementSettings, item.SettingsArrayIndex);
                    // The change is recorded as ElementCommon, matching where it was stored, not
                    // the item's GroupCommon type.
                    node.fixModifiedSettings(SettingsType.ElementCommon, val);
                    return;
                }
                // Group-level path: the settings are added to the group-common store and marked as
                // modified.
                if (item.Settings == null)
                    return;
                node.GrpComSettings.addSettings(val, item.Settings, item.SettingsArrayIndex);
                node.fixModifiedSettings(SettingsType.GroupCommon, val);
            }
            else if (sType == SettingsType.GroupIndividual)
            {
                if (item.IsIndividualSettings)
                {
                    if (item.ElementSettings == null || node.Type != GroupNodeType.Element)
                        return;
                    KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> keyValuePair2 = default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>);
                    if (node.ElmIndSettings.Settings != null)
                        keyValuePair2 = node.ElmIndSettings.Settings.FirstOrDefault((KeyValuePair<InstalledModule, IAutoGRAPHSettings[]> pair) => pair.Key.ModuleInfo.Type == val.ModuleInfo.Type && pair.Key.Name == val.Name);
                    if (!default(KeyValuePair<InstalledModule, IAutoGRAPHSettings[]>).Equals(keyValuePair2))
                        node.ElmIndSettings.Settings[keyValuePair2.Key] = item.ElementSettings;
                    else
                        node.ElmIndSettings.addSettings(val, item.ElementSettings, item.SettingsArrayIndex);
                    node.fixModifiedSettings(SettingsType.ElementIndividual, val);
                    return;
                }
                if (item.Settings == null)
                    return;
                node.GrpIndSettings.addSettings(val, item.Settings, item.SettingsArrayIndex);
                node.fixModifiedSettings(SettingsType.GroupIndividual, val);
            }
        }

        /// <summary>
        /// Walks the direct children of treeNode and removes the settings named by optionsNode,
        /// descending into child groups.
        /// </summary>
        private void RemoveSettingsRecursive(TreeListNode treeNode, OptionsTreeViewNode optionsNode)
        {
            InstalledModule installedModule = optionsNode.iModule;
            SettingsType optType = optionsNode.Type;
            int settingsArrayIndex = optionsNode.SettingsArrayIndex;
            foreach (TreeListNode current in treeNode.Nodes)
            {
                ElementTreeViewNode elementTreeViewNode = GetElementNode(current);
                string[] securityOptName = BuildSecurityInfoMap(elementTreeViewNode).Keys.ToArray<string>();
                if (GetSecurityLevel(installedModule, securityOptName, optType) < SecurityLevel.ReadWrite)
                {
                    // A node without ReadWrite is skipped together with its subtree, because the
                    // recursion below is never reached for it.
                    continue;
                }
                // The PropertyIsLocked default keeps fixModifiedSettings from running when the
                // type matches neither case.
                SetSettingsResult setSettingsResult = SetSettingsResult.PropertyIsLocked;
                elementTreeViewNode.copySettings();
                switch (optType)
                {
                    case SettingsType.GroupCommon:
                        setSettingsResult = elementTreeViewNode.GrpComSettings.removeSettings(installedModule, settingsArrayIndex);
                        // After the properties registry module is removed from an element that has
                        // a geofence, its area properties are applied again.
                        if (installedModule == AppBootstrap.AppSettings.propertiesRegistryModule && SelectedElementType == ElementType.Element && elementTreeViewNode.Type == GroupNodeType.Element)
                        {
                            GeoCache geoCache = elementTreeViewNode.GeoCache;
                            if (((geoCache == null) ? null : geoCache.GeoFence) != null)
                            {
                                ApplyAreaProperties(elementTreeViewNode);
                            }
                        }
                        break;
                    case SettingsType.GroupIndividual:
                        setSettingsResult = elementTreeViewNode.GrpIndSettings.removeSettings(installedModule, settingsArrayIndex);
                        break;
                }
                if (setSettingsResult == SetSettingsResult.SettingsWasRemoved)
                {
                    elementTreeViewNode.fixModifiedSettings(optType, installedModule);
                }
                // Only groups have children with their own settings, so recursion stops at
                // elements.
                if (elementTreeViewNode.Type == GroupNodeType.Group)
                {
                    RemoveSettingsRecursive(current, optionsNode);
                }
            }
        }

        private static void ApplyTreeFilter(TreeList treeList)
        {
            string findFilterText = treeList.FindFilterText;
            // With no find text there is nothing to filter, and visibility is left as it is.
            if (string.IsNullOrWhiteSpace(findFilterText))
            {
                return;
            }
            FilterNodeOperation instance = FilterNodeOperation.GetInstance(findFilterText);
            treeList.NodesIterator.DoOperation(instance);
            // After filtering, groups whose children were all hidden get their contents shown
            // again.
            SetGroupsElementsVisible(treeList);
        }

        /// <summary>
        /// Looks only under the first root node. A visible child group whose children are all
        /// hidden has its whole subtree made visible, so a group that matched the filter still
        /// shows its elements.
        /// </summary>
        public static void SetGroupsElementsVisible(TreeList treeList)
        {
            TreeListNode firstNode = treeList.Nodes.FirstNode;
            if (!firstNode.Visible)
            {
                return;
            }
            foreach (TreeListNode treeListNode in firstNode.Nodes)
            {
                if (treeListNode.Visible && treeListNode.HasChildren && !treeListNode.Nodes.Any((TreeListNode node) => node.Visible))
                {
                    SetNodesVisibleRecursive(treeListNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Every node in e is made visible; a child level is descended into only when none of its
        /// nodes is visible yet, so subtrees that already show filter matches keep their filtering.
        /// </summary>
        private static void SetNodesVisibleRecursive(IEnumerable e)
        {
            foreach (TreeListNode treeListNode in e)
            {
                treeListNode.Visible = true;
                if (treeListNode.HasChildren && !treeListNode.Nodes.Any((TreeListNode node) => node.Visible))
                {
                    SetNodesVisibleRecursive(treeListNode.Nodes);
                }
            }
        }

        /// <summary>
        /// Expands e itself and then each ancestor in turn, stopping at the null parent above the
        /// root.
        /// </summary>
        private static void ExpandParents(TreeListNode e)
        {
            if (e == null)
            {
                return;
            }
            if (!e.Expanded)
            {
                e.Expanded = true;
            }
            ExpandParents(e.ParentNode);
        }

        public List<Guid> GetSelectedGuids()
        {
            // The GUIDs follow the order of the tree's selection collection.
            return elementTree.Selection.Select(GetElementId).ToList();
        }

        private void OnFocusedNodeChanging(object sender, ChangingEventArgs e)
        {
            // Users with full access can move focus freely.
            if (HasFullAccess)
            {
                return;
            }
            ElementTreeViewNode elementTreeViewNode = GetElementNode(elementTree.FocusedNode);
            OptionsTreeViewNode optionsTreeViewNode = GetOptionsNode(optionsTree.FocusedNode);
            // Focus may move only while the focused element and option are still the ones recorded
            // as selected; otherwise the change is cancelled and flagged as pending.
            if (!MatchesSelectedElement(elementTreeViewNode, optionsTreeViewNode))
            {
                isChangePending = true;
                e.Cancel = true;
            }
            else if (GetSecurityLevel(FocusedOptionsNode.iModule, ServerSecurityInfo.Keys.ToArray<string>(), FocusedOptionsNode.Type) < SecurityLevel.ReadWrite)
            {
                isChangePending = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Both IDs must match; a null element or null options node counts as no match.
        /// </summary>
        private bool MatchesSelectedElement(ElementTreeViewNode element, OptionsTreeViewNode optionsNode)
        {
            if (element == null || element.ID != selectedElementId)
            {
                return false;
            }
            if (optionsNode != null)
            {
                return optionsNode.ID == selectedOptionId;
            }
            return false;
        }

        private bool IsSelectableNode(TreeListNode e)
        {
            // Only group selections restrict which nodes can be selected; for any other element
            // type every node is allowed.
            if (SelectedElementType != ElementType.Group)
            {
                return true;
            }
            ElementTreeViewNode elementTreeViewNode = GetElementNode(e);
            return IsAllowedElement(elementTreeViewNode);
        }

        private bool IsAllowedElement(ElementTreeViewNode e)
        {
            // Every element is accepted, so group selections allow all nodes too.
            return true;
        }
    }
}
