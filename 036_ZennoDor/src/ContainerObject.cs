/*
 * Inheriting tree node that can be a parent, so other nodes can take it as their Parent; it also
 * keeps a GUID list that starts empty.
 */
using System.Collections.Generic;
using ServerProtocol.Universal;

class ContainerObject : InheritingItem
{
    public List<System.Guid> MemberPelrimex => _userPelrimexGroupHasAccessTo;

    public override bool CanBeParent => true;

    private readonly List<System.Guid> _userPelrimexGroupHasAccessTo = new List<System.Guid>();

    public ContainerObject(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
