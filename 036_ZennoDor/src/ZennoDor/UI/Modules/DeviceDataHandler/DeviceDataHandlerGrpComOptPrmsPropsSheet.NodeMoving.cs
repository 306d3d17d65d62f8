/*
 * Handles the parameter tree's editing actions: moving, deleting and recaptioning nodes, and
 * opening the named-parameters dialog. Top-level rows are either groups or parameters, and a
 * group's children are parameters. The move methods keep that shape by pulling a parameter out of
 * a group at its edge, dropping it into a group it passes, and deleting any group left empty. Each
 * tree change runs between BeginUpdate and EndUpdate so the control redraws once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI;
using DryIoc;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
	{
		private void OnNamedParametersClick(object sender, EventArgs e)
		{
			// Uses the first stored settings entry if it is a ViewSettings; otherwise a fresh
			// instance is used, which only supplies the default size.
			IAutoGRAPHSettings[] array = ShellHost.GetMySettings(SettingsType.SchemeModuleLocal, ElementType.Module, default(Guid), InheritType.Class);
			ViewSettings viewSettings = (array != null && array.Length != 0) ? array[0] as ViewSettings : null;
			if (viewSettings == null)
			{
				viewSettings = new ViewSettings();
			}
			ViewSettings viewSettings2 = viewSettings;
			DeviceDataHandlerNamesPrmsForm deviceDataHandlerNamesPrmsForm = new DeviceDataHandlerNamesPrmsForm();
			if (viewSettings2.namedPrmsFormSize != Size.Empty)
			{
				deviceDataHandlerNamesPrmsForm.Size = viewSettings2.namedPrmsFormSize;
			}
			deviceDataHandlerNamesPrmsForm.RightToLeft = RightToLeft;
			((GarraTix.UI.IZennoDor)ShellHost).TranslateForm(deviceDataHandlerNamesPrmsForm);
			deviceDataHandlerNamesPrmsForm.BaseParameterNames = ShellHost.GetReservedNames();
			// The dialog edits a clone, so Cancel leaves Synchronizer.namedPrms unchanged; only OK
			// swaps in the edited list.
			deviceDataHandlerNamesPrmsForm.parametersSource.DataSource = Synchronizer.namedPrms.CloneObject();
			if (deviceDataHandlerNamesPrmsForm.ShowDialog(this) == DialogResult.OK)
			{
				Synchronizer.namedPrms = deviceDataHandlerNamesPrmsForm.parametersSource.DataSource as List<DeviceNamedParameter>;
			}
			// The size is saved whatever the dialog result, so the next opening keeps the user's
			// sizing.
			viewSettings2.namedPrmsFormSize = deviceDataHandlerNamesPrmsForm.Size;
		}

		private void OnParameterButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			switch ((int)e.Button.Kind)
			{
			case -2:
				MoveFocusedNodeUp();
				break;
			case -1:
				MoveFocusedNodeDown();
				break;
			case 2:
				// Deletes only when every child is a designer-made parameter, or there are no
				// children, as with a plain parameter row.
				if (!parametersTree.FocusedNode.Nodes.Select((TreeListNode nd) => (DeviceParameter)nd.Tag).Any((DeviceParameter pr) => !pr.byDesigner))
				{
					parametersTree.BeginUpdate();
					// When the focused node is the only child of its group, focus moves to the
					// group, so the group is deleted along with it rather than left empty.
					if (parametersTree.FocusedNode.ParentNode != null && parametersTree.FocusedNode.ParentNode.Nodes.Count <= 1)
					{
						parametersTree.FocusedNode = parametersTree.FocusedNode.ParentNode;
					}
					parametersTree.DeleteNode(parametersTree.FocusedNode);
					parametersTree.EndUpdate();
				}
				break;
			}
		}

		private void MoveFocusedNodeDown()
		{
			TreeListNode nextVisibleNode;
			TreeListNode parentNode;
			// Designer-made parameters are fixed in place; other parameters and groups can move.
			if (parametersTree.FocusedNode != null && parametersTree.FocusedNode.Visible && (!(parametersTree.FocusedNode.Tag is DeviceParameter deviceParameter) || !deviceParameter.byDesigner))
			{
				// Commits any open cell edit before the node is moved.
				parametersTree.PostEditor();
				parametersTree.BeginUpdate();
				nextVisibleNode = parametersTree.FocusedNode.NextVisibleNode;
				// The focused child is the last one in its group, so moving down takes it out to
				// the top level. It goes at the index of the next top-level row, which pushes that
				// row down, and the group is deleted if it is now empty.
				if (parametersTree.FocusedNode.ParentNode != null && (nextVisibleNode == null || nextVisibleNode.ParentNode == null))
				{
					parentNode = parametersTree.FocusedNode.ParentNode;
					int nodeIndex = parametersTree.GetNodeIndex(nextVisibleNode);
					parametersTree.MoveNode(parametersTree.FocusedNode, null, true);
					if (nodeIndex >= 0)
					{
						parametersTree.SetNodeIndex(parametersTree.FocusedNode, nodeIndex);
					}
					if (parentNode.Nodes.Count == 0)
					{
						parametersTree.DeleteNode(parentNode);
					}
				}
				else if (nextVisibleNode != null)
				{
					if (parametersTree.FocusedNode.ParentNode == null && nextVisibleNode.ParentNode != null)
					{
						// A top-level node followed by a child, such as an expanded group, skips
						// over that group's children to the top-level row after the group.
						nextVisibleNode = nextVisibleNode.ParentNode.NextNode;
					}
					if (nextVisibleNode != null)
					{
						// A parameter moving down onto a group enters it as that group's first
						// child.
						if (parametersTree.FocusedNode.Tag is DeviceParameter && !(nextVisibleNode.Tag is DeviceParameter))
						{
							parametersTree.MoveNode(parametersTree.FocusedNode, nextVisibleNode, true);
							parametersTree.SetNodeIndex(parametersTree.FocusedNode, 0);
							parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
						}
						else
						{
							// Same-level move: taking the next node's index swaps the two rows.
							parametersTree.SetNodeIndex(parametersTree.FocusedNode, parametersTree.GetNodeIndex(nextVisibleNode));
						}
					}
				}
				parametersTree.EndUpdate();
			}
		}

		private void MoveFocusedNodeUp()
		{
			TreeListNode parentNode;
			TreeListNode prevVisibleNode;
			if (parametersTree.FocusedNode != null && parametersTree.FocusedNode.Visible && (!(parametersTree.FocusedNode.Tag is DeviceParameter deviceParameter) || !deviceParameter.byDesigner))
			{
				parametersTree.PostEditor();
				parametersTree.BeginUpdate();
				prevVisibleNode = parametersTree.FocusedNode.PrevVisibleNode;
				if (prevVisibleNode != null)
				{
					// The focused node is the first child, and the row above it is its top-level
					// group. The node moves out to the top level at the group's index, so it lands
					// just above the group.
					if (parametersTree.FocusedNode.ParentNode != null && prevVisibleNode.ParentNode == null)
					{
						parentNode = parametersTree.FocusedNode.ParentNode;
						int nodeIndex = parametersTree.GetNodeIndex(prevVisibleNode);
						parametersTree.MoveNode(parametersTree.FocusedNode, null, true);
						parametersTree.SetNodeIndex(parametersTree.FocusedNode, nodeIndex);
						if (parentNode.Nodes.Count == 0)
						{
							// Deletes the row above, which in this branch is the group the node
							// came from, once the group has no children left.
							parametersTree.DeleteNode(prevVisibleNode);
						}
					}
					else
					{
						if (parametersTree.FocusedNode.ParentNode == null && prevVisibleNode.ParentNode != null)
						{
							// When the row above sits inside an expanded group, the top-level node
							// steps past the whole group.
							prevVisibleNode = prevVisibleNode.ParentNode;
						}
						if (parametersTree.FocusedNode.Tag is DeviceParameter && !(prevVisibleNode.Tag is DeviceParameter))
						{
							// A parameter moving up onto a group joins that group. No index is set
							// here, unlike the move-down case.
							parametersTree.MoveNode(parametersTree.FocusedNode, prevVisibleNode, true);
							parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
						}
						else
						{
							parametersTree.SetNodeIndex(parametersTree.FocusedNode, parametersTree.GetNodeIndex(prevVisibleNode));
						}
					}
				}
				parametersTree.EndUpdate();
			}
		}

		private void OnGroupCaptionButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Only button kind 1 opens the caption editor, and the focused node's Tag must be a
			// DeviceParametersGroup.
			if (parametersTree.FocusedNode != null && (int)e.Button.Kind == 1)
			{
				DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
				// Closes the inline editor so it cannot overwrite the caption written back below.
				parametersTree.HideEditor();
				DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(deviceParametersGroup.name);
				deviceMultiCaption.LoadMultiCaption(deviceParametersGroup.description);
				ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm();
				constructorEditCaptionForm.RightToLeft = RightToLeft;
				TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
				constructorEditCaptionForm.multiCaption = deviceMultiCaption;
				constructorEditCaptionForm.ShowDialog(this);
				if (constructorEditCaptionForm.modified)
				{
					deviceParametersGroup.description = deviceMultiCaption.CreateStore();
					// Refreshes the caption cell from the group after its stored description
					// changes.
					parametersTree.FocusedNode.SetValue(captionColumn, deviceParametersGroup.caption);
				}
			}
		}

		private void OnNodeChanged(object sender, NodeEventArgs e)
		{
			parametersTree.BeginUpdate();
			PostSetSelectedNode();
			parametersTree.EndUpdate();
		}

		private TreeListNode GetNodeUnderMouse(TreeList treeList)
		{
			// Converts the screen cursor position to tree-client coordinates for the hit test. The
			// result is null when no node lies under the cursor.
			return treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition)).Node;
		}
	}
}
