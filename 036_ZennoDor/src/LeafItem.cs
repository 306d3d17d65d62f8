/*
 * Inheriting node that can never be a parent.
 */
using ServerProtocol.Universal;

class LeafItem : InheritingItem
{
    public override bool CanBeParent => false;

    public LeafItem(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
