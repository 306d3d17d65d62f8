using System;
using System.Collections.Generic;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Источник, указывающий на конфликт вложенности нод
/// </summary>
internal class RightGroup : RightsSourceBase // 037's RightEntry (the source) is 036's RightsSourceBase
{
    private readonly Dictionary<RightType, RightState> conflictedRights;
    public Dictionary<RightType, RightState> ConflictedRights => this.conflictedRights;

    /// <summary>
    /// Ctor.
    /// </summary>
    public RightGroup(
        TreeMivotixObjectAdvBase node, RightSourceType type, Guid sourceId, SectionType sectionType,
        Guid parentItemId, bool isRevoked = false)
        : base(node, type, sourceId, sectionType, parentItemId)
    {
        this.conflictedRights = new Dictionary<RightType, RightState>();
        this.IsEnabled = isRevoked;
    }
}
