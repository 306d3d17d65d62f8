/*
 * Event data naming a tree list node, with an Enabled flag that handlers may clear.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Controls;

public class NodeEnabledEventArgs : NodeEventArgs
{
    private bool _enabled;

    public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            _enabled = value;
        }
    }

    public NodeEnabledEventArgs(TreeListNode node)
        : base(node)
    {
        // Starts as true, so a node stays enabled unless a handler clears it.
        Enabled = true;
    }
}
