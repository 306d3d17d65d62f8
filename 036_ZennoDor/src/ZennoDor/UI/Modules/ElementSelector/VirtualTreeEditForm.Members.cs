using System;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector;

// The members the virtual tree editor calls and no file holds.
public partial class VirtualTreeEditForm
{
	[Translatable]
	public string str_group = "Group";

	// removes the focused virtual tree (the built-in one, with an empty guid, stays); the list then shows the next one
	private void RemoveFocusedVirtualTree()
	{
		if (!(virtualTreeView.GetFocusedRow() is VirtualTree tree) || tree.Guid == Guid.Empty)
			return;
		int index = virtualTreeView.FocusedRowHandle;
		virtualTrees.Remove(tree);
		if (focusedVirtualTree == tree)
			focusedVirtualTree = null;
		virtualTreeGridControl.RefreshDataSource();
		VirtualTreeView_FocusedRowChanged(index);
	}

	// copies an element of the scheme's tree (a group with all it holds) under the virtual group; an element that group
	// holds already is not copied twice
	private void CopyNodeToVirtualTree(TreeListNode node, Guid virtualParentGuid)
	{
		if (!(treeRight.GetDataRecordByNode(node) is ElementTreeListNode element))
			return;
		if (element.Type == GroupNodeType.Element)
		{
			if (!tempTreeListNodes.Any(t => t.VirtualParentGUID == virtualParentGuid && !t.IsVirtual && t.element?.GUID == element.GUID))
				tempTreeListNodes.Add(new TempElementTreeListNode(Guid.NewGuid(), virtualParentGuid, element));
		}
		else
		{
			var groupGuid = Guid.NewGuid();
			tempTreeListNodes.Add(new TempElementTreeListNode(groupGuid, virtualParentGuid, CreateVirtualGroupNode(element.Name, Guid.NewGuid()), true));
			foreach (TreeListNode child in node.Nodes)
				CopyNodeToVirtualTree(child, groupGuid);
		}
		treeLeft.RefreshDataSource();
	}

	// "Group N": the first number none of the parent's groups has
	private string GetNewGroupName(TreeListNode parentNode)
	{
		var names = parentNode == null
			? Enumerable.Empty<string>()
			: parentNode.Nodes.Cast<TreeListNode>().Select(n => GetRowDataByNode(n)?.Name).Where(n => n != null).ToList();
		int number = 1;
		while (names.Contains(str_group + " " + number))
			number++;
		return str_group + " " + number;
	}

	// the scheme's tree: groups before elements, then by name
	private void CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
	{
		if (!(treeRight.GetDataRecordByNode(e.Node1) is ElementTreeListNode first) || !(treeRight.GetDataRecordByNode(e.Node2) is ElementTreeListNode second))
			return;
		bool firstIsGroup = first.Type != GroupNodeType.Element, secondIsGroup = second.Type != GroupNodeType.Element;
		e.Result = firstIsGroup != secondIsGroup ? (firstIsGroup ? -1 : 1) : string.Compare(first.Name, second.Name, StringComparison.CurrentCultureIgnoreCase);
	}

	// any element or group of the scheme's tree may be dragged into the virtual tree
	private void BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
	{
		e.CanDrag = treeRight.GetDataRecordByNode(e.Node) is ElementTreeListNode;
	}
}
