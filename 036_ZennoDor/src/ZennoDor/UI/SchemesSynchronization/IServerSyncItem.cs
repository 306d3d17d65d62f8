using System;
using System.Collections.Generic;
using ZennoDor.SchemeStorage;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// An item of a scheme as the synchronizer compares it: the server's item (ServerSchemeItem), the local and the
    /// last synchronized copies (ElementsStoreSync, SecurityStoreSync)
    /// </summary>
    public interface IServerSyncBasic
    {
        Guid Guid { get; }
        Guid ParentGuid { get; }
        bool IsGroup { get; }
        string FileName { get; }
        SectionType SectionType { get; }
        byte[] Content { get; }
        string Hash { get; }
    }

    /// <summary>
    /// An item being synchronized: its server, last synchronized and local copies, the user's rights on it, and what
    /// Synchronize decided to do with it
    /// </summary>
    public interface IServerSyncItem : IServerSyncBasic
    {
        new byte[] Content { get; set; }
        SchemeItemsRights Rights { get; set; }
        SyncResult SyncResult { get; set; }
        global::ZennoDor.SchemesSynchronization.SyncType SyncType { get; }
        IServerSyncBasic ServerItem { get; set; }
        IServerSyncBasic ServerSyncItem { get; set; }
        IServerSyncBasic LocalItem { get; set; }
        void Synchronize(global::ZennoDor.Classes.GlobalSettings globalSettings, IElementSettingsSerializer serializer = null);
    }

    /// <summary>
    /// What the synchronizer does with an item: save it to or delete it from the server, the local scheme and the
    /// synchronized copy (the flags combine)
    /// </summary>
    [Flags]
    public enum SyncResult
    {
        None = 0,
        SaveToServer = 1,
        SaveToLocal = 2,
        SaveToSync = 4,
        DeleteFromServer = 8,
        DeleteFromLocal = 16,
        DeleteFromSync = 32,
    }

    /// <summary>
    /// The user's rights on a scheme item, from the server's rights (ServerSchemeItem.Rights); read and write combine
    /// </summary>
    [Flags]
    public enum SchemeItemsRights
    {
        CanNothing = 0,
        CanRead = 1,
        CanWrite = 2,
    }

    /// <summary>
    /// The local scheme's items and their last synchronized copy, as the synchronizer reads and writes them
    /// </summary>
    public interface ISchemeItemsStorage
    {
        byte[] GetInfoContent(Guid schemeId);
        byte[] GetSyncInfoContent(Guid schemeId);
        void SaveInfoContent(Guid schemeId, byte[] content);
        void SaveSyncInfoContent(Guid schemeId, byte[] content);
        int GetSchemeLastRevision(Guid schemeId);
        void SaveSchemeLastRevision(Guid schemeId, int revision);
        bool ExistsSyncStorage(Guid schemeId);
        void DeleteScheme(Guid schemeId);
        void DeleteSyncScheme(Guid schemeId);
        List<SchemeItem> GetSchemeItemsForUpload(Guid schemeId);
        IEnumerable<IServerSyncItem> GetLocalItems(Guid schemeId, bool includeChanges);
        IEnumerable<IServerSyncItem> GetLocalSyncItems(Guid schemeId, bool includeChanges);
        void SaveSchemeItems(Guid schemeId, IEnumerable<SchemeItem> items);
        void SaveSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items);
        void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<SchemeItem> items);
        void SaveSchemeItemsToSync(Guid schemeId, IEnumerable<IServerSyncItem> items, bool uploaded);
        void DeleteSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items);
        void DeleteSyncSchemeItems(Guid schemeId, IEnumerable<IServerSyncItem> items);
    }
}
