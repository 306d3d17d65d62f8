/*
 * Part of the elements form that copies and removes module settings on element tree nodes, filters
 * the tree by search text, and checks access before edits in the options grid.
 * ApplyExchangeSettings matches an imported settings item to an installed module and writes it
 * into a node's common or individual store, then marks that store as modified.
 * RemoveSettingsFromNodes walks a group's children recursively and removes one module's settings
 * wherever access allows. GetSecurityLevel is used both by removal and by the cell-changing
 * handler, and it takes the lowest level across all settings tabs, so one restrictive tab is
 * enough to block a change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.FluentDesignSystem;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using AG = GarraTix;
using AGUI = GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
    	/// <summary>
    	/// Writes one imported settings item into parentNode. Group-level data goes through
    	/// addSettings, while per-element data replaces any existing entry for the same module
    	/// GUID. The matching store is then flagged with fixModifiedSettings.
    	/// </summary>
    	private static void ApplyExchangeSettings(ElementTreeViewNode parentNode, OptionsExchangeItem element)
        {
            ZennoDor.UI.Classes.InstalledModule module = null;
            // GroupCommon items match an installed module by GUID alone. GroupIndividual items
            // also need the module to be a server module or to have the item's element type.
            switch (element.Type)
            {
                case GarraTix.SettingsType.GroupCommon:
                    module = AppBootstrap.Settings.installedModules.FirstOrDefault((ZennoDor.UI.Classes.InstalledModule v) => v.GUID == element.ModuleGUID);
            		break;
                case GarraTix.SettingsType.GroupIndividual:
                    module = AppBootstrap.Settings.installedModules.FirstOrDefault((ZennoDor.UI.Classes.InstalledModule v) => v.GUID == element.ModuleGUID && (v.Type == GarraTix.ModuleType.Server || v.elementType == element.ModuleType));
            		break;
                // Items of any other settings type are dropped before the node is touched.
                default:
                    return;
            }
            if (module == null)
            {
                return;
            }

            // This is called only once a module has been found and before any store changes. It
            // still runs when a later check returns without writing anything.
            parentNode.copySettings();
            switch (element.Type)
            {
                case GarraTix.SettingsType.GroupCommon:
                    // Per-element data applies only to Element nodes and is read from
                    // ElementSettings. Group data is read from Settings instead.
                    if (element.IsIndividualSettings)
                    {
                        if ((element.ElementSettings == null) || (parentNode.Type != GarraTix.GroupNodeType.Element))
                        {
                            return;
                        }
                	    // FirstOrDefault returns the default pair when no key's GUID matches.
                	    // Comparing against that default therefore tells whether this module
                	    // already has an entry.
                	    System.Collections.Generic.KeyValuePair<
                		    ModuleClassInfo,
                		    GarraTix.IAutoGRAPHSettings[]> elementSettings =
                            default(System.Collections.Generic.KeyValuePair<ModuleClassInfo, GarraTix.IAutoGRAPHSettings[]>);
                        if (parentNode.ElmComSettings.Settings != null)
                        {
                            elementSettings = parentNode.ElmComSettings.Settings.
            					FirstOrDefault((System.Collections.Generic.KeyValuePair<
            						ModuleClassInfo,
            						GarraTix.IAutoGRAPHSettings[]> v) =>
    						object.Equals(v.Key.GUID, element.ModuleGUID));
                        }
            		    // If an entry is found, it is overwritten under its existing key object.
            		    // Otherwise a new entry is added at the item's SettingsArrayIndex.
            		    if (!default(System.Collections.Generic.KeyValuePair<ModuleClassInfo, GarraTix.IAutoGRAPHSettings[]>).Equals(elementSettings))
            		    {
            			    parentNode.ElmComSettings.Settings[elementSettings.Key] =
            				    element.ElementSettings;
            		    }
            		    else
            		    {
	            		    parentNode.ElmComSettings.addSettings(
	            			    module,
	            			    element.ElementSettings,
	            			    element.SettingsArrayIndex);
            		    }
            		    // ElementCommon is flagged here rather than GroupCommon, because the
            		    // element's own common store is what changed.
            		    parentNode.fixModifiedSettings(GarraTix.SettingsType.ElementCommon, module);
                        return;
                    }
                    if (element.Settings == null)
                    {
                        return;
                    }
                    // Group common data is always added, with no lookup for an existing entry.
                    parentNode.GrpComSettings.addSettings(
                        module,
                        element.Settings,
                        element.SettingsArrayIndex);
                    parentNode.fixModifiedSettings(GarraTix.SettingsType.GroupCommon, module);
            		break;
                case GarraTix.SettingsType.GroupIndividual:
                    if (element.IsIndividualSettings)
                    {
                        if ((element.ElementSettings == null) || (parentNode.Type != GarraTix.GroupNodeType.Element))
                        {
                            return;
                        }
                	    // This mirrors the common branch, but the individual store is keyed by
                	    // InstalledModule rather than ModuleClassInfo.
                	    System.Collections.Generic.KeyValuePair<
                		    ZennoDor.UI.Classes.InstalledModule,
                		    GarraTix.IAutoGRAPHSettings[]> elementIndCompSettings =
                            default(System.Collections.Generic.KeyValuePair<ZennoDor.UI.Classes.InstalledModule, GarraTix.IAutoGRAPHSettings[]>);
                        if (parentNode.ElmIndSettings.Settings != null)
                        {
                            elementIndCompSettings = parentNode.ElmIndSettings.Settings.
            					FirstOrDefault((System.Collections.Generic.KeyValuePair<
            						ZennoDor.UI.Classes.InstalledModule,
            						GarraTix.IAutoGRAPHSettings[]> v) =>
    						object.Equals(v.Key.GUID, element.ModuleGUID));
                        }
                	    if (!default(System.Collections.Generic.KeyValuePair<ZennoDor.UI.Classes.InstalledModule, GarraTix.IAutoGRAPHSettings[]>).Equals(elementIndCompSettings))
            		    {
            			    parentNode.ElmIndSettings.Settings[elementIndCompSettings.Key] =
            				    element.ElementSettings;
            		    }
            		    else
            		    {
            			    parentNode.ElmIndSettings.addSettings(
            				    module,
            				    element.ElementSettings,
            				    element.SettingsArrayIndex);
            		    }
            		    // ElementIndividual is flagged because the element's individual store
            		    // changed.
            		    parentNode.fixModifiedSettings(GarraTix.SettingsType.ElementIndividual, module);
                        return;
                    }
                    if (element.Settings == null)
                    {
                        return;
                    }
                    parentNode.GrpIndSettings.addSettings(
                        module,
                        element.Settings,
                        element.SettingsArrayIndex);
                    parentNode.fixModifiedSettings(GarraTix.SettingsType.GroupIndividual, module);
            		break;
            }
        }

        /// <summary>
        /// Removes the focused options node's settings from the descendants of the focused element
        /// node. The focused node itself is left unchanged.
        /// </summary>
        private void HandleItemClick(object sender, ItemClickEventArgs e)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode node = elementTree.FocusedNode;
            OptionsTreeViewNode optNode = GetOptionsNode(optionsTree.FocusedNode);

            RemoveSettingsFromNodes(node, optNode);
        }

        /// <summary>
        /// Only the children of node are processed, and the recursion covers deeper levels. Module,
        /// type and index are read once from settingsNode and reused at every depth.
        /// </summary>
        private void RemoveSettingsFromNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node, OptionsTreeViewNode settingsNode)
        {
        	ZennoDor.UI.Classes.InstalledModule module =
        		(ZennoDor.UI.Classes.InstalledModule)settingsNode.iModule;
        	GarraTix.SettingsType settingsType = settingsNode.Type;
        	int settingsIndex = settingsNode.SettingsArrayIndex;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
            {
            	ElementTreeViewNode elementNode = GetElementNode(childNode);
                // Hosts are the keys of the child's collected security info. They are checked
                // against every settings tab in GetSecurityLevel.
                string[] hosts = CollectSecurityInfo(elementNode).Keys.ToArray();
                // A child below ReadWrite is skipped with its subtree, and the walk goes on with
                // the children after it.
                if (GetSecurityLevel(module, hosts, settingsType) < GarraTix.Classes.SecurityLevel.ReadWrite)
                {
                    continue;
                }
            	// Starting at NoModifications means settings types other than the two group types
            	// never mark the node as modified.
            	AG.SetSettingsResult result = AG.SetSettingsResult.NoModifications;
            	elementNode.copySettings();
                switch (settingsType)
                {
                    case GarraTix.SettingsType.GroupCommon:
                        result = elementNode.GrpComSettings.removeSettings(module, settingsIndex);
                        // When the properties registry module's common settings are removed from a
                        // geofence element that has a cached fence, its area properties are
                        // recalculated.
                        if ((module == AppBootstrap.Settings.propertiesRegistryModule) &&
                            (ElementType == AG.ElementType.GeoFence) &&
                            (elementNode.Type == GarraTix.GroupNodeType.Element) &&
                            (elementNode.GeoCache != null) && (elementNode.GeoCache.GeoFence != null))
                        {
                            UpdateAreaProperties(elementNode);
                        }
                        break;
                    case GarraTix.SettingsType.GroupIndividual:
                        result = elementNode.GrpIndSettings.removeSettings(module, settingsIndex);
                        break;
                }
                // Nodes are marked only when removeSettings reports an actual change.
                if (result == AG.SetSettingsResult.Modified)
                	elementNode.fixModifiedSettings(settingsType, module);
                // The walk descends only into Group children, after the group's own settings are
                // removed. Element children are leaves for this walk.
                if (elementNode.Type == GarraTix.GroupNodeType.Group)
                    RemoveSettingsFromNodes(childNode, settingsNode);
            }
        }
        #region FindElementByName
        /// <summary>
        /// A blank or whitespace filter leaves the tree as it is.
        /// </summary>
        private static void ApplyFindFilter(DevExpress.XtraTreeList.TreeList treeList)
        {
            string expression = treeList.FindFilterText;
            if (string.IsNullOrWhiteSpace(expression) == false)
            {
                ZennoDor.UI.Classes.FilterNodeOperation operation = ZennoDor.UI.Classes.FilterNodeOperation.GetInstance(expression);
                treeList.NodesIterator.DoOperation(operation);
                // After filtering, groups that are still visible but whose children were all
                // hidden get their contents shown again.
                SetGroupsElementsVisible(treeList);
            }
        }
        /// <summary>
        /// Only the children of the first root node are checked, and only if that root is visible.
        /// For example, a visible group whose three children are all hidden has all three made
        /// visible again.
        /// </summary>
        public static void SetGroupsElementsVisible(TreeList treeList)
        {
            if (treeList.Nodes.FirstNode.Visible)
           	{
	            DevExpress.XtraTreeList.Nodes.TreeListNode grpNode = treeList.Nodes.FirstNode;
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in grpNode.Nodes)
				{
	                if (node.Visible && node.HasChildren)
	                {
		                if (!node.Nodes.Any(child => child.Visible))
	                    {
	                        SetNodesVisibleRecursive(node.Nodes);
	                    }
	                }
				}
           	}
        }
        /// <summary>
        /// Every node passed in is made visible. Recursion continues only under nodes with no
        /// visible child, so a subtree where at least one child is still visible keeps its filtered
        /// state.
        /// </summary>
        private static void SetNodesVisibleRecursive(System.Collections.IEnumerable nodes)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode curNode = node;
                curNode.Visible = true;

                if (curNode.HasChildren == false)
                {
                    continue;
                }

                if (curNode.Nodes.Any(child => child.Visible))
                {
                    continue;
                }

                SetNodesVisibleRecursive(curNode.Nodes);
            }
        }

        /// <summary>
        /// Expands the node itself and then each ancestor up to the root, stopping at the null
        /// parent. For a node two levels below the root, three nodes end up expanded.
        /// </summary>
        private static void ExpandParentNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (node == null)
            {
                return;
            }

            if (!node.Expanded)
            {
                node.Expanded = true;
            }

            ExpandParentNodes(node.ParentNode);
        }
        #endregion FindElementByName
        /// <summary>
        /// Возвращает выбранные элементы.
        /// </summary>
        public List<Guid> GetSelectedGuids()
        {
            // Maps each selected tree node to its id through GetNodeId, in the order of the
            // selection.
            return elementTree.Selection.Select(v => GetNodeId(v)).ToList();
        }
        #region OptionSelectionChanging
        /// <summary>
        /// Cancels a grid value change unless it targets the element and option that are currently
        /// loaded and the user has at least ReadWrite access.
        /// </summary>
        private void OnElementsChanging(object sender, ChangingEventArgs e)
        {
            // While a drag is in progress, the change passes through without any checks.
            if (dragging)
                return;

            ElementTreeViewNode elementNode = GetElementNode(elementTree.FocusedNode);
            OptionsTreeViewNode nextOption = GetOptionsNode(optionsTree.FocusedNode);

            if (IsSelectedNode(elementNode, nextOption) == false)
            {
                // ignoreCellChange is raised together with every cancellation in this handler.
                ignoreCellChange = true;
                e.Cancel = true;
                return;
            }

            // Access is checked against the loaded options node and the form's SecurityInfo, not
            // the focused nodes. IsSelectedNode has already made sure these match.
            if (GetSecurityLevel((InstalledModule)SelectedOptionsNode.iModule, SecurityInfo.Keys.ToArray(), SelectedOptionsNode.Type) < GarraTix.Classes.SecurityLevel.ReadWrite)
            {
                ignoreCellChange = true;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Returns true only when both nodes exist and their ids equal selectedElementId and
        /// lastOptionsNodeId.
        /// </summary>
        bool IsSelectedNode(ElementTreeViewNode elementNode, OptionsTreeViewNode nextOption)
        {
            if ((elementNode == null) ||
                            (elementNode.ID != selectedElementId) ||
                            (nextOption == null) ||
                            (nextOption.ID != lastOptionsNodeId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only Device elements go through IsNodeAllowed. Every other element type can be edited.
        /// </summary>
        private bool CanEditNode(TreeListNode focusedNode)
        {
        	GarraTix.ElementType type = ElementType;
            switch (type)
            {
                case GarraTix.ElementType.Device:
                    ElementTreeViewNode eNode = GetElementNode(focusedNode);
                    return IsNodeAllowed(eNode);
                default:
                    return true;
            }
        }

        bool IsNodeAllowed(ElementTreeViewNode eNode)
        {
            return true;
        }

        /// <summary>
        /// Each tab page's Tag must be a ModuleBinding. Min throws on an empty sequence, so at
        /// least one settings tab must exist. If one tab gives ReadWrite and another gives a lower
        /// level, the lower level is returned.
        /// </summary>
        private GarraTix.Classes.SecurityLevel GetSecurityLevel(
            ZennoDor.UI.Classes.InstalledModule module,
            string[] hosts,
            GarraTix.SettingsType settingsType)
        {
            return settingsTabs.TabPages
                .Select(page => (ModuleBinding)page.Tag)
                .Min(binding => binding.GetSecurityLevel(module, hosts, settingsType, SecurityInfo));
        }
        #endregion OptionSelectionChanging
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+W closes the form and marks the key as handled. All other keys pass through
            // untouched.
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.W:
                    if (e.Control)
                    {
                        Close();
                        e.Handled = true;
                    }
                    break;
            }
        }
        private void OnTabChanging(object sender, ChangingEventArgs e)
        {
            // Switching tabs is blocked whenever ApplyNodeSettings fails for the focused node, so
            // a failed apply keeps the user on the current tab.
            e.Cancel = !ApplyNodeSettings(elementTree.FocusedNode, false, false);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on the explicit dispose path, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
