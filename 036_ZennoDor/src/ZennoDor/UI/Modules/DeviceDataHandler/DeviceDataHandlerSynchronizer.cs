/*
 * Rebuilds the inherited flat list grpsAndPrms from a two-level TreeList, keeping tree order: each
 * root node's Tag is added, and a root that is itself a DeviceParameter gets its groupName
 * cleared. A group root is followed by its child parameters, each with groupName set to that
 * group's name.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public sealed class DeviceDataHandlerSynchronizer : ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer {
        internal DeviceDataHandlerSynchronizer(DeviceDataHandler e) : base(e) {
        }
        internal void LoadGroupsFromTree(TreeList e) {
            DeviceParametersGroup prmsGroup;
            grpsAndPrms.Clear();
            // AllNodesCount counts roots and children together, so for a two-level tree the
            // capacity equals the number of items added.
            grpsAndPrms.Capacity = e.AllNodesCount;
            foreach (TreeListNode node in e.Nodes) {
                grpsAndPrms.Add(prmsGroup = (DeviceParametersGroup)node.Tag);
                if (prmsGroup is DeviceParameter) {
                    ((DeviceParameter)prmsGroup).groupName = null;
                    continue;
                }
                // Only one level below each root is read, and every child Tag must be a
                // DeviceParameter or the cast throws.
                foreach (TreeListNode childNode in node.Nodes) {
                    DeviceParameter childParameter = (DeviceParameter)childNode.Tag;
                    childParameter.groupName = prmsGroup.name;
                    grpsAndPrms.Add(childParameter);
                }
            }
        }
    }
}
