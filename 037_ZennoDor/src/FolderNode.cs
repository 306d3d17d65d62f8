/*
 * Node that may be a parent of other tree nodes; it also carries a ChildPelrimex list of GUIDs.
 */
using System;
using System.Collections.Generic;
using ServerProtocol.Universal;

internal class FolderNode : InheritingNode
{
    private readonly List<Guid> _childPelrimex = new List<Guid>();

    public List<Guid> ChildPelrimex => _childPelrimex;

    public override bool CanBeParent => true;

    public FolderNode(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
