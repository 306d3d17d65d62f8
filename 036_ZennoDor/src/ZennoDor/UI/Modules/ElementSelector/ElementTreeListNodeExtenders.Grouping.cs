using System.Collections.Generic;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public static partial class ElementTreeListNodeExtenders
    {
        /// <summary>
        /// Files the element under the group of its online value of the grouping parameter of the level (by alias or by
        /// name): the unknown group when the element has no such value, the error group when the value is empty; with
        /// several groupings one under the other, the element goes on down into the next level's group.
        /// </summary>
        private static void AddNodeToGroups(GroupOrElementInfo node, OnlineInfo onlineInfo, Dictionary<string, GroupTreeListNode> groups,
            List<GroupingInfo> groupingInfo, int level, string path, string unknownText, string errorText, bool multiGrouping)
        {
            if (level >= groupingInfo.Count)
                return;
            var grouping = groupingInfo[level];
            var values = grouping.byAlias ? onlineInfo?.finalParamsByAlias : onlineInfo?.finalParams;
            object value = null;
            bool unknown = values == null || grouping.paramNameOrAlias == null || !values.TryGetValue(grouping.paramNameOrAlias, out value);
            string name = unknown ? unknownText : value?.ToString() is string text && text.Length != 0 ? text : errorText;
            name ??= string.Empty;
            if (!groups.TryGetValue(name, out var group))
            {
                group = new GroupTreeListNode(name, path, unknown, null, ColorExtenders.noHue, -1);
                groups.Add(name, group);
            }
            if (multiGrouping && level + 1 < groupingInfo.Count)
                AddNodeToGroups(node, onlineInfo, group.groups, groupingInfo, level + 1, group.path, unknownText, errorText, true);
            else if (!group.elements.Contains(node))
                group.elements.Add(node);
        }
    }
}
