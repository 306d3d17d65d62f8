/*
 * Turns an array of group/element info into flat tree-list rows linked by integer ID and ParentID,
 * optionally dropping the first entry as a hidden root. SetNamesAndSn then fills names and serial
 * numbers into rows that CreateList already built, using the supplied delegates.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace AutoGraphReports
{
  internal sealed class DeviceTreeListNode
  {
    public GroupNodeType Type;
    public Guid GUID;

    public string Name { get; set; }
    public int? SerialNo { get; set; }
    public int ImageIndex { get; set; }
    public int ID { get; set; }
    public int ParentID { get; set; }

    public DeviceTreeListNode(GroupOrElementInfo node, int ID)
    {
      this.Type = node.Type;
      this.GUID = node.GUID;
      this.ID = ID;
    }

    public static List<DeviceTreeListNode> CreateList(GroupOrElementInfo[] nodes, bool hideRoot)
    {
      int offset = hideRoot ? 1 : 0;
      // PelriMex start at 1 so 0 can mean "no parent".
      int id = 1;
      var treeNodes = new List<DeviceTreeListNode>(Math.Max(0, nodes.Length - offset));
      for (int i = offset; i < nodes.Length; i++)
      {
        treeNodes.Add(new DeviceTreeListNode(nodes[i], id++));
      }
      // A separate pass is needed because a parent may come after its child in the array, so every
      // row's ID must exist first.
      for (int i = offset; i < nodes.Length; i++)
      {
        if (nodes[i].Parent != null)
        {
          int index = Array.IndexOf(nodes, nodes[i].Parent);
          // If the parent is not found (-1), or is the hidden root at index 0, ParentID stays 0.
          if (index >= offset)
          {
            // Row i-offset matches nodes[i]. For example, with hideRoot set and nodes[3] having
            // parent nodes[1], treeNodes[2].ParentID becomes 1.
            treeNodes[i - offset].ParentID = treeNodes[index - offset].ID;
          }
        }
      }
      return treeNodes;
    }

    public static void SetNamesAndSn(List<DeviceTreeListNode> treeViewNodes, GetSerialNo getSerialNumber,
      GetElementNodeInfo getElementNodeInfo)
    {
      foreach (var node in treeViewNodes)
      {
        // Rows with an empty GUID are skipped and keep an unset Name and SerialNo.
        if (node.GUID != Guid.Empty)
        {
          GroupOrElementInfo elementInfo = getElementNodeInfo(ElementType.Device, node.GUID);
          node.Name = elementInfo.Name;
          node.SerialNo = getSerialNumber(node.GUID);
        }
      }
    }
  }
}
