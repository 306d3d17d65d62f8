/*
 * Handles the toolbar commands of a parameter property sheet. It exports the format and operation
 * reference tables to a temporary HTML file and opens it through the shell, and it opens a preview
 * dialog built from the sheet's current settings. It also limits parameter names to letters,
 * digits and underscore, forwards toolbar clicks to the sheet's buttons, and deletes selected tree
 * nodes. Copy and cut first rebuild the synchronizer's groups and parameters from the tree, then
 * pack the selection into ParamExchangeItem records. Cut deletes through deleteItem after copying,
 * and paste passes a replace flag to PasteParameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Loader;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// Builds one FormatItem per entry of formats, taking its description from
        /// arr_formatsDescriptions at the same index, so that array must be at least as long as
        /// formats. Each item gets one tuple per returnTypeItems entry, which yields one table
        /// column per return type.
        /// </summary>
        private void ExportFormats(object sender, ItemClickEventArgs e)
        {
            // The path joins the temporary folder, fixed fragments and the lower-cased language
            // code, so each language has its own file and every export overwrites it.
            string text = GlobalSettings.temporaryFolder + "\u2064" + ((ShellProvider)AppShell).settings.Lang.ToLower() + "\uf7ed";
            List<FormatItem> list = new List<FormatItem>();
            for (int prmIndex = 0; prmIndex < formats.Length; prmIndex++)
            {
                string prmName = formats[prmIndex];
                FormatItem formatItem = new FormatItem(prmName, arr_formatsDescriptions[prmIndex]);
                foreach (KeyValuePair<ReturnType, string[]> current in returnTypeItems)
                {
                    current.Deconstruct(out var key, out var value);
                    ReturnType item = key;
                    string[] array = value;
                    // The cell gets a fixed marker when this return type's name list contains the
                    // format name, and an empty string otherwise.
                    formatItem.AccessibleList.Add(new Tuple<ReturnType, string>(item, array.Contains(prmName) ? "\u2006" : ""));
                }
                list.Add(formatItem);
            }
            // The file is written outside the try block, so a write failure is not caught here;
            // only a failure to launch the file is logged.
            File.WriteAllText(text, ToHtmlExtenders.ToHtmlTable(list, arr_FormatsHeaders, arr_FormatsSubHeaders));
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = text,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The operations come from the first installed module that implements IDeviceDataHandler.
        /// If no such module exists, or it returns null, nothing is written or opened.
        /// </summary>
        private void ExportOperations(object sender, ItemClickEventArgs e)
        {
            string text = GlobalSettings.temporaryFolder + "\u2064" + ((ShellProvider)AppShell).settings.Lang.ToLower() + "\uf7e9";
            List<OperationGroup> operations = null;
            foreach (var installedModule in AppBootstrap.Settings.installedModules)
            {
                if (installedModule.Module is IDeviceDataHandler deviceDataHandler)
                {
                    operations = deviceDataHandler.GetOperationsList();
                    // Later handler modules are ignored once one has supplied its list.
                    break;
                }
            }
            if (operations != null)
            {
                File.WriteAllText(text, ToHtmlExtenders.ToHtmlTable(operations, arr_OperationsHeaders));
                try
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = text,
                        UseShellExecute = true
                    });
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Takes the first common module settings entry as ViewSettings, or creates a new one when
        /// it is missing or of another type. The saved size is applied only when it is not
        /// Size.Empty, and the dialog's final size is written back after the modal dialog closes.
        /// </summary>
        private void ShowPreviewForm(object sender, EventArgs e)
        {
            IAutoGRAPHSettings[] mySettings = AppShell.GetMySettings(SettingsType.Common, ElementType.Module);
            ViewSettings viewSettings = null;
            if (mySettings != null && mySettings.Length >= 1)
            {
                viewSettings = mySettings[0] as ViewSettings;
            }
            if (viewSettings == null)
            {
                viewSettings = new ViewSettings();
            }
            DeviceDataHandlerPreviewForm deviceDataHandlerPreviewForm = new DeviceDataHandlerPreviewForm();
            if (viewSettings.previewFormSize != System.Drawing.Size.Empty)
            {
                deviceDataHandlerPreviewForm.Size = viewSettings.previewFormSize;
            }
            deviceDataHandlerPreviewForm.RightToLeft = RightToLeft;
            ((GarraTix.UI.IZennoDor)AppShell).TranslateForm(deviceDataHandlerPreviewForm);
            deviceDataHandlerPreviewForm.CalcSettings = new CalcPrmsSettings();
            // This is null when the group has no CorrByPrmsSettings, and it is passed on that way.
            deviceDataHandlerPreviewForm.CorrSettings = AppShell.GetMySettings(SettingsType.Element, ElementType.Group, OwnElementId).OfType<CorrByPrmsSettings>().FirstOrDefault();
            // CollectSettings fills the settings from the sheet's current state before the cloning
            // below, so the preview starts from what is on screen.
            CollectSettings(deviceDataHandlerPreviewForm.CalcSettings, deviceDataHandlerPreviewForm.CorrSettings);
            deviceDataHandlerPreviewForm.CalcSettings = GlobalSettingsExtenders.CloneObject(deviceDataHandlerPreviewForm.CalcSettings);
            // The load context is named after the current UTC tick count and is created with
            // isCollectible set to false.
            deviceDataHandlerPreviewForm.LoadContext = new AssemblyLoadContext(DateTime.UtcNow.Ticks.ToString(), false);
            deviceDataHandlerPreviewForm.CorrSettings = GlobalSettingsExtenders.CloneObject(deviceDataHandlerPreviewForm.CorrSettings);
            deviceDataHandlerPreviewForm.ErrorLabels = Translations;
            deviceDataHandlerPreviewForm.ShowDialog(this);
            viewSettings.previewFormSize = deviceDataHandlerPreviewForm.Size;
        }

        private void FilterNameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. Control keys such as backspace, letters,
            // digits and '_' pass, while a character such as '-' is blocked.
            e.Handled = (char.IsControl(e.KeyChar) || char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_') ? false : true;
        }

        private void ValidateNameChanging(object sender, ChangingEventArgs e)
        {
            // This also covers pasted text that bypasses the key filter. A value that is not a
            // string is rejected, but an empty string is accepted because All is true on an empty
            // sequence.
            e.Cancel = !(e.NewValue is string text) || !text.All((char ch) => char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_');
        }

        private void ClickAddGroupButton(object sender, ItemClickEventArgs e)
        {
            // Clicks the button so that the toolbar command and the button share one handler.
            addGroupButton.PerformClick();
        }

        private void ClickAddButton(object sender, ItemClickEventArgs e)
        {
            addButton.PerformClick();
        }

        private void ClickInsertButton(object sender, ItemClickEventArgs e)
        {
            insertButton.PerformClick();
        }

        private void DeleteSelectedNodes(object sender, ItemClickEventArgs e)
        {
            parametersTree.BeginUpdate();
            List<TreeListNode> list = new List<TreeListNode>();
            // Flattens the root nodes and their descendants down to four levels below the roots,
            // then keeps only the selected nodes. Nodes nested deeper are never considered.
            foreach (TreeListNode current in ((IEnumerable<TreeListNode>)parametersTree.Nodes).Concat(((IEnumerable<TreeListNode>)parametersTree.Nodes).SelectMany((TreeListNode en) => ((IEnumerable<TreeListNode>)en.Nodes).Concat(((IEnumerable<TreeListNode>)en.Nodes).SelectMany((TreeListNode en2) => ((IEnumerable<TreeListNode>)en2.Nodes).Concat(((IEnumerable<TreeListNode>)en2.Nodes).SelectMany((TreeListNode en3) => ((IEnumerable<TreeListNode>)en3.Nodes).Concat(((IEnumerable<TreeListNode>)en3.Nodes).SelectMany((TreeListNode en4) => en4.Nodes)))))))).Where((TreeListNode n) => n.Selected))
            {
                DeviceParameter deviceParameter = current.Tag as DeviceParameter;
                // A node with no DeviceParameter tag is a group. It is deleted only when all its
                // children are selected, which includes a group with no children.
                if (deviceParameter == null)
                {
                    if (((IEnumerable<TreeListNode>)current.Nodes).All((TreeListNode cn) => cn.Selected))
                    {
                        list.Add(current);
                    }
                    continue;
                }
                // Parameters created by the designer, and those whose names are in
                // requiredPrmNames, are never deleted.
                if (deviceParameter.byDesigner || global::ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(deviceParameter.name))
                {
                    continue;
                }
                list.Add(current);
            }
            // Drops nodes whose ancestor is also queued, since deleting the ancestor removes them.
            // The loop walks backwards so that RemoveAt does not shift entries not yet visited.
            for (int index = list.Count - 1; index >= 0; index--)
            {
                TreeListNode node = list[index];
                if (list.Any((TreeListNode n) => node.HasAsParent(n)))
                {
                    list.RemoveAt(index);
                }
            }
            if (parametersTree.FocusedNode != null && list.Any(IsFocusedNodeParent))
            {
                parametersTree.FocusedNode = parametersTree.FocusedNode.ParentNode;
            }
            foreach (TreeListNode node in list)
            {
                // Focus moves off a node before it is deleted: to the next sibling, else the
                // previous one, else the parent.
                if (node == parametersTree.FocusedNode)
                {
                    if (node.NextNode != null)
                    {
                        parametersTree.FocusedNode = node.NextNode;
                    }
                    else if (node.PrevNode != null)
                    {
                        parametersTree.FocusedNode = node.PrevNode;
                    }
                    else
                    {
                        parametersTree.FocusedNode = node.ParentNode;
                    }
                }
                parametersTree.DeleteNode(node);
            }
            PostSetSelectedNode();
            parametersTree.EndUpdate();
            // Focus is cleared explicitly when the deletion empties the tree.
            if (parametersTree.AllNodesCount == 0)
            {
                parametersTree.FocusedNode = null;
            }
            if (parametersTree.FocusedNode != null)
            {
                parametersTree.FocusedNode.Selected = true;
            }
        }

        private void OnCopyClick(object sender, ItemClickEventArgs e)
        {
            CopyItems();
        }

        private void OnCutClick(object sender, ItemClickEventArgs e)
        {
            CopyItems();
            // Cut reuses the delete command, so protected parameters are copied but stay in the
            // tree.
            deleteItem.PerformClick();
        }

        private void CopyItems()
        {
            // Stores the items under a fixed key, typed as ParamExchangeItem[].
            CopyPaste<ParamExchangeItem[]>.Copy(GetParamExchangeItems(), "\uf750");
        }

        private ParamExchangeItem[] GetParamExchangeItems()
        {
            List<ParamExchangeItem> list = new List<ParamExchangeItem>();
            // The rebuild comes first so that grpsAndPrms matches the tree before the selection is
            // read.
            synchronizer.RebuildGroupsAndParameters(parametersTree);
            // Selected nodes are visited in GetNodeSortKey order, which sets the order of the
            // resulting items.
            foreach (TreeListNode sn in parametersTree.Selection.OfType<TreeListNode>().OrderBy<TreeListNode, int>(GetNodeSortKey))
            {
                if (sn.ParentNode != null)
                {
                    DeviceParameter deviceParameter = sn.Tag as DeviceParameter;
                    ParamExchangeItem paramExchangeItem = list.FirstOrDefault((ParamExchangeItem i) => i.treeGrp == sn.ParentNode.Tag);
                    if (paramExchangeItem != null)
                    {
                        // A parameter that is already in its group's item is not added a second
                        // time.
                        if (paramExchangeItem.Childs.FirstOrDefault((DeviceParameter p) => p == deviceParameter) == null)
                        {
                            paramExchangeItem.Childs.Add(deviceParameter);
                        }
                    }
                    else
                    {
                        // The group item is created only when the parent matches a root node's
                        // tag. A selected node whose parent is deeper is skipped, and the item's
                        // flag is false because only part of the group is taken.
                        TreeListNode treeListNode = parametersTree.Nodes.FirstOrDefault((TreeListNode n) => n.Tag == sn.ParentNode.Tag);
                        if (treeListNode != null)
                        {
                            list.Add(new ParamExchangeItem(treeListNode.Tag as DeviceParametersGroup, new List<DeviceParameter> { deviceParameter }, false));
                        }
                    }
                }
                else
                {
                    DeviceParameter deviceParameter3 = sn.Tag as DeviceParameter;
                    if (deviceParameter3 == null)
                    {
                        // A selected root group takes every parameter in grpsAndPrms that tags one
                        // of its direct children. The order follows grpsAndPrms, not the tree.
                        List<DeviceParameter> list2 = synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where((DeviceParameter p) => sn.Nodes.Any((TreeListNode cn) => cn.Tag == p)).ToList();
                        list.Add(new ParamExchangeItem(sn.Tag as DeviceParametersGroup, list2, true));
                    }
                    else
                    {
                        // A root-level parameter is packed alone, with no child list.
                        list.Add(new ParamExchangeItem(deviceParameter3, null, true));
                    }
                }
            }
            return list.ToArray();
        }

        private void OnPasteClick(object sender, ItemClickEventArgs e)
        {
            // Pastes without replacing existing parameters.
            PasteParameters(false);
        }

        private void OnPasteReplacingClick(object sender, ItemClickEventArgs e)
        {
            // Same paste, with the replace flag set.
            PasteParameters(true);
        }
    }
}
