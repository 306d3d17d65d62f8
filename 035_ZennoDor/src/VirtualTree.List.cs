using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor
{
  public partial class VirtualTree
  {
    /// <summary>
    /// The element selector's rows for this tree: from the given level on (0 puts the tree's own node at the top), its
    /// groups (by their names) and the scheme's elements it holds (those of the given nodes), each under its parent in
    /// the tree; parents come before their children, and id numbers the rows on from where it stands.
    /// </summary>
    public IEnumerable<ElementTreeListNode> GetListElement(GroupOrElementInfo[] nodes, int level, ref int id)
    {
      var result = new List<ElementTreeListNode>();
      var elements = new Dictionary<Guid, GroupOrElementInfo>();
      foreach (var node in nodes ?? new GroupOrElementInfo[0])
        if (node != null && node.Type == GroupNodeType.Element && !elements.ContainsKey(node.GUID))
          elements.Add(node.GUID, node);

      int rootId = 0;
      if (level == 0)
      {
        rootId = id;
        result.Add(new ElementTreeListNode { Type = GroupNodeType.Group, GUID = Guid, Name = caption, ID = id++, ParentID = 0 });
      }

      var items = elementsListNode ?? new List<VirtualTreeItem>();
      var rows = new Dictionary<Guid, ElementTreeListNode>();
      foreach (var item in items)
      {
        ElementTreeListNode row;
        if (item.GUID != Guid.Empty && elements.TryGetValue(item.GUID, out var element))
          row = new ElementTreeListNode(element, id++);
        else if (!string.IsNullOrEmpty(item.VirtualGroupName))
          row = new ElementTreeListNode { Type = GroupNodeType.Group, GUID = Guid.Empty, Name = item.VirtualGroupName, ID = id++ };
        else
          continue;
        rows[item.VirtualID] = row;
      }

      // parents first: a row is added once the row it stands under is in the list
      var added = new HashSet<Guid>();
      bool progress = true;
      while (progress)
      {
        progress = false;
        foreach (var item in items)
        {
          if (added.Contains(item.VirtualID) || !rows.TryGetValue(item.VirtualID, out var row))
            continue;
          bool underRoot = item.VirtualParentID == Guid.Empty || !rows.ContainsKey(item.VirtualParentID);
          if (!underRoot && !added.Contains(item.VirtualParentID))
            continue;
          row.ParentID = underRoot ? rootId : rows[item.VirtualParentID].ID;
          result.Add(row);
          added.Add(item.VirtualID);
          progress = true;
        }
      }
      return result;
    }
  }
}
