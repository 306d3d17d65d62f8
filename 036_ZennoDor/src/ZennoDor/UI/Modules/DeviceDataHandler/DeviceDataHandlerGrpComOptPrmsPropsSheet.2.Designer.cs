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
		private void FocusFoundNode()
		{
			if (pcc.Disposing || pcc.IsDisposed)
			{
				return;
			}
			InitTreeList();
			if (!string.IsNullOrWhiteSpace(oty))
			{
				IEnumerable<TreeListNode> enumerable = pcc.Nodes.Concat(pcc.Nodes.SelectMany(DelegateCache.NodeSelectors.GetChildNodes));
				if (otz == "alias")
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsAliasNode);
				}
				else if (otz == "description")
				{
					enumerable = enumerable.Where(DelegateCache.NodeSelectors.IsDescriptionNode);
				}
				else if (otz == "name")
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
					pcc.FocusedNodeChanged -= OnFocusedNodeChanged;
					pcc.Selection.Clear();
					pcc.FocusedNode = treeListNode;
					pcc.MakeNodeVisible(pcc.FocusedNode);
					pcc.FocusedNodeChanged += OnFocusedNodeChanged;
				}
			}
			BindNodeSettings();
		}

		private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
		{
			ouh = pcw.SelectedTabPage;
		}

		private void ValidateFocusedParameter()
		{
			TreeListNode focusedNode = pcc.FocusedNode;
			DeviceParameter deviceParameter = ((focusedNode != null && pcc.FocusedNode.Visible) ? ((DeviceParametersGroup)pcc.FocusedNode.Tag) : null) as DeviceParameter;
			if (deviceParameter == null)
			{
				return;
			}
			if (deviceParameter.name != null)
			{
				string text = Synchronizer.nameHasOnlyASCIIChars(deviceParameter.name);
				if (!string.IsNullOrEmpty(text))
				{
					pcc.SetColumnError(pce, text, ErrorType.Warning);
				}
				else
				{
					pcc.SetColumnError(pce, null, ErrorType.None);
				}
			}
			if (deviceParameter.alias != null)
			{
				string text2 = Synchronizer.aliasHasOnlyASCIIChars(deviceParameter.alias);
				if (!string.IsNullOrEmpty(text2))
				{
					pcc.SetColumnError(pii, text2, ErrorType.Warning);
				}
				else
				{
					pcc.SetColumnError(pii, null, ErrorType.None);
				}
			}
		}
	}
}
