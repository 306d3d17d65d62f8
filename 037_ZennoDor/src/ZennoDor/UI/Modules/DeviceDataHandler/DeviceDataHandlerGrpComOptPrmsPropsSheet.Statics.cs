/*
 * Sets up static lookup data for the properties sheet and supplies small tests and selectors over
 * the parameter tree's nodes. The static constructor fills formats and FormatNames from
 * ResourceStrings.Decrypt and sets TrimChars, and FormatNames reuses a reordered subset of the
 * keys that formats uses. Three instance helpers read the tree's focused node and node indices to
 * test group membership and focused parents and to compute sort keys. The nested DelegateCache
 * holds one shared Instance whose methods classify a TreeListNode by the type and list kind of its
 * Tag, turn nodes into parameters or groups, and build snippets or joined names from AGBaseMember
 * values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraTreeList.StyleFormatConditions;
using GarraTix;
using GarraTix.UI;
using System.Collections;
using System.Linq;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using System.ComponentModel.Design;
using FastColoredTextBoxNS;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
/// <summary>
/// Runs once, before the type is first used, so formats, FormatNames and TrimChars are filled
/// before any member of the class can read them.
/// </summary>
static DeviceDataHandlerGrpComOptPrmsPropsSheet()
{
// Holds 47 entries in the listed order, each decoded from a numeric key with an empty first
// argument.
formats = new string[]
{
	ResourceStrings.Decrypt("", 62286),
	ResourceStrings.Decrypt("", 61752),
	ResourceStrings.Decrypt("", 63727),
	ResourceStrings.Decrypt("", 59375),
	ResourceStrings.Decrypt("", 61893),
	ResourceStrings.Decrypt("", 57797),
	ResourceStrings.Decrypt("", 63535),
	ResourceStrings.Decrypt("", 58333),
	ResourceStrings.Decrypt("", 63610),
	ResourceStrings.Decrypt("", 61637),
	ResourceStrings.Decrypt("", 60076),
	ResourceStrings.Decrypt("", 58115),
	ResourceStrings.Decrypt("", 57911),
	ResourceStrings.Decrypt("", 57476),
	ResourceStrings.Decrypt("", 60684),
	ResourceStrings.Decrypt("", 60463),
	ResourceStrings.Decrypt("", 61919),
	ResourceStrings.Decrypt("", 63061),
	ResourceStrings.Decrypt("", 60796),
	ResourceStrings.Decrypt("", 60247),
	ResourceStrings.Decrypt("", 57704),
	ResourceStrings.Decrypt("", 62703),
	ResourceStrings.Decrypt("", 58865),
	ResourceStrings.Decrypt("", 62937),
	ResourceStrings.Decrypt("", 62922),
	ResourceStrings.Decrypt("", 57707),
	ResourceStrings.Decrypt("", 58240),
	ResourceStrings.Decrypt("", 62484),
	ResourceStrings.Decrypt("", 59452),
	ResourceStrings.Decrypt("", 63633),
	ResourceStrings.Decrypt("", 58201),
	ResourceStrings.Decrypt("", 63309),
	ResourceStrings.Decrypt("", 58961),
	ResourceStrings.Decrypt("", 58469),
	ResourceStrings.Decrypt("", 63120),
	ResourceStrings.Decrypt("", 62614),
	ResourceStrings.Decrypt("", 58630),
	ResourceStrings.Decrypt("", 60070),
	ResourceStrings.Decrypt("", 63653),
	ResourceStrings.Decrypt("", 63085),
	ResourceStrings.Decrypt("", 61092),
	ResourceStrings.Decrypt("", 62966),
	ResourceStrings.Decrypt("", 60295),
	ResourceStrings.Decrypt("", 59029),
	ResourceStrings.Decrypt("", 62044),
	ResourceStrings.Decrypt("", 63210),
	ResourceStrings.Decrypt("", 63106)
};
// Holds 19 entries whose keys all appear in formats but in a different order: for example its
// second entry uses key 60796, which is the nineteenth entry of formats.
FormatNames = new string[]
{
	ResourceStrings.Decrypt("", 62286),
	ResourceStrings.Decrypt("", 60796),
	ResourceStrings.Decrypt("", 63061),
	ResourceStrings.Decrypt("", 62703),
	ResourceStrings.Decrypt("", 61919),
	ResourceStrings.Decrypt("", 60247),
	ResourceStrings.Decrypt("", 57704),
	ResourceStrings.Decrypt("", 62922),
	ResourceStrings.Decrypt("", 58240),
	ResourceStrings.Decrypt("", 57707),
	ResourceStrings.Decrypt("", 58201),
	ResourceStrings.Decrypt("", 63309),
	ResourceStrings.Decrypt("", 58961),
	ResourceStrings.Decrypt("", 58469),
	ResourceStrings.Decrypt("", 63120),
	ResourceStrings.Decrypt("", 59452),
	ResourceStrings.Decrypt("", 63633),
	ResourceStrings.Decrypt("", 58865),
	ResourceStrings.Decrypt("", 62937)
};
// Holds only a space and a tab, because C# allows the trailing comma in an array initializer and
// it adds no element.
TrimChars = new char[] {' ', '\t', };
}
/// <summary>
/// Casts the Tag to DeviceParametersGroup, so a node tagged with any other type throws
/// InvalidCastException and an untagged node throws NullReferenceException on name; the match
/// against groupName uses string equality.
/// </summary>
private bool IsNodeForGroup(TreeListNode e) { return ((DeviceParametersGroup)e.Tag).name == groupName; }
/// <summary>
/// Reads parametersTree.FocusedNode, so it throws when no node has focus; when the focused node is
/// at root level its ParentNode is null, and only a null argument matches.
/// </summary>
private bool IsFocusedParentNode(TreeListNode curr_node) { return curr_node == parametersTree.FocusedNode.ParentNode; }
/// <summary>
/// Scales the root index by 1000 and adds the child index, so a root at index 2 gets 2000 and its
/// child at index 5 gets 2005. Children therefore sort after their root and before the next root,
/// as long as a root has fewer than 1000 children.
/// </summary>
private int GetNodeSortKey(TreeListNode node) { return (node.ParentNode == null) ? 1000 * parametersTree.GetNodeIndex(node) : (1000 * parametersTree.GetNodeIndex(node.ParentNode) + parametersTree.GetNodeIndex(node)); }

[Serializable]
private sealed partial class DelegateCache
{
	public static Func<KeyValuePair<string, PropType>, bool> ThreeTypePropTest;
	public static Func<KeyValuePair<string, PropType>, string> PropKeySelector;
	public static Func<string, string> IdentityString;
	public static Func<ReturnType, LookUpEditItem> LookUpItemSelector;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelector;
	public static Func<TreeListNode, bool> ParameterNodeTest;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorAlt;
	public static Func<TreeListNode, bool> ParameterNodeTestAlt;
	public static Func<TreeListNode, DeviceParameter> NodeToParameterSelector;
	public static Func<DeviceParameter, bool> NotListEightTest;
	public static Func<DeviceParameter, bool> NotListFourTest;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorB;
	public static Func<TreeListNode, bool> ParameterNodeTestB;
	public static Func<TreeListNode, bool> NotListEightNodeTest;
	public static Func<TreeListNode, bool> NotListFourNodeTest;
	public static Func<TreeListNode, DeviceParametersGroup> NodeToGroupSelector;
	public static Func<DeviceParametersGroup, bool> NotParameterGroupTest;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorC;
	public static Func<TreeListNode, bool> ListOneParamNodeTest;
	public static Func<TreeListNode, bool> ListFourParamNodeTest;
	public static Func<TreeListNode, bool> ListEightParamNodeTest;
	public static Func<TreeListNode, bool> NotParameterNodeTest;
	public static Func<TreeListNode, DeviceParameter> NodeToParameterSelectorB;
	public static Func<DeviceParameter, bool> RequiredOrDesignerTest;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorD;
	public static Func<TreeListNode, bool> ParameterNodeTestC;
	public static Func<TreeListNode, DeviceParameter> NodeToParameterSelectorC;
	public static Func<DeviceParameter, bool> TypeFourParamTest;
	public static Func<AGBaseMember, DeclarationSnippet> SnippetFromMember;
	public static Func<DeclarationSnippet, string> SnippetToText;
	public static Func<AGBaseMember, string> MemberNameSelector;
	public static Func<string, string, string> JoinSelector;
	public static Func<AGBaseMember, string> MemberNameSelectorB;
	public static Func<string, string, string> JoinSelectorB;
	public static Func<AGBaseMember, string> MemberNameSelectorC;
	public static Func<string, string, string> JoinSelectorC;
	public static Func<TreeListNode, DeviceParameter> NodeToParameterSelectorD;
	public static Func<DeviceParameter, bool> RequiredOrDesignerTestB;
	public static Func<TreeListNode, bool> ParameterNodeTestD;
	public static Func<TreeListNode, bool> NotDesignerNodeTest;
	public static Func<TreeListNode, bool> GroupNodeTestA;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorE;
	public static Func<TreeListNode, bool> GroupNodeTestB;
	public static Func<char, bool> WhitespaceCharTest;
	public static Func<TreeListNode, IEnumerable<TreeListNode>> ChildNodesSelectorF;
	public static Func<TreeListNode, bool> GroupNodeTestC;
	public static Func<TreeListNode, bool> GroupNodeTestD;
	public static Func<DeviceParameter, DeviceParameter> PassThroughParameter;
	public static Func<DeviceParameter, DeviceParameter> PassThroughParameterB;
	public static Func<char, bool> WhitespaceCharTestB;
	public static Func<TreeListNode, bool> GroupNodeTestE;
	/// <summary>
	/// Created once when the class is initialized and never replaced, because the field is
	/// readonly.
	/// </summary>
	public static readonly DelegateCache Instance = new DelegateCache();

	/// <summary>
	/// Returns true only when the entry's value is PropType.Function and ignores the key.
	/// </summary>
	internal bool IsThreeTypeProp(KeyValuePair<string, PropType> e) { return e.Value == PropType.Function; }
	internal string GetPropKey(KeyValuePair<string, PropType> e) { return e.Key; }
	internal string GetIdentity(string e) { return e; }
	/// <summary>
	/// Passes the ReturnType itself as the item's value and its ToString result as the display
	/// text.
	/// </summary>
	internal LookUpEditItem CreateLookUpItem(ReturnType e) { return new LookUpEditItem(e, e.ToString()); }
	/// <summary>
	/// GetChildNodes, GetChildNodesAlt, GetChildNodesB, GetChildNodesC and GetChildNodesD all
	/// return e.Nodes, so they can flatten one tree level when passed to SelectMany.
	/// </summary>
	internal IEnumerable<TreeListNode> GetChildNodes(TreeListNode e) { return e.Nodes; }
	/// <summary>
	/// Returns false for a null Tag or a group Tag and never throws, so it can filter nodes before
	/// the cast in NodeToParameter.
	/// </summary>
	internal bool IsParameterNode(TreeListNode e) { return e.Tag is DeviceParameter; }
	internal IEnumerable<TreeListNode> GetChildNodesAlt(TreeListNode e) { return e.Nodes; }
	internal bool IsParameterNodeAlt(TreeListNode e) { return e.Tag is DeviceParameter; }
	/// <summary>
	/// Uses a direct cast, so a Tag of another type throws InvalidCastException and a null Tag
	/// gives null; callers filter with an IsParameterNode test first.
	/// </summary>
	internal DeviceParameter NodeToParameter(TreeListNode e) { return (DeviceParameter)e.Tag; }
	/// <summary>
	/// Returns true for every list kind except DevPrmsType.read_only.
	/// </summary>
	internal bool IsNotListEight(DeviceParameter e) { return e.list != DevPrmsType.read_only; }
	/// <summary>
	/// Returns true for every list kind except DevPrmsType.tableindex.
	/// </summary>
	internal bool IsNotListFour(DeviceParameter e) { return e.list != DevPrmsType.tableindex; }
	internal IEnumerable<TreeListNode> GetChildNodesB(TreeListNode e) { return e.Nodes; }
	internal bool IsParameterNodeB(TreeListNode e) { return e.Tag is DeviceParameter; }
	/// <summary>
	/// Casts the Tag without checking it, so it must only receive nodes that already passed an
	/// IsParameterNode test; an untagged node throws NullReferenceException.
	/// </summary>
	internal bool IsNotListEightNode(TreeListNode e) { return ((DeviceParameter)e.Tag).list != DevPrmsType.read_only; }
	internal bool IsNotListFourNode(TreeListNode e) { return ((DeviceParameter)e.Tag).list != DevPrmsType.tableindex; }
	/// <summary>
	/// Uses a direct cast like NodeToParameter, so a node whose Tag is not a DeviceParametersGroup
	/// throws InvalidCastException.
	/// </summary>
	internal DeviceParametersGroup NodeToGroup(TreeListNode e) { return (DeviceParametersGroup)e.Tag; }
	/// <summary>
	/// Lets a group through only when it is not a DeviceParameter; a null argument also returns
	/// true, because is gives false for null.
	/// </summary>
	internal bool IsNotParameterGroup(DeviceParametersGroup e) { return !(e is DeviceParameter); }
	internal IEnumerable<TreeListNode> GetChildNodesC(TreeListNode e) { return e.Nodes; }
	/// <summary>
	/// Uses an as-cast, so group or untagged nodes give false instead of throwing; only the list
	/// kind DevPrmsType.table passes.
	/// </summary>
	internal bool IsListOneParam(TreeListNode e)
	{
		DeviceParameter parameter = e.Tag as DeviceParameter;
		return parameter != null && parameter.list == DevPrmsType.table;
	}
	/// <summary>
	/// Follows the same as-cast pattern as IsListOneParam but matches DevPrmsType.tableindex.
	/// </summary>
	internal bool IsListFourParam(TreeListNode e)
	{
		DeviceParameter parameter = e.Tag as DeviceParameter;
		return parameter != null && parameter.list == DevPrmsType.tableindex;
	}
	/// <summary>
	/// Follows the same as-cast pattern but matches DevPrmsType.read_only.
	/// </summary>
	internal bool IsListEightParam(TreeListNode e)
	{
		DeviceParameter parameter = e.Tag as DeviceParameter;
		return parameter != null && parameter.list == DevPrmsType.read_only;
	}
	/// <summary>
	/// Is the complement of IsParameterNode, so it is true for group nodes and for nodes whose Tag
	/// is null.
	/// </summary>
	internal bool IsNotParameterNode(TreeListNode e) { return !(e.Tag is DeviceParameter); }
	internal DeviceParameter NodeToParameterB(TreeListNode e) { return (DeviceParameter)e.Tag; }
	/// <summary>
	/// Checks byDesigner first, so the requiredPrmNames lookup is skipped for parameters the
	/// designer set; a null parameter throws. IsRequiredOrDesignerB applies the same test.
	/// </summary>
	internal bool IsRequiredOrDesigner(DeviceParameter e) { return e.byDesigner || DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.name); }
	internal IEnumerable<TreeListNode> GetChildNodesD(TreeListNode e) { return e.Nodes; }
	internal bool IsParameterNodeC(TreeListNode e) { return e.Tag is DeviceParameter; }
	internal DeviceParameter NodeToParameterC(TreeListNode e) { return (DeviceParameter)e.Tag; }
	/// <summary>
	/// Returns true only for parameters whose type is DeviceParameterType.Array.
	/// </summary>
	internal bool IsTypeFourParam(DeviceParameter e) { return e.type == DeviceParameterType.Array; }
	/// <summary>
	/// Uses the member's name for the snippet text, its title for the tooltip title and its
	/// fullDescription for the tooltip body.
	/// </summary>
	internal DeclarationSnippet CreateSnippet(AGBaseMember e) { return new DeclarationSnippet(e.name) { ToolTipTitle = e.title, ToolTipText = e.fullDescription }; }
	internal string SnippetText(DeclarationSnippet e) { return e.Text; }
	internal string GetMemberName(AGBaseMember e) { return e.name; }
	/// <summary>
	/// Places a decoded separator between the two strings, which suits Aggregate: names a, b and c
	/// become a, separator, b, separator, c. JoinWithSeparatorB and JoinWithSeparatorC have the
	/// same shape but decode other separator keys.
	/// </summary>
	internal string JoinWithSeparatorA(string e, string f) { return e + ResourceStrings.Decrypt("", 57658) + f; }
	internal string GetMemberNameB(AGBaseMember e) { return e.name; }
	internal string JoinWithSeparatorB(string e, string f) { return e + ResourceStrings.Decrypt("", 62717) + f; }
	internal string GetMemberNameC(AGBaseMember e) { return e.name; }
	internal string JoinWithSeparatorC(string e, string f) { return e + ResourceStrings.Decrypt("", 57353) + f; }
	internal DeviceParameter NodeToParameterD(TreeListNode e) { return (DeviceParameter)e.Tag; }
	internal bool IsRequiredOrDesignerB(DeviceParameter e) { return e.byDesigner || DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.name); }
	internal bool IsParameterNodeD(TreeListNode e) { return e.Tag is DeviceParameter; }
	/// <summary>
	/// Returns true only for nodes tagged with a DeviceParameter whose byDesigner is false, so
	/// group and untagged nodes give false.
	/// </summary>
	internal bool IsNotDesignerParam(TreeListNode e)
	{
		DeviceParameter parameter = e.Tag as DeviceParameter;
		return parameter != null && !parameter.byDesigner;
	}
}
}
}
