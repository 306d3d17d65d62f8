/*
 * Implements drag-and-drop reordering, unique default naming, custom cell drawing and the context
 * menu for a tree whose root nodes are parameter groups and whose child nodes are parameters, with
 * each node's Tag holding its data object. A drop either moves selected parameters under a new
 * parent at a given position or reorders selected nodes among their siblings, depending on what is
 * selected and what lies under the mouse. The three name finders share one scheme: a base caption,
 * then the same caption with 2, 3 and so on appended, giving up after 999 tries. The menu builder
 * adds export items once, tagged with single-bit flags.
 */
using ZennoDor.Classes;
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            // Only move drops are handled; any other effect leaves the tree untouched.
            if (e.Effect != DragDropEffects.Move)
            {
                return;
            }
            TreeList treeList = (TreeList)sender;
            TreeListNode treeListNode = this.GetNodeUnderMouse(treeList);
            if (treeListNode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Target position among the new siblings; -1 means append under the new parent with no
            // explicit index.
            int keyState = -1;
            // This branch runs only when every selected node is a parameter; a selection that
            // includes a group takes the reorder branch below.
            if (treeList.Selection.Count > 0 && !Enumerable.Any<TreeListNode>(
                                                    Enumerable.Cast<TreeListNode>(treeList.Selection), (TreeListNode c) => !(c.Tag is DeviceParameter)))
            {
                // Bit 4 of KeyState is the Shift key: with Shift held, the parameters become root
                // nodes placed at the index of the node under the mouse.
                if ((e.KeyState & 4) == 4)
                {
                    keyState = treeList.GetNodeIndex(treeListNode);
                    treeListNode = null;
                }
                else if (treeListNode.Tag is DeviceParameter)
                {
                    // Dropping onto a parameter inserts at that parameter's position under its
                    // parent; dropping onto a group leaves the index at -1, so the parameters are
                    // appended inside that group.
                    keyState = treeList.GetNodeIndex(treeListNode);
                    treeListNode = treeListNode.ParentNode;
                }
                // Nodes are processed in current index order so they keep their relative order at
                // the destination.
                foreach (TreeListNode i2 in Enumerable.OrderBy<TreeListNode, int>(Enumerable.Where<TreeListNode>(
                                                        Enumerable.Cast<TreeListNode>(treeList.Selection), (TreeListNode c) => c.Tag is DeviceParameter), (TreeListNode c) => treeList.GetNodeIndex(c)))
                {
                    int nodeIndex = treeList.GetNodeIndex(i2);
                    bool flag = !(i2.ParentNode == treeListNode);
                    treeList.MoveNode(i2, treeListNode);
                    if (keyState != -1)
                    {
                        treeList.SetNodeIndex(i2, keyState);
                        // Advance the insert position when the node came from another parent or
                        // from below the target, so the next node lands after it. Example: target
                        // index 2 in the same parent, nodes at 5 and 6 end up at 2 and 3; a node
                        // from index 0 shifts the rest up when removed, so the position stays put.
                        if (flag || nodeIndex > keyState)
                        {
                            keyState++;
                        }
                    }
                }
            }
            else
            {
                // Reordering within siblings: a group or root target gives its own index, and a
                // parameter target gives its parent group's index, or its own when it has no
                // parent.
                if (!(treeListNode.Tag is DeviceParameter))
                {
                    keyState = treeList.GetNodeIndex(treeListNode);
                }
                else
                {
                    TreeList pcc2 = treeList;
                    TreeListNode treeListNode2 = treeListNode.ParentNode;
                    if (treeListNode2 == null)
                    {
                        treeListNode2 = treeListNode;
                    }
                    keyState = pcc2.GetNodeIndex(treeListNode2);
                }
                // If the selection is empty this loop does nothing, so the drop only scrolls to
                // the focused node.
                foreach (TreeListNode i3 in Enumerable.OrderBy<TreeListNode, int>(Enumerable.Cast<TreeListNode>(treeList.Selection), new Func<TreeListNode, int>(treeList.GetNodeIndex)))
                {
                    int nodeIndex2 = treeList.GetNodeIndex(i3);
                    treeList.SetNodeIndex(i3, keyState);
                    if (nodeIndex2 > keyState)
                    {
                        keyState++;
                    }
                }
            }
            if (treeList.FocusedNode != null)
            {
                treeList.MakeNodeVisible(treeList.FocusedNode);
            }
            // The moves are already done here, so the effect is cleared and the drop applies
            // nothing further.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Returns the first group caption not used by any root-level group node, or null once
        /// suffixes up to 999 are all taken.
        /// </summary>
        private string FindUniqueNodeName()
        {
            int num = 1;
            string result;
            while (true)
            {
                string text = LanguageStrings.str_NewGroupName;
                if (num > 1)
                {
                    text += num;
                }
                // Only captions of non-parameter root nodes are compared, so a parameter may share
                // the name.
                if (!Enumerable.Any<TreeListNode>(Enumerable.Where<TreeListNode>(this.parametersTree.Nodes, (TreeListNode q) => !(q.Tag is DeviceParameter)), (TreeListNode q) => SystemClasses.AreEqual(q.GetDisplayText(this.captionColumn), text)))
                {
                    result = text;
                    break;
                }
                num++;
                if (num >= 1000)
                {
                    return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches root nodes and their direct children, two levels only, for a parameter caption
        /// not yet used; returns null after 999 tries.
        /// </summary>
        private string FindUniqueNameInTree()
        {
            int num = 1;
            string result;
            while (true)
            {
                string text = LanguageStrings.str_NewParameterName;
                if (num > 1)
                {
                    text += num;
                }
                if (!Enumerable.Any<TreeListNode>(Enumerable.Concat<TreeListNode>(this.parametersTree.Nodes, Enumerable.SelectMany<TreeListNode, TreeListNode>(this.parametersTree.Nodes, (TreeListNode q) => q.Nodes)),
                                            (TreeListNode q) => q.Tag is DeviceParameter && SystemClasses.AreEqual(q.GetDisplayText(this.captionColumn), text)))
                {
                    result = text;
                    break;
                }
                num++;
                if (num >= 1000)
                {
                    return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks the name field of each item in the given list, using the parameter base caption,
        /// and returns null after 999 tries.
        /// </summary>
        private static string FindUniqueGroupName(List<DeviceParametersGroup> e)
        {
            int num = 1;
            string result;
            while (true)
            {
                string text = LanguageStrings.str_NewParameterName;
                if (num > 1)
                {
                    text += num;
                }
                if (Enumerable.FirstOrDefault<DeviceParametersGroup>(e, (DeviceParametersGroup w) => SystemClasses.AreEqual(w.name, text)) == null)
                {
                    result = text;
                    break;
                }
                num++;
                if (num >= 1000)
                {
                    return null;
                }
            }
            return result;
        }

        private void CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeListNode node = e.Node;
            if (node == null)
            {
                return;
            }
            // The Tag is cast, not tested, so every node is expected to carry a
            // DeviceParametersGroup or a type derived from it.
            DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)e.Node.Tag;
            if (e.Column == this.captionColumn)
            {
                if (!(deviceParametersGroup is DeviceParameter))
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }
                // graphColor is read as a packed ARGB value; an alpha of zero means no colour is
                // set and the default background stays.
                Color value = Color.FromArgb(deviceParametersGroup.graphColor);
                if (value.A != 0)
                {
                    // The node colour is drawn with alpha 50 so the caption text stays readable
                    // over it.
                    e.Appearance.BackColor = Color.FromArgb(50, value);
                    e.Appearance.BackColor2 = Color.Transparent;
                }
            }
            else if (e.Column == this.nameColumn && deviceParametersGroup is DeviceParameter && DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.CellText))
            {
                e.Appearance.FontStyleDelta = FontStyle.Bold;
            }
            DeviceParameter deviceParameter = deviceParametersGroup as DeviceParameter;
            if (deviceParameter != null && deviceParameter.byDesigner)
            {
                // FontStyleDelta is assigned, not combined, so italic for designer-made parameters
                // replaces any bold set above.
                e.Appearance.FontStyleDelta = FontStyle.Italic;
            }
        }

        private void ShowContextMenu(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Right:
                    {
                        TreeList treeList = (TreeList)sender;
                        // The mouse location is in tree client coordinates and is converted to
                        // screen coordinates for the popup.
                        this.contextMenu.ShowPopup(treeList.PointToScreen(e.Location));
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        private void BuildGroupMenuItems(object sender, EventArgs e)
        {
            // Guard against adding the items again on each open; it takes effect only once the
            // submenu holds more than four links.
            if (this.barSubItem1.ItemLinks.Count > 4)
            {
                return;
            }
            // Index of the first link about to be added, used below to start a separator group
            // there.
            int count = this.barSubItem1.ItemLinks.Count;
            string[] classes_GroupsDesc = GlobalSettings.CommonFields.str_GroupsDesc;
            int i = 1;
            for (int j = 0; j < classes_GroupsDesc.Length; j++)
            {
                string caption = classes_GroupsDesc[j];
                DevExpress.XtraBars.BarItem barItem = new DevExpress.XtraBars.BarButtonItem(this.barManager, caption)
                {
                    Tag = i
                };
                barItem.ItemClick += this.ExportParameters;
                this.barSubItem1.AddItem(barItem);
                // Each item's Tag is a distinct single-bit flag: 1, 2, 4, 8 and so on, one per
                // group description in order.
                i <<= 1;
            }
            this.barSubItem1.ItemLinks[count].BeginGroup = true;
        }
    }
}
