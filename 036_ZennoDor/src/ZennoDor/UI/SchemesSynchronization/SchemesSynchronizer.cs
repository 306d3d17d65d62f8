/*
 * Keeps one scheme in step between local item storage and a server reached through an
 * ISchemeLoader, with three operations: a first upload, a download that replaces the local copy,
 * and a three-way merge. An instance starts from either a server SchemeInfo or a local AGScheme,
 * and the operations fill in or refresh the other side as they run. The merge matches server
 * items, local items and the copy saved at the last sync by guid and hash. Each merged item then
 * sets its own SyncResult flags, and those flags drive the writes to the server, the sync storage
 * and the local storage. Each successful operation saves the scheme's last revision, and the main
 * window's captions are refreshed when this scheme is the current one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Helpers;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemesSynchronization;
using ZennoDor.UI.SchemeRecovery;
using DryIoc;
using Newtonsoft.Json;
using Polenter.Serialization;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
	/// <summary>
	/// Holds mutable state that the operations share and change, such as ServerScheme.Header,
	/// ServerScheme.Revision and LocalScheme, so one instance should run one operation at a time.
	/// </summary>
	public class SchemesSynchronizer
	{
		/// <summary>
		/// Key for every storage and loader call; taken from whichever scheme the constructor
		/// received.
		/// </summary>
		internal Guid SchemeGuid;

		/// <summary>
		/// Null when built from a local scheme; the download and merge paths overwrite its Header
		/// and Revision with the server's latest.
		/// </summary>
		internal SchemeInfo ServerScheme;

		/// <summary>
		/// Null when built from a server scheme until a download or merge creates it from the
		/// server caption with NewFormat set.
		/// </summary>
		internal AGScheme LocalScheme;

		private readonly ISchemeItemsStorage storage;

		private readonly StoreMultiCaption serverCaption;

		private readonly string localCaption;

		/// <summary>
		/// UTF-8 text of the stored info content, sent as the scheme header by UploadToServer;
		/// stays null when storage has no info content.
		/// </summary>
		internal string localHeader = null;

		private readonly GlobalSettings settings;

		// The sections' ids are hidden strings: a text that is no id (the string reader's placeholder) gives an id made
		// from it (its MD5), so the three stay apart and the same from run to run.
		private static Guid ParseSectionGuid(string text) =>
			Guid.TryParse(text, out Guid id) ? id : new Guid(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)));
		/// <summary>
		/// Only HeaderSectionGuid is used in this class, as the section id of the header item that
		/// DownloadWithoutSynchronization appends.
		/// </summary>
		internal static readonly Guid SettingsSectionGuid = ParseSectionGuid(global::ResourceStrings.DecryptString("", 59898));

		internal static readonly Guid ItemsSectionGuid = ParseSectionGuid(global::ResourceStrings.DecryptString("", 62957));

		internal static readonly Guid HeaderSectionGuid = ParseSectionGuid(global::ResourceStrings.DecryptString("", 58312));

		/// <summary>
		/// Progress texts passed with the percentage to the caller's progress callback; they are
		/// public static fields, so they can be replaced at runtime.
		/// </summary>
		public static string str_AddScheme = global::ResourceStrings.DecryptString("", 63066);

		public static string str_ReadSchemeFilesForUpload = global::ResourceStrings.DecryptString("", 62264);

		public static string str_UploadFilesToServer = global::ResourceStrings.DecryptString("", 58325);

		public static string str_DownloadSchemeInfo = global::ResourceStrings.DecryptString("", 62173);

		public static string str_IncorrectInfoFile = global::ResourceStrings.DecryptString("", 63622);

		public static string str_DownloadFilesFromServer = global::ResourceStrings.DecryptString("", 58735);

		public static string str_SaveSchemeFiles = global::ResourceStrings.DecryptString("", 57352);

		public static string str_DeleteSchemeFiles = global::ResourceStrings.DecryptString("", 61805);

		public static string str_GetSchemeStructure = global::ResourceStrings.DecryptString("", 63563);

		public static string str_ReadSchemeFiles = global::ResourceStrings.DecryptString("", 58824);

		public static string str_ReadSyncFiles = global::ResourceStrings.DecryptString("", 59418);

		public static string str_CheckChanges = global::ResourceStrings.DecryptString("", 58954);

		public static string str_SynchronizeFiles = global::ResourceStrings.DecryptString("", 58611);

		public static string str_DeleteFilesFromServer = global::ResourceStrings.DecryptString("", 58003);

		public static string str_NewRevision = global::ResourceStrings.DecryptString("", 60642);

		public static string str_SaveFileToSync = global::ResourceStrings.DecryptString("", 61479);

		public static string str_DeleteFileFromSync = global::ResourceStrings.DecryptString("", 63517);

		public static string str_Completing = global::ResourceStrings.DecryptString("", 58670);

		public static string str_SyncUnavailableByVersion = global::ResourceStrings.DecryptString("", 63459);

		public static string str_SyncUnavailableByOlderVersion = global::ResourceStrings.DecryptString("", 63078);

		public static string str_SyncUnavailableByKeyRev = global::ResourceStrings.DecryptString("", 58269);

		public static string str_SyncUnavailableByBackup = global::ResourceStrings.DecryptString("", 61909);

		internal bool HasServerScheme => ServerScheme != null;

		internal bool HasLocalScheme => LocalScheme != null;

		/// <summary>
		/// Picks the server caption in the current language first, then a non-empty local caption,
		/// and falls back to the guid's text when neither exists.
		/// </summary>
		public string Caption
		{
			get
			{
				if (serverCaption == null)
				{
					if (!string.IsNullOrEmpty(localCaption))
					{
						return localCaption;
					}
					return SchemeGuid.ToString();
				}
				return serverCaption.get(string.Empty, settings.Lang);
			}
		}

		/// <summary>
		/// Server modification time converted to local time; stays null when the server scheme has
		/// no store info.
		/// </summary>
		public DateTime? ModifiedTimeOnServer { get; set; } = null;

		public DateTime? ModifiedTimeLocal { get; set; } = null;

		/// <summary>
		/// Only an explicit Allow counts; Undefined and every other state give false, as does a
		/// missing server scheme.
		/// </summary>
		internal bool CanManageScheme
		{
			get
			{
				if (ServerScheme != null)
				{
					return ServerScheme.May(RightType.CanUpdateScheme) == RightStateAdvanced.Allow;
				}
				return false;
			}
		}

		internal bool CanDeleteScheme
		{
			get
			{
				if (ServerScheme != null)
				{
					return ServerScheme.May(RightType.CanDeleteScheme) == RightStateAdvanced.Allow;
				}
				return false;
			}
		}

		/// <summary>
		/// Needs the update right first. The add-item right then passes on Allow or on Undefined,
		/// unlike CanManageScheme. Example: update Allow and add Undefined gives true; update
		/// Undefined gives false whatever the add right is.
		/// </summary>
		internal bool CanSaveItems
		{
			get
			{
				if (ServerScheme == null || !CanManageScheme)
				{
					return false;
				}
				if (ServerScheme.May(RightType.CanAddItemToScheme) != RightStateAdvanced.Allow)
				{
					return ServerScheme.May(RightType.CanAddItemToScheme) == RightStateAdvanced.Undefined;
				}
				return true;
			}
		}

		/// <summary>
		/// Reads the store info before any field is set. When it is null, serverCaption and
		/// ModifiedTimeOnServer stay unset, and Caption falls back to the guid because localCaption
		/// is null too.
		/// </summary>
		public SchemesSynchronizer(SchemeInfo schemeInfo, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage)
		{
			SchemeStoreInfo schemeStoreInfo = schemeInfo.GetSchemeStoreInfo();
			storage = schemeItemsStorage;
			ServerScheme = schemeInfo;
			SchemeGuid = schemeInfo.Id;
			settings = globalSettings;
			if (schemeStoreInfo != null)
			{
				serverCaption = schemeStoreInfo.Caption;
				DateTime modified = schemeStoreInfo.Modified;
				ModifiedTimeOnServer = modified.ToLocalTime();
			}
		}

		/// <summary>
		/// Local-side constructor. The info bytes are parsed once into a modification time and kept
		/// as text in localHeader for a later upload.
		/// </summary>
		public SchemesSynchronizer(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage)
		{
			byte[] infoContent = schemeItemsStorage.GetInfoContent(agScheme.GUID);
			storage = schemeItemsStorage;
			LocalScheme = agScheme;
			localCaption = agScheme.Caption;
			SchemeGuid = agScheme.GUID;
			settings = globalSettings;
			if (infoContent != null)
			{
				localHeader = Encoding.UTF8.GetString(infoContent);
				SchemeStoreInfo schemeStoreInfo = SchemeStoreInfoHelper.CreateFrom(infoContent);
				DateTime modified = schemeStoreInfo.Modified;
				ModifiedTimeLocal = modified.ToLocalTime();
			}
		}

		/// <summary>
		/// Returns an empty string when a merge may run, otherwise the reason. The checks run in a
		/// fixed order: local scheme, server scheme and info, exact version match, stored last
		/// revision, and newer key revisions. Any exception is logged and its message is returned,
		/// so a failure also counts as unavailable.
		/// </summary>
		public virtual string IsSynchronizeAvailable(ISchemeLoader schemeLoader)
		{
			try
			{
				if (!HasLocalScheme)
				{
					return global::ResourceStrings.DecryptString("", 59342);
				}
				SchemeInfo schemeInfo = ServerScheme;
				if (schemeInfo == null)
				{
					return global::ResourceStrings.DecryptString("", 62917);
				}
				SchemeStoreInfo schemeStoreInfo = schemeInfo.GetSchemeStoreInfo();
				if (schemeStoreInfo == null)
				{
					return global::ResourceStrings.DecryptString("", 62917);
				}
				Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
				// Version.Parse throws on a malformed version text; the catch below turns that
				// into the returned message.
				Version schemeVersion = Version.Parse(schemeStoreInfo.CreatedByVersion);
				if (currentVersion < schemeVersion)
				{
					return str_SyncUnavailableByVersion;
				}
				if (currentVersion > schemeVersion)
				{
					return str_SyncUnavailableByOlderVersion;
				}
				int lastRevision = storage.GetSchemeLastRevision(SchemeGuid);
				// A stored last revision of -1 blocks synchronization.
				if (lastRevision == -1)
				{
					return str_SyncUnavailableByBackup;
				}
				// Blocks when the server has any key revision above the stored one. Example:
				// stored 4 with a key revision 6 blocks; a key revision 3 alone does not.
				if (schemeLoader.GetSchemeRevisions(SchemeGuid, null).Revisions.FirstOrDefault((SchemeRevision x) => x.IsKeyRevision && x.Revision > lastRevision) != null)
				{
					return str_SyncUnavailableByKeyRev;
				}
				return string.Empty;
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError(global::ResourceStrings.DecryptString("", 61927), ex);
				return ex.Message;
			}
		}

		/// <summary>
		/// Uploads the whole local scheme as a new server scheme in one transaction opened at
		/// revision 0. A header rejected by AddScheme rolls back and returns that result before any
		/// item is read.
		/// </summary>
		public virtual SchemeAccessResult UploadToServer(ISchemeLoader schemeLoader, Action<int, string> progress)
		{
			GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 60198) + Caption + global::ResourceStrings.DecryptString("", 59513) + SchemeGuid + global::ResourceStrings.DecryptString("", 58413) + schemeLoader.Host + global::ResourceStrings.DecryptString("", 60643));
			ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(SchemeGuid, 0);
			progress?.Invoke(5, str_AddScheme);
			SchemeAccessResult addSchemeResult = schemeTransaction.AddScheme(localHeader, null);
			if (addSchemeResult != SchemeAccessResult.Allow)
			{
				schemeTransaction.Rollback();
				return addSchemeResult;
			}
			progress?.Invoke(10, str_ReadSchemeFilesForUpload);
			List<SchemeItem> schemeItemsForUpload = storage.GetSchemeItemsForUpload(SchemeGuid);
			progress?.Invoke(25, str_UploadFilesToServer);
			schemeTransaction.AddItems(schemeItemsForUpload, delegate(int x, int y)
			{
				// Maps item progress onto 25–90% with integer division. Example: 10 of 40 items
				// gives 25 + 650/40 = 41.
				progress?.Invoke(25 + 65 * x / y, str_UploadFilesToServer + global::ResourceStrings.DecryptString("", 62083) + x + global::ResourceStrings.DecryptString("", 63163) + y);
			});
			SchemeAccessResult result = schemeTransaction.Commit();
			progress?.Invoke(95, str_UploadFilesToServer);
			// On success the sync storage is replaced by exactly what was uploaded, so the next
			// merge uses it as the base, and revision 1 is recorded. On failure the sync copy is
			// only seeded when none exists, and an existing one is kept.
			if (result == SchemeAccessResult.Allow)
			{
				storage.DeleteSyncScheme(SchemeGuid);
				storage.SaveSyncInfoContent(SchemeGuid, storage.GetInfoContent(SchemeGuid));
				storage.SaveSchemeItemsToSync(SchemeGuid, schemeItemsForUpload);
				UpdateLastRevision(SchemeGuid, 1);
			}
			else if (!storage.ExistsSyncStorage(SchemeGuid))
			{
				storage.SaveSyncInfoContent(SchemeGuid, storage.GetInfoContent(SchemeGuid));
				storage.SaveSchemeItemsToSync(SchemeGuid, schemeItemsForUpload);
			}
			progress?.Invoke(100, str_Completing);
			return result;
		}

		/// <summary>
		/// Replaces the local scheme and its sync copy with the server's content. Returns an empty
		/// string on success, or the incorrect-info message when the server header cannot be read.
		/// </summary>
		public virtual string DownloadWithoutSynchronization(ISchemeLoader schemeLoader, Action<int, string> progress, ManualResetEventSlim resetEvent = null)
		{
			GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58549) + Caption + global::ResourceStrings.DecryptString("", 62786) + SchemeGuid + global::ResourceStrings.DecryptString("", 59507) + schemeLoader.Host + global::ResourceStrings.DecryptString("", 59294));
			progress?.Invoke(5, str_DownloadSchemeInfo);
			// Fetching the latest revision first makes GetItems below use the newest header and
			// revision. A non-Allow result leaves the previous values in place.
			LastSchemeRevison lastSchemeRevision = schemeLoader.GetLastSchemeRevision(SchemeGuid);
			if (lastSchemeRevision.Result == SchemeAccessResult.Allow)
			{
				ServerScheme.Header = lastSchemeRevision.Header;
				ServerScheme.Revision = lastSchemeRevision.Revision;
			}
			resetEvent.ThrowCancelIfSet();
			if (LocalScheme == null)
			{
				// A new local scheme needs a caption, so an unreadable or missing server info
				// stops the download before any storage is touched.
				SchemeStoreInfo schemeStoreInfo;
				try
				{
					schemeStoreInfo = ServerScheme.GetSchemeStoreInfo();
				}
				catch
				{
					return str_IncorrectInfoFile;
				}
				if (schemeStoreInfo != null)
				{
					string caption = schemeStoreInfo.Caption.get(string.Empty, settings.Lang);
					LocalScheme = new AGScheme(caption, SchemeGuid) { NewFormat = true };
				}
				else
				{
					return str_IncorrectInfoFile;
				}
			}
			resetEvent.ThrowCancelIfSet();
			progress?.Invoke(15, str_DownloadFilesFromServer);
			List<SchemeItem> items = schemeLoader.GetItems(ServerScheme, delegate(int x, int y)
			{
				// Maps onto 15–85%. Example: 3 of 7 items gives 15 + 210/7 = 45.
				progress?.Invoke(15 + 70 * x / y, str_DownloadFilesFromServer + global::ResourceStrings.DecryptString("", 59002) + x + global::ResourceStrings.DecryptString("", 58797) + y);
			}, resetEvent);
			// The server header is stored as a SchemeInfo section with an empty parent, so it is
			// saved together with the items.
			items.Add(new SchemeSection(Guid.Empty, HeaderSectionGuid, string.Empty, SectionType.SchemeInfo, Encoding.UTF8.GetBytes(ServerScheme.Header)));
			progress?.Invoke(85, str_DeleteSchemeFiles);
			// Both stores are cleared only after every item has been downloaded, so a failed or
			// cancelled download leaves the old local data. Clearing before saving keeps items
			// removed on the server from lingering.
			storage.DeleteScheme(SchemeGuid);
			storage.DeleteSyncScheme(SchemeGuid);
			progress?.Invoke(90, str_SaveSchemeFiles);
			storage.SaveSchemeItems(SchemeGuid, items);
			progress?.Invoke(95, str_SaveFileToSync);
			storage.SaveSchemeItemsToSync(SchemeGuid, items);
			UpdateLastRevision(SchemeGuid, lastSchemeRevision.Revision);
			progress?.Invoke(100, str_Completing);
			return string.Empty;
		}

		/// <summary>
		/// Three-way merge. The server item list, the local items and the sync items are joined by
		/// guid, and each item decides its own action. The results are then sent to the server
		/// (only when withUpload is set) and applied to the sync and local storage. The two
		/// dictionary parameters are filled from storage when null. The retries below pass them
		/// back in, so local state is read only once.
		/// </summary>
		public virtual SchemeAccessResult Synchronize(ISchemeLoader schemeLoader, bool withUpload, Action<int, string> progress, Dictionary<Guid, IServerSyncItem> localSchemeItems = null, Dictionary<Guid, IServerSyncItem> syncSchemeItems = null, ManualResetEventSlim resetEvent = null)
		{
			SchemeAccessResult result;
			try
			{
				GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 63155) + (withUpload ? global::ResourceStrings.DecryptString("", 58530) : global::ResourceStrings.DecryptString("", 61002)) + global::ResourceStrings.DecryptString("", 60356) + Caption + global::ResourceStrings.DecryptString("", 57740) + SchemeGuid + global::ResourceStrings.DecryptString("", 57457) + schemeLoader.Host + global::ResourceStrings.DecryptString("", 59095));
				progress?.Invoke(5, str_DownloadSchemeInfo);
				LastSchemeRevison lastSchemeRevision = schemeLoader.GetLastSchemeRevision(SchemeGuid);
				if (lastSchemeRevision.Result == SchemeAccessResult.Allow)
				{
					ServerScheme.Header = lastSchemeRevision.Header;
					ServerScheme.Revision = lastSchemeRevision.Revision;
				}
				if (LocalScheme == null)
				{
					SchemeStoreInfo schemeStoreInfo = ServerScheme.GetSchemeStoreInfo();
					if (schemeStoreInfo != null)
					{
						string caption = schemeStoreInfo.Caption.get(string.Empty, settings.Lang);
						LocalScheme = new AGScheme(caption, SchemeGuid)
						{
							NewFormat = true
						};
					}
				}
				// Runs after LocalScheme may have been created, so the local-scheme check can pass
				// for a scheme that only exists on the server. A non-empty reason becomes an
				// exception that is not caught in this method.
				string unavailableReason = IsSynchronizeAvailable(schemeLoader);
				if (!string.IsNullOrEmpty(unavailableReason))
				{
					throw new Exception(unavailableReason);
				}
				resetEvent.ThrowCancelIfSet();
				progress?.Invoke(0, str_GetSchemeStructure);
				// ToDictionary throws if the server structure repeats a guid.
				Dictionary<Guid, ServerSchemeItem> serverItems = schemeLoader.GetSchemeStructure(ServerScheme, resetEvent).ToServerSchemeItemList().ToDictionary((ServerSchemeItem e) => e.Guid);
				GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 62470) + serverItems.Count + global::ResourceStrings.DecryptString("", 57878));
				progress?.Invoke(4, str_ReadSchemeFiles);
				if (localSchemeItems == null)
				{
					localSchemeItems = storage.GetLocalItems(SchemeGuid, includeChanges: true).ToDictionary((IServerSyncItem e) => e.Guid);
				}
				GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 59511) + localSchemeItems.Count + global::ResourceStrings.DecryptString("", 63564));
				progress?.Invoke(8, str_ReadSyncFiles);
				if (syncSchemeItems == null)
				{
					syncSchemeItems = storage.GetLocalSyncItems(SchemeGuid, includeChanges: true).ToDictionary((IServerSyncItem e) => e.Guid);
				}
				GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 59511) + syncSchemeItems.Count + global::ResourceStrings.DecryptString("", 63249));
				resetEvent.ThrowCancelIfSet();
				// The sync copy is the common ancestor when it has any items. Otherwise the local
				// items stand in, so on a first merge only server-versus-local differences are
				// seen.
				Dictionary<Guid, IServerSyncItem> baseItems = syncSchemeItems.Any() ? syncSchemeItems : localSchemeItems;
				progress?.Invoke(12, str_CheckChanges);
				List<ServerSchemeItem> itemsToDownload = new List<ServerSchemeItem>();
				foreach (ServerSchemeItem serverItem in serverItems.Values)
				{
					// The base item takes the server's rights here, so the merge steps below see
					// current rights.
					IServerSyncItem baseItem = baseItems.TryGetValue(serverItem.Guid, out IServerSyncItem foundBase) ? foundBase : null;
					if (baseItem != null)
					{
						baseItem.Rights = serverItem.Rights;
					}
					// Downloads a server item that is missing from the base or has a different
					// hash, but only when read access is explicitly Allow.
					if (baseItem == null || baseItem.Hash != serverItem.Hash)
					{
						if (serverItem.ServerRights != null && serverItem.ServerRights.May(RightType.CanReadScheme) == RightStateAdvanced.Allow)
						{
							itemsToDownload.Add(serverItem);
							continue;
						}
					}
					// Applies only when the sync copy is the base. The server may still match the
					// sync copy while the local item differs. Such an item is downloaded only for
					// users who may read but not update. Example: sync hash A, server A, local B,
					// update Allow means no download, so the local change can go up; without
					// update rights, the server's A is fetched.
					if (baseItems == syncSchemeItems)
					{
						IServerSyncItem localItem = localSchemeItems.TryGetValue(serverItem.Guid, out IServerSyncItem foundLocal) ? foundLocal : null;
						if (localItem == null || localItem.Hash != serverItem.Hash)
						{
							if (serverItem.ServerRights != null && serverItem.ServerRights.May(RightType.CanReadScheme) == RightStateAdvanced.Allow && serverItem.ServerRights.May(RightType.CanUpdateScheme) != RightStateAdvanced.Allow)
							{
								itemsToDownload.Add(serverItem);
							}
						}
					}
				}
				resetEvent.ThrowCancelIfSet();
				progress?.Invoke(15, str_DownloadFilesFromServer);
				List<SchemeItem> downloadedItems = new List<SchemeItem>();
				if (itemsToDownload.Count > 0)
				{
					GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 63592) + itemsToDownload.Count + global::ResourceStrings.DecryptString("", 61389));
					// The item-level CanRead flag is a second filter on top of the scheme-level
					// read right checked above.
					List<ServerSchemeItem> readableItems = itemsToDownload.Where((ServerSchemeItem e) => (e.Rights & SchemeItemsRights.CanRead) == SchemeItemsRights.CanRead).ToList();
					foreach (ServerSchemeItem readableItem in readableItems)
					{
						GlobalSettings.LogInfo(string.Empty + readableItem);
					}
					downloadedItems = schemeLoader.GetItems(ServerScheme, readableItems.ToSchemeItemsList(), delegate(int x, int y)
					{
						// Maps onto 15–30%.
						progress?.Invoke(15 + 15 * x / y, str_DownloadFilesFromServer + global::ResourceStrings.DecryptString("", 62132) + x + global::ResourceStrings.DecryptString("", 58891) + y);
					}, resetEvent);
				}
				List<IServerSyncItem> downloadedSyncItems = downloadedItems.ToSchemeItemsList().ConvertToSyncElements();
				resetEvent.ThrowCancelIfSet();
				// One merged entry per guid. Each entry is an empty copy with the local, server
				// and sync versions attached. Dictionary.Add would throw on a repeated guid.
				Dictionary<Guid, IServerSyncItem> mergedItems = new Dictionary<Guid, IServerSyncItem>();
				foreach (IServerSyncItem localItem in localSchemeItems.Values)
				{
					ServerSchemeItem serverItem = serverItems.TryGetValue(localItem.Guid, out ServerSchemeItem foundServer) ? foundServer : null;
					// Takes local items that the server lacks, or whose hash differs from a
					// readable server item. Rights come from the server item or are derived from
					// the parents when the server has none.
					if (serverItem == null || (localItem.Hash != serverItem.Hash && serverItem.ServerRights != null && serverItem.ServerRights.May(RightType.CanReadScheme) == RightStateAdvanced.Allow))
					{
						IServerSyncItem copy = localItem.CreateEmptyCopy();
						if (copy != null)
						{
							copy.Rights = serverItem?.Rights ?? localItem.GetParentsRights(serverItems, localSchemeItems);
							copy.LocalItem = localItem;
							mergedItems.Add(copy.Guid, copy);
						}
					}
					else if (serverItem.ServerRights != null && serverItem.ServerRights.May(RightType.CanReadScheme) == RightStateAdvanced.Allow && syncSchemeItems.TryGetValue(localItem.Guid, out IServerSyncItem syncItem) && syncItem.Hash != localItem.Hash)
					{
						IServerSyncItem copy = localItem.CreateEmptyCopy();
						if (copy != null)
						{
							copy.Rights = serverItem?.Rights ?? localItem.GetParentsRights(serverItems, localSchemeItems);
							copy.LocalItem = localItem;
							mergedItems.Add(copy.Guid, copy);
						}
					}
				}
				// Downloaded items attach to an existing entry as its server side, or start a new
				// entry when the local side had none.
				foreach (IServerSyncItem downloadedItem in downloadedSyncItems)
				{
					IServerSyncItem mergedItem = mergedItems.TryGetValue(downloadedItem.Guid, out IServerSyncItem foundMerged) ? foundMerged : null;
					if (mergedItem != null)
					{
						mergedItem.ServerItem = downloadedItem;
						mergedItem.Rights = downloadedItem.Rights;
						continue;
					}
					mergedItem = downloadedItem.CreateEmptyCopy();
					if (mergedItem != null)
					{
						mergedItem.ServerItem = downloadedItem;
						mergedItem.Rights = downloadedItem.Rights;
						mergedItems.Add(mergedItem.Guid, mergedItem);
					}
				}
				// Sync items attach as the sync side. When nothing was downloaded but the server
				// still lists the guid, the sync copy also serves as the server side.
				foreach (IServerSyncItem syncItem in syncSchemeItems.Values)
				{
					IServerSyncItem mergedItem = mergedItems.TryGetValue(syncItem.Guid, out IServerSyncItem foundMerged) ? foundMerged : null;
					if (mergedItem != null)
					{
						mergedItem.ServerSyncItem = syncItem;
						if (mergedItem.ServerItem == null && (serverItems.TryGetValue(syncItem.Guid, out ServerSchemeItem foundServer) ? foundServer : null) != null)
						{
							mergedItem.ServerItem = syncItem;
						}
					}
					else
					{
						IServerSyncItem localItem = localSchemeItems.TryGetValue(syncItem.Guid, out IServerSyncItem foundLocal) ? foundLocal : null;
						ServerSchemeItem serverItem = serverItems.TryGetValue(syncItem.Guid, out ServerSchemeItem foundServerItem) ? foundServerItem : null;
						// A sync-only item that still exists locally but had no entry above is
						// skipped.
						if (localItem != null)
						{
							continue;
						}
						mergedItem = syncItem.CreateEmptyCopy();
						if (mergedItem != null)
						{
							// A sync item missing from both the server and the local items gets an
							// entry with only its sync side. One that the server still lists uses
							// the sync copy as its server side too, with the sync copy's rights.
							if (serverItem == null)
							{
								mergedItem.ServerSyncItem = syncItem;
								mergedItems.Add(mergedItem.Guid, mergedItem);
								continue;
							}
							mergedItem.ServerSyncItem = syncItem;
							mergedItem.ServerItem = syncItem;
							mergedItem.Rights = syncItem.Rights;
							mergedItems.Add(mergedItem.Guid, mergedItem);
						}
					}
				}
				resetEvent.ThrowCancelIfSet();
				if (mergedItems.Any())
				{
					int current = 0;
					int total = mergedItems.Count;
					IElementSettingsSerializer serializer = GetMessagePackSerializer();
					GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 59253) + mergedItems.Count + global::ResourceStrings.DecryptString("", 62468));
					// Only items whose Rights compare above CanRead decide an action. The rest
					// keep their default SyncType and SyncResult, so no flag-based write below
					// picks them up.
					foreach (IServerSyncItem item in mergedItems.Values.Where((IServerSyncItem e) => e.Rights > SchemeItemsRights.CanRead))
					{
						// current is counted after use, and total counts all merged items while
						// the loop visits only the filtered ones.
						progress?.Invoke(30 + 20 * current / total, str_SynchronizeFiles + global::ResourceStrings.DecryptString("", 59387) + current++ + global::ResourceStrings.DecryptString("", 59409) + total);
						item.Synchronize(settings, serializer);
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 59460) + item.FileName + global::ResourceStrings.DecryptString("", 57740) + item.SectionType + global::ResourceStrings.DecryptString("", 57457) + item.Rights + global::ResourceStrings.DecryptString("", 57576) + item.SyncType + global::ResourceStrings.DecryptString("", 60226) + item.SyncResult + global::ResourceStrings.DecryptString("", 62634));
					}
				}
				resetEvent.ThrowCancelIfSet();
				// Merges the scheme header. The local info supplies GUID and Created, and the
				// higher CreatedByVersion wins. Example: local 7.1 and server 7.2 give 7.2 and
				// mark the info as changed.
				SchemeStoreInfo serverInfo = ServerScheme.GetSchemeStoreInfo();
				SchemeStoreInfo syncInfo = SchemeStoreInfoHelper.CreateFrom(storage.GetSyncInfoContent(SchemeGuid));
				SchemeStoreInfo localInfo = SchemeStoreInfoHelper.CreateFrom(storage.GetInfoContent(SchemeGuid));
				SchemeStoreInfo mergedInfo = new SchemeStoreInfo();
				bool infoChanged = false;
				Version localVersion = Version.Parse(localInfo.CreatedByVersion);
				Version serverVersion = Version.Parse(serverInfo.CreatedByVersion);
				mergedInfo.GUID = localInfo.GUID;
				mergedInfo.Created = localInfo.Created;
				if (localVersion != serverVersion)
				{
					mergedInfo.CreatedByVersion = ((localVersion > serverVersion) ? localInfo.CreatedByVersion : serverInfo.CreatedByVersion);
					infoChanged = true;
				}
				else
				{
					mergedInfo.CreatedByVersion = localInfo.CreatedByVersion;
				}
				bool captionChanged = false;
				// When the captions differ, the server caption wins only if the local caption
				// still equals the last synced one. captionChanged marks a local rename, meaning
				// local differs from sync or there is no sync info, that needs uploading. Example:
				// sync X, local X, server Y takes Y with no upload; sync X, local Z, server Y
				// keeps Z and uploads it.
				if (!serverInfo.Caption.settingsEquals(localInfo.Caption))
				{
					mergedInfo.Caption = ((syncInfo != null && syncInfo.Caption.settingsEquals(localInfo.Caption)) ? serverInfo.Caption : localInfo.Caption);
					infoChanged = true;
					captionChanged = syncInfo == null || !syncInfo.Caption.settingsEquals(localInfo.Caption);
				}
				else
				{
					mergedInfo.Caption = localInfo.Caption;
				}
				// Keeps the server time unless the upload below sets a new one.
				mergedInfo.Modified = serverInfo.Modified;
				if (mergedItems.Any() || infoChanged)
				{
					List<IServerSyncItem> changedItems = mergedItems.Values.ToList();
					// If any root item (empty ParentGuid) is flagged for deletion anywhere, every
					// root item carrying a delete flag is dropped from the work list, so the roots
					// are never deleted.
					if (changedItems.Any((IServerSyncItem e) => e.ParentGuid == Guid.Empty && ((e.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer || (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal || (e.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync)))
					{
						changedItems = (from e in changedItems
						where e.ParentGuid != Guid.Empty || ((e.SyncResult & SyncResult.DeleteFromServer) != SyncResult.DeleteFromServer && (e.SyncResult & SyncResult.DeleteFromLocal) != SyncResult.DeleteFromLocal && (e.SyncResult & SyncResult.DeleteFromSync) != SyncResult.DeleteFromSync)
						select e).ToList();
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58136));
					}
					// The groups are materialised first because SetDeleted is then run against the
					// changed items for each group that is deleted from both sync and local.
					foreach (ElementsStoreSync deletedGroup in changedItems.OfType<ElementsStoreSync>().Where((ElementsStoreSync e) => e.IsGroup && (e.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync && (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal).ToList())
					{
						changedItems.OfType<ElementsStoreSync>().ToList().SetDeleted(deletedGroup);
					}
					List<SchemeItem> itemsToDelete = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.DeleteFromServer) == SyncResult.DeleteFromServer).ConvertToSchemeItems();
					List<SchemeItem> itemsToSave = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.SaveToServer) == SyncResult.SaveToServer).ConvertToSchemeItems();
					if (withUpload)
					{
						bool revisionOutdated = false;
						bool revisionSaved = false;
						// A transaction opens only when something must reach the server, and a
						// caption change alone is enough. The header is rebuilt with a new UTC
						// modification time first, so the server receives it.
						if (itemsToDelete.Any() || itemsToSave.Any() || captionChanged)
						{
							mergedInfo.Modified = DateTime.UtcNow;
							ServerScheme.Header = GetHeaderFromSchemeStoreInfo(mergedInfo);
							progress?.Invoke(50, str_DeleteFilesFromServer);
							ISchemeTransaction schemeTransaction = schemeLoader.BeginTransaction(ServerScheme);
							SchemeAccessResult deleteResult = SchemeAccessResult.Allow;
							try
							{
								// The header is re-sent only when a sync info existed before this
								// merge.
								if (syncInfo != null)
								{
									schemeTransaction.AddScheme(ServerScheme.Header, null);
								}
								if (itemsToDelete.Any())
								{
									deleteResult = schemeTransaction.DeleteItems(itemsToDelete, delegate(int x, int y)
									{
										progress?.Invoke(50 + 5 * x / y, str_DeleteFilesFromServer + global::ResourceStrings.DecryptString("", 59722) + x + global::ResourceStrings.DecryptString("", 59120) + y);
									}, resetEvent).Result;
								}
								// DeniedForEditing, SomeProblem and SchemeIsProtected roll back
								// and return that result. Denied marks the revision as outdated
								// and skips the remaining steps without committing. Allow goes on
								// to the upload and then the commit, which follow the same rule.
								switch (deleteResult)
								{
								case SchemeAccessResult.DeniedForEditing:
								case SchemeAccessResult.SomeProblem:
								case SchemeAccessResult.SchemeIsProtected:
									schemeTransaction.Rollback();
									return deleteResult;
								case SchemeAccessResult.Denied:
									revisionOutdated = true;
									break;
								case SchemeAccessResult.Allow:
									{
										GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58297) + itemsToDelete.Count + global::ResourceStrings.DecryptString("", 61389));
										progress?.Invoke(55, str_UploadFilesToServer);
										SchemeAccessResult addResult = SchemeAccessResult.Allow;
										if (itemsToSave.Any())
										{
											addResult = schemeTransaction.AddItems(itemsToSave, delegate(int x, int y)
											{
												progress?.Invoke(55 + 30 * x / y, str_UploadFilesToServer + global::ResourceStrings.DecryptString("", 60069) + x + global::ResourceStrings.DecryptString("", 59228) + y);
											}, resetEvent).Result;
										}
										switch (addResult)
										{
										case SchemeAccessResult.DeniedForEditing:
										case SchemeAccessResult.SomeProblem:
										case SchemeAccessResult.SchemeIsProtected:
											schemeTransaction.Rollback();
											return addResult;
										case SchemeAccessResult.Denied:
											revisionOutdated = true;
											break;
										case SchemeAccessResult.Allow:
											{
												GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58550) + itemsToSave.Count + global::ResourceStrings.DecryptString("", 61140));
												SchemeAccessResult commitResult = schemeTransaction.Commit();
												switch (commitResult)
												{
												case SchemeAccessResult.DeniedForEditing:
												case SchemeAccessResult.SomeProblem:
												case SchemeAccessResult.SchemeIsProtected:
													schemeTransaction.Rollback();
													return commitResult;
												case SchemeAccessResult.Denied:
													revisionOutdated = true;
													break;
												}
												break;
											}
										}
										break;
									}
								}
								// Reached by every path that did not return, including Denied. The
								// stored revision becomes the server revision plus one before the
								// outdated check below.
								GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 60918) + (lastSchemeRevision.Revision + 1));
								UpdateLastRevision(SchemeGuid, lastSchemeRevision.Revision + 1);
								revisionSaved = true;
							}
							catch (OperationCanceledException)
							{
								schemeTransaction.Rollback();
								throw;
							}
						}
						if (resetEvent != null && resetEvent.IsSet)
						{
							throw new OperationCanceledException();
						}
						// When the server moved on, the latest revision is fetched and the whole
						// merge is rerun with the same local and sync dictionaries. If the fetch
						// fails, its result is returned.
						if (revisionOutdated)
						{
							progress?.Invoke(90, str_NewRevision);
							lastSchemeRevision = schemeLoader.GetLastSchemeRevision(SchemeGuid);
							if (lastSchemeRevision.Result == SchemeAccessResult.Allow)
							{
								ServerScheme.Revision = lastSchemeRevision.Revision;
								return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
							}
							progress?.Invoke(100, str_Completing);
							return lastSchemeRevision.Result;
						}
						ServerScheme.Header = GetHeaderFromSchemeStoreInfo(mergedInfo);
						progress?.Invoke(85, str_SaveFileToSync);
						// The sync storage is updated before the local storage: header, items
						// flagged SaveToSync, then items flagged DeleteFromSync.
						storage.SaveSyncInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerScheme.Header));
						storage.SaveSchemeItemsToSync(SchemeGuid, from e in changedItems
						where (e.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync
						select e, true);
						progress?.Invoke(90, str_DeleteFileFromSync);
						storage.DeleteSyncSchemeItems(SchemeGuid, from e in changedItems
						where (e.SyncResult & SyncResult.DeleteFromSync) == SyncResult.DeleteFromSync
						select e);
						progress?.Invoke(95, str_SaveSchemeFiles);
						storage.SaveInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerScheme.Header));
						List<IServerSyncItem> uploadedItemsToSave = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal).ToList();
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 62981) + uploadedItemsToSave.Count + global::ResourceStrings.DecryptString("", 61197));
						storage.SaveSchemeItems(SchemeGuid, uploadedItemsToSave);
						List<IServerSyncItem> uploadedItemsToDelete = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal).ToList();
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58560) + uploadedItemsToDelete.Count + global::ResourceStrings.DecryptString("", 61197));
						progress?.Invoke(96, str_DeleteSchemeFiles);
						storage.DeleteSchemeItems(SchemeGuid, uploadedItemsToDelete);
						// A backup of the local scheme is saved after local storage has changed.
						SchemeBackup.Save(LocalScheme.GUID, false);
						progress?.Invoke(100, str_Completing);
						// When no transaction ran, the stored revision is simply the server's
						// current one.
						if (!revisionSaved)
						{
							UpdateLastRevision(SchemeGuid, lastSchemeRevision.Revision);
						}
						return SchemeAccessResult.Allow;
					}
					// Download-only path: the server is never written. Unlike the upload path,
					// sync items are deleted when they have no server side rather than by the
					// DeleteFromSync flag.
					progress?.Invoke(50, str_SaveFileToSync);
					storage.SaveSyncInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerScheme.Header));
					storage.SaveSchemeItemsToSync(SchemeGuid, from e in changedItems
					where (e.SyncResult & SyncResult.SaveToSync) == SyncResult.SaveToSync
					select e, false);
					progress?.Invoke(60, str_DeleteFileFromSync);
					storage.DeleteSyncSchemeItems(SchemeGuid, from e in changedItems
					where e.ServerItem == null
					select e);
					progress?.Invoke(70, str_SaveSchemeFiles);
					ServerScheme.Header = GetHeaderFromSchemeStoreInfo(mergedInfo);
					storage.SaveInfoContent(SchemeGuid, Encoding.UTF8.GetBytes(ServerScheme.Header));
					{
						List<IServerSyncItem> localItemsToSave = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.SaveToLocal) == SyncResult.SaveToLocal).ToList();
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 62981) + localItemsToSave.Count + global::ResourceStrings.DecryptString("", 61197));
						storage.SaveSchemeItems(SchemeGuid, localItemsToSave);
						List<IServerSyncItem> localItemsToDelete = changedItems.Where((IServerSyncItem e) => (e.SyncResult & SyncResult.DeleteFromLocal) == SyncResult.DeleteFromLocal).ToList();
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 58560) + localItemsToDelete.Count + global::ResourceStrings.DecryptString("", 61197));
						progress?.Invoke(80, str_DeleteSchemeFiles);
						storage.DeleteSchemeItems(SchemeGuid, localItemsToDelete);
						SchemeBackup.Save(LocalScheme.GUID, false);
						progress?.Invoke(100, str_Completing);
						GlobalSettings.LogInfo(global::ResourceStrings.DecryptString("", 61045) + lastSchemeRevision.Revision);
						UpdateLastRevision(SchemeGuid, lastSchemeRevision.Revision);
						return SchemeAccessResult.Allow;
					}
				}
				// Reached when no item changed and the info is unchanged. The merged header is
				// still written to both local and sync storage.
				ServerScheme.Header = GetHeaderFromSchemeStoreInfo(mergedInfo);
				byte[] bytes = Encoding.UTF8.GetBytes(ServerScheme.Header);
				storage.SaveInfoContent(SchemeGuid, bytes);
				storage.SaveSyncInfoContent(SchemeGuid, bytes);
				progress?.Invoke(100, str_Completing);
				result = SchemeAccessResult.Allow;
			}
			catch (BeginTransactionException ex)
			{
				if (ex.AccessResult == SchemeAccessResult.Denied)
				{
					LastSchemeRevison currentRevision = schemeLoader.GetLastSchemeRevision(SchemeGuid);
					if (currentRevision.Result == SchemeAccessResult.Allow)
					{
						ServerScheme.Revision = currentRevision.Revision;
						return Synchronize(schemeLoader, withUpload, progress, localSchemeItems, syncSchemeItems);
					}
				}
				throw;
			}
			return result;
		}

		/// <summary>
		/// Resolves the serializer from the application's DryIoc container in its current scope.
		/// The method is virtual so it can be overridden.
		/// </summary>
		public virtual IElementSettingsSerializer GetMessagePackSerializer()
		{
			return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IElementSettingsSerializer>();
		}

		/// <summary>
		/// Serializes the info with SharpSerializer using the shared XML settings and reads the
		/// bytes back as UTF-8 text. Any failure is replaced by a generic exception without the
		/// original one attached.
		/// </summary>
		protected static string GetHeaderFromSchemeStoreInfo(SchemeStoreInfo schemeStoreInfo)
		{
			SharpSerializer sharpSerializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
			try
			{
				using MemoryStream memoryStream = new MemoryStream();
				sharpSerializer.Serialize(schemeStoreInfo, memoryStream);
				byte[] bytes = memoryStream.ToArray();
				return Encoding.UTF8.GetString(bytes);
			}
			catch
			{
				throw new Exception(global::ResourceStrings.DecryptString("", 62206));
			}
		}

		/// <summary>
		/// Saves the revision in storage. When this scheme is the application's current one, the
		/// captions are refreshed through the main window's Invoke, which runs the update on the UI
		/// thread and waits for it.
		/// </summary>
		private void UpdateLastRevision(Guid schemeGuid, int revision)
		{
			storage.SaveSchemeLastRevision(schemeGuid, revision);
			if (AppBootstrap.AppSettings.CurrentScheme != null && schemeGuid == AppBootstrap.AppSettings.CurrentScheme.GUID)
			{
				AppBootstrap.MainWindow.Invoke((Action)delegate
				{
					AppBootstrap.MainWindow.UpdateCaptions(AppBootstrap.AppSettings.CurrentScheme);
				});
			}
		}
	}
}
