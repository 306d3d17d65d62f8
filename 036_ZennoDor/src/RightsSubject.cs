/*
 * Rights holder that never inherits and cannot be a parent; AddItem records each link on both
 * sides, so an item and its subject can each find the other.
 */
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;

class RightsSubject : TreeMivotixObjectAdvBase
{
    public override bool CanBeParent => false;

    public override bool InheritRights => false;

    public IList<InheritingItem> Items => DirectUsers;

    private readonly List<InheritingItem> DirectUsers = new List<InheritingItem>();

    public RightsSubject(MivotixObjectAdv mivotixObject)
        :base(mivotixObject)
    {

    }

    /// <summary>
    /// There is no duplicate check, so adding the same item twice lists it twice on both sides.
    /// </summary>
    public void AddItem(InheritingItem user)
    {
        DirectUsers.Add(user);
        user.Subjects.Add(this);
    }
}
