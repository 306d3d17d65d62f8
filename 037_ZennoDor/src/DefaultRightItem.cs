/*
 * Applies a right to a node's global rights in the rights manager. Source and state queries go to
 * the resolver passed in at construction, keyed by the node and the right type. A change is
 * allowed only while the resolved state carries a granted source flag. Applying the change moves
 * the right one step through the cycle in GetNextRightState and writes it back into the node's
 * GlobalRights.
 */
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>
/// Отвечает за взведение права на глобальном элементе в Менеджере прав пользователей схем.
/// </summary>
internal class DefaultRightItem : StrategyForRightSet
{
    public DefaultRightItem(RightsResolverBase strategyForRightSetCalcMachine, TreeMivotixObjectAdvBase node, RightType rightType)
        : base(strategyForRightSetCalcMachine, node, rightType) { }

    public override System.Collections.Generic.IEnumerable<EffectiveRight> GetRightSources()
    {
        return this.StrategyForRightSetCalcMachine.GetRightSourcesForGlobalRight(this.Node, this.RightType);
    }

    public override RightStateAdvanced GetCurrentRightState()
    {
        return this.StrategyForRightSetCalcMachine.GetRightStateForGlobalRight(this.Node, this.RightType);
    }

    protected override bool CanCurrentNodeRightStateChange()
    {
        var currentRightState = this.StrategyForRightSetCalcMachine.GetRightStateForGlobalRight(this.Node, this.RightType);
        // Either granted-source flag is enough to allow the change, and a state that carries
        // neither flag blocks it.
        return ((currentRightState & RightStateAdvanced.GrantedReadWriteSource) != 0) || ((currentRightState & RightStateAdvanced.GrantedReadOnlySource) != 0);
    }

    protected override void SetRightStateWithCascadingChanges()
    {
        var nextRightStateAdvanced = GetNextRightState(SchemeItemRightsHolderImplements.May(this.Node.GlobalRights, this.RightType));
        SchemeItemRightsHolderImplements.SetRight(this.Node.GlobalRights, this.RightType, nextRightStateAdvanced);
    }
}
