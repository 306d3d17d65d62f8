/*
 * Holds three Guid identifiers and an optional group name for one item, settable through either
 * constructor or the properties afterwards.
 */
using System;

namespace ZennoDor
{
    public class VirtualTreeItem
    {
        public Guid VirtualID { get; set; }

        public Guid VirtualParentID { get; set; }

        public Guid GUID { get; set; }

        public string VirtualGroupName { get; set; }

        /// <summary>
        /// Leaves all three IDs as Guid.Empty and the group name null.
        /// </summary>
        public VirtualTreeItem()
        {
            VirtualParentID = GUID = Guid.Empty;
            VirtualID = Guid.Empty;
            VirtualGroupName = null;
        }

        /// <summary>
        /// Leaving out groupName gives null, as the parameterless constructor does.
        /// </summary>
        public VirtualTreeItem(Guid virtualID, Guid virtualParentID, Guid guid, string groupName = null)
        {
            VirtualID = virtualID;
            VirtualParentID = virtualParentID;
            GUID = guid;
            VirtualGroupName = groupName;
        }
    }
}
