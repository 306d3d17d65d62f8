/*
 * Keeps schemes as sets of serialized items in a content storage. Save turns the scheme, its info
 * and security stores, and every group and element of the devices, geofences, drivers, implements
 * and tasks sections into items, writes them, and removes stored items of those sections whose ids
 * are no longer present. Load reads the same pieces back, sorting each section's deserialized
 * items into groups and elements, while the desktop view lives in its own file. An optional second
 * storage gets a copy of the items when it holds nothing for that scheme yet and CanSaveToSync is
 * true, and it is cleared along with the main storage on Remove.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarraTix;
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Helpers;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using DataLoader;
using NLog;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using SchemeStore = ZennoDor.SchemeStore;

namespace ZennoDor.UI.SchemeStorage
{
    public partial class QuantSchemeStorage : SchemeStorageBase
    {
        readonly ISchemeContentStorage _schemeContentStorage;
        /// <summary>
        /// Optional: the constructor does not reject null, and when it is null the sync copy in
        /// Save and the sync cleanup in Remove are both skipped.
        /// </summary>
        readonly ISchemeContentStorage _syncSchemeContentStorage;
        readonly ISchemeSerializer _schemeSerializer;
        readonly IElementSerializer _elementSerializer;

        /// <summary>
        /// Gates only the copy to the sync storage; Remove ignores it.
        /// </summary>
        bool _canSaveToSync;

        public bool CanSaveToSync
        {
            get => _canSaveToSync;
            set => _canSaveToSync = value;
        }
        
        public QuantSchemeStorage(ILogger logger,
                                  IFullSchemeFileNameGenerator fullSchemeFileNameGenerator,
                                  ISchemeContentStorage schemeContentStorage,
                                  ISchemeContentStorage syncSchemeContentStorage,
                                  ISchemeSerializer schemeSerializer,
                                  IElementSerializer elementSerializer) : base(logger, fullSchemeFileNameGenerator)
        {
            if (schemeContentStorage == null) throw new ArgumentNullException(nameof(schemeContentStorage));
            if (schemeSerializer == null) throw new ArgumentNullException(nameof(schemeSerializer));
            if (elementSerializer == null) throw new ArgumentNullException(nameof(elementSerializer));

            // Sync copying is on by default, so callers must turn it off explicitly.
            CanSaveToSync = true;

            _schemeContentStorage     = schemeContentStorage;
            _syncSchemeContentStorage = syncSchemeContentStorage;
            _schemeSerializer         = schemeSerializer;
            _elementSerializer        = elementSerializer;
        }
  
        /// <summary>
        /// Each scheme's info content is read and parsed on its own, and a failure is logged and
        /// skipped, so one unreadable scheme does not hide the rest.
        /// </summary>
        public override IEnumerable<AGScheme> GetSchemes()
        {
            var result = new List<AGScheme>();

            foreach (var schemeId in EnumSchemePelrimex())
            {
                Logger.Debug(Constants.TryingToLoadContentForScheme + schemeId);

                try
                {
                    var bytes  = _schemeContentStorage.GetInfoContent(schemeId);
                    var scheme = GetScheme(bytes);

                    // A null result or an unset Created date (DateTime.MinValue) means the info
                    // did not describe a usable scheme, so it is left out of the list.
                    if (scheme != null && scheme.Created != DateTime.MinValue) result.Add(scheme);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, schemeId.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when there are no bytes or when SchemeStoreInfoHelper cannot build an info
        /// object from them; otherwise it builds an AGScheme from the info alone, without the full
        /// scheme content.
        /// </summary>
        protected AGScheme GetScheme(byte[] bytes)
        {
            if (bytes == null) return null;

            var storeInfo = SchemeStoreInfoHelper.CreateFrom(bytes);

            if (storeInfo == null) return null;

            // workaround for opening schemes with empty top caption
            var caption = storeInfo.Caption?.IndividualCaption ?? Constants.UnnamedScheme;

            var scheme = new AGScheme(caption, storeInfo.GUID)
            {
                Created           = storeInfo.Created,
                CreatedByVersion  = storeInfo.CreatedByVersion,
                Modified          = storeInfo.Modified
            };

            scheme.SetTimeAttributes(storeInfo);
            scheme.LoadMultiCaption(storeInfo.Caption);
            // Marks the scheme as coming from this item-based storage.
            scheme.NewFormat = true;

            return scheme;
        }

        /// <summary>
        /// Reads back what Save wrote: the scheme, security and desktop stores and each section's groups and
        /// elements (one item each).
        /// </summary>
        public override SchemeOpeningResult Load(Guid schemeId)
        {
            // GetSchemeStore is not guarded, so a missing or unreadable scheme content makes Load
            // throw, whereas the security and desktop stores fall back to null.
            var result = new SchemeOpeningResult
            {
                SchemeStore = GetSchemeStore(schemeId),
                SecurityStore = GetSecurityStore(schemeId),
                DesktopViewStore = GetDesktopStore(schemeId)
            };
            result.DevicesStore = LoadElementsStore(schemeId, SectionType.Devices);
            result.GeoFencesStore = LoadElementsStore(schemeId, SectionType.GeoFences);
            result.DriversStore = LoadElementsStore(schemeId, SectionType.Drivers);
            result.ImplementsStore = LoadElementsStore(schemeId, SectionType.Implements);
            result.TasksStore = LoadElementsStore(schemeId, SectionType.Tasks);
            return result;
        }

        /// <summary>
        /// Each item is deserialized on its own and sorted by runtime type. The ElementStore test
        /// has to come first because elements come back through the GroupStore-typed result, and
        /// null results are dropped. If reading fails partway, the error is logged and whatever was
        /// read before the failure is still returned, so the result can be partial but is never
        /// null.
        /// </summary>
        ElementsStore LoadElementsStore(Guid schemeId, SectionType sectionType)
        {
            var elementsStore = new ElementsStore();
            var groups = new List<GroupStore>();
            var elements = new List<ElementStore>();
            try
            {
                foreach (ItemContent item in _schemeContentStorage.GetItems(schemeId, sectionType, true))
                    using (var ms = new MemoryStream(item.Content))
                    {
                        GroupStore store = _elementSerializer.Deserialize(ms);
                        if (store is ElementStore element)
                            elements.Add(element);
                        else if (store != null)
                            groups.Add(store);
                    }
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, "Load " + sectionType);
            }
            elementsStore.Groups = groups.ToArray();
            elementsStore.Elements = elements.ToArray();
            return elementsStore;
        }

        public override bool Exists(Guid schemeId)
        {
            return _schemeContentStorage.ExistsStorage(schemeId);
        }

        SchemeStore GetSchemeStore(Guid schemeId)
        {
            using (var ms = new MemoryStream(_schemeContentStorage.GetSchemeContent(schemeId)))
            {
                return _schemeSerializer.Deserialize<SchemeStore>(ms);
            }
        }

        DesktopStore GetDesktopStore(Guid schemeId)
        {
            try
            {
                var fileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                
                Logger.Info(Constants.TryingToOpenDesktopStore + fileName);
                
                // FileMode.Open throws when the desktop file does not exist; the catch below turns
                // that into a warning and a null store.
                using (var fs = new FileStream(fileName, FileMode.Open))
                {
                    return _schemeSerializer.Deserialize<DesktopStore>(fs);
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(Constants.ReadingSchemeDesktopConfigError + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Stays null when the security content cannot be read or deserialized; the error is logged
        /// and Load goes on.
        /// </summary>
        SecurityStore GetSecurityStore(Guid schemeId)
        {
            var result = default(SecurityStore);

            try
            {
                using (var ms = new MemoryStream(_schemeContentStorage.GetSecurityContent(schemeId)))
                {
                    result = _schemeSerializer.Deserialize<SecurityStore>(ms);
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex, Constants.UnabledToSaveSecurityAppId);
            }

            return result;
        }

        /// <summary>
        /// Zero or less means no explicit setting; GetElementsStores then uses the processor count.
        /// </summary>
        int SerializationThreadsCount => MaxDegreeOfParallelism.SerializationThreadsCount;

        /// <summary>
        /// The desktop store is written first to its own file, and its result does not affect the
        /// returned value, which reports only whether the item content was saved.
        /// </summary>
        public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            if (schemeResult == null) throw new ArgumentNullException(nameof(schemeResult));
            if (schemeResult.DesktopViewStore != null) Save(schemeId, schemeResult.DesktopViewStore);
            return Save(_schemeContentStorage, schemeId, schemeResult);
        }

        /// <summary>
        /// Builds every item to write and every stored item to drop, then hands both lists to the
        /// virtual Save. Any exception, whether from serializing, querying or writing, is logged
        /// with the whole inner-exception chain and turns into a false result instead of
        /// propagating.
        /// </summary>
        bool Save(ISchemeContentStorage schemeContentStorage, Guid schemeId, SchemeOpeningResult schemeResult)
        {
            var success = default(bool);

            try
            {
                var timeLogger = new TimeLogger(Logger);

                timeLogger.Debug(Constants.SchemeStoreContentItem, _schemeContentStorage.GetType().Name);
                var schemeContentItem = default(List<ItemContent>);
                var orphanedContentItems = default(List<ItemContent>);
                var schemeStore = new ItemContent(schemeId, SectionType.Scheme, GetSchemeStore(schemeResult.SchemeStore));
                // The info item is serialized from a SchemeStoreInfo built from the scheme store,
                // and it is what GetSchemes later reads to list schemes without loading the full
                // scheme.
                var schemeInfoStore = new ItemContent(schemeId, SectionType.SchemeInfo, GetSchemeStore(new SchemeStoreInfo(schemeResult.SchemeStore)));
                var securityStore = new ItemContent(schemeId, SectionType.SecurityStore, GetSchemeStore(schemeResult.SecurityStore));

                var schemeContentItems = new[] { schemeStore, schemeInfoStore, securityStore };

                {
                    IEnumerable<ItemContent> queriedCollections;
                    IEnumerable<ItemContent> orphanedItems = new ItemContent[0];
                    // Starts at 3 for the scheme, info and security items, and each section then
                    // adds its group and element count. For example, 2 device groups and 5 devices
                    // make 10 before the other sections.
                    var schemaItemsCount     = schemeContentItems.Count();
                    var devicesStore         = schemeResult.DevicesStore;
                    var devicesSectionType   = SectionType.Devices;
                    var devicesTask          = GetElementsStores(devicesStore, devicesSectionType);
                    // Stored items of a section are compared against that section's in-memory ids;
                    // for the other storage the section's items are serialized right away because
                    // GetElementsStores materializes its list.
                    var devicesStoreTask     = GetOrphanedItems(devicesStore, devicesSectionType, schemeId, schemeContentStorage);

                    queriedCollections       = schemeContentItems.Concat(devicesTask);
                    orphanedItems            = orphanedItems.Concat(devicesStoreTask);
                    schemaItemsCount        += GetSize(devicesStore);

                    var geoFencesStore       = schemeResult.GeoFencesStore;
                    var geoFencesSectionType = SectionType.GeoFences;
                    var geoFencesTask        = GetElementsStores(geoFencesStore, geoFencesSectionType);
                    var geoFencesStoreTask   = GetOrphanedItems(geoFencesStore, geoFencesSectionType, schemeId, schemeContentStorage);

                    queriedCollections       = queriedCollections.Concat(geoFencesTask);
                    orphanedItems            = orphanedItems.Concat(geoFencesStoreTask);
                    schemaItemsCount        += GetSize(geoFencesStore);

                    var driversStore         = schemeResult.DriversStore;
                    var driversSectionType   = SectionType.Drivers;
                    var driversTask          = GetElementsStores(driversStore, driversSectionType);
                    var driversStoreTask     = GetOrphanedItems(driversStore, driversSectionType, schemeId, schemeContentStorage);
                    queriedCollections       = queriedCollections.Concat(driversTask);
                    orphanedItems            = orphanedItems.Concat(driversStoreTask);
                    schemaItemsCount        += GetSize(driversStore);

                    var implementsStore      = schemeResult.ImplementsStore;
                    var implementsSectionType = SectionType.Implements;
                    var implementsTask       = GetElementsStores(implementsStore, implementsSectionType);
                    var implementsStoreTask  = GetOrphanedItems(implementsStore, implementsSectionType, schemeId, schemeContentStorage);
                    queriedCollections       = queriedCollections.Concat(implementsTask);
                    orphanedItems            = orphanedItems.Concat(implementsStoreTask);
                    schemaItemsCount        += GetSize(implementsStore);

                    var tasksStore           = schemeResult.TasksStore;
                    var tasksSectionType     = SectionType.Tasks;
                    var tasksTask            = GetElementsStores(tasksStore, tasksSectionType);
                    var tasksStoreTask       = GetOrphanedItems(tasksStore, tasksSectionType, schemeId, schemeContentStorage);
                    queriedCollections       = queriedCollections.Concat(tasksTask);
                    orphanedItems            = orphanedItems.Concat(tasksStoreTask);
                    schemaItemsCount        += GetSize(tasksStore);

                    timeLogger.Debug(Constants.SerializingRequest);
                    timeLogger.Restart();
                    // Forces the concatenation into one list, passing the total computed above,
                    // and runs the orphan filters against the storage.
                    schemeContentItem        = queriedCollections.ToList(schemaItemsCount);
                    orphanedContentItems     = orphanedItems.ToList();
                }

                timeLogger.Debug(Constants.SerializingFinished);
                timeLogger.Restart();

                // Goes through the virtual overload, so subclasses can change where the prepared
                // items and removals are written.
                Save(schemeId, schemeContentItem, orphanedContentItems, timeLogger);

                success = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, Constants.SaveException + ex.Message);
                Logger.Error(getInnerExceptionMessage(ex));
                Logger.Error(ex.StackTrace);
            }

            return success;

            // A null value gives null content, which the per-type writes in SaveItems skip.
            byte[] GetSchemeStore(object value)
            {
                if (value == null) return default;

                using (var ms = new MemoryStream())
                {
                    _schemeSerializer.Serialize(ms, value);
                    return ms.ToArray();
                }
            }

            // Each group and element of the store as an item of the section (its id, its serialized bytes), serialized
            // in parallel (as many at once as the setting says, or one per processor when it is not set).
            IEnumerable<ItemContent> GetElementsStores(ElementsStore store, SectionType sectionType)
            {
                var items = (store?.Groups ?? new GroupStore[0]).Concat(store?.Elements ?? new ElementStore[0]);
                // AsOrdered keeps the output in input order, with groups first and then elements,
                // even though serialization runs in parallel. For example, with the setting at 0
                // on an 8-core machine, 8 items are serialized at once.
                return items.AsParallel().AsOrdered().WithDegreeOfParallelism(SerializationThreadsCount > 0 ? SerializationThreadsCount : Environment.ProcessorCount)
                    .Select(item => new ItemContent(item.GUID, sectionType, _elementSerializer.Serialize(item))).ToList();
            }

            // A null store or null arrays count as zero, so missing sections add nothing to the
            // expected total.
            int GetSize(ElementsStore store)
            {
                if (store == null) return default;

                return (store.Groups?.Length ?? default) + (store.Elements?.Length ?? default);
            }

            // Joins the message of each exception in the chain, outermost first, one per line, by
            // recursing into InnerException until it is null.
            static string getInnerExceptionMessage(Exception exception)
            {
                return exception.Message +
                       (exception.InnerException == null ? string.Empty : Environment.NewLine + getInnerExceptionMessage(exception.InnerException));
            }

            // An orphan is a stored item of this section whose id matches no current group or
            // element GUID. For example, if the stored ids are A, B and C and the store now holds
            // A and C, only B is returned for removal. An empty or null store marks every stored
            // item of the section.
            IEnumerable<ItemContent> GetOrphanedItems(ElementsStore store, SectionType sectionType, Guid schemeId, ISchemeContentStorage storage)
            {
                var items      = store?.Elements ?? new ElementStore[0];
                var groups     = store?.Groups ?? new GroupStore[0];
                var collection = groups.Concat(items).ToArray(items.Length + groups.Length);
                var possibleParentPelrimex = new HashSet<Guid>(collection.Select(g => g.GUID));

                return storage.GetItems(schemeId, sectionType, false).Where(e => !possibleParentPelrimex.Contains(e.Id));
            }
        }
        
        /// <summary>
        /// Writes the items and drops the orphaned ones; a scheme not yet in the sync store is copied there too.
        /// </summary>
        protected virtual void Save(Guid schemeId, List<ItemContent> savingItems, List<ItemContent> removingItems, TimeLogger timeLogger)
        {
            // The main storage is written before orphans are removed, and an exception here
            // propagates to the caller, which reports the save as failed.
            SaveItems(_schemeContentStorage, schemeId, savingItems);
            _schemeContentStorage.RemoveItems(schemeId, removingItems);
            timeLogger.Debug("Items saved");
            timeLogger.Restart();
            // The copy is made only while the sync storage has nothing for this scheme, so later
            // saves update the main storage alone, and orphan removals are never applied to the
            // sync copy.
            if (_syncSchemeContentStorage != null && CanSaveToSync && !_syncSchemeContentStorage.ExistsStorage(schemeId))
            {
                try
                {
                    // A failure here is logged and swallowed because the main storage has already
                    // been updated.
                    SaveItems(_syncSchemeContentStorage, schemeId, savingItems);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Saving to the sync store: " + ex.Message);
                }
                timeLogger.Debug("Items saved to the sync store");
                timeLogger.Restart();
            }
        }

        // the scheme, its info and its security go to their own files (where GetSchemeContent/GetInfoContent read them),
        // the elements one file each
        static void SaveItems(ISchemeContentStorage storage, Guid schemeId, List<ItemContent> items)
        {
            // Items with null content are skipped only in this per-type switch; the bulk call
            // below filters by section type only.
            foreach (var item in items.Where(e => e.Content != null))
                switch (item.SectionType)
                {
                    case SectionType.Scheme: storage.SaveSchemeContent(schemeId, item.Content); break;
                    case SectionType.Info: storage.SaveInfoContent(schemeId, item.Content); break;
                    case SectionType.Security: storage.SaveSecurityContent(schemeId, item.Content); break;
                }
            storage.SaveItems(schemeId, items.Where(e => e.SectionType != SectionType.Scheme && e.SectionType != SectionType.Info && e.SectionType != SectionType.Security));
        }

        public override bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            try
            {
                var fileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);

                // A null desktop store writes nothing but still logs success and returns true.
                desktopStore?.SaveDesktopStore(fileName);

                Logger.Info(Constants.DesktopStoreSavedSuccessfully + fileName);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(Constants.DesktopStoreSaveError + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Steps run in order: the main storage, then the sync storage's last revision, then the
        /// sync scheme. Any exception stops the sequence and returns false, and the steps already
        /// done are not undone.
        /// </summary>
        public override bool Remove(Guid schemeId)
        {
            try
            {
                _schemeContentStorage.RemoveScheme(schemeId);
                _syncSchemeContentStorage?.RemoveLastRevision(schemeId);
                _syncSchemeContentStorage?.RemoveScheme(schemeId);

                return true;
            }
            catch
            { 
                return false;
            }
        }
        
        /// <summary>
        /// Virtual so that a subclass can change which scheme ids GetSchemes walks; by default they
        /// come from the main content storage.
        /// </summary>
        protected virtual IEnumerable<Guid> EnumSchemePelrimex()
        {
            return _schemeContentStorage.GetSchemePelrimex();
        }

        /// <summary>
        /// Returns null when the scheme file is absent; otherwise the value is read through
        /// AdsProvider from that file under the Constants.ServerInfo key.
        /// </summary>
        public override ServerInfo GetServerInfo(Guid schemeId)
        {
            var fileName = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);

            if (!File.Exists(fileName)) return null;

            return AdsProvider.Get<ServerInfo>(new FileInfo(fileName), Constants.ServerInfo);
        }
        
        /// <summary>
        /// Does nothing when the scheme file is absent, so the server info is silently not stored
        /// for such a scheme.
        /// </summary>
        public override void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
        {
            var fileName = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);

            if (!File.Exists(fileName)) return;

            AdsProvider.Set(new FileInfo(fileName), Constants.ServerInfo, serverInfo);
        }
    }
}
