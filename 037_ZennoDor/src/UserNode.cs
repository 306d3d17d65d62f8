/*
 * User node that cannot be a parent, inherits no rights and records the inheriting nodes it
 * belongs to.
 */
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

internal class UserNode : TreeMivotixObjectAdvBase
{
    private readonly List<InheritingNode> _memberships = new List<InheritingNode>();

    public override bool CanBeParent => false;

    public override bool InheritRights => false;

    public IList<InheritingNode> Memberships => _memberships;

    public UserNode(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }

    public void AddMembership(InheritingNode node)
    {
        // Links both sides; nothing checks for duplicates, so repeating a call lists each twice.
        _memberships.Add(node);
        node.Members.Add(this);
    }
}
