/*
 * Keeps schemes as separate binary items in a content storage, one item per part and one per group
 * or element. Listing reads each scheme's info item into an AGScheme, and loading rebuilds the
 * scheme, security, desktop and five element sections. Saving serializes them back, then deletes
 * stored items that no longer match a current group or element. An optional second storage is
 * given only the saved items, and only when it does not yet hold that scheme, while removal clears
 * it too. The desktop view lives in its own file, and server info is read and written through
 * AdsProvider on the scheme file.
 */
using System.Linq;

namespace ZennoDor.UI.SchemeStorage
{

    /// <summary>
    /// Scheme storage over ISchemeContentStorage, with element sections serialized and deserialized
    /// in parallel. Because results are merged from worker lists, the order of groups, elements and
    /// items is not fixed.
    /// </summary>
    public class QuantSchemeStorage : SchemeStorageBase
    {
        /// <summary>
        /// Primary storage: every read goes here, and each save writes here before anything else.
        /// </summary>
        private readonly ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage _schemeContentStorage;

        /// <summary>
        /// Optional mirror storage. The constructor does not check it, so it may be null, and every
        /// use below tests for null first.
        /// </summary>
        private readonly ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage _syncSchemeContentStorage;

        /// <summary>
        /// Serializes whole objects: scheme store, security store, desktop store and the info
        /// summary.
        /// </summary>
        private readonly ZennoDor.SchemeStorage.ISchemeSerializer _schemeSerializer;

        /// <summary>
        /// Serializes and deserializes single GroupStore or ElementStore items of a section.
        /// </summary>
        private readonly ZennoDor.SchemeStorage.IElementSerializer _elementSerializer;

        private bool _canSaveToSync;

        /// <summary>
        /// Gates copying saved items into the sync storage in the protected Save. The constructor
        /// sets it to true, so mirroring is on unless a caller turns it off.
        /// </summary>
        public bool CanSaveToSync
        {
            get => _canSaveToSync; set => _canSaveToSync = value;
        }

        /// <summary>
        /// The logger and file name generator go to the base class. Only the primary storage and
        /// both serializers are required, and null for any of them throws ArgumentNullException.
        /// </summary>
        public QuantSchemeStorage(NLog.ILogger logger, ZennoDor.UI.SchemesSynchronization.IFullSchemeFileNameGenerator fullSchemeFileNameGenerator, ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage schemeContentStorage, ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage syncSchemeContentStorage, ZennoDor.SchemeStorage.ISchemeSerializer schemeSerializer, ZennoDor.SchemeStorage.IElementSerializer elementSerializer): base(logger, fullSchemeFileNameGenerator)
        {
            if (schemeContentStorage == null)
            {
                throw new System.ArgumentNullException(ResourceStrings.Decrypt("", 57665));
            }
            if (schemeSerializer == null)
            {
                throw new System.ArgumentNullException(ResourceStrings.Decrypt("", 61533));
            }
            if (elementSerializer == null)
            {
                throw new System.ArgumentNullException(ResourceStrings.Decrypt("", 60632));
            }
            _schemeContentStorage = schemeContentStorage;
            _syncSchemeContentStorage = syncSchemeContentStorage;
            _schemeSerializer = schemeSerializer;
            _elementSerializer = elementSerializer;
            CanSaveToSync = true;
        }

        /// <summary>
        /// Visits each id from EnumSchemePelrimex and reads its info content from primary storage.
        /// A failure on one id is logged and skipped, so one unreadable scheme does not empty the
        /// whole list.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<AGScheme> GetSchemes()
        {
            System.Collections.Generic.List<AGScheme> r = new System.Collections.Generic.List<AGScheme>();
            foreach (System.Guid schemeId in EnumSchemePelrimex())
            {
                Logger.Debug(ResourceStrings.Decrypt("", 58525) + schemeId.ToString());
                try
                {
                    byte[] bytesToGetScheme = _schemeContentStorage.GetInfoContent(schemeId);
                    AGScheme scheme = GetScheme(bytesToGetScheme);
                    // A scheme whose Created is DateTime.MinValue is left out, the same as one
                    // whose bytes could not be parsed.
                    if (scheme != null && scheme.Created != System.DateTime.MinValue)
                        r.Add(scheme);
                } catch (System.Exception exception)
                {
                    Logger.Error(exception, schemeId.ToString());
                }
            }
            return r;
        }

