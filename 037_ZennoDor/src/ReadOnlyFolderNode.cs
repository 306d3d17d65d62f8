/*
 * Folder node whose ReadOnly property reports true; otherwise it behaves as a FolderNode.
 */
using ServerProtocol.Universal;

internal class ReadOnlyFolderNode : FolderNode
{
    public override bool ReadOnly => true;

    public ReadOnlyFolderNode(MivotixObjectAdv mivotixObject)
        : base(mivotixObject)
    {
    }
}
