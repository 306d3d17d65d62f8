/*
 * Base for a cell of rights tied to one provider, one target object and one right type. The
 * constructor checks the provider and target for null. TryApplyRight is the public entry point. It
 * refuses read-only targets, then asks the subclass's IsRightGranted, and only then calls
 * ApplyRight. It returns whether a change was made. CycleRightState defines the order in which
 * subclasses step a right.
 */
using System;
using System.Collections.Generic;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;


internal abstract class RightsRuleBase : RightCell {
	private readonly RightSourceBase dataSet;
	private readonly TreeMivotixObjectAdvBase mivotixObject;
	private readonly RightType rightType;
	
	public abstract IEnumerable<RightEntry> EnumerateRights();
	
	public abstract RightStateAdvanced GetEffectiveState();
	
	protected abstract bool IsRightGranted();
	
	protected abstract void ApplyRight();
	
	protected RightSourceBase Provider {
		get {
			return this.dataSet;
		}
	}
	
	public TreeMivotixObjectAdvBase Target {
		get {
			return this.mivotixObject;
		}
	}
	
	public RightType Right {
		get {
			return this.rightType;
		}
	}
	
	protected RightsRuleBase(RightSourceBase dataSet, TreeMivotixObjectAdvBase mivotixObject, RightType rightType) {
		if (dataSet == null)
			throw new ArgumentNullException("dataSet");
		if (mivotixObject == null)
			throw new ArgumentNullException("mivotixObject");
		this.dataSet = dataSet;
		this.mivotixObject = mivotixObject;
		this.rightType = rightType;
	}
	
	public bool TryApplyRight() {
		// The read-only check comes first, so IsRightGranted never runs for read-only targets.
		if (this.Target.ReadOnly)
			return false;
		if (!IsRightGranted())
			return false;
		ApplyRight();
		return true;
	}
	
	/// <summary>
	/// Allow goes to Unknown, Unknown to Deny, and Deny to Allow; any other value, such as a
	/// combination of flags, restarts at Allow.
	/// </summary>
	protected static RightStateAdvanced CycleRightState(RightStateAdvanced rightStateAdvanced) {
		switch (rightStateAdvanced) {
			case RightStateAdvanced.Allow:
				return RightStateAdvanced.Unknown;
			case RightStateAdvanced.Unknown:
				return RightStateAdvanced.Deny;
			case RightStateAdvanced.Deny:
				return RightStateAdvanced.Allow;
			default:
				return RightStateAdvanced.Allow;
		}
	}
}
