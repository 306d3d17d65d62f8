/*
 * Reconciles one security-section blob across up to three copies: server, last-synced snapshot and
 * local. SyncType is built from which of those three references are set. Synchronize switches on
 * it, copies the winning bytes into Content and records in SyncResult where they must be saved.
 * Callers must set the items and Rights before calling Synchronize, because write rights decide
 * whether local content may replace the server's.
 */
using System;

using ZennoDor.SchemesSynchronization;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
  public class SecurityStoreSync : IServerSyncItem
  {
    private byte[] FContent;
    private Guid FGuid;
    private string FHash;
    private SyncResult FSyncResult;
    private IServerSyncBasic FServerItem;
    private IServerSyncBasic FServerSyncItem;
    private IServerSyncBasic FLocalItem;
    private SchemeItemsRights FRights;

    public Guid Guid
    {
      get => FGuid;
      set => FGuid = value;
    }

    public Guid ParentGuid
    {
      get => Guid.Empty;
      set { }
    }

    public bool IsGroup
    {
      get => true;
      set { }
    }

    public byte[] Content
    {
      get => FContent;
      set
      {
        FContent = value;
        // Setting Content always recomputes Hash from the new bytes; assigning Hash directly skips
        // that link.
        Hash = value.GetSha1Hash();
      }
    }

    public string FileName => $"{Guid}.bin";
    public SectionType SectionType => SectionType.Security;

    public string Hash
    {
      get => FHash;
      set => FHash = value;
    }

    public SyncResult SyncResult
    {
      get => FSyncResult;
      set => FSyncResult = value;
    }

    public SyncType SyncType
    {
      get
      {
        // Each present item adds its own flag, so the result encodes exactly which copies exist,
        // starting from None when all three are null.
        var result = SyncType.None;
        if (FServerItem != null)
          result |= SyncType.Server;
        if (FServerSyncItem != null)
          result |= SyncType.Sync;
        if (FLocalItem != null)
          result |= SyncType.Local;
        return result;
      }
    }

    public IServerSyncBasic ServerItem
    {
      get => FServerItem;
      set => FServerItem = value;
    }

    public IServerSyncBasic ServerSyncItem
    {
      get => FServerSyncItem;
      set => FServerSyncItem = value;
    }

    public IServerSyncBasic LocalItem
    {
      get => FLocalItem;
      set => FLocalItem = value;
    }

    public SchemeItemsRights Rights
    {
      get => FRights;
      set => FRights = value;
    }

    public SecurityStoreSync(Guid guid) => Guid = guid;

    public SecurityStoreSync(Guid guid, byte[] content)
    {
      Guid = guid;
      Content = content;
    }

    public void Synchronize(Classes.GlobalSettings globalSettings, SchemeStorage.IElementSettingsSerializer serializer = null)
    {
      // All bits of CanWrite must be set in Rights; a partial match counts as no write access.
      var canWrite = (Rights & SchemeItemsRights.CanWrite) == SchemeItemsRights.CanWrite;
      var syncType = SyncType;
      switch (syncType)
      {
        case SyncType.None:
          return;
        case SyncType.Server:
          Content = ServerItem.Content;
          SyncResult = SyncResult.SaveToLocal;
          return;
        case SyncType.Sync:
          // With only the sync snapshot present nothing is copied and SyncResult keeps its
          // previous value.
          return;
        case SyncType.ServerSync:
          Content = ServerItem.Content;
          SyncResult = SyncResult.SaveToLocal;
          return;
        case SyncType.Local:
          // Without write rights a local-only item is skipped, leaving Content and SyncResult as
          // they were.
          if (!canWrite)
            return;
          Content = LocalItem.Content;
          SyncResult = SyncResult.SaveToServer;
          return;
        case SyncType.ServerLocal:
          Content = ServerItem.Content;
          // With no sync record to compare against, the server copy wins and is only written to
          // the sync store.
          SyncResult = SyncResult.SaveToSync;
          return;
        case SyncType.SyncLocal:
          if (!canWrite)
            return;
          Content = LocalItem.Content;
          SyncResult = SyncResult.SaveToServer;
          return;
        case SyncType.ServerSyncLocal:
          // The sync copy is the common base: if all three hashes match, nothing changed anywhere.
          if (ServerItem.Hash == ServerSyncItem.Hash && ServerItem.Hash == LocalItem.Hash)
          {
            SyncResult = SyncResult.None;
            return;
          }
          // Server still equals the base, so only local changed; the local edit is pushed,
          // provided the user may write.
          if (ServerItem.Hash == ServerSyncItem.Hash)
          {
            if (!canWrite)
              return;
            Content = LocalItem.Content;
            SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
            return;
          }
          // Local still equals the base, so only the server changed; its content is pulled
          // locally.
          if (ServerSyncItem.Hash == LocalItem.Hash)
          {
            Content = ServerItem.Content;
            SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
            return;
          }
          // Both sides diverged from the base, for example hashes A, B, C for server, sync and
          // local; writers keep local, others take the server copy.
          if (canWrite)
          {
            Content = LocalItem.Content;
            SyncResult = SyncResult.SaveToServer | SyncResult.SaveToSync;
          }
          else
          {
            Content = ServerItem.Content;
            SyncResult = SyncResult.SaveToLocal | SyncResult.SaveToSync;
          }
          return;
        default:
          return;
      }
    }
  }
}
