/*
 * Shows a global right that can't be toggled. Its sources and state still come from the resolver,
 * but the change check always refuses, so nothing is ever written.
 */
using ZennoDor.UI.SchemeUserRightsManager;

internal class OwnRightItem : DefaultRightItem
{
    public OwnRightItem(RightsResolverBase strategyForRightSetCalcMachine, TreeMivotixObjectAdvBase node, ServerProtocol.Universal.RightType rightType)
        : base(strategyForRightSetCalcMachine, node, rightType) { }

    protected override bool CanCurrentNodeRightStateChange()
    {
        return false;
    }

    protected override void SetRightStateWithCascadingChanges()
    {
    }
}
