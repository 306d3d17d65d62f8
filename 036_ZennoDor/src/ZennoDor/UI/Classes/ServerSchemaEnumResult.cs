using System;
using GarraTix.Classes;

namespace ZennoDor.UI.Classes
{
    /// <summary>
    /// The scheme server's answer to the listing of its files (SyncWithServer reads it back after a sync): the maps and
    /// the schemes it holds, each by name, size and time of its last upload (UTC).
    /// </summary>
    public class ServerSchemaEnumResult : SchemaOperationResult
    {
        public ServerMapItem[] Maps { get; set; } = new ServerMapItem[0];
        public ServerSchemaItem[] Schemas { get; set; } = new ServerSchemaItem[0];
    }

    public class ServerMapItem
    {
        public string Name { get; set; }
        public int Length { get; set; }
        public DateTime Updated { get; set; }
    }

    public class ServerSchemaItem : ServerMapItem
    {
        public Guid UID { get; set; }
    }
}
