using System;
using System.Collections.Generic;
using System.Linq;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

/// <summary>A holder's right on a section of a scheme (the rights panel's section rows), as ObjectRightsRule is on the scheme.</summary>
internal class SectionRightsRule : ObjectRightsRule {
	private readonly Guid sectionId;
	
	public SectionRightsRule(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType, Guid schemeId, Guid sectionId) : base(dataSet, mivotixObject, rightType, schemeId) {
		this.sectionId = sectionId;
	}
	
	public override IEnumerable<RightEntry> EnumerateRights() {
		return Provider.GetRights(Target, Right, ObjectId, sectionId);
	}
	
	public override RightStateAdvanced GetEffectiveState() {
		return Provider.GetRightStateAdvanced(EnumerateRights());
	}
	
	protected override bool IsRightGranted() {
		var rightStateAdvanced = Provider.GetRightStateAdvanced(EnumerateRights().Where(e => e.Source != null));
		if (!rightStateAdvanced.HasFlag(RightStateAdvanced.Deny))
			return true;
		return !rightStateAdvanced.HasFlag(RightStateAdvanced.Allow);
	}
	
	protected override void ApplyRight() {
		var sectionRights = Target.SchemeRights[ObjectId].AllItems[sectionId].Rights;
		SchemeItemRightsHolderImplements.SetRight(sectionRights, Right, CycleRightState(SchemeItemRightsHolderImplements.May(sectionRights, Right)));
	}
}

/// <summary>Makes the rights panel's cell for a holder's right on a section of a scheme.</summary>
internal static class RightCellFactory {
	public static RightCell Create(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType, Guid schemeId, Guid sectionId) {
		return new SectionRightsRule(dataSet, mivotixObject, rightType, schemeId, sectionId);
	}
}
