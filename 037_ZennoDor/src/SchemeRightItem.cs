/*
 * Applies a right to a node's rights within one scheme group, identified by a non-empty group id.
 * Queries for sources and state go to the resolver with the node, the right type and the group id.
 * The change check recomputes the state from only those sources that are tied to a node. Applying
 * the change looks up the group's rights holder on the node and advances its right one step
 * through GetNextRightState.
 */
using System;
using System.Linq;
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Отвечает за взведение права на внутреннем элементе (элементе схемы) в Менеджере прав пользователей схем.
/// </summary>
internal class SchemeRightItem : StrategyForRightSet
{
    private readonly Guid groupId;
    public Guid GroupId => this.groupId;

    public SchemeRightItem(RightsResolverBase strategyForRightSetCalcMachine, TreeMivotixObjectAdvBase node, RightType rightType, Guid groupId)
        : base(strategyForRightSetCalcMachine, node, rightType)
    {
        if (groupId == Guid.Empty)
        {
            throw new ArgumentException("The parameter 'groupId' can't be equal Guid.Empty", "groupId");
        }
        this.groupId = groupId;
    }

    public override System.Collections.Generic.IEnumerable<EffectiveRight> GetRightSources()
    {
        return this.StrategyForRightSetCalcMachine.GetRightSourcesForSchemeRight(this.Node, this.RightType, this.GroupId);
    }

    public override RightStateAdvanced GetCurrentRightState()
    {
        return this.StrategyForRightSetCalcMachine.GetRightStateForSchemeRight(this.Node, this.RightType, this.GroupId);
    }

    protected override bool CanCurrentNodeRightStateChange()
    {
        var rightSources = this.StrategyForRightSetCalcMachine.GetRightSourcesForSchemeRight(this.Node, this.RightType, this.GroupId).ToList();

        // Walking backwards lets RemoveAt drop sources without a node without shifting the entries
        // not yet visited.
        for (var i = rightSources.Count - 1; i >= 0; i--)
        {
            var node = rightSources[i].Node;
            if (node == null)
            {
                rightSources.RemoveAt(i);
            }
        }

        // The state is computed from the filtered list, so sources with no node can't grant the
        // right here.
        var currentRightState = this.StrategyForRightSetCalcMachine.GetRightStateForSchemeRight(rightSources);

        return ((currentRightState & RightStateAdvanced.GrantedReadWriteSource) != 0) || ((currentRightState & RightStateAdvanced.GrantedReadOnlySource) != 0);
    }

    protected override void SetRightStateWithCascadingChanges()
    {
        SchemeRoot schemeRightsHolder;
        this.Node.SchemeRights.TryGetValue(this.GroupId, out schemeRightsHolder);

        // For example, a right that is currently GrantedReadOnly becomes GrantedReadWrite, and one
        // that is Revoked becomes GrantedReadOnly.
        var nextRightStateAdvanced = GetNextRightState(SchemeItemRightsHolderImplements.May(schemeRightsHolder.Rights, this.RightType));
        SchemeItemRightsHolderImplements.SetRight(schemeRightsHolder.Rights, this.RightType, nextRightStateAdvanced);
    }
}
