/*
 * Keeps one scheme consistent between local item storage (ISchemeItemsStorage) and a server
 * reached through ISchemeLoader. Storage also holds a third "sync" copy, which records the state
 * both sides last agreed on. An instance starts from either server SchemeInfo or a local AGScheme.
 * UploadToServer and AddKeyRevison push every local item in one transaction, and
 * DownloadWithoutSynchronization overwrites the local and sync copies with the server's items.
 * Synchronize compares the server, local and sync copies item by item, applies each item's merge
 * result, and writes back to the sides that need it. Each successful path ends in
 * SaveLastRevision, which stores the revision the local copy now matches.
 */
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Helpers;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemesSynchronization;
using ZennoDor.UI;
using ZennoDor.UI.SchemeRecovery;
using DryIoc;
using MsgPack;
using NLog;
using Polenter.Serialization;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.Objects;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

#nullable disable
namespace ZennoDor.UI.SchemesSynchronization
{
  /// <summary>
  /// One instance handles a single scheme identified by SchemeGuid. The download and sync paths
  /// change ServerSchemeInfo and LocalScheme, so an instance carries state from one call to the
  /// next.
  /// </summary>
  public class SchemesSynchronizer
  {
    /// <summary>
    /// Progress messages and refusal reasons, decrypted once when the type is initialized. The
    /// str_SyncUnavailable* values are the non-empty results IsSynchronizeAvailable can return. The
    /// others go out as the message part of progress callbacks, sometimes with an item count
    /// appended.
    /// </summary>
    public static string str_AddScheme = ResourceStrings.Decrypt("", 60667);
    public static string str_ReadSchemeFilesForUpload = ResourceStrings.Decrypt("", 57944);
    public static string str_UploadFilesToServer = ResourceStrings.Decrypt("", 61665);
    public static string str_DownloadSchemeInfo = ResourceStrings.Decrypt("", 60346);
    public static string str_IncorrectInfoFile = ResourceStrings.Decrypt("", 63019);
    public static string str_DownloadFilesFromServer = ResourceStrings.Decrypt("", 63553);
    public static string str_SaveSchemeFiles = ResourceStrings.Decrypt("", 63234);
    public static string str_DeleteSchemeFiles = ResourceStrings.Decrypt("", 60862);
    public static string str_GetSchemeStructure = ResourceStrings.Decrypt("", 63212);
    public static string str_ReadSchemeFiles = ResourceStrings.Decrypt("", 59070);
    public static string str_ReadSyncFiles = ResourceStrings.Decrypt("", 63162);
    public static string str_CheckChanges = ResourceStrings.Decrypt("", 60364);
    public static string str_SynchronizeFiles = ResourceStrings.Decrypt("", 62862);
    public static string str_DeleteFilesFromServer = ResourceStrings.Decrypt("", 60744);
    public static string str_NewRevision = ResourceStrings.Decrypt("", 63688);
    public static string str_SaveFileToSync = ResourceStrings.Decrypt("", 63721);
    public static string str_DeleteFileFromSync = ResourceStrings.Decrypt("", 60539);
    public static string str_Completing = ResourceStrings.Decrypt("", 61980);
    public static string str_SyncUnavailableByVersion = ResourceStrings.Decrypt("", 62669);
    public static string str_SyncUnavailableByOlderVersion = ResourceStrings.Decrypt("", 63237);
    public static string str_SyncUnavailableByKeyRev = ResourceStrings.Decrypt("", 62340);
    public static string str_SyncUnavailableByBackup = ResourceStrings.Decrypt("", 63683);
    /// <summary>
    /// Key passed to every storage and loader call; it comes from schemeInfo.Id or agScheme.GUID,
    /// depending on which constructor ran.
    /// </summary>
    internal Guid SchemeGuid;
    /// <summary>
    /// Only the server-side constructor sets this here. DownloadWithoutSynchronization and
    /// Synchronize overwrite its Header and Revision with the latest server revision. Synchronize
    /// later replaces Header again with the merged info it writes back.
    /// </summary>
    internal SchemeInfo ServerSchemeInfo;
    /// <summary>
    /// Set by the local-side constructor. The download and sync paths create it from the server
    /// caption, with NewFormat on, while it is still null.
    /// </summary>
    internal AGScheme LocalScheme;
    private readonly ISchemeItemsStorage schemeItemsStorage;
    /// <summary>
    /// Multi-language caption from the server store info; when present it takes priority over
    /// schemeCaption in Caption.
    /// </summary>
    private readonly GarraTix.StoreMultiCaption storeCaption;
    private readonly string schemeCaption;
    /// <summary>
    /// UTF-8 text of the local info file, read at construction. UploadToServer and AddKeyRevison
    /// send it as the scheme header. It stays null when storage has no info content.
    /// </summary>
    internal string localInfoContent;
    private readonly GlobalSettings globalSettings;
    /// <summary>
    /// Both times are converted to local time at construction and stay null when the matching info
    /// is absent. Only the public properties read them; the sync logic here does not.
    /// </summary>
    private DateTime? modifiedTimeOnServer;
    private DateTime? modifiedTimeLocal;
    /// <summary>
    /// Fixed identifiers parsed from resource strings during type initialization. HeaderSectionGuid
    /// is the id of the Info section that DownloadWithoutSynchronization appends, so the server
    /// header is stored with the items.
    /// </summary>
    internal static readonly Guid SyncSettingsGuid = Guid.Parse(ResourceStrings.Decrypt("", 63542));
    internal static readonly Guid ReservedGuid = Guid.Parse(ResourceStrings.Decrypt("", 59972));
    internal static readonly Guid HeaderSectionGuid = Guid.Parse(ResourceStrings.Decrypt("", 57505));

    /// <summary>
    /// Which of these is true depends on the constructor used. The download and sync paths can
    /// later fill LocalScheme, after which both are true.
    /// </summary>
    internal bool HasServerScheme
    {
      get => this.ServerSchemeInfo != null;
    }

    internal bool HasLocalScheme
    {
      get => this.LocalScheme != null;
    }

    /// <summary>
    /// Picks the display name in this order: the server store caption in the current language, then
    /// the local caption, then the GUID text. For a server scheme without store info, or a local
    /// scheme with an empty caption, the result is the GUID's string form.
    /// </summary>
    public string Caption
    {
      get
      {
        if (this.storeCaption != null)
          return GarraTix.MultiCaptionExtenders.@get(this.storeCaption, string.Empty, this.globalSettings.Lang);
        return !string.IsNullOrEmpty(this.schemeCaption) ? this.schemeCaption : this.SchemeGuid.ToString();
      }
    }

    public System.Nullable<DateTime> ModifiedTimeOnServer
    {
      get => this.modifiedTimeOnServer;
      set => this.modifiedTimeOnServer = value;
    }

    public System.Nullable<DateTime> ModifiedTimeLocal
    {
      get => this.modifiedTimeLocal;
      set => this.modifiedTimeLocal = value;
    }

    /// <summary>
    /// Only an explicit Allowed grants upload. NotDefined, any other state, or a missing
    /// ServerSchemeInfo all give false, and CanDownload below follows the same rule.
    /// </summary>
    internal bool CanUpload
    {
      get
      {
        return this.ServerSchemeInfo != null && this.ServerSchemeInfo.May(RightType.SchemeUpload) == RightStateAdvanced.Allowed;
      }
    }

    internal bool CanDownload
    {
      get
      {
        return this.ServerSchemeInfo != null && this.ServerSchemeInfo.May(RightType.SchemeDownload) == RightStateAdvanced.Allowed;
      }
    }

