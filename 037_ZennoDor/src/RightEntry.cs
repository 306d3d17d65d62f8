/*
 * Holds the identity of a right source: the tree node, source type, source id, section and parent
 * item, all fixed at construction. Only the revoked flag can change afterwards, and it starts
 * false because the constructor leaves it unset.
 */
using System;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Базовый класс для источника
/// </summary>
internal class RightEntry
{
    private readonly TreeMivotixObjectAdvBase node;
    private readonly RightSourceType type;
    private readonly Guid sourceId;
    private readonly SectionType sectionType;
    private readonly Guid parentItemId;
    private bool isRevoked;

    public TreeMivotixObjectAdvBase Node => this.node;

    public RightSourceType Type => this.type;

    public Guid SourceId => this.sourceId;

    public SectionType SectionType => this.sectionType;

    public Guid ParentItemId => this.parentItemId;

    public bool IsRevoked
    {
        get => this.isRevoked;
        set => this.isRevoked = value;
    }

    /// <summary>
    /// Ctor.
    /// </summary>
    public RightEntry(TreeMivotixObjectAdvBase node, RightSourceType type, Guid sourceId, SectionType sectionType, Guid parentItemId)
    {
        this.node = node;
        this.type = type;
        this.sourceId = sourceId;
        this.sectionType = sectionType;
        this.parentItemId = parentItemId;
    }

    public override string ToString()
    {
        return string.Format("{0}, [{1}]", this.node?.ToString() ?? "<file>", this.type);
    }
}
