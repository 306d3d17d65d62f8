/*
 * Drives the element tree's context menu, keeps the element tree and options tree focused on
 * matching nodes, and copies, cuts and pastes elements or option sets through the clipboard. Focus
 * changes are vetoed until both trees agree, and UpdateToolbarState then recomputes which toolbar
 * commands apply to that pair. Element copies go through ApplyNodeSettings, BuildExchangeItems and
 * CopyPaste. Pasting reads them back and hands them to PasteInFolder. ApplyExchangeSettings and
 * GetSerialNumber read per-module settings looked up through AppBootstrap.Settings.
 */
using AG.DAQLoader;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Backup;
using ZennoDor.Loaders;
using ZennoDor.Modules.GroupControlCurves;
using ZennoDor.Modules.GroupControlPeak;
using ZennoDor.Modules.GroupControlStress;
using ZennoDor.Modules.GroupSpeedHolder;
using ZennoDor.Modules.GroupSpeedRecorder;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.Modules.TimedValueData.ControlIndicators;
using ZennoDor.Modules.TimedValueData.GroupIndicators;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Shows the context menu only for a right click while the tree is in its regular state, so
        /// clicks during editing or dragging are ignored.
        /// </summary>
        private void ElementTreeMouseUp(object sender, MouseEventArgs e)
        {
            var treeList = (TreeList) sender;
            if (e.Button == MouseButtons.Right &&
                treeList.State == TreeListState.Regular)
            {
                var info = treeList.CalcHitInfo(e.Location);

                if (info.HitInfoType == HitInfoType.Cell ||
                    info.HitInfoType == HitInfoType.RowIndicator ||
                    info.HitInfoType == HitInfoType.SelectImage ||
                    info.HitInfoType == HitInfoType.Empty)
                {
                    // Focus moves to the node under the cursor before the popup opens, so menu
                    // commands act on the clicked row rather than the previously focused one.
                    treeList.FocusedNode = info.Node;
                    ContextMenu.ShowPopup(treeList.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Vetoes the focus change while the focused element node and options node do not form a
        /// selected pair, and records that in focusSyncing; the toolbar is refreshed only once they
        /// match.
        /// </summary>
        private void ElementTreeFocusChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var eTreeNode = GetElementNode(elementTree.FocusedNode);
            var oTreeNode = GetOptionsNode(optionsTree.FocusedNode);
            if (!IsSelectedNode(eTreeNode, oTreeNode))
            {
                focusSyncing = true;
                e.Cancel = true;
                return;
            }

            focusSyncing = false;

            UpdateToolbarState();
        }

        private void UpdateToolbarState()
        {
            var eTreeNode = GetElementNode(elementTree.FocusedNode);
            var oTreeNode = GetOptionsNode(optionsTree.FocusedNode);
            // Every element-dependent button requires a matching pair, both focused nodes present
            // and visible, and an options node whose Type is not the default value.
            bool enabled = IsSelectedNode(eTreeNode, oTreeNode) &&
                elementTree.FocusedNode != null &&
                elementTree.FocusedNode.Visible &&
                optionsTree.FocusedNode != null &&
                optionsTree.FocusedNode.Visible &&
                oTreeNode.Type != default;
            copyButton.Enabled = enabled &&
                ((oTreeNode.Use != null && oTreeNode.Use.Value) ||
                oTreeNode.ElementSettings is not null);
            // Paste ignores the selection and depends only on clipboard data stored under the full
            // type name of ElementExchangeItem.
            pasteButton.Enabled = Clipboard.ContainsData(typeof(ElementExchangeItem).FullName);
            // Collapse-all additionally needs a plain element (GroupNodeType.None) that has
            // children and options that are not settings-only.
            collapseAllButton.Enabled = enabled &&
                !oTreeNode.hasElementSettingsOnly &&
                eTreeNode.Type == GroupNodeType.None &&
                elementTree.FocusedNode.HasChildren;
        }

        private void OptionsTabChanging(object sender, TabPageChangingEventArgs e)
        { 
            if (e.PrevPage != null)
            {
                // The cast assumes every page Tag is a ModuleBinding or null; a null Tag yields no
                // module and skips deactivation.
                var module = ((ModuleBinding)e.PrevPage.Tag)?.Control;
                if (module != null)
                {
                    module.OnDeactivate();
                }
            }
        }

        private void OptionsTabChanged(object sender, TabPageChangedEventArgs e)
        {
            if (optionsTree.FocusedNode != null)
            { 
                // Remembers the chosen tab per options node, keyed by the focused node's Id,
                // before the new page's control is bound.
                optionNodes[optionsTree.FocusedNode.Id].TabIndex = settingsTabs.SelectedTabPageIndex;
            }
            
            BindSelectedControl();
        }

        private void CopyItemClick(object sender, ItemClickEventArgs e) => CopySelection();

        /// <summary>
        /// Cut copies the selection and then triggers the refresh button; nothing is removed from
        /// the tree in this method.
        /// </summary>
        private void CutItemClick(object sender, ItemClickEventArgs e)
        {
            CopySelection();
            RefreshButton.PerformClick();
        }

        void CopySelection()
        {
            //Refresh state of the current element
            ApplyNodeSettings(elementTree.FocusedNode, false, false);
           
            // Serialization happens after ApplyNodeSettings, so the exchange items include the
            // focused element's current settings.
            CopyPaste<ElementExchangeItem[]>.Copy(BuildExchangeItems(), CopyElementMenuKey);
        }

        ElementExchangeItem[] BuildExchangeItems()
        {
            ElementTreeViewNode node;

            List<ElementExchangeItem> copiedElements = new List<ElementExchangeItem>();

            // One exchange item is built per selected node, except nodes whose immediate parent is
            // also selected.
            foreach (TreeListNode selected in elementTree.Selection)
            {
                node = (ElementTreeViewNode)elementTree.GetDataRecordByNode(selected);

                //skip all elements whose parents are already copied
                if (selected.ParentNode is not null &&
                    elementTree.Selection.OfType<TreeListNode>().FirstOrDefault(n => n == selected.ParentNode) != null)
                {
                    continue;
                }

                copiedElements.Add(new ElementExchangeItem(node, ElementType, nodesById));
            }

            return copiedElements.ToArray();
        }

        private void PasteItemClick(object sender, ItemClickEventArgs e)
        {
            //Get content
            ElementExchangeItem[] copiedElements = CopyPaste<ElementExchangeItem[]>.Paste(PasteElementMenuKey);

            PasteInFolder(copiedElements, 0, 0, 0, null, null);
        }

        /// <summary>
        /// Returns a serial number only when a serial number selector module is configured, the
        /// node is Controllable, and its ElmComSettings hold an entry for that module that converts
        /// to DevComSettings; otherwise it returns null.
        /// </summary>
        static int? GetSerialNumber(ElementTreeViewNode e)
        {
            var plugin = AppBootstrap.Settings.serialNumberSelectorModule;
            if (plugin != null &&
                e.Type == GroupNodeType.Controllable &&
                e.ElmComSettings.Settings.TryGetValue(plugin.ModuleInfo, out var options))
            {
                var settings = options.To<ZennoDor.Modules.SerialNumberSelector.DevComSettings>();
                if (settings is not null)
                {
                    return settings.serialNumber;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the four settings groups from the exchange item into the node, matching each key
        /// to an installed module by ModuleInfo.
        /// </summary>
        static void ApplyExchangeSettings(ElementExchangeItem s, ElementTreeViewNode t)
        {
            foreach (var er in s.ElmComSettings)
            {
                var module = AppBootstrap.Settings.installedModules.FirstOrDefault(z => z.ModuleInfo == er.Key);
                // Settings for modules that are not installed are dropped without notice.
                if (module is null)
                {
                    continue;
                }

                t.ElmComSettings.addSettings(module, er.Value);
            }

            foreach (var er in s.ElmIndSettings)
            {
                var module = AppBootstrap.Settings.installedModules.FirstOrDefault(z => z.ModuleInfo == er.Key);
                if (module is null)
                {
                    continue;
                }

                t.ElmIndSettings.addSettings(module, er.Value);
            }

            foreach (var er in s.GrpComSettings)
            {
                var module = AppBootstrap.Settings.installedModules.FirstOrDefault(z => z.ModuleInfo == er.Key);
                if (module is null)
                {
                    continue;
                }

                t.GrpComSettings.addSettings(module, er.Value);
            }

            foreach (var er in s.GrpIndSettings)
            {
                var module = AppBootstrap.Settings.installedModules.FirstOrDefault(z => z.ModuleInfo == er.Key);
                if (module is null)
                {
                    continue;
                }

                t.GrpIndSettings.addSettings(module, er.Value);
            }
        }

        private void CopyOptionsClick(object sender, ItemClickEventArgs e)
        {
            //Refresh state of the current element
            ApplyNodeSettings(elementTree.FocusedNode, false, false);

            // The focused options node is captured after ApplyNodeSettings, so any pending edits
            // are already included.
            OptionsExchangeItem optionsDataKey = new OptionsExchangeItem(GetOptionsNode(optionsTree.FocusedNode));

            // The `as` cast drops pages whose Tag is not a ModuleBinding, so only module-backed
            // tabs contribute their module Ids, in tab order.
            optionsDataKey.OptionTabs = settingsTabs.TabPages.Select(t => t.Tag as ModuleBinding).Where(m => m != null).Select(m => m.Module.ModuleInfo.Id).ToArray();
            CopyPaste<OptionsExchangeItem>.Copy(optionsDataKey, CopyFromTemplateMenuKey);
        }
    }

}
