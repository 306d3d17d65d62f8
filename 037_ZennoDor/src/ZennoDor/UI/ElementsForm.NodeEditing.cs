/*
 * Commits edits from the settings tab controls back into the option and element nodes, deletes the
 * selected nodes of the element tree, and picks the node type to add for the current element type.
 * ApplyNodeSettings reads each enabled module control into the focused options node. It compares
 * the result with the settings stored on the owner group node or the current element, clones any
 * difference into them and marks them modified. It then refreshes the element tree and the
 * properties-registry option nodes. OnDeleteNodes filters and confirms the selection, detaches the
 * focus handlers while deleting, prunes nodesById of the removed nodes and refocuses near the old
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Forms.ElementForms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns false only when reading the tab controls throws. When f is true, tabs bound to
        /// Module or ModulePD skip SetSettings and the group settings are not written. When g is
        /// true, a missing Module group dictionary is created instead of compared, and existing
        /// Module group settings are only marked modified, not overwritten.
        /// </summary>
        private bool ApplyNodeSettings(TreeListNode e, bool f, bool g = false)
        {
            // Stays true unless the catch block below runs, so the caller can tell a failed commit
            // from one that had nothing to do.
            bool result = true;
            // Set once any tab holds an enabled module control; every comparison below requires
            // it, so with no such control nothing is written back.
            bool flag = false;
            // Raised for the whole commit and cleared at the end, so other code can see that a
            // refresh is under way.
            hasPendingRefresh = true;
            // A tree node with no ElementTreeViewNode record falls back to currentElementNode,
            // which makes the identity check below pass for such nodes.
            ElementTreeViewNode elementTreeViewNode = elementTree.GetDataRecordByNode(e) as ElementTreeViewNode;
            if (elementTreeViewNode == null)
            {
                elementTreeViewNode = currentElementNode;
            }
            ElementTreeViewNode elementTreeViewNode2 = elementTreeViewNode;
            OptionsTreeViewNode optionsTreeViewNode = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;
            // Commits only when the tabs still belong to the element and options node that are
            // current now; otherwise only the two flags are reset.
            if (optionsTree.FocusedNode != null && settingsTabs.TabPages.Count > 0 && currentElementNode == elementTreeViewNode2 && SelectedOptionsNode == optionsTreeViewNode)
            {
                try
                {
                    foreach (XtraTabPage xtraTabPage in settingsTabs.TabPages)
                    {
                        // Tab pages with no child controls carry no editor and are skipped.
                        if (xtraTabPage.Controls.Count > 0)
                        {
                            // The page Tag must hold a ModuleBinding; a failed cast is caught
                            // below and turns the result false.
                            ModuleControl moduleControl = ((ModuleBinding)xtraTabPage.Tag).Control;
                            if (moduleControl != null && moduleControl.Enabled)
                            {
                                flag = true;
                                switch (((ModuleBinding)xtraTabPage.Tag).Config)
                                {
                                    case SettingsType.Module:
                                    case SettingsType.ModulePD:
                                        if (f)
                                        {
                                            // Moves on to the next tab without touching this
                                            // control.
                                            continue;
                                        }
                                        // EndEdit commits pending edits of the control's binding
                                        // source before SetSettings receives the node's settings.
                                        // As a side effect, cachedSettings takes the array entry
                                        // at SettingsArrayIndex.
                                        moduleControl.bs.EndEdit();
                                        moduleControl.SetSettings(((InstalledModule)SelectedOptionsNode.iModule).GetShellProvider(ElementType), cachedSettings = SelectedOptionsNode.Settings[SelectedOptionsNode.SettingsArrayIndex], ElementType, currentElementNode.ID);
                                        break;
                                    case SettingsType.Registry:
                                    case SettingsType.RegistryPD:
                                        moduleControl.bs.EndEdit();
                                        // Registry tabs work on the first element-settings entry,
                                        // or null when the node has no element settings; that
                                        // value is also stored in cachedSettings.
                                        moduleControl.SetSettings(((InstalledModule)SelectedOptionsNode.iModule).GetShellProvider(ElementType), cachedSettings = ((SelectedOptionsNode.ElementSettings == null) ? null : SelectedOptionsNode.ElementSettings[0]), ElementType, currentElementNode.ID);
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The error box appears only for a non-blank message, but the result becomes
                    // false either way.
                    string exMessage = OtherExtenders.getExMessage(exception);
                    if (!string.IsNullOrWhiteSpace(exMessage))
                    {
                        XtraMessageBox.Show(exMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    result = false;
                }
                // Records whether any stored settings were changed; together with the module check
                // below it decides whether the element tree is refreshed.
                bool flag3 = false;
                InstalledModule iModule = (InstalledModule)SelectedOptionsNode.iModule;
                if (result)
                {
                    switch (SelectedOptionsNode.Type)
                    {
                        case SettingsType.Module:
                            if (SelectedOptionsNode.Settings != null && !f)
                            {
                                Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]> settings = SelectedOptionsNode.SettingsOwnerNode.GrpComSettings.Settings;
                                // With g set and no group dictionary yet, a dictionary holding
                                // this module's key with a null array is created and marked
                                // modified without any comparison.
                                if (g && settings == null)
                                {
                                    SelectedOptionsNode.SettingsOwnerNode.GrpComSettings.Settings = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>
                                    {
                                        {
                                            iModule.ModuleInfo,
                                            null
                                        }
                                    };
                                    SelectedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Module, iModule);
                                    flag3 = true;
                                }
                                else
                                {
                                    IAutoGRAPHSettings[] settings2 = SelectedOptionsNode.Settings;
                                    IAutoGRAPHSettings[] array;
                                    // TryGetValue leaves array null when the module has no stored
                                    // entry, so the stored value compared below stays null.
                                    settings.TryGetValue(iModule.ModuleInfo, out array);
                                    IAutoGRAPHSettings iautoGRAPHSettings = null;
                                    IAutoGRAPHSettings iautoGRAPHSettings2 = null;
                                    // A negative index stands for the whole array; then both
                                    // compared values stay null.
                                    if (SelectedOptionsNode.SettingsArrayIndex >= 0)
                                    {
                                        iautoGRAPHSettings = settings2[SelectedOptionsNode.SettingsArrayIndex];
                                        if (array != null)
                                        {
                                            iautoGRAPHSettings2 = array[SelectedOptionsNode.SettingsArrayIndex];
                                        }
                                    }
                                    // Writes back only when the edited entry differs from the
                                    // stored entry at the same index.
                                    if (flag && !iautoGRAPHSettings.settingsEquals(iautoGRAPHSettings2))
                                    {
                                        if (!g)
                                        {
                                            if (SelectedOptionsNode.SettingsArrayIndex < 0)
                                            {
                                                // For a negative index the whole settings array is
                                                // cloned into the group dictionary.
                                                settings[iModule.ModuleInfo] = SelectedOptionsNode.Settings.CloneObject();
                                            }
                                            else if (SelectedOptionsNode.Settings != null)
                                            {
                                                IAutoGRAPHSettings[] settings3 = SelectedOptionsNode.Settings;
                                                IAutoGRAPHSettings[] array2 = settings[iModule.ModuleInfo];
                                                // The stored array is replaced when it is missing or
                                                // has another length. For example, if the stored
                                                // array has 2 entries and the node has 3, a new
                                                // array of 3 is made and only the edited index is
                                                // filled; the other slots are null.
                                                if (array2 == null || array2.Length != settings3.Length)
                                                {
                                                    array2 = new IAutoGRAPHSettings[settings3.Length];
                                                }
                                                // Only the edited entry is cloned, so the other
                                                // stored entries keep their earlier values.
                                                array2[SelectedOptionsNode.SettingsArrayIndex] = settings3[SelectedOptionsNode.SettingsArrayIndex].CloneObject();
                                                settings[iModule.ModuleInfo] = array2;
                                            }
                                        }
                                        SelectedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.Module, iModule);
                                        flag3 = true;
                                    }
                                }
                            }
                            // Element-only settings go to the current element's ElmComSettings
                            // when they differ from the stored value, and are marked modified as
                            // Registry. This applies only to Element nodes that had an enabled
                            // control.
                            if (SelectedOptionsNode.hasElementSettingsOnly && SelectedOptionsNode.ElementSettings != null && currentElementNode.Type == GroupNodeType.Element && flag && !SelectedOptionsNode.ElementSettings.settingsEquals(currentElementNode.ElmComSettings.Settings[iModule.ModuleInfo]))
                            {
                                currentElementNode.ElmComSettings.Settings[iModule.ModuleInfo] = SelectedOptionsNode.ElementSettings.CloneObject();
                                currentElementNode.fixModifiedSettings(SettingsType.Registry, iModule);
                                flag3 = true;
                            }
                            break;
                        case SettingsType.ModulePD:
                            if (SelectedOptionsNode.Settings != null && !f)
                            {
                                // Per-device group settings follow the same steps as the Module
                                // case, keyed by InstalledModule in GrpIndSettings, with no
                                // special handling for g.
                                Dictionary<InstalledModule, IAutoGRAPHSettings[]> settings4 = SelectedOptionsNode.SettingsOwnerNode.GrpIndSettings.Settings;
                                IAutoGRAPHSettings[] settings5 = SelectedOptionsNode.Settings;
                                IAutoGRAPHSettings[] array3;
                                settings4.TryGetValue(iModule, out array3);
                                IAutoGRAPHSettings iautoGRAPHSettings3 = null;
                                IAutoGRAPHSettings iautoGRAPHSettings4 = null;
                                if (SelectedOptionsNode.SettingsArrayIndex >= 0)
                                {
                                    iautoGRAPHSettings3 = settings5[SelectedOptionsNode.SettingsArrayIndex];
                                    if (array3 != null)
                                    {
                                        iautoGRAPHSettings4 = array3[SelectedOptionsNode.SettingsArrayIndex];
                                    }
                                }
                                if (flag && !iautoGRAPHSettings3.settingsEquals(iautoGRAPHSettings4))
                                {
                                    if (SelectedOptionsNode.SettingsArrayIndex < 0)
                                    {
                                        settings4[iModule] = SelectedOptionsNode.Settings.CloneObject();
                                    }
                                    else if (SelectedOptionsNode.Settings != null)
                                    {
                                        IAutoGRAPHSettings[] settings6 = SelectedOptionsNode.Settings;
                                        IAutoGRAPHSettings[] array4 = settings4[iModule];
                                        if (array4 == null || array4.Length != settings6.Length)
                                        {
                                            array4 = new IAutoGRAPHSettings[settings6.Length];
                                        }
                                        array4[SelectedOptionsNode.SettingsArrayIndex] = settings6[SelectedOptionsNode.SettingsArrayIndex].CloneObject();
                                        settings4[iModule] = array4;
                                    }
                                    SelectedOptionsNode.SettingsOwnerNode.fixModifiedSettings(SettingsType.ModulePD, iModule);
                                    flag3 = true;
                                }
                            }
                            // Per-device element-only settings are copied into ElmIndSettings and
                            // marked modified as RegistryPD.
                            if (SelectedOptionsNode.hasElementSettingsOnly && SelectedOptionsNode.ElementSettings != null && currentElementNode.Type == GroupNodeType.Element && flag && !SelectedOptionsNode.ElementSettings.settingsEquals(currentElementNode.ElmIndSettings.Settings[iModule]))
                            {
                                currentElementNode.ElmIndSettings.Settings[iModule] = SelectedOptionsNode.ElementSettings.CloneObject();
                                currentElementNode.fixModifiedSettings(SettingsType.RegistryPD, iModule);
                                flag3 = true;
                            }
                            break;
                    }
                }
                // The element tree is refreshed while isInitialized is set, or when a change
                // touched the properties-registry module, whose values the tree shows.
                if (isInitialized || (flag3 && iModule == AppBootstrap.Settings.propertiesRegistryModule))
                {
                    // BeginSort and EndSort bracket the refresh of the node and its parents so the
                    // tree re-sorts once rather than for each refreshed node.
                    elementTree.BeginSort();
                    RefreshElementNode(currentElementNode);
                    RefreshElementParents(currentElementNode);
                    elementTree.EndSort();
                }
                if (isInitialized)
                {
                    ElementTreeViewNode elementTreeViewNode3 = elementTree.GetDataRecordByNode(e) as ElementTreeViewNode;
                    OptionsTreeViewNode optionsTreeViewNode2 = null;
                    // Properties-registry option nodes are rebuilt in sequence; a node whose Type
                    // matches the one before it receives that node's settings arrays instead of
                    // its own.
                    foreach (OptionsTreeViewNode optionsTreeViewNode3 in optionNodes.Where(DelegateCache.Instance.IsPropertiesRegistryNode))
                    {
                        if (optionsTreeViewNode2 != null && optionsTreeViewNode3.Type == optionsTreeViewNode2.Type)
                        {
                            // setSettings is called with true for the repeated type, and the
                            // previous node's Settings and ElementSettings are then assigned to
                            // this node.
                            optionsTreeViewNode3.setSettings(nodesById, elementTreeViewNode3, true);
                            optionsTreeViewNode3.Settings = optionsTreeViewNode2.Settings;
                            optionsTreeViewNode3.ElementSettings = optionsTreeViewNode2.ElementSettings;
                        }
                        else
                        {
                            optionsTreeViewNode3.setSettings(nodesById, elementTreeViewNode3, false);
                        }
                        // Only option nodes that are present in the options tree get their value
                        // cell redrawn.
                        TreeListNode treeListNode = optionsTree.FindNodeByKeyID(optionsTreeViewNode3.ID);
                        if (treeListNode != null)
                        {
                            optionsTree.RefreshCell(treeListNode, optionValueColumn);
                        }
                        optionsTreeViewNode2 = optionsTreeViewNode3;
                    }
                    RefreshOptionsTree(false, g);
                }
            }
            // Both flags are cleared on every normal return, including when the identity check
            // above failed.
            isInitialized = false;
            hasPendingRefresh = false;
            return result;
        }
        /// <summary>
        /// Deletes the selected element tree nodes after a Yes/No confirmation and refocuses the
        /// node that now sits at the first deleted position.
        /// </summary>
        private void OnDeleteNodes(object sender, EventArgs e)
        {
            // The node with ID 0 is taken out of the selection so it can never be deleted here.
            elementTree.Selection.Remove(elementTree.FindNodeByID(0));
            if (!elementTree.Selection.Any<TreeListNode>())
            {
                return;
            }
            // The smallest non-negative visible index in the selection is kept for refocusing; it
            // is -1 when no selected node is visible.
            int[] array = (from node in elementTree.Selection
                           select GetVisibleIndex(node)).Where((int i) => i >= 0).ToArray<int>();
            int num = array.Any<int>() ? array.Min() : -1;
            bool flag = false;
            // Only for Devices, and only when some module or its module info defines
            // SecurityLevels, are nodes that fail IsNodeAllowed taken out of the selection.
            if (ElementType == GarraTix.ElementType.Devices)
            {
                bool flag2 = false;
                foreach (InstalledModule installedModule in AppBootstrap.Settings.GetModulesIncludesAutoAdded())
                {
                    if (installedModule.SecurityLevels != null || installedModule.ModuleInfo.SecurityLevels != null)
                    {
                        flag2 = true;
                        break;
                    }
                }
                if (flag2)
                {
                    ElementTreeViewNode elementTreeViewNode = GetElementNode(elementTree.FocusedNode);
                    // The loop runs backwards because unselecting shrinks the Selection collection
                    // it indexes.
                    for (int i = elementTree.Selection.Count - 1; i >= 0; i--)
                    {
                        TreeListNode treeListNode = elementTree.Selection[i];
                        ElementTreeViewNode elementTreeViewNode2 = elementTree.GetDataRecordByNode(treeListNode) as ElementTreeViewNode;
                        if (!IsNodeAllowed(elementTreeViewNode2))
                        {
                            // Remembers that the focused node itself was dropped, so it can be
                            // reselected if nothing remains to delete.
                            if (elementTreeViewNode2 == elementTreeViewNode)
                            {
                                flag = true;
                            }
                            elementTree.Selection.UnselectNode(treeListNode);
                        }
                    }
                }
            }
            // If filtering emptied the selection, nothing is deleted; the focused node is
            // reselected only when it was the one dropped.
            if (elementTree.Selection.Count == 0)
            {
                if (flag)
                {
                    elementTree.FocusedNode.Selected = true;
                }
                return;
            }
            int num2 = 0;
            int num3 = 0;
            // Input nodes are counted as groups and Element nodes as elements for the prompt;
            // other types are deleted but not counted.
            foreach (TreeListNode current in elementTree.Selection)
            {
                GroupNodeType type = (elementTree.GetDataRecordByNode(current) as ElementTreeViewNode).Type;
                if (type != GroupNodeType.Input)
                {
                    if (type != GroupNodeType.Element)
                    {
                        continue;
                    }
                    num3++;
                }
                else
                {
                    num2++;
                }
            }
            // For example, 2 groups and 3 elements give str_Delete, a line with the groups
            // question and 2, a blank line, a line with the elements question and 3, and a closing
            // "?".
            string @string = this.str_Delete;
            if (num2 > 0)
            {
                @string += $"\n{this.str_DeleteGroupsQuestion}: {num2}";
            }
            if (num3 > 0)
            {
                if (num2 > 0)
                {
                    @string += "\n";
                }
                @string += $"\n{this.str_DeleteElementsQuestion}: {num3}";
            }
            @string += "?";
            if (XtraMessageBox.Show(@string, this.str_Delete, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            // The focus handlers are detached so focus changes during deletion do not run their
            // logic on nodes that are being removed.
            elementTree.BeforeFocusNode -= new BeforeFocusNodeEventHandler(OnBeforeFocusNode);
            elementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            elementTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(HandleFocusedNodeChanged);
            // The snapshot of elementNodes taken before deletion is compared with the list
            // afterwards to find the nodes that were removed.
            List<ElementTreeViewNode> list = new List<ElementTreeViewNode>(this.elementNodes);
            try
            {
                // Exceptions from the deletion are swallowed, so the pruning and handler
                // reattachment below still run.
                elementTree.DeleteSelectedNodes();
            }
            catch
            {
            }
            // A HashSet keeps the membership check quick for each node in the snapshot.
            HashSet<ElementTreeViewNode> hashSet = new HashSet<ElementTreeViewNode>(this.elementNodes);
            foreach (ElementTreeViewNode elementTreeViewNode3 in list)
            {
                if (!hashSet.Contains(elementTreeViewNode3))
                {
                    // Removed nodes are dropped from nodesById so lookups by ID no longer reach
                    // them.
                    this.nodesById.Remove(elementTreeViewNode3.ID);
                }
            }
            elementTree.BeforeFocusNode += new BeforeFocusNodeEventHandler(OnBeforeFocusNode);
            elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            elementTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(HandleFocusedNodeChanged);
            // The node now at the old smallest index, usually the one after the deleted block,
            // gets focus; with -1 or an index past the end no node is found and focus is left as
            // it is.
            TreeListNode nodeByVisibleIndex = elementTree.GetNodeByVisibleIndex(num);
            if (nodeByVisibleIndex != null)
            {
                elementTree.SetFocusedNode(nodeByVisibleIndex);
            }
            // The selection ends up holding only the focused node, if there is one.
            elementTree.Selection.Clear();
            if (elementTree.FocusedNode != null)
            {
                elementTree.FocusedNode.Selected = true;
            }
            this.FindMatchingNode(true);
        }
        /// <summary>
        /// Returns true for an Element node, or for an Input node with any descendant for which
        /// this check is true, searching recursively; null and other types give false.
        /// </summary>
        private bool ContainsGroupNode(ElementTreeViewNode e)
        {
            if (e == null)
            {
                return false;
            }
            GroupNodeType type = e.Type;
            if (type == GroupNodeType.Input)
            {
                return GetDescendantNodes(e).Any(new Func<ElementTreeViewNode, bool>(this.ContainsGroupNode));
            }
            if (type == GroupNodeType.Element)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds a node of the type chosen by GetGroupNodeType.
        /// </summary>
        private void OnElementTypeChanged(object sender, EventArgs e)
        {
            AddGroupNode(GetGroupNodeType());
        }
        /// <summary>
        /// Sections use Input nodes; every other element type uses Element nodes.
        /// </summary>
        private GroupNodeType GetGroupNodeType()
        {
            if (ElementType != GarraTix.ElementType.Sections)
            {
                return GroupNodeType.Element;
            }
            return GroupNodeType.Input;
        }
    }
}
