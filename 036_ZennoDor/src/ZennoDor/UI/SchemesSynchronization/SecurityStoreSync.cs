/*
 * Represents one settings item, stored as a file named after its GUID, in a three-way sync between
 * a server copy, the copy recorded at the last sync and a local copy, and picks which copy wins.
 * Callers fill ServerItem, ServerSyncItem, LocalItem and Rights, then call Synchronize.
 * Synchronize reads the SyncType flags, which come from which of those three are non-null. It
 * copies the winning Content, which also recomputes Hash, and records in SyncResult where that
 * content must be saved. It only sets these properties and stores nothing itself.
 */
using ZennoDor.Classes;
using ZennoDor.SchemesSynchronization;
using ZennoDor.SchemeStorage;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;

namespace ZennoDor.UI.SchemesSynchronization
{
    /// <summary>
    /// Class implement security store sync for scheme
    /// </summary>
    public class SecurityStoreSync : IServerSyncItem, IServerSyncBasic
    {
        private byte[] fContent;
        private Guid fGuid;
        private string fHash;
        private SyncResult fSyncResult;
        private IServerSyncBasic serverItem;
        private IServerSyncBasic serverSyncItem;
        private IServerSyncBasic localItem;
        private SchemeItemsRights rights;
        public byte[] Content
        {
            get { return fContent; }
            // Every assignment recomputes Hash as a SHA-1 of the new bytes, so Content and Hash
            // stay matched without a separate call.
            set { fContent = value; Hash = HashExtenders.GetSha1Hash(value); }
        }
        public Guid Guid { get { return fGuid; } set { fGuid = value; } }
        /// <summary>
        /// Always Guid.Empty; the setter discards its value, so this item never has a parent.
        /// </summary>
        public Guid ParentGuid { get { return Guid.Empty; } set { } }
        /// <summary>
        /// Always reports itself as a group; assignments are ignored.
        /// </summary>
        public bool IsGroup { get { return true; } set { } }
        /// <summary>
        /// The name is the GUID's default string form followed by ".settings".
        /// </summary>
        public string FileName { get { return Guid.ToString() + ".settings"; } }
        public SectionType SectionType { get { return SectionType.Reports; } }
        public string Hash { get { return fHash; } set { fHash = value; } }
        public SyncResult SyncResult { get { return fSyncResult; } set { fSyncResult = value; } }
        public global::ZennoDor.SchemesSynchronization.SyncType SyncType
        {
            get
            {
                // Flags are OR-ed per present copy. For example, ServerItem and LocalItem set with
                // ServerSyncItem null gives Server|Local, which Synchronize handles by taking the
                // server content.
                global::ZennoDor.SchemesSynchronization.SyncType syncType = global::ZennoDor.SchemesSynchronization.SyncType.None;
                if (ServerItem != null)
                {
                    syncType |= global::ZennoDor.SchemesSynchronization.SyncType.Server;
                }
                if (ServerSyncItem != null)
                {
                    syncType |= global::ZennoDor.SchemesSynchronization.SyncType.Sync;
                }
                if (LocalItem != null)
                {
                    syncType |= global::ZennoDor.SchemesSynchronization.SyncType.Local;
                }
                return syncType;
            }
        }
        public IServerSyncBasic ServerItem { get { return serverItem; } set { serverItem = value; } }
        public IServerSyncBasic ServerSyncItem { get { return serverSyncItem; } set { serverSyncItem = value; } }
        public IServerSyncBasic LocalItem { get { return localItem; } set { localItem = value; } }
        public SchemeItemsRights Rights { get { return rights; } set { rights = value; } }

        /// <summary>
        /// Create object
        /// </summary>
        /// <param name="guid">Item Guid(path)</param>
        public SecurityStoreSync(Guid guid)
        {
            Guid = guid;
        }

        /// <summary>
        /// Create object
        /// </summary>
        /// <param name="guid">Item Guid(path)</param>
        /// <param name="content">file data</param>
        public SecurityStoreSync(Guid guid, byte[] content)
        {
            Guid = guid;
            Content = content;
        }

