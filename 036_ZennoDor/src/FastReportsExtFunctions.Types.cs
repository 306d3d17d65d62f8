using System;
using System.Collections.Generic;
using System.Linq;
using AutoGraphReports;
using GarraTix;
using GarraTix.UI;
using ZennoDor.FastReportsExtFunctions;

namespace ZennoDor.UI.FastReportsExtFunctions
{
    /// <summary>
    /// A row of a property's table as a report reads it (GetPropTable): its period, value and comment.
    /// </summary>
    public class PropertyTableItemFR
    {
        public DateTime? StartDT { get; set; }
        public DateTime? EndDT { get; set; }
        public object Value { get; set; }
        public string Comment { get; set; }

        public static explicit operator PropertyTableItemFR(PropertyTableItem item) => new PropertyTableItemFR
        {
            StartDT = item.startDT,
            EndDT = item.endDT,
            Value = item.value,
            Comment = item.comment
        };
    }

    /// <summary>
    /// A vehicle of the scheme as a report reads it (GetCheckedCars): the element and its group, the group's index,
    /// the name and the vehicle's description (its name property), and whether the element is a node.
    /// </summary>
    public class CarGRParams
    {
        public Guid Guid { get; }
        public Guid ParentGuid { get; }
        public string ElementName { get; }
        public string ParentName { get; }
        public int GroupIndex { get; }
        public string Name { get; }
        public string Description { get; }
        public bool IsNode { get; }

        public CarGRParams(Guid guid, Guid parentGuid, string elementName, string parentName, int groupIndex, string name, string description, bool isNode)
        {
            Guid = guid;
            ParentGuid = parentGuid;
            ElementName = elementName;
            ParentName = parentName;
            GroupIndex = groupIndex;
            Name = name;
            Description = description;
            IsNode = isNode;
        }
    }

    /// <summary>
    /// The element lists the report functions hand out (GetDevicesArray, GetDriversList...): every element of a type
    /// in the scheme, as the reports module's shell sees it; none without the reports module.
    /// </summary>
    internal static class GlobalFundFunctions
    {
        internal static List<ElementsInfo> GetElementsArray(ElementType type)
        {
            var reporter = FastReportsContainer.CurrentSettings?.installedModules.FirstOrDefault(p => p.Module is IReporter);
            if (reporter == null)
                return new List<ElementsInfo>();
            var shellProvider = reporter.ShellProvider;
            return shellProvider.GetElementNodes(type, default(Guid), true).Select(n => new ElementsInfo(n, shellProvider)).ToList();
        }

        /// <summary>
        /// The index of the element's group among the scheme's device groups (in tree order); null when the element
        /// is not in a group.
        /// </summary>
        internal static int? GetGroupIndex(this GarraTix.IZennoDor shellProvider, Guid guid)
        {
            var parent = shellProvider.GetElementNodeInfo(ElementType.Device, guid)?.Parent;
            if (parent == null)
                return null;
            var index = shellProvider.GetElementNodes(ElementType.Device, default(Guid), true)
                .Where(n => n.Type == GroupNodeType.Group).Select(n => n.GUID).ToList().IndexOf(parent.GUID);
            return index < 0 ? null : index;
        }
    }
}
