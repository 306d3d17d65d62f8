/*
 * Lets the user reorder and regroup a tree of parameters: spin buttons in a node's editor move the
 * focused node up or down, a delete button removes it, an ellipsis button edits a group's
 * captions, and drag-and-drop moves the selection. Top-level nodes are groups tagged
 * DeviceParametersGroup or loose parameters tagged DeviceParameter, and parameters may also sit
 * inside a group. Moves are wrapped in BeginUpdate/EndUpdate so the tree redraws once, and the
 * button moves call PostEditor first so a pending cell edit is committed before the node changes
 * place. The button moves and delete remove a group once it has no children left, and the button
 * moves never move a parameter marked byDesigner.
 */
using GarraTix.UI;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using BrariNo.Extenders;
using ZennoDor.Modules;
using ZennoDor.Modules.DeviceDataHandler;
using IContainer = System.ComponentModel.IContainer;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
{
    private void ParameterEditButtonClick(object sender, ButtonPressedEventArgs e)
    {
        ButtonPredefines buttonPredefines = e.Button.Kind;
        switch (buttonPredefines)
        {
            case ButtonPredefines.SpinUp:
                MoveFocusedNodeUp();
                break;
            case ButtonPredefines.SpinDown:
                MoveFocusedNodeDown();
                break;
            case ButtonPredefines.Delete:
                {
                    // Deletion goes ahead only if no child of the focused node is a designer
                    // parameter; a plain parameter has no children and always passes.
                    if (!parametersTree.FocusedNode.Nodes.Select((TreeListNode node) => node.Tag as DeviceParameter).Any((DeviceParameter parameter) => parameter.byDesigner))
                    {
                        parametersTree.BeginUpdate();
                        // When the focused node is its group's only child, focus moves to the
                        // group so that the group is deleted with it instead of being left empty.
                        if (parametersTree.FocusedNode.ParentNode != null && parametersTree.FocusedNode.ParentNode.Nodes.Count <= 1)
                        {
                            parametersTree.FocusedNode = parametersTree.FocusedNode.ParentNode;
                        }
                        parametersTree.DeleteNode(parametersTree.FocusedNode);
                        parametersTree.EndUpdate();
                    }
                    break;
                }
            case ButtonPredefines.Glyph:
            case ButtonPredefines.Ellipsis:
                break;
        }
    }

    private void MoveFocusedNodeDown()
    {
        TreeListNode treeListNode = null;
        int index = 0;
        // A hidden or missing focus gives nothing to move, and designer parameters stay where they
        // are.
        if (parametersTree.FocusedNode == null || !parametersTree.FocusedNode.Visible)
        {
            return;
        }
        if (parametersTree.FocusedNode.Tag is DeviceParameter deviceParameter && deviceParameter.byDesigner)
        {
            return;
        }
        parametersTree.PostEditor();
        parametersTree.BeginUpdate();
        treeListNode = parametersTree.FocusedNode.NextVisibleNode;
        // A grouped node whose next visible node is top-level or absent is the last in its group,
        // so moving down lifts it out. With P1, G1[A,B], P2 and B focused, the next node P2 has
        // index 2, and B lands at root index 2, giving P1, G1[A], B, P2.
        if (parametersTree.FocusedNode.ParentNode != null && (treeListNode == null || treeListNode.ParentNode == null))
        {
            TreeListNode treeListNode3 = parametersTree.FocusedNode.ParentNode;
            index = parametersTree.GetNodeIndex(treeListNode);
            parametersTree.MoveNode(parametersTree.FocusedNode, null, true);
            if (index >= 0)
            {
                parametersTree.SetNodeIndex(parametersTree.FocusedNode, index);
            }
            // The emptied group is removed.
            if (treeListNode3.Nodes.Count == 0)
            {
                parametersTree.DeleteNode(treeListNode3);
            }
        }
        else if (treeListNode != null)
        {
            // A focused top-level node followed by a child is an expanded group, so it has to step
            // over its own children to the next root sibling. For G1[A] followed by P2, the target
            // becomes P2.
            if (parametersTree.FocusedNode.ParentNode == null && treeListNode.ParentNode != null)
            {
                treeListNode = treeListNode.ParentNode.NextNode;
            }
            if (treeListNode != null)
            {
                // A parameter moving down onto a group enters it as the group's first child.
                // Otherwise the node takes the next node's index, which swaps the two siblings.
                if (parametersTree.FocusedNode.Tag is DeviceParameter && !(treeListNode.Tag is DeviceParameter))
                {
                    parametersTree.MoveNode(parametersTree.FocusedNode, treeListNode, true);
                    parametersTree.SetNodeIndex(parametersTree.FocusedNode, 0);
                    parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
                }
                else
                {
                    parametersTree.SetNodeIndex(parametersTree.FocusedNode, parametersTree.GetNodeIndex(treeListNode));
                }
            }
        }
        parametersTree.EndUpdate();
    }

    private void MoveFocusedNodeUp()
    {
        TreeListNode treeListNode = null;
        if (parametersTree.FocusedNode == null || !parametersTree.FocusedNode.Visible)
        {
            return;
        }
        if (parametersTree.FocusedNode.Tag is DeviceParameter deviceParameter && deviceParameter.byDesigner)
        {
            return;
        }
        parametersTree.PostEditor();
        parametersTree.BeginUpdate();
        // Moving up mirrors moving down, using the previous visible node as the reference.
        treeListNode = parametersTree.FocusedNode.PrevVisibleNode;
        if (treeListNode != null)
        {
            // For the first child of a group, the previous visible node is the group itself. The
            // child moves to root at the group's index, which puts it just before the group.
            if (parametersTree.FocusedNode.ParentNode != null && treeListNode.ParentNode == null)
            {
                TreeListNode treeListNode3 = parametersTree.FocusedNode.ParentNode;
                int nodeIndex = parametersTree.GetNodeIndex(treeListNode);
                parametersTree.MoveNode(parametersTree.FocusedNode, null, true);
                parametersTree.SetNodeIndex(parametersTree.FocusedNode, nodeIndex);
                if (treeListNode3.Nodes.Count == 0)
                {
                    // Here the previous node is the group that has just been emptied, so that
                    // group is what gets deleted.
                    parametersTree.DeleteNode(treeListNode);
                }
            }
            else
            {
                // A top-level node preceded by a child sits just below an expanded group, so the
                // group itself becomes the reference instead of its last child.
                if (parametersTree.FocusedNode.ParentNode == null && treeListNode.ParentNode != null)
                {
                    treeListNode = treeListNode.ParentNode;
                }
                // A parameter moving up onto a group becomes a child of that group. Unlike the
                // down direction, no index is forced here.
                if (parametersTree.FocusedNode.Tag is DeviceParameter && !(treeListNode.Tag is DeviceParameter))
                {
                    parametersTree.MoveNode(parametersTree.FocusedNode, treeListNode, true);
                    parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
                }
                else
                {
                    parametersTree.SetNodeIndex(parametersTree.FocusedNode, parametersTree.GetNodeIndex(treeListNode));
                }
            }
        }
        parametersTree.EndUpdate();
    }

    private void GroupCaptionButtonClick(object sender, ButtonPressedEventArgs e)
    {
        DeviceMultiCaption deviceMultiCaption = null;
        // Only the ellipsis button on a focused node opens the editor. The cast below assumes the
        // focused node is a group.
        if (parametersTree.FocusedNode == null || e.Button.Kind != ButtonPredefines.Ellipsis)
        {
            return;
        }
        DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
        // The inline editor is committed and closed before the modal dialog opens.
        parametersTree.PostEditor();
        parametersTree.HideEditor();
        deviceMultiCaption = new DeviceMultiCaption(deviceParametersGroup.name);
        deviceMultiCaption.LoadMultiCaption(deviceParametersGroup.description);
        ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
        {
            RightToLeft = RightToLeft
        };
        TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
        constructorEditCaptionForm.multiCaption = deviceMultiCaption;
        constructorEditCaptionForm.ShowDialog(this);
        if (constructorEditCaptionForm.modified)
        {
            // The edited captions are serialized back into the group's description, and the
            // caption cell is refreshed from the group.
            deviceParametersGroup.description = deviceMultiCaption.CreateStore();
            parametersTree.FocusedNode.SetValue(captionColumn, deviceParametersGroup.caption);
        }
    }

    private void ParametersTreeNodeChanged(object sender, NodeEventArgs e)
    {
        parametersTree.BeginUpdate();
        // PostSetSelectedNode runs inside an update block so its tree changes redraw once.
        PostSetSelectedNode();
        parametersTree.EndUpdate();
    }

    private TreeListNode GetNodeUnderCursor(TreeList treeList)
    {
        // The screen-based mouse position is converted to tree coordinates. Node is null when the
        // cursor is not over a node.
        TreeListHitInfo treeListHitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
        return treeListHitInfo.Node;
    }

    private void ParametersTreeDragDrop(object sender, DragEventArgs e)
    {
        TreeListNode treeListNode = null;
        int index;
        bool flag;
        // Only move drops are handled.
        if (e.Effect != DragDropEffects.Move)
        {
            return;
        }
        TreeList treeList = (TreeList)sender;
        treeListNode = GetNodeUnderCursor(treeList);
        if (treeListNode != null)
        {
            int nodeIndex = -1;
            // This branch runs only when a group is selected, and it reorders the selection by
            // index at the drop point.
            if (treeList.Selection.Count > 0 && treeList.Selection.Cast<TreeListNode>().Any((TreeListNode n) => n.Tag is DeviceParametersGroup))
            {
                // The drop index is taken at root level: a grouped parameter target uses its
                // group's index, and a group or loose parameter uses its own.
                if (treeListNode.Tag is DeviceParameter)
                {
                    nodeIndex = treeList.GetNodeIndex(treeListNode.ParentNode ?? treeListNode);
                }
                else
                {
                    nodeIndex = treeList.GetNodeIndex(treeListNode);
                }
                // Selected nodes are placed in their original order. A node that came from below
                // the drop point pushes the next one a step further. With G0..G3, dropping G3 on
                // G1 sets G3 to index 1, then the next node goes to 2, giving G0, G3, G1, G2.
                foreach (TreeListNode selectedNode in treeList.Selection.Cast<TreeListNode>().OrderBy((TreeListNode n) => treeList.GetNodeIndex(n)))
                {
                    index = treeList.GetNodeIndex(selectedNode);
                    treeList.SetNodeIndex(selectedNode, nodeIndex);
                    if (index > nodeIndex)
                    {
                        nodeIndex++;
                    }
                }
            }
            else
            {
                // Bit 4 of KeyState is the Shift key. With Shift held, the parameters go to root
                // level at the target's index, because a null destination means root.
                if ((e.KeyState & 4) == 4)
                {
                    nodeIndex = treeList.GetNodeIndex(treeListNode);
                    treeListNode = null;
                }
                else if (treeListNode.Tag is DeviceParameter)
                {
                    // Dropping on a parameter inserts the selection into that parameter's parent
                    // at its position. Dropping on a group leaves nodeIndex at -1, so the
                    // parameters are simply appended to the group.
                    nodeIndex = treeList.GetNodeIndex(treeListNode);
                    treeListNode = treeListNode.ParentNode;
                }
                foreach (TreeListNode selectedNode in treeList.Selection.Cast<TreeListNode>().Where((TreeListNode n) => n.Tag is DeviceParameter).OrderBy((TreeListNode n) => treeList.GetNodeIndex(n)))
                {
                    index = treeList.GetNodeIndex(selectedNode);
                    // The old index is read before the move. It is only comparable with nodeIndex
                    // when the parent does not change.
                    flag = selectedNode.ParentNode != treeListNode;
                    treeList.MoveNode(selectedNode, treeListNode);
                    if (nodeIndex == -1)
                    {
                        continue;
                    }
                    treeList.SetNodeIndex(selectedNode, nodeIndex);
                    // A node arriving from another parent always takes a new slot, so the next
                    // node goes after it. Within the same parent, the index advances only for
                    // nodes that came from below.
                    if (flag)
                    {
                        nodeIndex++;
                    }
                    else if (index > nodeIndex)
                    {
                        nodeIndex++;
                    }
                }
            }
            if (treeList.FocusedNode != null)
            {
                treeList.MakeNodeVisible(treeList.FocusedNode);
            }
        }
        // The effect is cleared after the manual moves so that the tree's default drop handling
        // does not act on the nodes too.
        e.Effect = DragDropEffects.None;
    }
}
