/*
 * Flattens a two-level tree list into the inherited grpsAndPrms list in display order, each
 * top-level node's Tag followed by its child parameters, and gives each child parameter the name
 * of its group.
 */
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public sealed class DeviceDataHandlerSynchronizer : ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer
{
	internal DeviceDataHandlerSynchronizer(ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler handler)
		: base((ZennoDor.Modules.DeviceDataHandler.DeviceDataHandler)handler)
	{
	}

	internal void RebuildGroupsAndParameters(TreeList treeList)
	{
		DeviceParametersGroup group = null;
		// Clearing first brings Count to zero, so the Capacity assignment below cannot fall under
		// Count and throw.
		grpsAndPrms.Clear();
		grpsAndPrms.Capacity = treeList.AllNodesCount;
		foreach (TreeListNode node in treeList.Nodes)
		{
			group = (DeviceParametersGroup)node.Tag;
			grpsAndPrms.Add(group);
			// A parameter at top level belongs to no group, so its groupName is cleared and its
			// node's children are not visited.
			if (group is DeviceParameter)
			{
				((DeviceParameter)group).groupName = null;
				continue;
			}
			foreach (TreeListNode node2 in node.Nodes)
			{
				// The cast is direct, so any child Tag that is not a DeviceParameter throws
				// InvalidCastException.
				DeviceParameter deviceParameter = (DeviceParameter)node2.Tag;
				deviceParameter.groupName = group.name;
				grpsAndPrms.Add(deviceParameter);
			}
		}
	}
}
