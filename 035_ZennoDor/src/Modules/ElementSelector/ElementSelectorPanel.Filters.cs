using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Cryptography;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;


using BrariNo;

using GarraTix;
using DevExpress.Data;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using WeakEvents;
using GroupOrElementInfo = GarraTix.GroupOrElementInfo;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// A ModuleControl that allows the user to select an element for use, 
    /// based on information provided by the ControlElementTreeProvider interfaced by the ZennoDor.
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Matches any node whose path contains abty as a case-sensitive substring; an empty abty
        /// matches every node.
        /// </summary>
        private bool PathFilter(ElementTreeListNode item)
        {
            return item.path.Contains(abty);
        }
        /// <summary>
        /// delegate that returns true if the library guid of a ElementTreeListNode matches
        /// and its path contains the name filter.
        /// </summary>
        private bool LibraryFilter(ElementTreeListNode query)
        {
            // Only nodes whose origin group matches abtx pass; the path must also contain abtz,
            // and a node from any other group is rejected whatever its path.
            if (query.origin.GroupGuid == abtx)
                return query.path.Contains(abtz);
            return false;
        }
        private bool OnlineLibraryFilter(ElementTreeListNode query)
        {
            if (query.origin.GroupGuid == abtx)
                return query.path.Contains(abtz);
            return false;
        }
        private bool OnlineSourceFilter(ElementTreeListNode query)
        {
            // Filters on path text alone, with no group check, unlike the library and type
            // filters.
            return query.path.Contains(abty);
        }
        private bool OnlineTypeFilter(ElementTreeListNode query)
        {
            if (query.origin.GroupGuid == abtx)
                return query.path.Contains(abtz);
            return false;
        }
        private bool LibraryTypeFilter(ElementTreeListNode item)
        {
            // Same rule as LibraryFilter written as one expression: the group must match and the
            // path must contain abtz.
            return item.origin.GroupGuid == abtx && item.path.Contains(abtz);
        }

        /// <summary>
        /// Looks up details only among online elements; the guid is passed through as given.
        /// </summary>
        private GroupOrElementInfo OnlineElementInfoGetter(Guid guid)
        {
            return GarraTix.Extensions.GetGroupOrElementInfo(abts, ElementType.Online, guid);
        }
    }

    /// <summary>
    /// Describes how elements are grouped: by parameter name or by alias.
    /// </summary>
    public sealed class GroupingInfo
    {
        public string paramNameOrAlias;
        public bool byAlias;
        /// <summary>
        /// Stores both values as given; a null paramNameOrAlias is kept.
        /// </summary>
        public GroupingInfo(string paramNameOrAlias, bool byAlias)
        {
            this.paramNameOrAlias = paramNameOrAlias;
            this.byAlias = byAlias;
        }
    }

    /// <summary>
    /// Node data representing a parameter group in the element tree.
    /// </summary>
    public sealed class GroupTreeListNode
    {
        public string Name;
        public string path;
        public bool isUnknown;
        /// <summary>
        /// Child groups under this node.
        /// </summary>
        public Dictionary<string, GroupTreeListNode> groups = new Dictionary<string, GroupTreeListNode>();

        /// <summary>
        /// Elements that are referenced by this node.
        /// </summary>
        public List<GroupOrElementInfo> elements = new List<GroupOrElementInfo>();

        public Image statusImage;
        public Color hue;
        public int ImageIndex;

        /// <summary>
        /// Contructor for node.
        /// </summary>
        public GroupTreeListNode(string Name, string path, bool IsUnknown, Image statusImage, Color hue, int ImageIndex)
        {
            this.Name = Name;
            // A root node takes its own name as path; children append ".Name" to the parent path,
            // so parent "Engine" and name "Rpm" give "Engine.Rpm".
            this.path = string.IsNullOrEmpty(path) ? Name : path + "." + Name;
            this.isUnknown = IsUnknown;
            this.statusImage = statusImage;
            this.hue = hue;
            this.ImageIndex = ImageIndex;
        }
    }
}
