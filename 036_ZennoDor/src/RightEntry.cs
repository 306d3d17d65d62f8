/*
 * Holds a single right type and its state as found at one source in the hierarchy, added to the
 * base source description. Both values are fixed at construction. IsEnabled starts from the
 * optional argument, false by default, and stays settable through the base.
 */
using System;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;


internal class RightEntry : RightsSourceBase {
	private readonly RightType rightType;
	private readonly RightState rightState;
	
	public RightType RightType {
		get {
			return this.rightType;
		}
	}
	
	public RightState RightState {
		get {
			return this.rightState;
		}
	}
	
	public RightEntry(TreeMivotixObjectAdvBase source, RightSourceType sourceType, Guid sourceId, SectionType sectionType, Guid sectionId, RightType rightType, RightState rightState, bool isEnabled = false) : base(source, sourceType, sourceId, sectionType, sectionId) {
		this.rightType = rightType;
		this.rightState = rightState;
		IsEnabled = isEnabled;
	}
	
	/// <summary>
	/// Appends the right and its state to the base text, giving "source; sourceType; rightType;
	/// rightState".
	/// </summary>
	public override string ToString() {
		return string.Format("{0}; {1}; {2}", base.ToString(), RightType, RightState);
	}
}
