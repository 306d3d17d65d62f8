using System;

namespace ZennoDor.UI.Classes.Storage
{
    // The KML folders of a scheme (the scheme sync's SectionType.KmlFolders): a KML file whose path holds the root's id
    // lies in the archive's folder of that name. No file gives the two: the root is the empty id, as the root group's.
    public static class KmlFoldersManager
    {
        public const string KmlFoldersRootFolder = "KmlFolders";
        public static readonly string KmlFoldersRootGuid = Guid.Empty.ToString();
    }
}
