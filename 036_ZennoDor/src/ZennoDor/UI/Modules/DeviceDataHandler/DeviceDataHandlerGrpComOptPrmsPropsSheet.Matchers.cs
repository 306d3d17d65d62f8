/*
 * Supplies the small predicate, selector and formatting helpers that the property sheet passes to
 * tree, tab, grid and collection queries over device parameters and their groups. Each helper
 * class keeps its inputs in public fields. The caller must fill those fields before calling a
 * method, because the methods read them without null checks. Tree nodes carry either a
 * DeviceParameter or a plain DeviceParametersGroup in Tag, and most predicates separate the two
 * with a DeviceParameter type test. Some name comparisons ignore case through string.Compare,
 * while others use exact ==, so matching rules differ from helper to helper. The file also defines
 * a caption type with a fixed default and a per-row info record.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : GarraTix.ModuleControl
    {
        private sealed partial class DelegateCache
        {
            
            /// <summary>
            /// Only nodes tagged with a DeviceParameter whose byDesigner flag is false qualify.
            /// Group nodes and nodes with a null Tag return false.
            /// </summary>
            internal bool IsRemovableParameterNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter && !parameter.byDesigner;
            }
            
            /// <summary>
            /// A null Tag also counts as "not a parameter", so this is true for empty nodes as well
            /// as group nodes.
            /// </summary>
            internal bool IsNotParameterNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return !(node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParameter);
            }
            
            /// <summary>
            /// Returns the live child collection of the node, so it can serve as a selector that
            /// expands a tree level into its children.
            /// </summary>
            internal global::System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> GetChildNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Nodes;
            }
            
            internal bool IsParameterNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParameter;
            }
            
            /// <summary>
            /// Letters, digits and underscore pass, and so does every control character (for
            /// example backspace). Punctuation and spaces are rejected.
            /// </summary>
            internal bool IsIdentifierChar(char ch)
            {
                return char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_';
            }
            
            /// <summary>
            /// Same result as GetChildNodes: the node's own child collection, one level deep only.
            /// </summary>
            internal global::System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> GetChildren(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Nodes;
            }
            
            internal bool IsNodeSelected(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Selected;
            }
            
            /// <summary>
            /// Tag is cast directly, so a group-tagged node throws InvalidCastException and a null
            /// Tag fails on byDesigner. Call this only on nodes already known to hold a parameter.
            /// A parameter is editable only when it is neither designer-made nor listed in
            /// requiredPrmNames.
            /// </summary>
            internal bool IsEditableParameterNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter = (ZennoDor.Modules.DeviceDataHandler.DeviceParameter)node.Tag;
                return !parameter.byDesigner && !ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name);
            }
            
            /// <summary>
            /// Both CloneParameter and DuplicateParameter delegate to CloneObject, so they produce
            /// the same kind of copy.
            /// </summary>
            internal ZennoDor.Modules.DeviceDataHandler.DeviceParameter CloneParameter(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                return ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject<ZennoDor.Modules.DeviceDataHandler.DeviceParameter>(parameter);
            }
            
            internal ZennoDor.Modules.DeviceDataHandler.DeviceParameter DuplicateParameter(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                return ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject<ZennoDor.Modules.DeviceDataHandler.DeviceParameter>(parameter);
            }
            
            internal bool IsWordChar(char ch)
            {
                return char.IsControl(ch) || char.IsLetterOrDigit(ch) || ch == '_';
            }
            
            internal bool IsNodeExpanded(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Expanded;
            }
        }
        
        /// <summary>
        /// Matches tab pages and groups against two CalcPrmsSettings: TabSettings for one page and
        /// SelectedSettings for the current selection.
        /// </summary>
        private sealed class CalcPrmsTabMatcher
        {
            
            public ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings TabSettings;
            
            public ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings SelectedSettings;
            
            public CalcPrmsTabMatcher()
            {
            }
            
            internal bool IsPageOfTab(DevExpress.XtraTab.XtraTabPage page)
            {
                // Compares the page Tag's string form exactly with the settings' page key. A page
                // with a null Tag throws here.
                return page.Tag.ToString() == TabSettings.settingsTabPage;
            }
            
            internal bool IsPageOfSelectedTab(DevExpress.XtraTab.XtraTabPage page)
            {
                return page.Tag.ToString() == SelectedSettings.settingsTabPage;
            }
            
            /// <summary>
            /// Compares case-insensitively, so a selected name "Temp" matches a group named "TEMP".
            /// </summary>
            internal bool IsGroupNamedSelected(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return string.Compare(SelectedSettings.selParameterName, group.name, true) == 0;
            }
        }
        
        /// <summary>
        /// Builds lookup items for bit positions. Format must contain {0} for the value text and
        /// {1} for the bit index.
        /// </summary>
        private sealed class LookUpItemBuilder
        {
            
            public string Format;
            
            public LookUpItemBuilder()
            {
            }
            
            internal GarraTix.LookUpEditItem CreateBitItem(int bit)
            {
                // For bits 0 to 15 the shown value is the mask 1 shifted left by the bit, for
                // example bit 5 gives 32, formatted with a resource format. From bit 16 upward it
                // shows a resource prefix followed by the bit number instead of the mask.
                string value = bit < 16 ? (1ul << bit).ToString(global::ResourceStrings.DecryptString("", 57549)) : global::ResourceStrings.DecryptString("", 59298) + bit.ToString();
                // The item's key is the bit index, not the mask, so a selection yields the
                // position, for example 5 rather than 32.
                return new GarraTix.LookUpEditItem(bit, string.Format(Format, value, bit));
            }
        }
        
        private sealed class NodeLookupState
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public NodeLookupState()
            {
            }
            
            /// <summary>
            /// Any non-parameter Tag is cast to a group, so a null Tag throws. Group names are
            /// compared exactly with the parameter's groupName.
            /// </summary>
            internal bool IsGroupOfParameter(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return !(node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParameter) && ((ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup)node.Tag).name == Parameter.groupName;
            }
        }
        
        private sealed class ParameterHolder
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public ParameterHolder()
            {
            }
            
            /// <summary>
            /// Despite the name, this compares parameter names case-insensitively and skips the
            /// very same instance by reference. It is true only for a different parameter that
            /// shares Parameter's name.
            /// </summary>
            internal bool IsOtherParamInSameGroup(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                return Parameter != parameter && string.Compare(Parameter.name, parameter.name, true) == 0;
            }
        }
        
        private sealed class GroupNameDuplicateMatcher
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup Group;
            
            public string GroupName;
            
            public GroupNameDuplicateMatcher()
            {
            }
            
            /// <summary>
            /// True for a different group instance whose name equals GroupName ignoring case, so
            /// renaming a group to its own name does not count as a clash.
            /// </summary>
            internal bool IsOtherGroupWithName(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group != Group && string.Compare(GroupName, group.name, true) == 0;
            }
        }
        
        private sealed class SelectedGroupMatcher
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup Group;
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public SelectedGroupMatcher()
            {
            }
            
            internal bool IsNodeInSelectedGroup(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                // Matches parameter nodes that are designer-made or required and whose groupName
                // equals Group.name exactly. Group nodes never match.
                return node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter
                    && (parameter.byDesigner || ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(parameter.name))
                    && parameter.groupName == Group.name;
            }
            
            internal bool IsDesignerParamInSelectedGroup(ZennoDor.Modules.DeviceDataHandler.DesignerParam designerParam)
            {
                // Requires both the field name to equal the parameter's name and the group type to
                // be the enum value 2.
                return designerParam.ParamField == Parameter.name && designerParam.ParamGroupType == (GarraTix.ParamGroupType)2;
            }
        }
        
        private sealed class SwitchBitMatcher
        {
            
            public int Bit;
            
            public SwitchBitMatcher()
            {
            }
            
            /// <summary>
            /// True for every status except those with the given bit. Filtering with it keeps all
            /// other bits and drops that one.
            /// </summary>
            internal bool IsNotBit(ZennoDor.Modules.DeviceDataHandler.SwitchStatusProps status)
            {
                return status.bit != Bit;
            }
        }
        
        private sealed class NodeEqualityMatcher
        {
            
            public DevExpress.XtraTreeList.Nodes.TreeListNode Node;
            
            public NodeEqualityMatcher()
            {
            }
            
            /// <summary>
            /// Uses reference equality, so only the identical node object matches.
            /// </summary>
            internal bool IsSameNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node == Node;
            }
        }
        
        private sealed class DragDropState
        {
            
            public DevExpress.XtraTreeList.TreeList TreeList;
            
            public System.Func<DevExpress.XtraTreeList.Nodes.TreeListNode, int> KeySelector;
            
            public DragDropState()
            {
            }
            
            /// <summary>
            /// Builds a sort key of parent index times 1000 plus own index. A child at index 5
            /// under a top-level node at index 2 gives 2005, and that top-level node itself gives
            /// 2000, so parents sort before their children. Keys stay distinct only while each
            /// parent has fewer than 1000 children.
            /// </summary>
            internal int GetNodeOrderKey(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                if (node.ParentNode != null)
                {
                    return 1000 * TreeList.GetNodeIndex(node.ParentNode) + TreeList.GetNodeIndex(node);
                }
                return 1000 * TreeList.GetNodeIndex(node);
            }
        }
        
        private sealed class NodeGroupNameMatcher
        {
            
            public string GroupName;
            
            public NodeGroupNameMatcher()
            {
            }
            
            /// <summary>
            /// Tag is cast to a group, so a node without a group-compatible Tag throws. The name
            /// match ignores case.
            /// </summary>
            internal bool IsTagGroupNamed(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return string.Compare(GroupName, ((ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup)node.Tag).name, true) == 0;
            }
        }
        
        private sealed class GroupNodePathBuilder
        {
            
            public string GroupName;
            
            public GroupNodePathBuilder()
            {
            }
            
            /// <summary>
            /// Same case-insensitive group-name test as NodeGroupNameMatcher, and it carries the
            /// same cast requirement on Tag.
            /// </summary>
            internal bool IsTagGroupMatch(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return string.Compare(GroupName, ((ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup)node.Tag).name, true) == 0;
            }
        }
        
        private sealed class GroupNameFinder
        {
            
            public string GroupName;
            
            public GroupNameFinder()
            {
            }
            
            /// <summary>
            /// True only for plain groups, not parameters, whose name equals GroupName exactly
            /// (case-sensitive).
            /// </summary>
            internal bool IsParamNamed(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return !(group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter) && group.name == GroupName;
            }
        }
        
        private sealed class ParamGroupNameMatcher
        {
            
            public string GroupName;
            
            public ParamGroupNameMatcher()
            {
            }
            
            internal bool IsParamWithGroupName(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                // Compares the parameter's own name, not its groupName, exactly with GroupName.
                return parameter.name == GroupName;
            }
        }
        
        private sealed class NodeMatcher
        {
            
            public DevExpress.XtraTreeList.Nodes.TreeListNode Node;
            
            public NodeMatcher()
            {
            }
            
            /// <summary>
            /// True for the node that is Node's parent. For a top-level Node the parent is null, so
            /// no real node matches.
            /// </summary>
            internal bool IsParentOfNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node == Node.ParentNode;
            }
        }
        
        private sealed class NodeContext
        {
            
            public DevExpress.XtraTreeList.Nodes.TreeListNode Node;
            
            public NodeContext()
            {
            }
            
            internal bool IsParamInNodeGroup(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                // The `as` cast yields null when Node.Tag is not a group, and reading name then
                // throws. Node must therefore be a group-tagged node.
                return parameter.groupName == (Node.Tag as ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup).name;
            }
        }
        
        private sealed class ParamBinder
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public ParamBinder()
            {
            }
            
            internal bool IsExchangeItemInGroup(ZennoDor.Modules.DeviceDataHandler.ParamExchangeItem item)
            {
                // Matches exchange items whose parameter's name equals this parameter's groupName,
                // that is, the item standing for the owning group.
                return item.Parameter.name == Parameter.groupName;
            }
            
            internal bool IsSameGroupAndList(ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter)
            {
                // Two parameters match only when both name and list are equal.
                return parameter.name == Parameter.name && parameter.list == Parameter.list;
            }
            
            internal bool IsNodeInGroup(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                // Any group-typed Tag qualifies, parameters included, as long as its name equals
                // Parameter.groupName exactly.
                return node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group && group.name == Parameter.groupName;
            }
        }
        
        private sealed class ParamDuplicateChecker
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup Group;
            
            public ParamDuplicateChecker()
            {
            }
            
            /// <summary>
            /// Matches parameter entries that repeat Parameter's name and list value. Plain groups
            /// are skipped.
            /// </summary>
            internal bool IsSameGroupSameList(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter
                    && parameter.name == Parameter.name
                    && parameter.list == Parameter.list;
            }
            
            /// <summary>
            /// Alias comparison is exact string equality, and it includes Parameter itself if it is
            /// in the scanned sequence.
            /// </summary>
            internal bool IsSameAlias(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter && parameter.@alias == Parameter.@alias;
            }
            
            internal bool IsSameAliasOf(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter && parameter.@alias == Parameter.@alias;
            }
            
            /// <summary>
            /// True for plain groups, not parameters, whose name equals Group.name exactly.
            /// </summary>
            internal bool IsParamWithSameGroupName(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return !(group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter) && group.name == Group.name;
            }
        }
        
        /// <summary>
        /// Reads its parameter and group through Matcher, so Matcher and its fields must be set
        /// before either predicate runs.
        /// </summary>
        private sealed class ParamFlagMatcher
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup Group;
            
            public GarraTix.DevPrmsType FlagType;
            
            public DeviceDataHandlerGrpComOptPrmsPropsSheet.ParamDuplicateChecker Matcher;
            
            public ParamFlagMatcher()
            {
            }
            
            /// <summary>
            /// Excludes the entry that is Group by reference, so it finds only other parameters
            /// sharing Matcher.Parameter's alias.
            /// </summary>
            internal bool IsSameAliasAsOther(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter
                    && group != Group
                    && parameter.@alias == Matcher.Parameter.@alias;
            }
            
            /// <summary>
            /// HasFlag is true when every bit of list is also set in FlagType. With FlagType A|B, a
            /// list of A matches, and a list of 0 always matches. The name compared here is the
            /// group's name from Matcher, not a parameter name.
            /// </summary>
            internal bool HasFlagInGroup(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter
                    && parameter.name == Matcher.Group.name
                    && FlagType.HasFlag(parameter.list);
            }
        }
        
        private sealed class GroupParamMatcher
        {
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParameter Parameter;
            
            public ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup Group;
            
            public GroupParamMatcher()
            {
            }
            
            internal bool IsParamInGroupNamed(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return !(group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter) && group.name == Group.name;
            }
            
            internal bool IsParamOfSameGroup(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return !(group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter) && group.name == Group.name;
            }
            
            /// <summary>
            /// Matches nodes tagged with a plain group, not a parameter, named exactly like Group.
            /// </summary>
            internal bool IsNodeGroupNamed(DevExpress.XtraTreeList.Nodes.TreeListNode node)
            {
                return node.Tag is ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group
                    && !(group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter)
                    && group.name == Group.name;
            }
        }
        
        private sealed class FlagGroupMatcher
        {
            
            public GarraTix.DevPrmsType FlagType;
            
            public DeviceDataHandlerGrpComOptPrmsPropsSheet.GroupParamMatcher Matcher;
            
            public FlagGroupMatcher()
            {
            }
            
            /// <summary>
            /// Like ParamFlagMatcher.HasFlagInGroup, but it matches on the parameter's own name
            /// taken from Matcher.Parameter.
            /// </summary>
            internal bool HasFlagForGroup(ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup group)
            {
                return group is ZennoDor.Modules.DeviceDataHandler.DeviceParameter parameter
                    && parameter.name == Matcher.Parameter.name
                    && FlagType.HasFlag(parameter.list);
            }
        }
        
        private static class GridViewActions
        {
            
            /// <summary>
            /// Static, so one delegate is shared by every instance of the sheet. It stays null
            /// until assigned.
            /// </summary>
            public static System.Action<DevExpress.XtraGrid.Views.Grid.GridView> ConfigureGrid;
        }
    }
    
    /// <summary>
    /// Caption whose default text is either the string passed to the single-argument constructor or
    /// empty.
    /// </summary>
    sealed class DeviceMultiCaption : MultiCaption
    {
        
        public override string DefaultCaption
        {
            get
            {
                return this.DefCaption;
            }
        }

        /// <summary>
        /// Stays empty when the multi-language constructor is used, so DefaultCaption then returns
        /// an empty string.
        /// </summary>
        private readonly string DefCaption = string.Empty;

        public DeviceMultiCaption(string DefCaption)
        {
            this.DefCaption = DefCaption;
        }
        
        public DeviceMultiCaption(string lang, string individualCaption, string translatedCaption, string zhCaption, string csCaption, string azCaption) : 
                base(lang, individualCaption, translatedCaption, zhCaption, csCaption, azCaption)
        {
        }
    }

    /// <summary>
    /// Holds per-row extra data: an operation name, two optional flags and a back-reference to the
    /// owning row.
    /// </summary>
    public sealed class PrmTotalAddInfo
    {
        /// <summary>
        /// Название операции
        /// </summary>
        [GarraTix.TranslatableAttribute()]
        public string Operation { get; set; }

        /// <summary>
        /// Trip and Final are nullable, so a row can leave either flag unset.
        /// </summary>
        public bool? Trip { get; set; }

        public bool? Final { get; set; }

        /// <summary>
        /// Ссылка на строку-владельца
        /// </summary>
        public GarraTix.ValueRow Row { get; set; }

        /// <summary>
        /// Stores the arguments as given, with no validation, so null values are kept as they are.
        /// </summary>
        public PrmTotalAddInfo(string Operation, bool? Trip, bool? Final, GarraTix.ValueRow Row)
        {
            this.Operation = Operation;
            this.Trip = Trip;
            this.Final = Final;
            this.Row = Row;
        }
    }
}
