/*
 * Rights rule that reports global rights like its base but blocks every change, so TryApplyRight
 * always returns false.
 */
using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;


internal class NullRightsRule : GlobalRightsRule {
	public NullRightsRule(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType) : base(dataSet, mivotixObject, rightType) {}
	
	protected override bool IsRightGranted() {
		return false;
	}
	
	protected override void ApplyRight() {}
}
