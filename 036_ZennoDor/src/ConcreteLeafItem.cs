/*
 * Leaf item built from a server object, adding nothing to LeafItem.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal;

class ConcreteLeafItem : LeafItem
{
    public ConcreteLeafItem(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {

    }
}