    /// <summary>
    /// Upload permission is required first. Unlike CanUpload, the save-server-changes right also
    /// passes when it is NotDefined, so only a state other than Allowed or NotDefined blocks it.
    /// </summary>
    internal bool CanSaveServerChanges
    {
      get
      {
        if (this.ServerSchemeInfo == null)
          return false;
        if (this.CanUpload)
          return this.ServerSchemeInfo.May(RightType.SchemeSaveServerChanges) == RightStateAdvanced.Allowed || this.ServerSchemeInfo.May(RightType.SchemeSaveServerChanges) == RightStateAdvanced.NotDefined;
        return false;
      }
    }

    /// <summary>
    /// Builds a synchronizer for a scheme known from the server. The store info is read before any
    /// field is set. When it is null, storeCaption and ModifiedTimeOnServer stay unset, and Caption
    /// falls back to the GUID text.
    /// </summary>
    public SchemesSynchronizer(
      SchemeInfo schemeInfo,
      GlobalSettings globalSettings,
      ISchemeItemsStorage schemeItemsStorage)
    {
      this.schemeItemsStorage = schemeItemsStorage;
      SchemeStoreInfo schemeStoreInfo = schemeInfo.GetSchemeStoreInfo();
      this.ServerSchemeInfo = schemeInfo;
      this.globalSettings = globalSettings;
      this.SchemeGuid = schemeInfo.Id;
      if (schemeStoreInfo == null)
        return;
      this.storeCaption = schemeStoreInfo.Caption;
      DateTime modified = schemeStoreInfo.Modified;
      this.ModifiedTimeOnServer = new DateTime?(modified.ToLocalTime());
    }

    /// <summary>
    /// Builds a synchronizer for a scheme held locally. The info bytes are kept as text for a later
    /// upload and are also parsed for the modified time. With no info content the constructor
    /// returns early, leaving localInfoContent and ModifiedTimeLocal null.
    /// </summary>
    public SchemesSynchronizer(
      AGScheme agScheme,
      GlobalSettings globalSettings,
      ISchemeItemsStorage schemeItemsStorage)
    {
      this.schemeItemsStorage = schemeItemsStorage;
      this.LocalScheme = agScheme;
      this.SchemeGuid = agScheme.GUID;
      this.schemeCaption = ((MultiCaption) agScheme).Caption;
      this.globalSettings = globalSettings;
      byte[] infoContent = this.schemeItemsStorage.GetInfoContent(this.SchemeGuid);
      if (infoContent == null)
        return;
      this.localInfoContent = Encoding.UTF8.GetString(infoContent);
      SchemeStoreInfo schemeStoreInfo = SchemeStoreInfoHelper.CreateFrom(infoContent);
      DateTime modified = schemeStoreInfo.Modified;
      this.ModifiedTimeLocal = new DateTime?(modified.ToLocalTime());
    }

    /// <summary>
    /// Returns an empty string when a sync may proceed, and the reason as text otherwise. Checks
    /// run in order and the first failing one wins. They are: a LocalScheme already present,
    /// missing server store info, a running version different from the scheme's creator version, a
    /// local last revision of -1, and a newer key revision on the server. Any exception, such as an
    /// unparsable version string, is logged and its message returned.
    /// </summary>
    public virtual string IsSynchronizeAvailable(ISchemeLoader schemeLoader)
    {
      try
      {
        // A non-null LocalScheme returns a message before any server data is examined.
        if ((object) this.LocalScheme != null)
          return ResourceStrings.Decrypt("", 59881);
        SchemeInfo schemeInfo = this.ServerSchemeInfo;
        SchemeStoreInfo schemeStoreInfo = schemeInfo == null ? (SchemeStoreInfo) null : schemeInfo.GetSchemeStoreInfo();
        if (schemeStoreInfo == null)
          return ResourceStrings.Decrypt("", 60122);
        // Only an exact match between the running assembly version and CreatedByVersion passes. A
        // running version above the creator's version yields str_SyncUnavailableByOlderVersion,
        // and one below it yields str_SyncUnavailableByVersion.
        Version version1 = Assembly.GetExecutingAssembly().GetName().Version;
        Version version2 = Version.Parse(schemeStoreInfo.CreatedByVersion);
        if (version1 < version2)
          return SchemesSynchronizer.str_SyncUnavailableByVersion;
        if (version1 > version2)
          return SchemesSynchronizer.str_SyncUnavailableByOlderVersion;
        // A stored last revision of -1 is treated as the backup case and refused.
        int schemeLastRevision = this.schemeItemsStorage.GetSchemeLastRevision(this.SchemeGuid);
        if (schemeLastRevision == -1)
          return SchemesSynchronizer.str_SyncUnavailableByBackup;
        // Scans the server's revision list for a key revision above the local one. With a local
        // last revision of 7, a key revision 9 blocks the sync. Key revisions up to 7, and non-key
        // revisions above it, do not.
        return schemeLoader.GetSchemeRevisions(this.SchemeGuid).Revisions.FirstOrDefault<SchemeRevision>((Func<SchemeRevision, bool>) (e => e.IsKeyRevision && e.Revision > schemeLastRevision)) != null ? SchemesSynchronizer.str_SyncUnavailableByKeyRev : string.Empty;
      }
      catch (Exception ex)
      {
        GlobalSettings.LogError(ResourceStrings.Decrypt("", 57597), ex, (InstalledModule) null);
        return ex.Message;
      }
    }

