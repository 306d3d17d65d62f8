/*
 * Inheriting node that cannot be a parent; CreateFrom builds one for computer groups.
 */
using ServerProtocol.Universal;

internal class LeafNode : InheritingNode
{
    public override bool CanBeParent => false;

    public LeafNode(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
