/*
 * Describes where a right comes from: the tree object, its source type and id, and the section
 * type and id it belongs to. These are fixed at construction, and IsEnabled is the only value that
 * can change afterwards. Source may be null.
 */
using System;

using ZennoDor.UI.SchemeUserRightsManager;
using ServerProtocol.Universal.Version5.SchemeItems;


internal class RightsSourceBase {
	private readonly TreeMivotixObjectAdvBase source;
	private readonly RightSourceType sourceType;
	private readonly Guid sourceId;
	private readonly SectionType sectionType;
	private readonly Guid sectionId;
	/// <summary>
	/// The only mutable state, set through IsEnabled by derived constructors or by callers.
	/// </summary>
	private bool isEnabled;
	
	public TreeMivotixObjectAdvBase Source {
		get {
			return this.source;
		}
	}
	
	public RightSourceType SourceType {
		get {
			return this.sourceType;
		}
	}
	
	public Guid SourceId {
		get {
			return this.sourceId;
		}
	}
	
	public SectionType SectionType {
		get {
			return this.sectionType;
		}
	}
	
	public Guid SectionId {
		get {
			return this.sectionId;
		}
	}
	
	public bool IsEnabled {
		get {
			return this.isEnabled;
		}
		set {
			this.isEnabled = value;
		}
	}
	
	public RightsSourceBase(TreeMivotixObjectAdvBase source, RightSourceType sourceType, Guid sourceId, SectionType sectionType, Guid sectionId) {
		this.source = source;
		this.sourceType = sourceType;
		this.sourceId = sourceId;
		this.sectionType = sectionType;
		this.sectionId = sectionId;
	}
	
	public override string ToString() {
		// A null Source prints as "null", so entries without a source still format, for example
		// "null; sourceType".
		return string.Format("{0}; {1}", Source?.ToString() ?? "null", SourceType);
	}
}