    /// <summary>
    /// Publishes the whole local scheme as a new server scheme. It opens a transaction at revision
    /// 0, sends localInfoContent as the header, uploads every item from GetSchemeItemsForUpload and
    /// commits. A failing AddScheme is rolled back and its result returned at once. After a
    /// successful commit, the uploaded items and info become the new sync baseline and the last
    /// revision is set to 1. The commit result is returned in either case.
    /// </summary>
    public virtual SchemeAccessResult UploadToServer(
      ISchemeLoader schemeLoader,
      Action<int, string> progress)
    {
      GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 57964) + this.Caption + ResourceStrings.Decrypt("", 60995) + this.SchemeGuid.ToString() + ResourceStrings.Decrypt("", 57897) + schemeLoader.Host + ResourceStrings.Decrypt("", 62715));
      ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(this.SchemeGuid, 0);
      Action<int, string> action = progress;
      if (action != null)
        action(5, SchemesSynchronizer.str_AddScheme);
      SchemeAccessResult schemeAccessResult1 = schemeTransaction.AddScheme(this.localInfoContent);
      if (schemeAccessResult1 != SchemeAccessResult.Ok)
      {
        schemeTransaction.Rollback();
        return schemeAccessResult1;
      }
      Action<int, string> progress1 = progress;
      if (progress1 != null)
        progress1(10, SchemesSynchronizer.str_ReadSchemeFilesForUpload);
      List<SchemeItem> schemeItemsForUpload = this.schemeItemsStorage.GetSchemeItemsForUpload(this.SchemeGuid);
      Action<int, string> action1 = progress;
      if (action1 != null)
        action1(25, SchemesSynchronizer.str_UploadFilesToServer);
      // Item progress maps e of f uploaded items onto 25..90 with integer division: 3 of 12 gives
      // 25 + 195 / 12 = 41.
      schemeTransaction.AddItems((IList<SchemeItem>) schemeItemsForUpload, (Action<int, int>) ((e, f) =>
      {
        Action<int, string> progress2 = progress;
        if (progress2 == null)
          return;
        progress2(25 + 65 * e / f, SchemesSynchronizer.str_UploadFilesToServer + ResourceStrings.Decrypt("", 63626) + e.ToString() + ResourceStrings.Decrypt("", 63575) + f.ToString());
      }), (ManualResetEventSlim) null);
      SchemeAccessResult schemeAccessResult2 = schemeTransaction.Commit();
      Action<int, string> progress3 = progress;
      if (progress3 != null)
        progress3(95, SchemesSynchronizer.str_UploadFilesToServer);
      if (schemeAccessResult2 == SchemeAccessResult.Ok)
      {
        // The old sync copy is dropped first, so items no longer uploaded cannot survive in the
        // baseline. The info bytes are read again from storage rather than taken from
        // localInfoContent.
        this.schemeItemsStorage.DeleteSyncScheme(this.SchemeGuid);
        this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, this.schemeItemsStorage.GetInfoContent(this.SchemeGuid));
        this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, schemeItemsForUpload);
        this.SaveLastRevision(this.SchemeGuid, 1);
      }
      else if (!this.schemeItemsStorage.ExistsSyncStorage(this.SchemeGuid))
      {
        // After a failed commit a baseline is still written, but only when no sync storage exists
        // yet, so an earlier baseline is kept. No revision is recorded on this path.
        this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, this.schemeItemsStorage.GetInfoContent(this.SchemeGuid));
        this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, schemeItemsForUpload);
      }
      Action<int, string> action2 = progress;
      if (action2 != null)
        action2(100, SchemesSynchronizer.str_Completing);
      return schemeAccessResult2;
    }

    /// <summary>
    /// Pushes the whole local scheme as a new key revision on top of the server's latest one. The
    /// transaction starts at that revision, and AddScheme gets true as its third argument. Unlike
    /// UploadToServer, a successful commit does not clear the existing sync copy before saving the
    /// new baseline. The recorded revision is the server's plus one, so a server at revision 7
    /// leaves 8 stored locally.
    /// </summary>
    public virtual SchemeAccessResult AddKeyRevison(
      ISchemeLoader schemeLoader,
      Action<int, string> progress)
    {
      LastSchemeRevison schemeRevision = schemeLoader.GetLastSchemeRevision(this.SchemeGuid);
      GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 63243) + this.Caption + ResourceStrings.Decrypt("", 60256) + this.SchemeGuid.ToString() + ResourceStrings.Decrypt("", 59355) + schemeLoader.Host + ResourceStrings.Decrypt("", 61795));
      ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(this.SchemeGuid, schemeRevision.Revision);
      Action<int, string> action = progress;
      if (action != null)
        action(5, SchemesSynchronizer.str_AddScheme);
      SchemeAccessResult schemeAccessResult1 = schemeTransaction.AddScheme(this.localInfoContent, (string) null, true);
      if (schemeAccessResult1 != SchemeAccessResult.Ok)
      {
        schemeTransaction.Rollback();
        return schemeAccessResult1;
      }
      Action<int, string> progress1 = progress;
      if (progress1 != null)
        progress1(10, SchemesSynchronizer.str_ReadSchemeFilesForUpload);
      List<SchemeItem> schemeItemsForUpload = this.schemeItemsStorage.GetSchemeItemsForUpload(this.SchemeGuid);
      Action<int, string> action1 = progress;
      if (action1 != null)
        action1(25, SchemesSynchronizer.str_UploadFilesToServer);
      // Same 25..90 progress mapping as in UploadToServer; for example, 1 of 4 items gives 25 + 65
      // / 4 = 41.
      schemeTransaction.AddItems((IList<SchemeItem>) schemeItemsForUpload, (Action<int, int>) ((e, f) =>
      {
        Action<int, string> progress2 = progress;
        if (progress2 == null)
          return;
        progress2(25 + 65 * e / f, SchemesSynchronizer.str_UploadFilesToServer + ResourceStrings.Decrypt("", 62084) + e.ToString() + ResourceStrings.Decrypt("", 62097) + f.ToString());
      }), (ManualResetEventSlim) null);
      SchemeAccessResult schemeAccessResult2 = schemeTransaction.Commit();
      Action<int, string> progress3 = progress;
      if (progress3 != null)
        progress3(95, SchemesSynchronizer.str_UploadFilesToServer);
      if (schemeAccessResult2 == SchemeAccessResult.Ok)
      {
        this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, this.schemeItemsStorage.GetInfoContent(this.SchemeGuid));
        this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, schemeItemsForUpload);
        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 58666) + (schemeRevision.Revision + 1).ToString());
        this.SaveLastRevision(this.SchemeGuid, schemeRevision.Revision + 1);
      }
      else if (!this.schemeItemsStorage.ExistsSyncStorage(this.SchemeGuid))
      {
        this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, this.schemeItemsStorage.GetInfoContent(this.SchemeGuid));
        this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, schemeItemsForUpload);
      }
      Action<int, string> action2 = progress;
      if (action2 != null)
        action2(100, SchemesSynchronizer.str_Completing);
      return schemeAccessResult2;
    }

    /// <summary>
    /// Replaces the local copy with the server's current items without merging. It returns an empty
    /// string on success, or str_IncorrectInfoFile when the server info cannot be read or is null.
    /// Local and sync storage are both cleared and refilled with the same item list, so afterwards
    /// local, sync and server agree. The fetched revision is stored as the last one.
    /// </summary>
    public virtual string DownloadWithoutSynchronization(
      ISchemeLoader schemeLoader,
      Action<int, string> progress,
      ManualResetEventSlim resetEvent = null)
    {
      GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60541) + this.Caption + ResourceStrings.Decrypt("", 57483) + this.SchemeGuid.ToString() + ResourceStrings.Decrypt("", 63174) + schemeLoader.Host + ResourceStrings.Decrypt("", 58198));
      Action<int, string> action1 = progress;
      if (action1 != null)
        action1(5, SchemesSynchronizer.str_DownloadSchemeInfo);
      LastSchemeRevison lastSchemeRevison;
      // When the revision lookup fails, Header and Revision keep the values the instance already
      // had, and the download goes on with them.
      if ((lastSchemeRevison = schemeLoader.GetLastSchemeRevision(this.SchemeGuid)).Result == SchemeAccessResult.Ok)
      {
        this.ServerSchemeInfo.Header = lastSchemeRevison.Header;
        this.ServerSchemeInfo.Revision = lastSchemeRevison.Revision;
      }
      // Cancellation checkpoint through resetEvent; each checkpoint comes before local storage is
      // cleared.
      resetEvent.ThrowCancelIfSet();
      if (this.LocalScheme == null)
      {
        // The try only guards reading the store info. A parse failure and a null result end in the
        // same message, and nothing in storage has been touched yet.
        SchemeStoreInfo schemeStoreInfo;
        try
        {
          schemeStoreInfo = this.ServerSchemeInfo.GetSchemeStoreInfo();
        }
        catch
        {
          return SchemesSynchronizer.str_IncorrectInfoFile;
        }
        if (schemeStoreInfo != null)
          this.LocalScheme = new AGScheme(GarraTix.MultiCaptionExtenders.@get(schemeStoreInfo.Caption, string.Empty, this.globalSettings.Lang), this.SchemeGuid)
          {
            NewFormat = true
          };
        else
          return SchemesSynchronizer.str_IncorrectInfoFile;
      }
      resetEvent.ThrowCancelIfSet();
      Action<int, string> action2 = progress;
      if (action2 != null)
        action2(15, SchemesSynchronizer.str_DownloadFilesFromServer);
      // Download progress spans 15..85: item 5 of 20 reports 15 + 350 / 20 = 32.
      List<SchemeItem> items = schemeLoader.GetItems(this.ServerSchemeInfo, (Action<int, int>) ((e, f) =>
      {
        Action<int, string> progress2 = progress;
        if (progress2 == null)
          return;
        progress2(15 + 70 * e / f, SchemesSynchronizer.str_DownloadFilesFromServer + ResourceStrings.Decrypt("", 57637) + e.ToString() + ResourceStrings.Decrypt("", 62975) + f.ToString());
      }), resetEvent);
      // The server header is stored as an extra Info section with an empty parent and the fixed
      // HeaderSectionGuid. It is therefore written to local and sync storage together with the
      // items.
      items.Add((SchemeItem) new SchemeSection(Guid.Empty, SchemesSynchronizer.HeaderSectionGuid, string.Empty, SectionType.Info, Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header)));
      Action<int, string> action3 = progress;
      if (action3 != null)
        action3(85, SchemesSynchronizer.str_DeleteSchemeFiles);
      // Both copies are deleted before saving, so the stored sets hold exactly the downloaded
      // items. Local items absent on the server do not survive.
      this.schemeItemsStorage.DeleteScheme(this.SchemeGuid);
      this.schemeItemsStorage.DeleteSyncScheme(this.SchemeGuid);
      Action<int, string> action4 = progress;
      if (action4 != null)
        action4(90, SchemesSynchronizer.str_SaveSchemeFiles);
      this.schemeItemsStorage.SaveSchemeItems(this.SchemeGuid, items);
      Action<int, string> action5 = progress;
      if (action5 != null)
        action5(95, SchemesSynchronizer.str_SaveFileToSync);
      this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, items);
      // Uses the revision object fetched at the start, so the stored number matches the header
      // applied from that same lookup.
      this.SaveLastRevision(this.SchemeGuid, lastSchemeRevison.Revision);
      Action<int, string> action6 = progress;
      if (action6 != null)
        action6(100, SchemesSynchronizer.str_Completing);
      return string.Empty;
    }

    /// <summary>
    /// Three-way merge of one scheme. The server structure, local items and sync copy are compared,
    /// and items the server changed are downloaded. Each affected item becomes a merge entry whose
    /// SyncResult flags pick what is deleted or saved on the server, in the sync copy and locally.
    /// With withUpload, server changes run in one transaction, and ChangeByOther restarts the
    /// method against the newer revision. Without it, only local and sync storage change. The
    /// optional dictionaries let a restart reuse items already read.
    /// </summary>
    public virtual SchemeAccessResult Synchronize(
      ISchemeLoader schemeLoader,
      bool withUpload,
      Action<int, string> progress,
      Dictionary<System.Guid, IServerSyncItem> localSchemeItems = null,
      Dictionary<System.Guid, IServerSyncItem> syncSchemeItems = null,
      ManualResetEventSlim resetEvent = null)
    {
      GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62695) + (withUpload ? ResourceStrings.Decrypt("", 59596) : ResourceStrings.Decrypt("", 60184)) + ResourceStrings.Decrypt("", 63285) + this.Caption + ResourceStrings.Decrypt("", 58578) + this.SchemeGuid.ToString() + ResourceStrings.Decrypt("", 59739) + schemeLoader.Host + ResourceStrings.Decrypt("", 59609));
      try
      {
        Action<int, string> action1 = progress;
        if (action1 != null)
          action1(5, SchemesSynchronizer.str_DownloadSchemeInfo);
        // The latest server revision feeds Header and Revision, and a failed lookup leaves the
        // previous values. schemeRevision is kept because its Revision, plus one after an upload,
        // is what gets recorded at the end.
        LastSchemeRevison schemeRevision = schemeLoader.GetLastSchemeRevision(this.SchemeGuid);
        if (schemeRevision.Result == SchemeAccessResult.Ok)
        {
          this.ServerSchemeInfo.Header = schemeRevision.Header;
          this.ServerSchemeInfo.Revision = schemeRevision.Revision;
        }
        if (this.LocalScheme == null)
        {
          // Unlike the download path, a null store info here leaves LocalScheme unset without
          // returning an error.
          SchemeStoreInfo schemeStoreInfo = this.ServerSchemeInfo.GetSchemeStoreInfo();
          if (schemeStoreInfo != null)
            this.LocalScheme = new AGScheme(GarraTix.MultiCaptionExtenders.@get(schemeStoreInfo.Caption, string.Empty, this.globalSettings.Lang), this.SchemeGuid)
            {
              NewFormat = true
            };
        }
        // Any non-empty refusal text is thrown as a plain Exception. The catch below does not
        // handle it, so it reaches the caller.
        string availableBySchemeLoader = this.IsSynchronizeAvailable(schemeLoader);
        if (!string.IsNullOrEmpty(availableBySchemeLoader))
          throw new Exception(availableBySchemeLoader);
        resetEvent.ThrowCancelIfSet();
        Action<int, string> actionStructure = progress;
        // The reported percent drops from 5 back to 0 here, before the reading stages.
        if (actionStructure != null)
          actionStructure(0, SchemesSynchronizer.str_GetSchemeStructure);
        // Server structure keyed by item Guid. ToDictionary throws on a repeated Guid, so the
        // structure has to carry unique ids.
        Dictionary<System.Guid, ServerSchemeItem> dictionary1 = schemeLoader.GetSchemeStructure(this.ServerSchemeInfo, resetEvent).ToServerSchemeItemList().ToDictionary<ServerSchemeItem, System.Guid>((Func<ServerSchemeItem, System.Guid>) (e => e.Guid));
        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60066) + dictionary1.Count.ToString() + ResourceStrings.Decrypt("", 63363));
        Action<int, string> action2 = progress;
        if (action2 != null)
          action2(4, SchemesSynchronizer.str_ReadSchemeFiles);
        // When the caller passes the dictionaries, as the restart does, they are reused instead of
        // storage being read again.
        if (localSchemeItems == null)
          localSchemeItems = this.schemeItemsStorage.GetLocalItems(this.SchemeGuid, true).ToDictionary<IServerSyncItem, System.Guid>((Func<IServerSyncItem, System.Guid>) (e => e.Guid));
        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62490) + localSchemeItems.Count.ToString() + ResourceStrings.Decrypt("", 60752));
        Action<int, string> action3 = progress;
        if (action3 != null)
          action3(8, SchemesSynchronizer.str_ReadSyncFiles);
        if (syncSchemeItems == null)
          syncSchemeItems = this.schemeItemsStorage.GetLocalSyncItems(this.SchemeGuid, true).ToDictionary<IServerSyncItem, System.Guid>((Func<IServerSyncItem, System.Guid>) (e => e.Guid));
        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62490) + syncSchemeItems.Count.ToString() + ResourceStrings.Decrypt("", 58349));
        resetEvent.ThrowCancelIfSet();
        // The baseline for spotting server changes is the sync copy, or the local items while the
        // sync copy is empty.
        Dictionary<System.Guid, IServerSyncItem> dictionary2 = syncSchemeItems.Any<KeyValuePair<System.Guid, IServerSyncItem>>() ? syncSchemeItems : localSchemeItems;
        Action<int, string> action4 = progress;
        if (action4 != null)
          action4(12, SchemesSynchronizer.str_CheckChanges);
        // Chooses which server items to download. An item is taken when the baseline lacks it or
        // holds a different hash, and the server grants SchemeSynchronization. With a sync
        // baseline, an item whose local copy is missing or differs from the server is also taken
        // when synchronization is allowed but upload is not. For example, if sync and server are
        // both at h1 and local was edited to h2, the item is downloaded only when the user may not
        // upload.
        List<ServerSchemeItem> serverSchemeItemList = new List<ServerSchemeItem>();
        foreach (ServerSchemeItem serverSchemeItem1 in dictionary1.Values)
        {
          IServerSyncItem serverSyncItem;
          // The baseline item receives the server's current rights before the hashes are compared.
          if ((dictionary2.TryGetValue(serverSchemeItem1.Guid, out serverSyncItem) ? serverSyncItem : (IServerSyncItem) null) != null)
            serverSyncItem.Rights = serverSchemeItem1.Rights;
          if (serverSyncItem == null || serverSyncItem.Hash != serverSchemeItem1.Hash)
          {
            if (serverSchemeItem1.ServerRights != null && SchemeItemRightsHolderImplements.May((IList<UserRight>) serverSchemeItem1.ServerRights, RightType.SchemeSynchronization) == RightStateAdvanced.Allowed)
            {
              serverSchemeItemList.Add(serverSchemeItem1);
              continue;
            }
          }
          if (dictionary2 == syncSchemeItems)
          {
            IServerSyncItem serverSyncItem1;
            if ((localSchemeItems.TryGetValue(serverSchemeItem1.Guid, out serverSyncItem1) ? serverSyncItem1 : (IServerSyncItem) null) == null || serverSyncItem1.Hash != serverSchemeItem1.Hash)
            {
              if (serverSchemeItem1.ServerRights != null && SchemeItemRightsHolderImplements.May((IList<UserRight>) serverSchemeItem1.ServerRights, RightType.SchemeSynchronization) == RightStateAdvanced.Allowed && SchemeItemRightsHolderImplements.May((IList<UserRight>) serverSchemeItem1.ServerRights, RightType.SchemeUpload) != RightStateAdvanced.Allowed)
                serverSchemeItemList.Add(serverSchemeItem1);
            }
          }
        }
        resetEvent.ThrowCancelIfSet();
        Action<int, string> action5 = progress;
        if (action5 != null)
          action5(15, SchemesSynchronizer.str_DownloadFilesFromServer);
        List<SchemeItem> source = new List<SchemeItem>();
        if (serverSchemeItemList.Count > 0)
        {
          GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 63352) + serverSchemeItemList.Count.ToString() + ResourceStrings.Decrypt("", 62095));
          // Only items whose rights include CanRead are fetched; other items chosen above are
          // dropped here. Progress spans 15..30, so 1 of 4 reports 15 + 15 / 4 = 18.
          List<ServerSchemeItem> readableSchemeItems = serverSchemeItemList.Where<ServerSchemeItem>((Func<ServerSchemeItem, bool>) (e => (e.Rights & SchemeItemsRights.CanRead) == SchemeItemsRights.CanRead)).ToList<ServerSchemeItem>();
          foreach (ServerSchemeItem serverSchemeItem2 in readableSchemeItems)
            GlobalSettings.LogInfo(serverSchemeItem2.ToString());
          source = schemeLoader.GetItems(this.ServerSchemeInfo, ((IEnumerable<ServerSchemeItem>) readableSchemeItems).ToSchemeItemsList<ServerSchemeItem>(), (Action<int, int>) ((e, f) =>
          {
            Action<int, string> progress2 = progress;
            if (progress2 == null)
              return;
            progress2(15 + 15 * e / f, SchemesSynchronizer.str_DownloadFilesFromServer + ResourceStrings.Decrypt("", 63037) + e.ToString() + ResourceStrings.Decrypt("", 58162) + f.ToString());
          }), resetEvent);
        }
        // The downloaded items are converted into sync elements, which are attached below as the
        // ServerItem of merge entries.
        List<IServerSyncItem> list1 = source.ToSchemeItemsList<SchemeItem>().ConvertToSyncElements();
        resetEvent.ThrowCancelIfSet();
        // Collects one merge entry per affected Guid. Each entry is an empty copy of some item,
        // with LocalItem, ServerItem and ServerSyncItem attached as available. A null from
        // CreateEmptyCopy leaves that item out of the merge.
        Dictionary<System.Guid, IServerSyncItem> dictionary3 = new Dictionary<System.Guid, IServerSyncItem>();
        // A local item gets an entry when the server lacks it, or when the hashes differ and
        // synchronization is allowed.
        foreach (IServerSyncItem serverSyncItem2 in localSchemeItems.Values)
        {
          ServerSchemeItem serverSchemeItem3;
          if ((dictionary1.TryGetValue(serverSyncItem2.Guid, out serverSchemeItem3) ? serverSchemeItem3 : (ServerSchemeItem) null) == null || serverSyncItem2.Hash != serverSchemeItem3.Hash && serverSchemeItem3.ServerRights != null && SchemeItemRightsHolderImplements.May((IList<UserRight>) serverSchemeItem3.ServerRights, RightType.SchemeSynchronization) == RightStateAdvanced.Allowed)
          {
            IServerSyncItem serverSyncItemResult = serverSyncItem2.CreateEmptyCopy();
            if (serverSyncItemResult != null)
            {
              // Rights come from the server item. For items the server lacks, they are derived
              // through GetParentsRights from the server structure and the local items.
              serverSyncItemResult.Rights = serverSchemeItem3?.Rights ?? serverSyncItem2.GetParentsRights(dictionary1, localSchemeItems);
              serverSyncItemResult.LocalItem = serverSyncItem2;
              dictionary3.Add(serverSyncItemResult.Guid, serverSyncItemResult);
            }
          }
          else if (serverSchemeItem3.ServerRights != null && SchemeItemRightsHolderImplements.May((IList<UserRight>) serverSchemeItem3.ServerRights, RightType.SchemeSynchronization) == RightStateAdvanced.Allowed)
          {
            // Reached only when the server holds the item with the same hash as the local copy and
            // grants synchronization. An entry is made when the sync copy's hash differs from the
            // local one.
            IServerSyncItem serverSyncItem3;
            if (syncSchemeItems.TryGetValue(serverSyncItem2.Guid, out serverSyncItem3) && serverSyncItem3.Hash != serverSyncItem2.Hash)
            {
              IServerSyncItem serverSyncItemResult = serverSyncItem2.CreateEmptyCopy();
              if (serverSyncItemResult != null)
              {
                serverSyncItemResult.Rights = serverSchemeItem3?.Rights ?? serverSyncItem2.GetParentsRights(dictionary1, localSchemeItems);
                serverSyncItemResult.LocalItem = serverSyncItem2;
                dictionary3.Add(serverSyncItemResult.Guid, serverSyncItemResult);
              }
            }
          }
        }
        // A downloaded server item attaches to an existing entry or gets a new one. Either way,
        // the entry's rights are replaced by the downloaded item's rights.
        foreach (IServerSyncItem serverSyncItem in list1)
        {
          IServerSyncItem serverSyncItem4;
          if ((dictionary3.TryGetValue(serverSyncItem.Guid, out serverSyncItem4) ? serverSyncItem4 : (IServerSyncItem) null) != null)
          {
            serverSyncItem4.ServerItem = serverSyncItem;
            serverSyncItem4.Rights = serverSyncItem.Rights;
          }
          else
          {
            IServerSyncItem serverSyncItemResult = serverSyncItem.CreateEmptyCopy();
            if (serverSyncItemResult != null)
            {
              serverSyncItemResult.ServerItem = serverSyncItem;
              serverSyncItemResult.Rights = serverSyncItem.Rights;
              dictionary3.Add(serverSyncItemResult.Guid, serverSyncItemResult);
            }
          }
        }
        // For an existing entry, the sync copy becomes ServerSyncItem. If that entry has no
        // downloaded item but the server still lists the Guid, the sync copy also stands in as
        // ServerItem. A sync item with no entry and no local item gets its own entry, with
        // ServerItem and Rights filled only when the server still lists it. Sync items with a
        // local counterpart and no entry are ignored.
        foreach (IServerSyncItem serverSyncItem in syncSchemeItems.Values)
        {
          IServerSyncItem serverSyncItem5;
          if ((dictionary3.TryGetValue(serverSyncItem.Guid, out serverSyncItem5) ? serverSyncItem5 : (IServerSyncItem) null) != null)
          {
            serverSyncItem5.ServerSyncItem = serverSyncItem;
            if (serverSyncItem5.ServerItem == null)
            {
              ServerSchemeItem serverSchemeItem;
              if ((dictionary1.TryGetValue(serverSyncItem.Guid, out serverSchemeItem) ? serverSchemeItem : (ServerSchemeItem) null) != null)
                serverSyncItem5.ServerItem = serverSyncItem;
            }
          }
          else
          {
            IServerSyncItem serverSyncItem6;
            ServerSchemeItem serverSchemeItem;
            IServerSyncItem localItem = localSchemeItems.TryGetValue(serverSyncItem.Guid, out serverSyncItem6) ? serverSyncItem6 : (IServerSyncItem) null;
            ServerSchemeItem serverItem = dictionary1.TryGetValue(serverSyncItem.Guid, out serverSchemeItem) ? serverSchemeItem : (ServerSchemeItem) null;
            if (localItem == null)
            {
              IServerSyncItem serverSyncItemResult = serverSyncItem.CreateEmptyCopy();
              if (serverSyncItemResult != null)
              {
                if (serverItem == null)
                {
                  serverSyncItemResult.ServerSyncItem = serverSyncItem;
                  dictionary3.Add(serverSyncItemResult.Guid, serverSyncItemResult);
                }
                else
                {
                  serverSyncItemResult.ServerSyncItem = serverSyncItem;
                  serverSyncItemResult.ServerItem = serverSyncItem;
                  serverSyncItemResult.Rights = serverSyncItem.Rights;
                  dictionary3.Add(serverSyncItemResult.Guid, serverSyncItemResult);
                }
              }
            }
          }
        }
        resetEvent.ThrowCancelIfSet();
        // Only entries whose Rights, read as an unsigned number, exceed 1 run Synchronize; the
        // others keep their SyncResult for the selections below. total counts all entries, and
        // complete advances only when progress is supplied. With 10 entries, the fourth reported
        // step is 30 + 20 * 3 / 10 = 36.
        if (dictionary3.Any<KeyValuePair<System.Guid, IServerSyncItem>>())
        {
          int complete = 0;
          int total = dictionary3.Count;
          // One serializer is resolved per run and shared by the Synchronize calls of all entries.
          IElementSettingsSerializer messagePackSerializer = this.GetMessagePackSerializer();
          GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60228) + dictionary3.Count.ToString() + ResourceStrings.Decrypt("", 57710));
          foreach (IServerSyncItem serverSyncItem in dictionary3.Values.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (uint) e.Rights > 1U)))
          {
            Action<int, string> progress2 = progress;
            if (progress2 != null)
            {
              int num1 = 30 + 20 * complete / total;
              string[] strArray = new string[5];
              strArray[0] = SchemesSynchronizer.str_SynchronizeFiles;
              strArray[1] = ResourceStrings.Decrypt("", 62491);
              int num2 = complete;
              complete = num2 + 1;
              strArray[2] = num2.ToString();
              strArray[3] = ResourceStrings.Decrypt("", 59655);
              strArray[4] = total.ToString();
              string str = string.Concat(strArray);
              progress2(num1, str);
            }
            serverSyncItem.Synchronize(this.globalSettings, messagePackSerializer);
            GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60169) + serverSyncItem.FileName + ResourceStrings.Decrypt("", 58578) + serverSyncItem.SectionType.ToString() + ResourceStrings.Decrypt("", 59739) + serverSyncItem.Rights.ToString() + ResourceStrings.Decrypt("", 62520) + serverSyncItem.SyncType.ToString() + ResourceStrings.Decrypt("", 61869) + serverSyncItem.SyncResult.ToString() + ResourceStrings.Decrypt("", 59577));
          }
        }
        resetEvent.ThrowCancelIfSet();
        // Header merge. schemeStoreInfoLocal is read from the server header, schemeStoreInfo1 from
        // the sync info, and schemeStoreInfo2 from the local info. The merged info takes GUID and
        // Created from the local info and Modified from the server. flag1 marks any difference
        // that has to be written back.
        SchemeStoreInfo schemeStoreInfoLocal = this.ServerSchemeInfo.GetSchemeStoreInfo();
        SchemeStoreInfo schemeStoreInfo1 = SchemeStoreInfoHelper.CreateFrom(this.schemeItemsStorage.GetSyncInfoContent(this.SchemeGuid));
        SchemeStoreInfo schemeStoreInfo2 = SchemeStoreInfoHelper.CreateFrom(this.schemeItemsStorage.GetInfoContent(this.SchemeGuid));
        SchemeStoreInfo schemeStoreInfo3 = new SchemeStoreInfo();
        bool flag1 = false;
        Version version1 = Version.Parse(schemeStoreInfo2.CreatedByVersion);
        Version version2 = Version.Parse(schemeStoreInfoLocal.CreatedByVersion);
        schemeStoreInfo3.GUID = schemeStoreInfo2.GUID;
        schemeStoreInfo3.Created = schemeStoreInfo2.Created;
        // When the versions differ, the higher one wins and flag1 forces a write-back; equal
        // versions keep the local string.
        if (version1 != version2)
        {
          schemeStoreInfo3.CreatedByVersion = version1 > version2 ? schemeStoreInfo2.CreatedByVersion : schemeStoreInfoLocal.CreatedByVersion;
          flag1 = true;
        }
        else
          schemeStoreInfo3.CreatedByVersion = schemeStoreInfo2.CreatedByVersion;
        bool flag2 = false;
        // When the server and local captions differ, the server caption is used if the local
        // caption still equals the sync one. Otherwise the local caption is kept and flag2 asks
        // for an upload. Sync "A", local "A", server "B" gives "B" with no upload. Sync "A", local
        // "C", server "B" gives "C" and sets flag2.
        if (!schemeStoreInfoLocal.Caption.settingsEquals((object) schemeStoreInfo2.Caption))
        {
          schemeStoreInfo3.Caption = schemeStoreInfo1 != null && schemeStoreInfo1.Caption.settingsEquals((object) schemeStoreInfo2.Caption) ? schemeStoreInfoLocal.Caption : schemeStoreInfo2.Caption;
          flag1 = true;
          flag2 = !schemeStoreInfo1.Caption.settingsEquals((object) schemeStoreInfo2.Caption);
        }
        else
          schemeStoreInfo3.Caption = schemeStoreInfo2.Caption;
        schemeStoreInfo3.Modified = schemeStoreInfoLocal.Modified;
        // The write-back runs when any merge entry exists or the header changed. Otherwise, only
        // the merged header is written to both info files.
        if (dictionary3.Any<KeyValuePair<System.Guid, IServerSyncItem>>() | flag1)
        {
          List<IServerSyncItem> list2 = dictionary3.Values.ToList<IServerSyncItem>();
          // Root entries (empty ParentGuid) that carry any delete flag are dropped, so no root
          // item is deleted anywhere by this run.
          if (list2.Any<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => SchemesSynchronizer.IsDeletedRootItem(e))))
          {
            list2 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => !SchemesSynchronizer.IsDeletedRootItem(e))).ToList<IServerSyncItem>();
            GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 57583));
          }
          // Each group flagged for deletion from both sync and local storage is passed to
          // SetDeleted with a fresh list of all ElementsStoreSync entries. ToList snapshots the
          // groups before the loop starts.
          foreach (ElementsStoreSync elementsStoreSync in list2.OfType<ElementsStoreSync>().Where<ElementsStoreSync>((Func<ElementsStoreSync, bool>) (e => e.IsGroup && (e.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync && (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)).ToList<ElementsStoreSync>())
            list2.OfType<ElementsStoreSync>().ToList<ElementsStoreSync>().SetDeleted(elementsStoreSync);
          // The SyncResult flags now decide the server work: DeleteFromServer entries form the
          // delete batch and SaveToServer entries the upload batch. A single entry can be in both.
          List<SchemeItem> list3 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer)).ConvertToSchemeItems();
          List<SchemeItem> list4 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.SaveToServer) == SyncResult.SaveToServer)).ConvertToSchemeItems();
          if (withUpload)
          {
            // flag3 records that the bumped revision has already been stored, and flag4 records a
            // ChangeByOther outcome that leads to a restart.
            bool flag3 = false;
            bool flag4 = false;
            // A transaction is opened only when there is something to delete or upload, or the
            // local caption changed. The header sent carries Modified set to the current UTC time.
            if (list3.Any<SchemeItem>() || list4.Any<SchemeItem>() || flag2)
            {
              schemeStoreInfo3.Modified = DateTime.UtcNow;
              this.ServerSchemeInfo.Header = SchemesSynchronizer.GetHeaderFromSchemeStoreInfo(schemeStoreInfo3);
              Action<int, string> progress2 = progress;
              if (progress2 != null)
                progress2(50, SchemesSynchronizer.str_DeleteFilesFromServer);
              ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(this.ServerSchemeInfo);
              SchemeAccessResult schemeAccessResult1 = SchemeAccessResult.Ok;
              try
              {
                // The header is sent only when a sync info file exists.
                if (schemeStoreInfo1 != null)
                  schemeTransaction.AddScheme(this.ServerSchemeInfo.Header);
                if (list3.Any<SchemeItem>())
                {
                  schemeAccessResult1 = schemeTransaction.DeleteItems((IList<SchemeItem>) list3, (Action<int, int>) ((e, f) =>
                  {
                    Action<int, string> progress3 = progress;
                    if (progress3 == null)
                      return;
                    progress3(50 + 5 * e / f, SchemesSynchronizer.str_DeleteFilesFromServer + ResourceStrings.Decrypt("", 60542) + e.ToString() + ResourceStrings.Decrypt("", 57436) + f.ToString());
                  }), resetEvent).Result;
                }
                // BeginTransaction, Store and ChangeByQueue results roll back and are returned.
                // ChangeByOther sets flag4 and skips the later steps. Ok goes on to the upload,
                // and the same rule then applies to the upload result and to the commit. Upload
                // progress spans 55..85, so 2 of 3 reports 55 + 60 / 3 = 75.
                switch (schemeAccessResult1)
                {
                  case SchemeAccessResult.BeginTransaction:
                  case SchemeAccessResult.Store:
                  case SchemeAccessResult.ChangeByQueue:
                    schemeTransaction.Rollback();
                    return schemeAccessResult1;
                  case SchemeAccessResult.ChangeByOther:
                    flag4 = true;
                    break;
                  case SchemeAccessResult.Ok:
                    GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 58760) + list3.Count.ToString() + ResourceStrings.Decrypt("", 62095));
                    Action<int, string> progress4 = progress;
                    if (progress4 != null)
                      progress4(55, SchemesSynchronizer.str_UploadFilesToServer);
                    SchemeAccessResult schemeAccessResult2 = SchemeAccessResult.Ok;
                    if (list4.Any<SchemeItem>())
                    {
                      schemeAccessResult2 = schemeTransaction.AddItems((IList<SchemeItem>) list4, (Action<int, int>) ((e, f) =>
                      {
                        Action<int, string> progress5 = progress;
                        if (progress5 == null)
                          return;
                        progress5(55 + 30 * e / f, SchemesSynchronizer.str_UploadFilesToServer + ResourceStrings.Decrypt("", 61871) + e.ToString() + ResourceStrings.Decrypt("", 62450) + f.ToString());
                      }), resetEvent).Result;
                    }
                    switch (schemeAccessResult2)
                    {
                      case SchemeAccessResult.BeginTransaction:
                      case SchemeAccessResult.Store:
                      case SchemeAccessResult.ChangeByQueue:
                        schemeTransaction.Rollback();
                        return schemeAccessResult2;
                      case SchemeAccessResult.ChangeByOther:
                        flag4 = true;
                        break;
                      case SchemeAccessResult.Ok:
                        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 59516) + list4.Count.ToString() + ResourceStrings.Decrypt("", 63408));
                        SchemeAccessResult schemeAccessResult3 = schemeTransaction.Commit();
                        switch (schemeAccessResult3)
                        {
                          case SchemeAccessResult.BeginTransaction:
                          case SchemeAccessResult.Store:
                          case SchemeAccessResult.ChangeByQueue:
                            schemeTransaction.Rollback();
                            return schemeAccessResult3;
                          case SchemeAccessResult.ChangeByOther:
                            flag4 = true;
                            break;
                        }
                        break;
                    }
                    break;
                }
                // Reached whenever no early return happened, including when flag4 is set. The
                // server's revision plus one is stored.
                GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62565) + (schemeRevision.Revision + 1).ToString());
                this.SaveLastRevision(this.SchemeGuid, schemeRevision.Revision + 1);
                flag3 = true;
              }
              catch (OperationCanceledException)
              {
                // Cancellation inside the transaction rolls it back before passing the exception
                // on.
                schemeTransaction.Rollback();
                throw;
              }
            }
            // Cancellation is checked once more before any local storage is written.
            if (resetEvent != null && resetEvent.IsSet)
              throw new OperationCanceledException();
            // Write-back after the transaction, or when none was needed. The merged header goes to
            // both info files, SaveToSync entries are written and DeleteFromSync entries removed
            // from the sync copy. SaveToLocal entries are saved and DeleteFromLocal entries
            // deleted locally, and then a backup is taken. When no transaction ran, the fetched
            // server revision is recorded unchanged.
            if (!flag4)
            {
              this.ServerSchemeInfo.Header = SchemesSynchronizer.GetHeaderFromSchemeStoreInfo(schemeStoreInfo3);
              Action<int, string> progress5 = progress;
              if (progress5 != null)
                progress5(85, SchemesSynchronizer.str_SaveFileToSync);
              this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header));
              this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, (IEnumerable<IServerSyncItem>) list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync)), true);
              Action<int, string> progress6 = progress;
              if (progress6 != null)
                progress6(90, SchemesSynchronizer.str_DeleteFileFromSync);
              this.schemeItemsStorage.DeleteSyncSchemeItems(this.SchemeGuid, list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync)));
              Action<int, string> progress7 = progress;
              if (progress7 != null)
                progress7(95, SchemesSynchronizer.str_SaveSchemeFiles);
              this.schemeItemsStorage.SaveInfoContent(this.SchemeGuid, Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header));
              List<IServerSyncItem> list5 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)).ToList<IServerSyncItem>();
              GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62489) + list5.Count.ToString() + ResourceStrings.Decrypt("", 62926));
              this.schemeItemsStorage.SaveSchemeItems(this.SchemeGuid, (IEnumerable<IServerSyncItem>) list5);
              List<IServerSyncItem> list6 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)).ToList<IServerSyncItem>();
              GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60356) + list6.Count.ToString() + ResourceStrings.Decrypt("", 62926));
              Action<int, string> progress8 = progress;
              if (progress8 != null)
                progress8(96, SchemesSynchronizer.str_DeleteSchemeFiles);
              this.schemeItemsStorage.DeleteSchemeItems(this.SchemeGuid, list6);
              SchemeBackup.Save(this.LocalScheme.GUID, false);
              Action<int, string> progress9 = progress;
              if (progress9 != null)
                progress9(100, SchemesSynchronizer.str_Completing);
              if (!flag3)
                this.SaveLastRevision(this.SchemeGuid, schemeRevision.Revision);
              return SchemeAccessResult.Ok;
            }
            Action<int, string> progress10 = progress;
            if (progress10 != null)
              progress10(90, SchemesSynchronizer.str_NewRevision);
            // On ChangeByOther, the newer revision is fetched and the whole merge runs again with
            // the same item dictionaries. If the lookup fails, its result is returned after
            // completion is reported.
            schemeRevision = schemeLoader.GetLastSchemeRevision(this.SchemeGuid);
            if (schemeRevision.Result == SchemeAccessResult.Ok)
            {
              this.ServerSchemeInfo.Revision = schemeRevision.Revision;
              return this.Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
            }
            Action<int, string> action6 = progress;
            if (action6 != null)
              action6(100, SchemesSynchronizer.str_Completing);
            return schemeRevision.Result;
          }
          else
          {
            // Nothing goes to the server here. The sync info is set to the server header as
            // fetched, while the local info gets the merged header. Sync entries are removed where
            // no server item was attached, not by the DeleteFromSync flag, and the fetched server
            // revision is recorded.
            Action<int, string> progress11 = progress;
            if (progress11 != null)
              progress11(50, SchemesSynchronizer.str_SaveFileToSync);
            this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header));
            this.schemeItemsStorage.SaveSchemeItemsToSync(this.SchemeGuid, (IEnumerable<IServerSyncItem>) list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync)), false);
            Action<int, string> progress12 = progress;
            if (progress12 != null)
              progress12(60, SchemesSynchronizer.str_DeleteFileFromSync);
            this.schemeItemsStorage.DeleteSyncSchemeItems(this.SchemeGuid, list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => e.ServerItem == null)));
            Action<int, string> progress13 = progress;
            if (progress13 != null)
              progress13(70, SchemesSynchronizer.str_SaveSchemeFiles);
            this.ServerSchemeInfo.Header = SchemesSynchronizer.GetHeaderFromSchemeStoreInfo(schemeStoreInfo3);
            this.schemeItemsStorage.SaveInfoContent(this.SchemeGuid, Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header));
            List<IServerSyncItem> list7 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal)).ToList<IServerSyncItem>();
            GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62489) + list7.Count.ToString() + ResourceStrings.Decrypt("", 62926));
            this.schemeItemsStorage.SaveSchemeItems(this.SchemeGuid, (IEnumerable<IServerSyncItem>) list7);
            List<IServerSyncItem> list8 = list2.Where<IServerSyncItem>((Func<IServerSyncItem, bool>) (e => (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal)).ToList<IServerSyncItem>();
            GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60356) + list8.Count.ToString() + ResourceStrings.Decrypt("", 62926));
            Action<int, string> progress14 = progress;
            if (progress14 != null)
              progress14(80, SchemesSynchronizer.str_DeleteSchemeFiles);
            this.schemeItemsStorage.DeleteSchemeItems(this.SchemeGuid, list8);
            SchemeBackup.Save(this.LocalScheme.GUID, false);
            Action<int, string> progress15 = progress;
            if (progress15 != null)
              progress15(100, SchemesSynchronizer.str_Completing);
            GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60980) + schemeRevision.Revision.ToString());
            this.SaveLastRevision(this.SchemeGuid, schemeRevision.Revision);
            return SchemeAccessResult.Ok;
          }
        }
        else
        {
          // Nothing changed in the items or the header, so only the merged header is written to
          // both info files. The last revision stays as it was.
          this.ServerSchemeInfo.Header = SchemesSynchronizer.GetHeaderFromSchemeStoreInfo(schemeStoreInfo3);
          byte[] bytes = Encoding.UTF8.GetBytes(this.ServerSchemeInfo.Header);
          this.schemeItemsStorage.SaveInfoContent(this.SchemeGuid, bytes);
          this.schemeItemsStorage.SaveSyncInfoContent(this.SchemeGuid, bytes);
          Action<int, string> action6 = progress;
          if (action6 != null)
            action6(100, SchemesSynchronizer.str_Completing);
          return SchemeAccessResult.Ok;
        }
      }
      catch (BeginTransactionException ex)
      {
        // A BeginTransactionException carrying ChangeByOther restarts the merge at the newer
        // server revision with the same item dictionaries. Any other such exception, or a failed
        // revision lookup, is rethrown.
        if (ex.AccessResult == SchemeAccessResult.ChangeByOther)
        {
          LastSchemeRevison lastSchemeRevison = schemeLoader.GetLastSchemeRevision(this.SchemeGuid);
          if (lastSchemeRevison.Result == SchemeAccessResult.Ok)
          {
            this.ServerSchemeInfo.Revision = lastSchemeRevison.Revision;
            return this.Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
          }
        }
        throw;
      }
    }

    /// <summary>
    /// Resolves the element serializer from the DryIoc container within its current scope. Being
    /// virtual, it can be replaced in a derived class.
    /// </summary>
    public virtual IElementSettingsSerializer GetMessagePackSerializer()
    {
      return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IElementSettingsSerializer>();
    }

    /// <summary>
    /// Serializes the merged store info with SharpSerializer using the global XML settings and
    /// returns the bytes as UTF-8 text. This text becomes ServerSchemeInfo.Header and, encoded
    /// again, the local and sync info content. Any serialization failure is replaced by an
    /// exception with a fixed message.
    /// </summary>
    protected static string GetHeaderFromSchemeStoreInfo(SchemeStoreInfo schemeStoreInfo)
    {
      byte[] bytes;
      string headerFromSchemeStoreInfo;
      SharpSerializer sharpSerializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
      try
      {
        using (MemoryStream memoryStream = new MemoryStream())
        {
          sharpSerializer.Serialize((object) schemeStoreInfo, (Stream) memoryStream);
          bytes = memoryStream.ToArray();
        }
        headerFromSchemeStoreInfo = Encoding.UTF8.GetString(bytes);
      }
      catch
      {
        throw new Exception(ResourceStrings.Decrypt("", 61016));
      }
      return headerFromSchemeStoreInfo;
    }

    /// <summary>
    /// An item counts as a deleted root when it has no parent and any of the three delete flags is
    /// set.
    /// </summary>
    private static bool IsDeletedRootItem(IServerSyncItem item)
    {
      return item.ParentGuid == System.Guid.Empty && ((item.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer || (item.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal || (item.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync);
    }

    /// <summary>
    /// Stores the revision the local copy now matches, which IsSynchronizeAvailable later compares
    /// against the server's key revisions. If this scheme is the one open in the application, the
    /// main window captions are refreshed through Invoke. Invoke runs the update on the window's
    /// thread and blocks until it finishes.
    /// </summary>
    private void SaveLastRevision(System.Guid schemeId, int revision)
    {
      this.schemeItemsStorage.SaveSchemeLastRevision(schemeId, revision);
      if (AppBootstrap.Settings.CurrentScheme == null || schemeId != AppBootstrap.Settings.CurrentScheme.GUID)
        return;
      AppBootstrap.MainWindow.Invoke((Action) (() => AppBootstrap.MainWindow.UpdateCaptions(AppBootstrap.Settings.CurrentScheme)));
    }
  }
}
