/*
 * Focuses the tree node that matches the current group name inside the section picked by the
 * filter mode, then refreshes the property sheet. It also records the selected tab page, and flags
 * the focused parameter's name and alias columns with warnings from the synchronizer's checks.
 * ApplyNodeFilter calls PrepareFilter before it reads groupName and filterMode.
 */
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;
namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl {
	private void ApplyNodeFilter() {
		// Returns early while the tree is being torn down, because touching its nodes would reach
		// a disposed control.
		if (parametersTree.Disposing || parametersTree.IsDisposed)
		{
			return;
		}
		PrepareFilter();
		if (!string.IsNullOrWhiteSpace(groupName))
		{
			// The candidates are the top-level nodes plus their direct children only, so deeper
			// nodes are never searched.
			IEnumerable<TreeListNode> source = parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany((TreeListNode node) => node.Nodes));
			string text = filterMode;
			if (text == "advanced")
			{
				source = source.Where((TreeListNode node) => node.GetDisplayText(0) == "Advanced Settings");
			}
			else if (text == "alarmsandchart")
			{
				source = source.Where((TreeListNode node) => node.GetDisplayText(0) == "Chart And Alarms");
			}
			else if (text == "leds")
			{
				source = source.Where((TreeListNode node) => node.GetDisplayText(0) == "Leds");
			}
			else
			{
				// Any mode other than the three named ones, including null, falls back to the
				// "ARM" section.
				source = source.Where((TreeListNode node) => node.GetDisplayText(0) == "ARM");
			}
			TreeListNode treeListNode = source.FirstOrDefault(MatchesGroupName);
			if (treeListNode != null)
			{
				// Unhooking the handler keeps this focus change from firing OnFocusedNodeChanged,
				// and it is attached again afterwards.
				parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
				((TreeListMultiSelection)parametersTree.Selection).Clear();
				parametersTree.FocusedNode = treeListNode;
				parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
				parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
			}
		}
		// This runs even when the group name is blank or no node matched.
		RefreshPropertySheet();
	}

	private void OnTabPageChanged(object sender, TabPageChangedEventArgs e) {
		currentTabPage = tabControl.SelectedTabPage;
	}

	private void ValidateFocusedNode() {
		// No focused node, or a hidden one, gives null, so the method returns at once.
		DeviceParametersGroup deviceParametersGroup = ((parametersTree.FocusedNode == null || !parametersTree.FocusedNode.Visible) ? null : (DeviceParametersGroup)parametersTree.FocusedNode.Tag);
		DeviceParameter deviceParameter = deviceParametersGroup as DeviceParameter;
		if (deviceParameter == null)
		{
			return;
		}
		if (deviceParameter.name != null)
		{
			string text = synchronizer.nameHasOnlyASCIIChars(deviceParameter.name);
			// A null or empty message clears the column error, and any other text is shown as a
			// warning.
			if (string.IsNullOrEmpty(text))
			{
				parametersTree.SetColumnError(nameColumn, null, ErrorType.None);
			}
			else
			{
				parametersTree.SetColumnError(nameColumn, text, ErrorType.Warning);
			}
		}
		// A null alias skips the alias check entirely.
		if (deviceParameter.alias == null)
		{
			return;
		}
		string text2 = synchronizer.aliasHasOnlyASCIIChars(deviceParameter.alias);
		if (string.IsNullOrEmpty(text2))
		{
			parametersTree.SetColumnError(aliasColumn, null, ErrorType.None);
		}
		else
		{
			parametersTree.SetColumnError(aliasColumn, text2, ErrorType.Warning);
		}
	}
}
