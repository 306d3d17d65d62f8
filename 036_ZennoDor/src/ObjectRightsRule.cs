/*
 * Rights rule scoped to one object id inside the target's scheme rights. Each provider query
 * passes ObjectId along. ApplyRight cycles the right inside the scheme assignment stored under
 * that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;


internal class ObjectRightsRule : RightsRuleBase {
	private readonly Guid objectId;
	
	public Guid ObjectId {
		get {
			return this.objectId;
		}
	}
	
	/// <summary>
	/// The id arrives as threadId and becomes ObjectId; Guid.Empty is rejected with
	/// ArgumentException.
	/// </summary>
	public ObjectRightsRule(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType, Guid threadId) : base(dataSet, mivotixObject, rightType) {
		if (threadId == Guid.Empty)
			throw new ArgumentException("The parameter cannot be empty", "threadId");
		this.objectId = threadId;
	}
	
	public override IEnumerable<RightEntry> EnumerateRights() {
		return Provider.GetElementsInHierarchy(Target, Right, ObjectId);
	}
	
	public override RightStateAdvanced GetEffectiveState() {
		return Provider.GetRightStateAdvanced(Target, Right, ObjectId);
	}
	
	protected override bool IsRightGranted() {
		// Entries with a null Source are dropped, so only entries tied to a source affect the
		// combined state. The loop runs backwards so that RemoveAt does not shift indices it has
		// not yet visited.
		var listRightRestrictData = Provider.GetElementsInHierarchy(Target, Right, ObjectId).ToList();
		for (var i = listRightRestrictData.Count - 1; i >= 0; i--)
			if (listRightRestrictData[i].Source == null)
				listRightRestrictData.RemoveAt(i);
		var rightStateAdvanced = Provider.GetRightStateAdvanced(listRightRestrictData);
		// As in the global rule, only Deny without Allow refuses the change.
		if (!rightStateAdvanced.HasFlag(RightStateAdvanced.Deny))
			return true;
		return !rightStateAdvanced.HasFlag(RightStateAdvanced.Allow);
	}
	
	protected override void ApplyRight() {
		RightStateAdvanced schemeRightStateAdvanced;
		// The assignment's Rights are edited in place, with the same Allow, Unknown, Deny cycle
		// the global rule uses.
		Target.SchemeRights.TryGetValue(ObjectId, out SchemeAssignment schemeRight);
		schemeRightStateAdvanced = CycleRightState(SchemeItemRightsHolderImplements.May(schemeRight.Rights, Right));
		SchemeItemRightsHolderImplements.SetRight(schemeRight.Rights, Right, schemeRightStateAdvanced);
	}
}
