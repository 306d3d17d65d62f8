/*
 * Base for tree nodes that inherit rights; each node keeps the rights subjects it is linked to,
 * and RightsSubject.AddItem appends to the same list that Subjects returns.
 */
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

abstract class InheritingItem : TreeMivotixObjectAdvBase
{
    public IList<RightsSubject> Subjects => _userGroups;

    public override bool InheritRights => true;

    private readonly List<RightsSubject> _userGroups = new List<RightsSubject>();

    protected InheritingItem(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