        /// <summary>
        /// Returns null for null bytes or when SchemeStoreInfoHelper cannot build an info object.
        /// Otherwise it copies the dates, version and multi-caption into a new AGScheme.
        /// </summary>
        protected AGScheme GetScheme(byte[] bytes)
        {
            if (bytes == null)
                return null;
            SchemeStoreInfo info = ZennoDor.Helpers.SchemeStoreInfoHelper.CreateFrom(bytes);
            if (info == null)
                return null;
            string multiCation = info.Caption?.IndividualCaption;
            // Falls back to a resource string when the info has no caption or no individual
            // caption.
            if (multiCation == null)
                multiCation = ResourceStrings.Decrypt("", 58509);
            AGScheme scheme = new AGScheme(multiCation, info.GUID)
                        {
                            Created = info.Created,
                            CreatedByVersion = info.CreatedByVersion,
                            Modified = info.Modified,
                        };
            scheme.SetTimeAttributes(info);
            scheme.LoadMultiCaption(info.Caption);
            scheme.NewFormat = true;
            return scheme;
        }

        /// <summary>
        /// Checks only the primary storage, not the sync storage.
        /// </summary>
        public override bool Exists(System.Guid schemeId)
        {
            return _schemeContentStorage.ExistsStorage(schemeId);
        }

        /// <summary>
        /// The scheme store is read without a catch, so a failure there escapes Load. Security and
        /// desktop failures yield null, and a failing section yields an empty ElementsStore.
        /// </summary>
        public override SchemeOpeningResult Load(System.Guid schemeId)
        {
            SchemeOpeningResult result = new SchemeOpeningResult();
            result.SchemeStore = LoadSchemeStore(schemeId);
            result.SecurityStore = LoadSecurityStore(schemeId);
            result.DesktopViewStore = LoadDesktopStore(schemeId);
            LoadMainSections(schemeId, result);
            return result;
        }

        private SchemeStore LoadSchemeStore(System.Guid schemeId)
        {
            // The whole main content is read into memory before it is deserialized.
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(_schemeContentStorage.GetSchemeContent(schemeId)))
            {
                return _schemeSerializer.Deserialize<SchemeStore>(memoryStream);
            }
        }

