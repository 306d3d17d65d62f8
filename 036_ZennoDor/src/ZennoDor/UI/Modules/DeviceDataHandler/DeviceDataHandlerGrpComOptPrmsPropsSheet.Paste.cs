/*
 * Collects the tree's selected groups and parameters into exchange items for copying, and pastes
 * such items from the clipboard. A paste goes into this element's parameter tree and into each
 * other device selected in the elements form. GetParamExchangeItems builds the pack from the
 * current selection after syncing groups from the tree. PasteItems reads a pack stored under a key
 * that includes the product version. It rebuilds tree nodes first, then repeats the same insertion
 * against each other device's stored calculation settings and saves them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;

using BrariNo;
using System.Xml.Serialization;
using System.Runtime.Loader;
using ZennoDor.UI.StartForm;
using ZennoDor.UI;
using DevExpress.Utils;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using System.Net.WebSockets;
using DevExpress.Export;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.Charts.Native;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;


namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private ParamExchangeItem[] GetParamExchangeItems()
        {
            List<ParamExchangeItem> result = new List<ParamExchangeItem>();
            // Refreshes the Synchronizer's group data from the tree first, because root group
            // nodes below take their children from Synchronizer.grpsAndPrms by group name.
            Synchronizer.LoadGroupsFromTree(parametersTree);
            // Selected nodes are handled in GetNodeSortKey order. Whether a parent group is met
            // before one of its selected children decides if that child joins the group's item or
            // gets an item of its own.
            foreach (TreeListNode node in parametersTree.Selection.OfType<TreeListNode>().OrderBy(n => GetNodeSortKey(n)))
            {
                if (node.ParentNode == null)
                {
                    // A root node tagged with a DeviceParameter is a parameter without a group and
                    // is packed with no children; any other root node is treated as a group.
                    DeviceParameter grp = node.Tag as DeviceParameter;
                    if (grp == null)
                    {
                        // A selected group carries all of its parameters, matched by the group's
                        // caption, not only the selected ones. For example, selecting group A that
                        // holds p1 and p2 packs both.
                        List<DeviceParameter> childs = Synchronizer.grpsAndPrms.OfType<DeviceParameter>().Where(n => n.groupName == node.GetValue(captionColumn).ToString()).ToList();
                        result.Add(new ParamExchangeItem(node.Tag as DeviceParametersGroup, childs, true));
                    }
                    else
                        result.Add(new ParamExchangeItem(grp, null, true));
                }
                else
                {
                    // A selected child looks for an item already made for its parent, matching the
                    // parent's caption against the item's Parameter name.
                    ParamExchangeItem curGrp = result.FirstOrDefault(n => n.Parameter.name == node.ParentNode.GetValue(captionColumn).ToString());
                    if (curGrp == null)
                    {
                        // Without such an item, the parent is searched among the tree's top-level
                        // nodes by caption; a child whose parent is not found there is skipped.
                        TreeListNode curNode = parametersTree.Nodes.FirstOrDefault(n => n.GetValue(captionColumn).ToString() == node.ParentNode.GetValue(captionColumn).ToString());
                        if (curNode == null)
                            continue;
                        // NeedCopy is false here because only the selected child is packed under
                        // its group, unlike the true items above that carry whole groups or root
                        // parameters.
                        result.Add(new ParamExchangeItem(curNode.Tag as DeviceParametersGroup, new List<DeviceParameter>() { node.Tag as DeviceParameter }, false));
                        continue;
                    }
                    // Children are compared by name, so a child already packed with its selected
                    // group is not added twice.
                    if (curGrp.Childs.FirstOrDefault(n => n.name == node.GetValue(captionColumn).ToString()) == null)
                        curGrp.Childs.Add(node.Tag as DeviceParameter);
                }
            }
            return result.ToArray();
        }

        private void OnPasteClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Plain paste passes false as del.
            PasteItems(false);     
        }

        private void OnPasteSubtreeClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Subtree paste differs only by passing true, which PasteItems hands on to
            // AddParameterNodes and pasteGrp.
            PasteItems(true);     
        }

        private void PasteItems(bool del)
        {
            // Selection is cleared first so that afterwards only the pasted nodes are selected.
            parametersTree.Selection.Clear();
            ParamExchangeItem[] pack = CopyPaste<ParamExchangeItem[]>.Paste($"{GlobalDefinitions.mainAGShProductVersion} ParametersListChilds");

            // A missing or empty clipboard pack shows the error and changes nothing.
            if (pack == null || !pack.Any())
            {
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);     
                return;
            }

            try           
            {
                List<TreeListNode> res = new List<TreeListNode>();
                // Focus handling is detached during the bulk insert and reattached after
                // EndUpdate, so focusing the new nodes doesn't fire it; BindNodeSettings then runs
                // once.
                parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;

                parametersTree.BeginUpdate();
                int hh = 0;
                while (hh < pack.Length)
                {
                    ParamExchangeItem it = pack[hh];
                    // Group and children are cloned for each item, so the tree gets its own
                    // objects and pack stays unchanged for the per-device loop below.
                    DeviceParametersGroup gr = it.Parameter.CloneObject<DeviceParametersGroup>();
                    List<DeviceParameter> prms = it.Childs.Select(n => n.Clone()).ToList();
                    res.AddRange(AddParameterNodes(null, gr, prms, it.NeedCopy, del));
                    hh++;
                }
                
                if (res.Count > 0)
                {
                    // The first pasted node takes focus and every pasted node is selected.
                    parametersTree.FocusedNode = res[0];
                    foreach (var rr in res)
                        parametersTree.Selection.Add(rr);
                }

                // The filter text is cleared with its handler detached so the change doesn't fire
                // OnFilterToggled; FilterTree(false) then refilters once.
                ValueEdit.EditValueChanged -= OnFilterToggled;
                ValueEdit.Text = string.Empty;
                ValueEdit.EditValueChanged += OnFilterToggled;
                parametersTree.FocusedColumn = captionColumn;
                FilterTree(false);
                parametersTree.EndUpdate();
                parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
                BindNodeSettings();

                // When the setup window is an ElementsForm, the same paste is applied to each
                // other selected device, with this element's own id removed from the list.
                if (AppBootstrap.CustomSetupWindow is ElementsForm)
                {
                    List<Guid> childs = ((ElementsForm)AppBootstrap.CustomSetupWindow).GetSelectedGuids();
                    childs.Remove(ElementId);
                    foreach (Guid child in childs)
                    {
                        IAutoGRAPHSettings[] calcSets = ShellHost.GetMySettings(SettingsType.AGC_ELEMENT, ElementType.Device, child);
                        if (calcSets != null)
                        {
                            calcSets = calcSets.CloneObject(); // do clone cause everyone changes for different devices differently
                            CalcPrmsSettings designerSet = calcSets.OfType<CalcPrmsSettings>().FirstOrDefault();
                            // Only devices that have their own calculation settings and inherited
                            // correction settings are updated; others are skipped without notice.
                            if (designerSet != null)
                            {
                                CorrByPrmsSettings corrSet = ShellHost.GetMySettings(SettingsType.AGC_ELEMENT, ElementType.Device, child, InheritType.Inherited).OfType<CorrByPrmsSettings>().FirstOrDefault();
                                if (corrSet != null)
                                {

                                    // Each pack item is cloned again per device and inserted by
                                    // pasteGrp into a list copy of that device's groups, with the
                                    // same NeedCopy and del flags as in the tree.
                                    List<DeviceParametersGroup> prms = designerSet.parameters.ToList();
                                    
                                    for (int j = 0; j < pack.Length; j++)
                                    {
                                        ParamExchangeItem pck = pack[j];
                                        DeviceParametersGroup gr1 = pck.Parameter.CloneObject<DeviceParametersGroup>();
                                        List<DeviceParameter> prms1 = pck.Childs.Select(n => n.Clone()).ToList();
                                        pasteGrp(null, prms, gr1, prms1, pck.NeedCopy, del);
                                    }

                                    // The edited list is merged with the designer's parameter list
                                    // and stored back, then valuators are rebuilt before the
                                    // cloned settings are saved for that device.
                                    DeviceDataHandlerSynchronizer.mergeLists(designerSet.designerParamsList, prms, ShellHost);
                                    designerSet.parameters = prms.ToArray();

                                    designerSet.createValuators(LoadContext, null, corrSet, false, null, true, false, false);

                                    ShellHost.SetMySettings(calcSets, SettingsType.AGC_ELEMENT, ElementType.Device, child);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the tree update or the per-device loop is logged and reported
                // with the same message as an empty paste.
                GlobalSettings.LogError(str_CantPaste, ex);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
