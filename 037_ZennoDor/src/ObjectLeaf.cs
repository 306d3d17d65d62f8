/*
 * Leaf node with nothing of its own; CreateFrom builds one for computers.
 */
using ServerProtocol.Universal;

internal class ObjectLeaf : LeafNode
{
    public ObjectLeaf(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
