/*
 * Extends a right source with the right type it concerns and that right's state, both fixed at
 * construction and exposed read-only.
 */
using System;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Источник, указывающий на конкретную запись в конкретном разделе схемы.
/// </summary>
internal class EffectiveRight : RightEntry
{
    private readonly RightType rightType;
    private readonly RightState state;

    public RightType RightType => this.rightType;

    public RightState State => this.state;

    /// <summary>
    /// Ctor.
    /// </summary>
    public EffectiveRight(
        TreeMivotixObjectAdvBase node, RightSourceType type, Guid sourceId, SectionType sectionType,
        Guid parentItemId,  RightType rightType, RightState state, bool isRevoked = false)
        : base(node, type, sourceId, sectionType, parentItemId, rightType, state, isRevoked) // 036's RightEntry: the same entry
    {
        this.IsEnabled = isRevoked;
        this.rightType = rightType;
        this.state = state;
    }

    public override string ToString()
    {
        return string.Format("{0}, Type={1}, State={2}", base.ToString(), this.RightType, this.State);
    }
}
