using System;
using System.Collections.ObjectModel;
using ServerProtocol.Universal;
using T5 = ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemeUserRightsManager;

/// <summary>A row of the rights panel's scheme tree over a scheme or section of the scheme list (UsersSchemesRightsPanel).</summary>
internal abstract class TreelikeSchemeExpBase : ITreelikeSchemeExp
{
    private readonly ITreelikeScheme item;

    protected TreelikeSchemeExpBase(ITreelikeScheme item) => this.item = item;

    public Guid Id => item.Id;
    public string Name => item.Name;
    public UserRightCollection Rights { get => item.Rights; set => item.Rights = value; }
    public RightAssignedState HasAssignedRights => item.HasAssignedRights;
    public ReadOnlyCollection<ObjectAssignment> Children => item.Children;
    public ITreelikeScheme SetRight(RightType right, RightStateAdvanced state) => item.SetRight(right, state);
    public ITreelikeScheme Allow(RightType right) => item.Allow(right);
    public ITreelikeScheme Forbid(RightType right) => item.Forbid(right);
    public ITreelikeScheme Inherit(RightType right) => item.Inherit(right);
}

/// <summary>The scheme row.</summary>
internal class TreelikeSchemeExp : TreelikeSchemeExpBase
{
    public TreelikeSchemeExp(SchemeAssignment scheme) : base(scheme)
    {
    }
}

/// <summary>A section row: the section, its scheme and its parent section (Guid.Empty at the top).</summary>
internal class TreelikeSchemeSectionExp : TreelikeSchemeExpBase, SchemeItem2
{
    private readonly ObjectAssignment section;

    public TreelikeSchemeSectionExp(ObjectAssignment section) : base(section) => this.section = section;

    public Guid SchemeId => section.SchemeId;
    public Guid ParentId => section.ParentId;
    public T5.SectionType SectionType => section.SectionType;
    public ITreelikeScheme Parent => section.Parent;
}