        /// <summary>
        /// The desktop store is read from its own file, not from the content storage. A missing or
        /// unreadable file is logged as a warning and gives null.
        /// </summary>
        private DesktopStore LoadDesktopStore(System.Guid schemeId)
        {
            try
            {
                string desktopFileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                Logger.Info(ResourceStrings.Decrypt("", 58972) + desktopFileName);
                using (System.IO.FileStream fileStream = new System.IO.FileStream(desktopFileName, System.IO.FileMode.Open))
                {
                    return _schemeSerializer.Deserialize<DesktopStore>(fileStream);
                }
            } catch (System.Exception exception)
            {
                Logger.Warn(ResourceStrings.Decrypt("", 61693) + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Each of the five sections passes its own error text, so a logged failure names the
        /// section that broke.
        /// </summary>
        private void LoadMainSections(System.Guid schemeId, SchemeOpeningResult schemeResult)
        {
            schemeResult.DevicesStore = LoadElementsStore(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Devices, ResourceStrings.Decrypt("", 59054));
            schemeResult.DriversStore = LoadElementsStore(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Driver, ResourceStrings.Decrypt("", 59823));
            schemeResult.TasksStore = LoadElementsStore(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Task, ResourceStrings.Decrypt("", 58693));
            schemeResult.GeoFencesStore = LoadElementsStore(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.GeoFence, ResourceStrings.Decrypt("", 60056));
            schemeResult.ImplementsStore = LoadElementsStore(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Implement, ResourceStrings.Decrypt("", 61283));
        }

        /// <summary>
        /// Gets the stored items of one section and deserializes each in parallel. Results are
        /// split into elements (ElementStore) and plain groups, and null results are dropped.
        /// Example: three items that give two ElementStore and one GroupStore end as Elements of
        /// length 2 and Groups of length 1. On any exception it logs fatal and returns the store
        /// without those arrays assigned.
        /// </summary>
        private ElementsStore LoadElementsStore(System.Guid schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType, string sectionErrorText)
        {
            ElementsStore elementsStore = new ElementsStore();
            try
            {
                System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> items = _schemeContentStorage.GetItems(schemeId, sectionType, true);
                System.Collections.Generic.List<ElementStore> elements = new System.Collections.Generic.List<ElementStore>();
                System.Collections.Generic.List<GroupStore> groups = new System.Collections.Generic.List<GroupStore>();
                System.Threading.Tasks.ParallelOptions parallelOptions = new System.Threading.Tasks.ParallelOptions();
                parallelOptions.MaxDegreeOfParallelism = MaxDegreeOfParallelism;
                // localInit gives each worker its own list, so the body adds to it without
                // locking.
                System.Threading.Tasks.Parallel.ForEach(items, parallelOptions, () => new System.Collections.Generic.List<GroupStore>(), (itemContent, parallelLoopState, localList) =>
                {
                    using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(itemContent.Content))
                        localList.Add(_elementSerializer.Deserialize(memoryStream));

                    return localList;
                },
                (localList) =>
                {
                    // localFinally can run on several workers at once, and the shared Lists are
                    // not thread-safe, so the merge is locked. elementsStore serves as the lock
                    // object.
                    lock (elementsStore)
                    {
                        foreach (GroupStore groupStore in localList)
                        {
                            if (groupStore != null)
                            {
                                // ElementStore is a subtype of GroupStore, so the more specific
                                // check decides which array an item joins.
                                if (groupStore is ElementStore)
                                {
                                    elements.Add((ElementStore)groupStore);
                                }
                                else
                                {
                                    groups.Add(groupStore);
                                }
                            }
                        }
                    }
                });
                // Both arrays are assigned only after the parallel loop ends without an exception.
                elementsStore.Groups = groups.ToArray();
                elementsStore.Elements = elements.ToArray();
            } catch (System.Exception exception)
            {
                Logger.Fatal(exception, sectionErrorText);
            }
            return elementsStore;
        }

        /// <summary>
        /// Read again on each call, so a change to the shared setting applies to the next load or
        /// save.
        /// </summary>
        private int MaxDegreeOfParallelism => ZennoDor.Classes.MaxDegreeOfParallelism.SerializationThreadsCount;

        /// <summary>
        /// Returns null when reading or deserializing fails. The failure is logged as fatal, but
        /// Load still goes on with the sections.
        /// </summary>
        private SecurityStore LoadSecurityStore(System.Guid schemeId)
        {
            SecurityStore securityStore = null;
            try
            {
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(_schemeContentStorage.GetSecurityContent(schemeId)))
                {
                    securityStore = _schemeSerializer.Deserialize<SecurityStore>(memoryStream);
                }
            } catch (System.Exception exception)
            {
                Logger.Fatal(exception, ResourceStrings.Decrypt("", 62676));
            }
            return securityStore;
        }

        /// <summary>
        /// The desktop store is written first, and its bool result is ignored. The method's result
        /// comes only from saving the content items to primary storage.
        /// </summary>
        public override bool Save(System.Guid schemeId, SchemeOpeningResult schemeResult)
        {
            if (schemeResult == null)
            {
                throw new System.ArgumentNullException(ResourceStrings.Decrypt("", 62606));
            }
            if (schemeResult.DesktopViewStore != null)
            {
                Save(schemeId, schemeResult.DesktopViewStore);
            }
            return SaveSchemeResult(_schemeContentStorage, schemeId, schemeResult);
        }

        /// <summary>
        /// Builds three fixed items: the main scheme, an info summary built from it, and security.
        /// It then adds the save and remove items of five sections. countOfMainInfo is 3 plus every
        /// group and element, used as the list capacity. Example: 10 devices and 2 device groups
        /// with all else empty give 3 + 12 = 15. Any exception logs its message chain and stack
        /// trace and returns false.
        /// </summary>
        private bool SaveSchemeResult(ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage schemeContentStorage, System.Guid schemeId, SchemeOpeningResult schemeResult)
        {
            try
            {
                GarraTix.Logger.TimeLogger timeLogger = new GarraTix.Logger.TimeLogger(Logger);
                // The timer label always names the type of the primary storage field.
                timeLogger.Debug(ResourceStrings.Decrypt("", 60570), _schemeContentStorage.GetType().Name);
                // GetBytesToSerialize returns null for a null store, so a missing SecurityStore
                // still gives a Security item, but with null content.
                ZennoDor.UI.SchemesSynchronization.ItemContent content1 = new ZennoDor.UI.SchemesSynchronization.ItemContent(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.MainInfo, GetBytesToSerialize(schemeResult.SchemeStore));
                ZennoDor.UI.SchemesSynchronization.ItemContent content2 = new ZennoDor.UI.SchemesSynchronization.ItemContent(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Info, GetBytesToSerialize(new SchemeStoreInfo(schemeResult.SchemeStore)));
                ZennoDor.UI.SchemesSynchronization.ItemContent content3 = new ZennoDor.UI.SchemesSynchronization.ItemContent(schemeId, ServerProtocol.Universal.Version5.SchemeItems.SectionType.Security, GetBytesToSerialize(schemeResult.SecurityStore));
                ZennoDor.UI.SchemesSynchronization.ItemContent[] items = new ZennoDor.UI.SchemesSynchronization.ItemContent[]
                {
                    content1,
                    content2,
                    content3,
                };
                // Both start empty so that each section can be appended with Concat in the same
                // way.
                System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> savingItems = new ZennoDor.UI.SchemesSynchronization.ItemContent[0];
                System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> removingItems = new ZennoDor.UI.SchemesSynchronization.ItemContent[0];
                int countOfMainInfo = items.Count();
                ElementsStore deviceElements = schemeResult.DevicesStore;
                ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType.Devices;
                // The save items for this section are serialized right away, since GetContents
                // returns a finished list.
                System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> itemsToSave = GetContents(deviceElements, sectionType);
                // Stale items are found by comparing this section's stored ids with the passed
                // storage. Only the Where filter is deferred until the list is built below.
                System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> itemsToRemove = GetContents(deviceElements, sectionType, schemeId, schemeContentStorage);
                savingItems = savingItems.Concat(items).Concat(itemsToSave);
                removingItems = removingItems.Concat(itemsToRemove);
                countOfMainInfo += GetElementsCount(deviceElements);
                ElementsStore geoFenceElements = schemeResult.GeoFencesStore;
                sectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType.GeoFence;
                itemsToSave = GetContents(geoFenceElements, sectionType);
                itemsToRemove = GetContents(geoFenceElements, sectionType, schemeId, schemeContentStorage);
                savingItems = savingItems.Concat(itemsToSave);
                removingItems = removingItems.Concat(itemsToRemove);
                countOfMainInfo += GetElementsCount(geoFenceElements);
                ElementsStore driverElements = schemeResult.DriversStore;
                sectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType.Driver;
                itemsToSave = GetContents(driverElements, sectionType);
                itemsToRemove = GetContents(driverElements, sectionType, schemeId, schemeContentStorage);
                savingItems = savingItems.Concat(itemsToSave);
                removingItems = removingItems.Concat(itemsToRemove);
                countOfMainInfo += GetElementsCount(driverElements);
                ElementsStore implementElements = schemeResult.ImplementsStore;
                sectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType.Implement;
                itemsToSave = GetContents(implementElements, sectionType);
                itemsToRemove = GetContents(implementElements, sectionType, schemeId, schemeContentStorage);
                savingItems = savingItems.Concat(itemsToSave);
                removingItems = removingItems.Concat(itemsToRemove);
                countOfMainInfo += GetElementsCount(implementElements);
                ElementsStore taskElements = schemeResult.TasksStore;
                sectionType = ServerProtocol.Universal.Version5.SchemeItems.SectionType.Task;
                itemsToSave = GetContents(taskElements, sectionType);
                itemsToRemove = GetContents(taskElements, sectionType, schemeId, schemeContentStorage);
                savingItems = savingItems.Concat(itemsToSave);
                removingItems = removingItems.Concat(itemsToRemove);
                countOfMainInfo += GetElementsCount(taskElements);
                timeLogger.Debug(ResourceStrings.Decrypt("", 63389));
                timeLogger.Restart();
                System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> list = ZennoDor.Extenders.EnumerableExtenders.ToList<ZennoDor.UI.SchemesSynchronization.ItemContent>(savingItems, countOfMainInfo);
                // The removal list is built before Save runs. That way the stale items are judged
                // against the storage as it was before this save wrote anything.
                System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> source = removingItems.ToList();
                timeLogger.Debug(ResourceStrings.Decrypt("", 62472));
                timeLogger.Restart();
                Save(schemeId, list, source, timeLogger);
                return true;
            } catch (System.Exception exception)
            {
                Logger.Error(exception, ResourceStrings.Decrypt("", 60735) + exception.Message);
                Logger.Error(GetMessage(exception));
                Logger.Error(exception.StackTrace);
            }
            return false;
        }

        /// <summary>
        /// Writes the new items, then removes stale ones, in primary storage. A failure here throws
        /// up to SaveSchemeResult, which returns false. The sync storage gets only savingItems, and
        /// only if it exists, CanSaveToSync is true and it has no storage for this scheme yet. A
        /// sync failure is logged and swallowed. Subclasses may override this.
        /// </summary>
        protected virtual void Save(System.Guid schemeId, System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> savingItems, System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> removingItems, GarraTix.Logger.TimeLogger timeLogger)
        {
            _schemeContentStorage.SaveItems(schemeId, savingItems);
            _schemeContentStorage.RemoveItems(schemeId, removingItems);
            timeLogger.Debug(ResourceStrings.Decrypt("", 59246));
            timeLogger.Restart();
            if (_syncSchemeContentStorage != null)
            {
                if (CanSaveToSync)
                {
                    // Once the sync storage holds this scheme, later saves leave it untouched.
                    if (_syncSchemeContentStorage.ExistsStorage(schemeId) == false)
                    {
                        try
                        {
                            _syncSchemeContentStorage.SaveItems(schemeId, savingItems);
                        } catch (System.Exception exception)
                        {
                            Logger.Error(exception, ResourceStrings.Decrypt("", 59332) + exception.Message);
                        }
                        timeLogger.Debug(ResourceStrings.Decrypt("", 59855));
                        timeLogger.Restart();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the serializer's bytes for the object, or null when the object is null, without
        /// calling the serializer.
        /// </summary>
        private byte[] GetBytesToSerialize(object objectToSerialize)
        {
            if (objectToSerialize == null)
                return null;
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                _schemeSerializer.Serialize(memoryStream, objectToSerialize);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Example: 4 groups with null Elements count as 4. A null store counts as 0.
        /// </summary>
        private int GetElementsCount(ElementsStore elementsStore)
        {
            if (elementsStore == null)
            {
                return 0;
            }
            return (elementsStore?.Groups?.Length ?? 0) + (elementsStore?.Elements?.Length ?? 0);
        }

        /// <summary>
        /// Joins the message of an exception and of each inner exception, one per line, by
        /// recursion. Example: outer "A" with inner "B" gives "A", a newline, then "B".
        /// </summary>
        private static string GetMessage(System.Exception exception)
        {
            return exception.Message + (exception.InnerException != null ? (System.Environment.NewLine + GetMessage(exception.InnerException)) : string.Empty);
        }

        /// <summary>
        /// Turns every group and element of the section into an ItemContent keyed by its own GUID,
        /// serializing them in parallel. A null store or null arrays give an empty list.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> GetContents(ElementsStore elementsStore, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType)
        {
            ElementStore[] elements = (elementsStore != null) ? elementsStore.Elements : null;
            if (elements == null)
                elements = new ElementStore[0];
            GroupStore[] groups = (elementsStore != null) ? elementsStore.Groups : null;
            if (groups == null)
                groups = new GroupStore[0];
            // Groups come before elements, and the combined length is passed as a size hint.
            GroupStore[] allElements = ZennoDor.Extenders.EnumerableExtenders.ToArray<GroupStore>(groups.Concat(elements), elements.Length + groups.Length);
            System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent> actualContents = new System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent>(elements.Length + groups.Length);
            System.Threading.Tasks.ParallelOptions parallelOptions = new System.Threading.Tasks.ParallelOptions();
            parallelOptions.MaxDegreeOfParallelism = MaxDegreeOfParallelism;
            System.Threading.Tasks.Parallel.ForEach(allElements, parallelOptions, () => new System.Collections.Generic.List<ZennoDor.UI.SchemesSynchronization.ItemContent>(), (e, parallelLoopState, localList) =>
            {
                ZennoDor.UI.SchemesSynchronization.ItemContent itemContent = new ZennoDor.UI.SchemesSynchronization.ItemContent(e.GUID, sectionType, _elementSerializer.Serialize(e));
                localList.Add(itemContent);
                return localList;
            },
            (localList) =>
            {
                // Workers may finish at the same time, so the shared list is locked while each
                // one's results are added.
                lock (actualContents)
                {
                    actualContents.AddRange(localList);
                }
            });
            return actualContents;
        }

        /// <summary>
        /// Returns the items of this section already in schemeContentStorage whose Id is not among
        /// the current GUIDs. Example: stored ids {a, b, c} and current {a, c} give only b. A null
        /// store gives every stored item of that section.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ZennoDor.UI.SchemesSynchronization.ItemContent> GetContents(ElementsStore elementsStore, ServerProtocol.Universal.Version5.SchemeItems.SectionType sectionType, System.Guid schemeId, ZennoDor.UI.SchemesSynchronization.ISchemeContentStorage schemeContentStorage)
        {
            ElementStore[] elements = (elementsStore != null) ? elementsStore.Elements : null;
            if (elements == null)
                elements = new ElementStore[0];
            GroupStore[] groups = (elementsStore != null) ? elementsStore.Groups : null;
            if (groups == null)
                groups = new GroupStore[0];
            GroupStore[] allElements = ZennoDor.Extenders.EnumerableExtenders.ToArray<GroupStore>(groups.Concat(elements), elements.Length + groups.Length);
            // A HashSet makes each stored-item check a constant-time lookup, and duplicate GUIDs
            // are harmless.
            System.Collections.Generic.HashSet<System.Guid> hashSet = new System.Collections.Generic.HashSet<System.Guid>(allElements.Select(gs => gs.GUID));
            return schemeContentStorage.GetItems(schemeId, sectionType, false).Where(ic => hashSet.Contains(ic.Id) == false);
        }

        /// <summary>
        /// A null desktop store writes nothing but still logs the file name and returns true. Only
        /// an exception from getting the name or writing the file gives false.
        /// </summary>
        public override bool Save(System.Guid schemeId, DesktopStore desktopStore)
        {
            try
            {
                string desktopFileName = FullSchemeFileNameGenerator.GetDesktopFileName(schemeId);
                DesktopStore desktopStore1 = desktopStore;
                if (desktopStore1 != null)
                {
                    ZennoDor.UI.Extenders.DesktopStoreExtenders.SaveDesktopStore(desktopStore, desktopFileName);
                }
                Logger.Info(ResourceStrings.Decrypt("", 59140) + desktopFileName);
                return true;
            } catch (System.Exception exception)
            {
                Logger.Error(ResourceStrings.Decrypt("", 62934) + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes from primary first, then the sync storage's last revision, then the sync scheme
        /// itself. Any exception gives false. Steps already done are not undone, so primary may be
        /// cleared while sync is not.
        /// </summary>
        public override bool Remove(System.Guid schemeId)
        {
            try
            {
                _schemeContentStorage.RemoveScheme(schemeId);
                if (_syncSchemeContentStorage != null)
                {
                    _syncSchemeContentStorage.RemoveLastRevision(schemeId);
                }
                if (_syncSchemeContentStorage != null)
                {
                    _syncSchemeContentStorage.RemoveScheme(schemeId);
                }
                return true;
            } catch
            {
                return false;
            }
        }

        /// <summary>
        /// Virtual source of the ids GetSchemes visits. By default these are the primary storage's
        /// ids.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<System.Guid> EnumSchemePelrimex()
        {
            return _schemeContentStorage.GetSchemePelrimex();
        }

        /// <summary>
        /// Reads a ServerInfo kept by AdsProvider under a named key on the scheme file in
        /// SchemesDir. Returns null when that file does not exist.
        /// </summary>
        public override DataLoader.ServerInfo GetServerInfo(System.Guid schemeId)
        {
            string schemeFileName = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);
            if (System.IO.File.Exists(schemeFileName) == false)
            {
                return null;
            }
            return AdsProvider.Get<DataLoader.ServerInfo>(new System.IO.FileInfo(schemeFileName), ResourceStrings.Decrypt("", 59977));
        }

        /// <summary>
        /// When the scheme file does not exist, the call returns without storing anything and
        /// without signaling a failure.
        /// </summary>
        public override void SetServerInfo(System.Guid schemeId, DataLoader.ServerInfo serverInfo)
        {
            string schemeFileName = FullSchemeFileNameGenerator.GetSchemeFileName(FullSchemeFileNameGenerator.SchemesDir, schemeId);
            if (System.IO.File.Exists(schemeFileName) == false)
            {
                return;
            }
            AdsProvider.Set<DataLoader.ServerInfo>(new System.IO.FileInfo(schemeFileName), ResourceStrings.Decrypt("", 58567), serverInfo);
        }
    }
}
