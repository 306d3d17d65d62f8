using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    public partial class XtraTreeListControl
    {
        /// <summary>
        /// Recursive change of the check boxes of the node's children to the node's state (ReplaceParentNodeState does the parents).
        /// </summary>
        private static void ReplaceNodeCheckState(TreeListNode node, CheckState state)
        {
            for (var i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = state;
                ReplaceNodeCheckState(node.Nodes[i], state);
            }
        }
    }
}
