/*
 * Source description carrying a map from right type to state rather than a single right.
 */
using System;
using System.Collections.Generic;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;


internal class RightsMapHolder : RightsSourceBase {
	/// <summary>
	/// Starts empty and is exposed directly, so callers fill and edit it in place; each right type
	/// holds at most one state.
	/// </summary>
	private readonly Dictionary<RightType, RightState> rights;
	
	public Dictionary<RightType, RightState> Rights {
		get {
			return this.rights;
		}
	}
	
	public RightsMapHolder(TreeMivotixObjectAdvBase source, RightSourceType sourceType, Guid sourceId, SectionType sectionType, Guid sectionId, bool isEnabled = false) : base(source, sourceType, sourceId, sectionType, sectionId) {
		this.rights = new Dictionary<RightType, RightState>();
		IsEnabled = isEnabled;
	}
}
