/*
 * Shared base for folder and leaf nodes: their rights are inherited, and Members lists the users
 * linked through UserNode.AddMembership.
 */
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

internal abstract class InheritingNode : TreeMivotixObjectAdvBase
{
    private readonly List<UserNode> _members = new List<UserNode>();

    public IList<UserNode> Members => _members;

    public override bool InheritRights => true;

    protected InheritingNode(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
