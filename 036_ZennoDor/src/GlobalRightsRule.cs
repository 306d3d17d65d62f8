/*
 * Rights rule over a target's global rights. Reads go to the provider for the target and right:
 * the hierarchy of entries and the effective combined state. ApplyRight reads the right from
 * Target.GlobalRights, advances it one step and writes it back.
 */
using System.Collections.Generic;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;


internal class GlobalRightsRule : RightsRuleBase {
	public GlobalRightsRule(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType) : base(dataSet, mivotixObject, rightType) {}
	
	public override IEnumerable<RightEntry> EnumerateRights() {
		return Provider.GetElementsInHierarchy(Target, Right);
	}
	
	public override RightStateAdvanced GetEffectiveState() {
		return Provider.GetRightStateAdvanced(Target, Right);
	}
	
	/// <summary>
	/// Returns false only when the state has Deny and not Allow; Deny together with Allow, or no
	/// Deny at all, returns true.
	/// </summary>
	protected override bool IsRightGranted() {
		var rightStateAdvanced = Provider.GetRightStateAdvanced(Target, Right);
		if (!rightStateAdvanced.HasFlag(RightStateAdvanced.Deny))
			return true;
		return !rightStateAdvanced.HasFlag(RightStateAdvanced.Allow);
	}
	
	protected override void ApplyRight() {
		// The current value is read with May and passed through CycleRightState, so Allow becomes
		// Unknown, Unknown becomes Deny, and Deny becomes Allow.
		var rightStateAdvanced = CycleRightState(SchemeItemRightsHolderImplements.May(Target.GlobalRights, Right));
		SchemeItemRightsHolderImplements.SetRight(Target.GlobalRights, Right, rightStateAdvanced);
	}
}
