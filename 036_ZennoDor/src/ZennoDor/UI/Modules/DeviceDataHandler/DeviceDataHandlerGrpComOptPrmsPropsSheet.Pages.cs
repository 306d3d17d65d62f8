/*
 * Keeps the parameters tree's focus and column warnings in step with the sheet's fields.
 * ShowOrHideDsBitDialog rebuilds the tree, moves focus to the first matching group node when
 * groupName is set, then calls BindNodeSettings. RefreshPageState sets or clears warnings on the
 * focused parameter's name and alias columns. OnSelectedPageChanged stores the selected tab page
 * in templatesTab.
 */
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
	{
		private void ShowOrHideDsBitDialog()
		{
			// Stop if the tree is being torn down, so it is not rebuilt or refocused.
			if (parametersTree.Disposing || parametersTree.IsDisposed)
			{
				return;
			}
			InitTreeList();
			if (!string.IsNullOrWhiteSpace(groupName))
			{
				// The search covers the root nodes first, then the nodes GetChildNodes yields for
				// each root.
				IEnumerable<TreeListNode> enumerable = parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany(DelegateCache.NodeSelectors.GetChildNodes));
				// infoText picks the filter. Any value other than "alias", "description" or "name"
				// falls back to IsDefaultNode.
				if (infoText == "alias")
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsAliasNode);
				}
				else if (infoText == "description")
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsDescriptionNode);
				}
				else if (infoText == "name")
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsNameNode);
				}
				else
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsDefaultNode);
				}
				TreeListNode treeListNode = enumerable.FirstOrDefault(IsSelectedGroup);
				if (treeListNode != null)
				{
					// The handler is detached while focus is set here, so OnFocusedNodeChanged
					// does not run for this change.
					parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
					parametersTree.Selection.Clear();
					parametersTree.FocusedNode = treeListNode;
					parametersTree.MakeNodeVisible(parametersTree.FocusedNode);
					parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
				}
			}
			// This runs even when groupName is blank or no node matched.
			BindNodeSettings();
		}

		private void OnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			templatesTab = xtraTabControl3.SelectedTabPage;
		}

		private void RefreshPageState()
		{
			TreeListNode focusedNode = parametersTree.FocusedNode;
			// deviceParameter stays null when there is no focused node, the node is hidden, or its
			// Tag is not a DeviceParameter.
			DeviceParameter deviceParameter = ((focusedNode != null && parametersTree.FocusedNode.Visible) ? ((DeviceParametersGroup)parametersTree.FocusedNode.Tag) : null) as DeviceParameter;
			if (deviceParameter == null)
			{
				return;
			}
			if (deviceParameter.name != null)
			{
				// A non-empty result is shown as the warning text. An empty or null result clears
				// the column's error.
				string text = Synchronizer.nameHasOnlyASCIIChars(deviceParameter.name);
				if (!string.IsNullOrEmpty(text))
				{
					parametersTree.SetColumnError(nameColumn, text, ErrorType.Warning);
				}
				else
				{
					parametersTree.SetColumnError(nameColumn, null, ErrorType.None);
				}
			}
			// A null alias, like a null name, leaves that column's existing error unchanged.
			if (deviceParameter.alias != null)
			{
				string text2 = Synchronizer.aliasHasOnlyASCIIChars(deviceParameter.alias);
				if (!string.IsNullOrEmpty(text2))
				{
					parametersTree.SetColumnError(aliasColumn, text2, ErrorType.Warning);
				}
				else
				{
					parametersTree.SetColumnError(aliasColumn, null, ErrorType.None);
				}
			}
		}
	}
}
