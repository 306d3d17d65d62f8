/*
 * Holds one node of a group tree, built from a GroupOrElementInfo together with its tree level,
 * and later fills in its name and serial number through two lookup callbacks supplied by the
 * caller.
 */
using GarraTix;
using System;
using System.Collections.Generic;

internal sealed class GroupNode
{
    public GroupNodeType nodeType;
    public Guid nodeGuid;
    private string name;
    private int? serialNo;
    private int childCount;
    private int level;
    private int order;
    
    public string Name { get { return name; } set { name = value; } }
    public int? SerialNo { get { return serialNo; } set { serialNo = value; } }
    public int ChildCount { get { return childCount; } set { childCount = value; } }
    public int Level { get { return level; } set { level = value; } }
    public int Order { get { return order; } set { order = value; } }
    
    public GroupNode(GroupOrElementInfo info, int nodeLevel)
    {
        nodeType = info.Type;
        nodeGuid = info.GUID;
        Level = nodeLevel;
    }
    
    /// <summary>
    /// Updates the given nodes in place; ChildCount and Order are left untouched.
    /// </summary>
    public static void PopulateNodes(List<GroupNode> nodes, GetSerialNo getSerialNo, GetElementNodeInfo getElementNodeInfo)
    {
        GroupOrElementInfo info;
        foreach (GroupNode node in nodes)
        {
            // Nodes with an empty GUID are skipped and keep whatever Name and SerialNo they had;
            // the others are looked up as devices whatever their nodeType.
            if (node.nodeGuid != Guid.Empty)
            {
                info = getElementNodeInfo(ElementType.Device, node.nodeGuid);
                node.Name = info.Name;
                node.SerialNo = getSerialNo(node.nodeGuid);
            }
        }
    }
}
