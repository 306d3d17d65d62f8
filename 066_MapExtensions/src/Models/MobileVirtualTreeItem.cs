/*
 * Exposes a virtual tree as a named item with an icon and the ID of its first root group.
 */
using System;
using System.Linq;
using GarraTix.Classes;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public class MobileVirtualTreeItem : NameItem
    {
        public string Icon { get; set; }

        public int GroupID { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileVirtualTreeItem() : base(0, "")
        {
        }

        public MobileVirtualTreeItem(VirtualTreeItem virtualTree)
            : base(virtualTree.ID, virtualTree.Name)
        {
            Icon = virtualTree.Icon ?? "";
            // No root groups gives group ID 0, and a null icon becomes "".
            GroupID = virtualTree.RootGroups.FirstOrDefault()?.ID ?? 0;
        }
    }
}
