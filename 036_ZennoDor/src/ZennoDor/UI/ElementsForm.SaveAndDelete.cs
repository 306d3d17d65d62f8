/*
 * Saves edits from the settings editor tabs into the element tree's cached settings, and deletes
 * the selected element tree nodes after the user confirms. SaveNodeSettings pushes each enabled
 * tab's values back through its ModuleControl. It then compares them with the group or element
 * cache for the focused options node's module, clones changed values into that cache and marks the
 * owner node as modified. DeleteSelectedElements narrows the selection to permitted nodes, asks
 * for confirmation and deletes with the focus handlers detached. It then drops the removed records
 * from nodesById and refocuses near the deleted position. The remaining helpers map the selected
 * element type to a group node type.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns false only when pushing values from a tab throws; in every other case, including
        /// when nothing is saved, it returns true. IsLoadingData stays true for the whole call, and
        /// SkipRefresh is cleared on exit, so it affects a single call. isDelete skips saving
        /// group-level settings, but element-level settings are still saved. skipCacheCopy lets a
        /// GroupCommon change be marked as modified without copying it into the cache.
        /// </summary>
        private bool SaveNodeSettings(TreeListNode oldNode, bool isDelete, bool skipCacheCopy = false)
        {
            bool result = true;
            bool settingsApplied = false;
            IsLoadingData = true;

            // If is settings node is focused node end edit and save settings.
            ElementTreeViewNode nodeData = elementTree.GetDataRecordByNode(oldNode) as ElementTreeViewNode;

            // A node with no ElementTreeViewNode record falls back to the focused element, so the
            // equality check below then passes for it.
            if (nodeData == null)
            {
                nodeData = FocusedElementNode;
            }

            OptionsTreeViewNode settingsOwnerData = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;

            // Work is done only when the resolved element and options records are the ones
            // currently focused and at least one module tab exists; otherwise the method skips
            // straight to resetting the flags.
            if (optionsTree.FocusedNode != null && moduleTabs.TabPages.Count > 0 && FocusedElementNode == nodeData && FocusedOptionsNode == settingsOwnerData)
            {
                try
                {
                    foreach (XtraTabPage UIpage in moduleTabs.TabPages)
                    {
                        // Only pages that hold controls and whose paired ModuleControl exists and
                        // is enabled take part; pages whose Tag is not a ControlSettingsPair would
                        // fail the cast here.
                        if (UIpage.Controls.Count > 0 && ((ControlSettingsPair)UIpage.Tag).Control != null && ((ControlSettingsPair)UIpage.Tag).Control.Enabled)
                        {
                            ModuleControl ui = ((ControlSettingsPair)UIpage.Tag).Control;
                            // The flag is set before the switch, so a group page skipped on delete
                            // still counts as applied for the comparisons below.
                            settingsApplied = true;

                            switch (((ControlSettingsPair)UIpage.Tag).Settings)
                            {
                                case SettingsType.GroupCommon:
                                case SettingsType.GroupIndividual:
                                    if (isDelete) { continue; }
                                    // Ends the pending edit on bs so the last typed value reaches
                                    // the bound object before SetSettings reads it. Group pages
                                    // use the entry of the Settings array at SettingsArrayIndex
                                    // and also store it in CurrentSettings.
                                    ui.bs.EndEdit();
                                    ui.SetSettings(((InstalledModule)FocusedOptionsNode.iModule).GetShellProvider(SelectedElementType), CurrentSettings = FocusedOptionsNode.Settings[FocusedOptionsNode.SettingsArrayIndex], SelectedElementType, FocusedElementNode.ID);
                                    continue;
                                case SettingsType.ElementCommon:
                                case SettingsType.ElementIndividual:
                                    ui.bs.EndEdit();
                                    // Element pages use the first ElementSettings entry, or null
                                    // when there is none.
                                    ui.SetSettings(((InstalledModule)FocusedOptionsNode.iModule).GetShellProvider(SelectedElementType), CurrentSettings = FocusedOptionsNode.ElementSettings != null ? FocusedOptionsNode.ElementSettings[0] : null, SelectedElementType, FocusedElementNode.ID);
                                    continue;
                                default:
                                    continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from a page stops the remaining pages, shows its message if it
                    // is not blank, and makes the method return false.
                    string message = ex.getExMessage();

                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    result = false;
                }

                bool settingsChanged = false;

                InstalledModule module = ((InstalledModule)FocusedOptionsNode.iModule);

                // After a failure nothing is written to the caches, but the refresh steps further
                // down still run.
                if (result)
                {
                    switch (FocusedOptionsNode.Type)
                    {
                        case SettingsType.GroupCommon:
                            {
                                if (FocusedOptionsNode.Settings != null && !isDelete)
                                {
                                    // GroupCommon caches are keyed by the module's ModuleInfo,
                                    // unlike GroupIndividual, which keys by the module itself.
                                    Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> settingsDictionary = FocusedOptionsNode.SettingsOwnerNode.GrpComSettings.Settings;

                                    // With skipCacheCopy and no cache yet, a dictionary mapping
                                    // only this module to null is created and the owner is marked
                                    // as modified without comparing values.
                                    if (skipCacheCopy && settingsDictionary == null)
                                    {
                                        FocusedOptionsNode.SettingsOwnerNode.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>() { { module.ModuleInfo, null } };

                                        FocusedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.GroupCommon, module);
                                        settingsChanged = true;
                                    }
                                    else
                                    {
                                        IAutoGRAPHSettings[] arraySettings = FocusedOptionsNode.Settings;

                                        // A module missing from the cache is treated as having no
                                        // cached array.
                                        if (!settingsDictionary.TryGetValue(module.ModuleInfo, out IAutoGRAPHSettings[] cachedSettings)) cachedSettings = null;

                                        // A negative index compares null against null. For a
                                        // non-negative index, only that slot is compared. For
                                        // example, with index 2 and no cached array, the UI value
                                        // is compared against null and counts as a change.
                                        IAutoGRAPHSettings settings = FocusedOptionsNode.SettingsArrayIndex < 0 ? null : arraySettings[FocusedOptionsNode.SettingsArrayIndex];
                                        IAutoGRAPHSettings cachedSettings2 = FocusedOptionsNode.SettingsArrayIndex < 0 ? null : (cachedSettings == null ? null : cachedSettings[FocusedOptionsNode.SettingsArrayIndex]);

                                        if (settingsApplied && !settings.settingsEquals(cachedSettings2))
                                        {
                                            if (!skipCacheCopy)
                                            {
                                                if (FocusedOptionsNode.SettingsArrayIndex < 0)
                                                {
                                                    // A negative index replaces the cached entry with a
                                                    // clone of the whole Settings array.
                                                    settingsDictionary[module.ModuleInfo] = FocusedOptionsNode.Settings.CloneObject();
                                                }
                                                else if (FocusedOptionsNode.Settings != null)
                                                {
                                                    IAutoGRAPHSettings[] arraySettingsOfParentNode = FocusedOptionsNode.Settings;

                                                    IAutoGRAPHSettings[] destinationArr_Cache = settingsDictionary[module.ModuleInfo];

                                                    // A fresh array is built when the cached one is
                                                    // missing or its length differs. For example, with a
                                                    // cache of length 3 against Settings of length 4, a
                                                    // new array of 4 is made, slot 2 gets the clone and
                                                    // the other slots stay null.
                                                    if (destinationArr_Cache == null || destinationArr_Cache.Length != arraySettingsOfParentNode.Length)
                                                    {
                                                        destinationArr_Cache = new IAutoGRAPHSettings[arraySettingsOfParentNode.Length];
                                                    }

                                                    destinationArr_Cache[FocusedOptionsNode.SettingsArrayIndex] = arraySettingsOfParentNode[FocusedOptionsNode.SettingsArrayIndex].CloneObject();

                                                    settingsDictionary[module.ModuleInfo] = destinationArr_Cache;
                                                }
                                            }

                                            // The owner node is marked as modified even when
                                            // skipCacheCopy suppressed the copy.
                                            FocusedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.GroupCommon, module);
                                            settingsChanged = true;
                                        }
                                    }
                                }

                                // An options node holding element settings only also writes them
                                // to the focused element's common cache when that element is an
                                // ElementSettings node and the values differ from the entry for
                                // this ModuleInfo.
                                if (FocusedOptionsNode.hasElementSettingsOnly && FocusedOptionsNode.ElementSettings != null && FocusedElementNode.Type == GroupNodeType.ElementSettings && settingsApplied && !FocusedOptionsNode.ElementSettings.settingsEquals(FocusedElementNode.ElmComSettings.Settings[module.ModuleInfo]))
                                {
                                    FocusedElementNode.ElmComSettings.Settings[module.ModuleInfo] = FocusedOptionsNode.ElementSettings.CloneObject();

                                    FocusedElementNode.fixModifiedSettings(SettingsType.ElementCommon, module);
                                    settingsChanged = true;
                                }
                                break;
                            }

                        case SettingsType.GroupIndividual:
                            {
                                if (FocusedOptionsNode.Settings != null && !isDelete)
                                {
                                    // GroupIndividual has no skipCacheCopy branch, so a detected
                                    // change is always cloned into this dictionary.
                                    Dictionary<ZennoDor.InstalledModule, IAutoGRAPHSettings[]> arrSetts = FocusedOptionsNode.SettingsOwnerNode.GrpIndSettings.Settings;

                                    if (!arrSetts.TryGetValue(module, out IAutoGRAPHSettings[] settingsInDictionary)) settingsInDictionary = null;

                                    IAutoGRAPHSettings settingsFromUI = FocusedOptionsNode.SettingsArrayIndex < 0 ? null : FocusedOptionsNode.Settings[FocusedOptionsNode.SettingsArrayIndex];
                                    IAutoGRAPHSettings settings = FocusedOptionsNode.SettingsArrayIndex < 0 ? null : (settingsInDictionary == null ? null : settingsInDictionary[FocusedOptionsNode.SettingsArrayIndex]);

                                    if (settingsApplied && !settingsFromUI.settingsEquals(settings))
                                    {
                                        if (FocusedOptionsNode.SettingsArrayIndex < 0)
                                        {
                                            arrSetts[module] = FocusedOptionsNode.Settings.CloneObject();
                                        }
                                        else if (FocusedOptionsNode.Settings != null)
                                        {
                                            IAutoGRAPHSettings[] arraySettingsOfParentNode = FocusedOptionsNode.Settings;

                                            // The indexer is used here, unlike TryGetValue above,
                                            // so this module must already be a key in arrSetts
                                            // when the index is non-negative.
                                            IAutoGRAPHSettings[] destinationArr_Cache = arrSetts[module];

                                            if (destinationArr_Cache == null || destinationArr_Cache.Length != arraySettingsOfParentNode.Length)
                                            {
                                                destinationArr_Cache = new IAutoGRAPHSettings[arraySettingsOfParentNode.Length];
                                            }

                                            destinationArr_Cache[FocusedOptionsNode.SettingsArrayIndex] = arraySettingsOfParentNode[FocusedOptionsNode.SettingsArrayIndex].CloneObject();

                                            arrSetts[module] = destinationArr_Cache;
                                        }

                                        FocusedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.GroupIndividual, module);
                                        settingsChanged = true;
                                    }
                                }

                                // Same element-level step as for GroupCommon, but against the
                                // individual cache keyed by the module.
                                if (FocusedOptionsNode.hasElementSettingsOnly && FocusedOptionsNode.ElementSettings != null && FocusedElementNode.Type == GroupNodeType.ElementSettings && settingsApplied && !FocusedOptionsNode.ElementSettings.settingsEquals(FocusedElementNode.ElmIndSettings.Settings[module]))
                                {
                                    FocusedElementNode.ElmIndSettings.Settings[module] = FocusedOptionsNode.ElementSettings.CloneObject();

                                    FocusedElementNode.fixModifiedSettings(SettingsType.ElementIndividual, module);
                                    settingsChanged = true;
                                }
                                break;
                            }
                    }
                }

                // Element numbers are reloaded and parents notified inside BeginSort/EndSort. This
                // happens when SkipRefresh is set, or when a change hit the module configured as
                // the properties registry module.
                if (SkipRefresh || (settingsChanged && module == AppBootstrap.AppSettings.propertiesRegistryModule))
                {
                    elementTree.BeginSort();
                    this.LoadElementNumber(FocusedElementNode);
                    this.NotifyParentsForChangesInChildCollection(FocusedElementNode);
                    elementTree.EndSort();
                }

                if (SkipRefresh)
                {
                    // The data is read again from oldNode rather than from the focused node, so
                    // the options are rebuilt for the node being left.
                    ElementTreeViewNode currentNodeData = elementTree.GetDataRecordByNode(oldNode) as ElementTreeViewNode;


                    OptionsTreeViewNode lastCorrectNode = null;
                    // Only visible options nodes are rebuilt, in order. Each node is compared only
                    // with the visible node just before it.
                    foreach (OptionsTreeViewNode node in optionsNodes.Where(p => p.Visible))
                    {
                        if (lastCorrectNode != null && node.Type == lastCorrectNode.Type)
                        {
                            node.setSettings(nodesById, currentNodeData, true);//Copies settings (COPY var elementSettings and Settings)
                            // Array assignment copies the reference, so consecutive nodes of the
                            // same type end up sharing the previous node's Settings and
                            // ElementSettings objects.
                            node.Settings = lastCorrectNode.Settings;
                            node.ElementSettings = lastCorrectNode.ElementSettings;
                        }
                        else
                        {
                            node.setSettings(nodesById, currentNodeData, false);
                        }

                        TreeListNode nn = optionsTree.FindNodeByKeyID(node.ID);
                        if (nn != null)
                        {
                            // Only cells whose options node is still present in the tree are
                            // repainted.
                            optionsTree.RefreshCell(nn, OptionsColumn);
                        }

                        lastCorrectNode = node;
                    }

                    // Repopulates the property node, passing skipCacheCopy on.
                    FillPropertyNode(false, skipCacheCopy);
                }
            }
            // Cleared even when the focus check failed, so a pending SkipRefresh request is
            // consumed either way.
            SkipRefresh = false;
            IsLoadingData = false;
            return result;
        }

        private void DeleteSelectedElements(object sender, EventArgs e)
        {
            TreeListNode removeNode = null;

            // The node with ID 0 is removed from the selection first, so it is never counted or
            // deleted.
            elementTree.Selection.Remove(elementTree.FindNodeByID(0));

            bool isAnythingSelected = elementTree.Selection.Any();

            if (!isAnythingSelected)
            {
                return;
            }

            // Visible indexes of the selected nodes are collected, dropping negative values. The
            // smallest one is where focus goes after the deletion; with none left it is -1.
            int[] selectedNodeVisibleIndexes = elementTree.Selection.Select(m => GetVisibleIndex(m)).Where(p => p >= 0).ToArray();

            int minVisibleIndex = selectedNodeVisibleIndexes.Any() ? selectedNodeVisibleIndexes.Min() : -1;

            bool refocus = false;

            // The permission filter runs only for the Device element type, and only when at least
            // one installed module has security levels on itself or on its ModuleInfo.
            if (SelectedElementType == ElementType.Device)
            {
                bool testDev = false;

                foreach (InstalledModule module in AppBootstrap.AppSettings.GetModulesIncludesAutoAdded())
                {
                    if (module.SecurityLevels == null && module.ModuleInfo.SecurityLevels == null)
                    {
                        continue;
                    }
                    testDev = true;
                    break;
                }

                if (testDev)
                {
                    var focused = GetElementNode(elementTree.FocusedNode);

                    // Iterates backwards because unselecting removes entries from Selection while
                    // the loop runs.
                    for (int i = elementTree.Selection.Count - 1; i >= 0; i--)
                    {
                        // Unselect nodes the user has no rights for.
                        var node = elementTree.Selection[i];
                        var data = elementTree.GetDataRecordByNode(node) as ElementTreeViewNode;

                        if (!IsAllowedElement(data))
                        {
                            // Remembers when the focused node was among the unselected ones, so it
                            // can be reselected if nothing is left.
                            if (data == focused)
                            {
                                refocus = true;
                            }
                            elementTree.Selection.UnselectNode(node);
                        }
                    }
                }
            }

            // When every selected node was disallowed, nothing is deleted. The focused node is
            // reselected only if it was one of those unselected.
            if (elementTree.Selection.Count == 0)
            {
                if (refocus)
                {
                    elementTree.FocusedNode.Selected = true;
                }
                return;
            }

            int groupCount = 0;
            int elementCount = 0;

            // Only Group and ElementSettings records are counted; other types are deleted without
            // appearing in the message.
            foreach (var node in elementTree.Selection)
            {
                GroupNodeType type = (elementTree.GetDataRecordByNode(node) as ElementTreeViewNode).Type;

                if (type == GroupNodeType.Group)
                {
                    groupCount++;
                }
                else if (type == GroupNodeType.ElementSettings)
                {
                    elementCount++;
                }
            }

            // The message uses DevExpress HTML-style tags. For example, 2 groups and 3 elements
            // give str_Delete, the red group question and " 2", a blank line, the red element
            // question and " 3", and a red full stop.
            string message = str_Delete;
            if (groupCount > 0)
            {
                message += $@"<b><color=red>{str_DeleteGroupsQuestion}</color></b> {groupCount}";
            }
            if (elementCount > 0)
            {
                if (groupCount > 0)
                {
                    message += "\n\n";
                }
                message += $@"<b><color=red>{str_DeleteElementsQuestion}</color></b> {elementCount}";
            }

            message += "<b><color='red'>.</color></b>";

            if (XtraMessageBox.Show(message, str_Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // The focus handlers are detached so that focus moves caused by removing nodes do not
            // run them; they are attached again once nodesById is updated.
            elementTree.BeforeFocusNode -= HandleBeforeFocusNode;
            elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            elementTree.FocusedNodeChanged -= HandleFocusedNodeChanged;

            // A snapshot of elementNodes taken before deletion; entries missing from elementNodes
            // afterwards are treated as deleted.
            List<ElementTreeViewNode> deletedNodes = new List<ElementTreeViewNode>(elementNodes);

            try
            {
                // Exceptions from the tree's deletion are swallowed, and the cleanup below still
                // runs for whatever was removed.
                elementTree.DeleteSelectedNodes();
            }
            catch
            {
            }

            HashSet<ElementTreeViewNode> wontBeDeletedNodes = new HashSet<ElementTreeViewNode>(elementNodes);

            foreach (ElementTreeViewNode deletedNode in deletedNodes)
            {
                if (wontBeDeletedNodes.Contains(deletedNode))
                    continue;

                // Only records that are gone from elementNodes are taken out of nodesById;
                // survivors keep their entries.
                nodesById.Remove(deletedNode.ID);
            }

            elementTree.BeforeFocusNode += HandleBeforeFocusNode;
            elementTree.FocusedNodeChanged += OnFocusedNodeChanged;
            elementTree.FocusedNodeChanged += HandleFocusedNodeChanged;

            // Focuses the node now sitting at the topmost deleted position. For example, after
            // deleting nodes at visible indexes 3 and 5, the node now at index 3 gets focus.
            removeNode = elementTree.GetNodeByVisibleIndex(minVisibleIndex);

            if (removeNode != null)
            {
                elementTree.SetFocusedNode(removeNode);
            }

            // Clears the selection, then selects the focused node again, if there is one, before
            // the options tree is filtered.
            elementTree.Selection.Clear();

            removeNode = elementTree.FocusedNode;

            if (removeNode != null)
            {
                elementTree.FocusedNode.Selected = true;
            }

            FilterOptionsTree(true);
        }
        /// <summary>
        /// Despite its name, this returns true when the node is an ElementSettings node or a group
        /// with such a node anywhere in its subtree. It returns false for null, for other types and
        /// for groups holding only empty groups.
        /// </summary>
        private bool ContainsGroupNode(ElementTreeViewNode node)
        {
            var current = node;
            if (current == null)
            {
                return false;
            }

            GroupNodeType type = node.Type;
            if (type == GroupNodeType.Group)
            {
                return GetDescendantNodes(node).Any(ContainsGroupNode);
            }

            if (type == GroupNodeType.ElementSettings)
            {
                return true;
            }

            return false;
        }

        private void OnElementTypeChanged(object sender, EventArgs e)
        {
            // Adds a node whose type follows the currently selected element type.
            AddGroupNode(GetGroupNodeType());
        }
        /// <summary>
        /// A Group element type maps to a Group node; every other element type maps to an
        /// ElementSettings node.
        /// </summary>
        private GroupNodeType GetGroupNodeType()
        {
            if (SelectedElementType == ElementType.Group)
                return GroupNodeType.Group;

            else
                return GroupNodeType.ElementSettings;
        }
    }
}