        /// <summary>
        /// Synchronize Server and Local scheme
        /// </summary>
        /// <param name="globalSettings">Global Settings</param>
        /// <param name="serializer">Settings serializer</param>
        public void Synchronize(GlobalSettings globalSettings, IElementSettingsSerializer serializer = null)
        {
            // True only when the CanWrite bit is set in Rights; it gates every path that would
            // push local content to the server.
            bool hasWriteRight = (this.Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;
            var syncType = this.SyncType;
            switch (syncType)
            {
                case global::ZennoDor.SchemesSynchronization.SyncType.Server:
                    Content = ServerItem.Content;
                    this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToLocal;
                    // Each early return leaves SyncResult at whatever value it held before, so a
                    // missing write right produces no new result in the Local-only cases.
                    return;
                case global::ZennoDor.SchemesSynchronization.SyncType.Local:
                    if (!hasWriteRight)
                    {
                        return;
                    }
                    // Only a local copy exists, so it is uploaded.
                    Content = LocalItem.Content;
                    this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToServer;
                    return;
                case global::ZennoDor.SchemesSynchronization.SyncType.Local | global::ZennoDor.SchemesSynchronization.SyncType.Sync:
                    if (!hasWriteRight)
                    {
                        return;
                    }
                    // The server copy is gone but a sync record exists; local content is still
                    // pushed to the server rather than deleted.
                    Content = LocalItem.Content;
                    this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToServer;
                    return;
                case global::ZennoDor.SchemesSynchronization.SyncType.Server | global::ZennoDor.SchemesSynchronization.SyncType.Sync:
                    // The local copy is gone, so the server copy is restored locally.
                    Content = ServerItem.Content;
                    this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToLocal;
                    return;
                case global::ZennoDor.SchemesSynchronization.SyncType.Server | global::ZennoDor.SchemesSynchronization.SyncType.Local:
                    // Both copies exist but no sync record does. The server content is taken and
                    // only the sync record is written, and the local file is left as it is.
                    Content = ServerItem.Content;
                    this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToSync;
                    return;
                case global::ZennoDor.SchemesSynchronization.SyncType.Server | global::ZennoDor.SchemesSynchronization.SyncType.Local | global::ZennoDor.SchemesSynchronization.SyncType.Sync:
                    // Hashes are compared pairwise against the last-synced copy to find which side
                    // changed. If all three match, nothing needs saving.
                    if (ServerItem.Hash == ServerSyncItem.Hash && ServerItem.Hash == LocalItem.Hash)
                    {
                        this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.None;
                    }
                    else if (ServerItem.Hash == ServerSyncItem.Hash)
                    {
                        // The server is unchanged since the last sync, so the difference comes
                        // from local edits. These are pushed to the server and the sync record,
                        // but only with write rights.
                        if (!hasWriteRight)
                        {
                            return;
                        }
                        Content = LocalItem.Content;
                        this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToServer | global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToSync;
                    }
                    else if (ServerSyncItem.Hash == LocalItem.Hash)
                    {
                        // Local still matches the sync record, so the server changed. Its content
                        // goes to the local copy and the sync record.
                        Content = ServerItem.Content;
                        this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToLocal | global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToSync;
                    }
                    else
                    {
                        // Both sides diverged from the sync record. With write rights local wins;
                        // without them the server copy overwrites local.
                        if (!hasWriteRight)
                        {
                            Content = ServerItem.Content;
                        }
                        else
                        {
                            Content = LocalItem.Content;
                            this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToServer | global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToSync;
                            return;
                        }
                        this.SyncResult = global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToLocal | global::ZennoDor.UI.SchemesSynchronization.SyncResult.SaveToSync;
                    }
                    return;
                // Covers None and Sync alone, where no server or local content exists to copy, so
                // Content and SyncResult stay unchanged.
                default:
                    return;
            }
        }
    }
}
