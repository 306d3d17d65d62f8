/*
 * Gathers per-element source lists and online status from the linked data-store modules and merges
 * them for the caller. Most work runs inside Shell.InCrossWorking callbacks, and each linked
 * module is reached through its own shell provider created from Shell. GetSourcesInfo merges and
 * deduplicates the source lists of one element. GetMCHPDataArrays builds display arrays and slave
 * source info for all elements. The two public GetOnlineInfo variants build one request set per
 * data store and pass it to the private GetOnlineInfo, which runs a two-pass SetReportValues
 * computation; they then merge, sort and compare the results with the caller's previous ones to
 * set the updated flag.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix.ReportDynamicData;

namespace ZennoDor.Classes.ModuleProviders
{
    public class DeviceDataHandlerProvider : ModuleProvider, IDeviceDataHandlerProvider
    {
        /// <summary>
        /// Every SourceType value, in the order Enum.GetValues gives them (by underlying value).
        /// The private GetOnlineInfo walks this array from index 1 on and sizes its per-element
        /// lists to its length minus one.
        /// </summary>
        private static SourceType[] sourceTypes = (SourceType[])Enum.GetValues(typeof(SourceType));
        /// <summary>
        /// Orders source entries in GetSourcesInfo; entries it reports as equal are treated as
        /// duplicates there.
        /// </summary>
        private readonly IComparer<SourceInfo> comparer = new SourceInfoComparer();

        protected internal DeviceDataHandlerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

        /// <summary>
        /// Returns the merged source list of one element across all linked data stores. It returns
        /// null when the element has no serial number or when no store yields any source.
        /// </summary>
        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            SourceInfo[] res = Shell.InCrossWorking(() =>
                {
                    // The serial number is needed for each store's access check. Without it the
                    // element is skipped as a whole and null comes back.
                    Nullable<int> sn = Shell.settings.GetSerialNumber(guid, ElementType.Element);
                    if (!sn.HasValue)
                        return null;
                    List<SourceInfo> sourcesInfo = new List<SourceInfo>();
                    foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                    {
                        if (installedModule.Module is IDeviceDataBase)
                        {
                            bool isMCHPElement = ((IDeviceDataBase)installedModule.Module).CheckDeviceAccess(sn.Value);
                            // FirstOrDefault on the per-guid result gives a key/value pair. When
                            // the store returns nothing, its Value is null and the store is
                            // skipped below.
                            var sourcesInfoByGuid = ((IDeviceDataBase)installedModule.Module).GetSourcesInfo(installedModule.CreateShellProvider(Shell), new Guid[] { guid }).FirstOrDefault();
                            SourceInfo[] sourceInfos = sourcesInfoByGuid.Value;
                            if (sourceInfos != null)
                            {
                                // When the store denies access for this serial number, only Photo
                                // sources are kept from it. With access, every source type passes.
                                foreach (var sourceInfo in sourceInfos.Where(a => isMCHPElement || a.sourceType == SourceType.Photo))
                                {
                                    // Each entry is stamped with the guid of the store it came
                                    // from, so callers can tell which store it belongs to.
                                    sourceInfo.dataBaseGuid = installedModule.GUID;
                                    sourcesInfo.Add(sourceInfo);
                                }
                            }
                        }
                    }
                    // After sorting, equal entries sit next to each other. The loop below walks
                    // the pairs backwards and removes the later entry of each equal pair, so the
                    // first one in sort order survives. Example: sorted [A, A2, B] with A equal to
                    // A2. At i=1 it compares A2 with B and keeps both; at i=0 it compares A with
                    // A2 and removes index 1, leaving [A, B]. Walking backwards keeps the indices
                    // of pairs not yet visited valid after a removal.
                    sourcesInfo.Sort(comparer);
                    for (int i = sourcesInfo.Count - 2, j = i + 1; i >= 0; i--, j--)
                    {
                        if (comparer.Compare(sourcesInfo[i], sourcesInfo[j]) == 0)
                            sourcesInfo.RemoveAt(j);
                    }
                    // An empty merged list is reported as null, the same as a missing serial
                    // number.
                    if (sourcesInfo.Count > 0)
                        return sourcesInfo.ToArray();
                    return null;
                }, typeof(IDeviceDataHandler));
            return res;
        }

        /// <summary>
        /// Hook run after every linked selector has been told about the change; this base version
        /// does nothing.
        /// </summary>
        protected virtual void InvalidSourcesOleServer(SourceChangeType changeType) { }

        /// <summary>
        /// Forwards a source change for one element to each linked module that implements
        /// IDeviceSelector, then calls the InvalidSourcesOleServer hook, all within one
        /// InCrossWorking call.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid guid)
        {
            Shell.InCrossWorking(() =>
                {
                    foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                    {
                        IDeviceSelector deviceSelector;
                        if ((deviceSelector = installedModule.Module as IDeviceSelector) != null)
                            deviceSelector.InvalidSources(installedModule.CreateShellProvider(Shell), changeType, guid);
                    }
                    InvalidSourcesOleServer(changeType);
                });
        }

        /// <summary>
        /// The base version reports no photo folders and returns null.
        /// </summary>
        public virtual string[] GetPhotoFolders()
        {
            return null;
        }

        /// <summary>
        /// Сбор информации для онлайн отчётов (получение DataArrays для всех эелементов)
        /// </summary>
        public Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(ImagesSize mainImageSize, ImagesSize statusImagesSize, CancellationToken cancellationToken)
        {
            // Phase one, inside InCrossWorking, fills allArraysInfos with display arrays per
            // element. Phase two then asks each linked data store for the GPS sources and routes
            // of exactly those elements and fills slavesSourcesInfo. An element without arrays
            // therefore never gets slave info.
            var slavesSourcesInfo = new Dictionary<Guid, SlaveSourcesInfo>();
            Dictionary<Guid, DataArrays> allArraysInfos = new Dictionary<Guid, DataArrays>();

            Shell.InCrossWorking(() =>
            {
                IZennoDor shell = InstalledModule.CreateShellProvider(Shell);
                IDeviceDataHandler deviceDataHandler = (IDeviceDataHandler)InstalledModule.Module;
                // Only nodes whose type is Element are kept; other node types returned by
                // GetElementGuids are dropped.
                Guid[] elementGuids = shell.GetElementGuids(ElementType.All).Where(a => a.Value.Type == GroupNodeType.Element).Select(a => a.Key).ToArray();
                // Takes the first linked module that implements IDeviceSelector. As in
                // GetOnlineInfo, when no such module is linked no element arrays are collected.
                InstalledModule selectorModule = InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(a => a.Module is IDeviceSelector);
                if (selectorModule == null)
                    return;
                IZennoDor selectorShell = selectorModule.CreateShellProvider(Shell);
                IDeviceSelector deviceSelector = (IDeviceSelector)selectorModule.Module;
                foreach (var guid in elementGuids)
                {
                    // Dictionary.Add below throws on a key that is already present, so a guid seen
                    // before is skipped.
                    if (allArraysInfos.ContainsKey(guid))
                        continue;
                    // An element for which the selector gives no cursor coloring, or no small
                    // cursor imaging, gets no arrays and is left out of both returned
                    // dictionaries.
                    ColoringSettings coloring = deviceSelector.GetCursorColoring(selectorShell, guid);
                    if (coloring == null)
                        continue;
                    ImagingSettings imaging = deviceSelector.GetCursorImaging(selectorShell, guid, ImagesSize.Small);
                    if (imaging == null)
                        continue;
                    DataArrays arrays = new DataArrays();
                    // The new arrays are stored only when GetInitComputeInfo returns a non-null
                    // result for them. Otherwise they are discarded and the element is skipped.
                    if (deviceDataHandler.GetInitComputeInfo(shell, guid, arrays, coloring, imaging, mainImageSize, statusImagesSize, null, null, null, null, cancellationToken, InstalledModule.Name, false, null, null, null, false, null, null) == null)
                        continue;
                    allArraysInfos.Add(guid, arrays);
                }
            });

            // This runs outside InCrossWorking, after phase one has finished filling
            // allArraysInfos.
            Shell.checkForSupport(typeof(IDeviceDataHandler));
            foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
            {
                if (!(installedModule.Module is IDeviceDataBase)) continue;
                // These three maps are filled by GetOrderedSourcesAndRoutesInfo for this store
                // only and are rebuilt for each store.
                Dictionary<Guid, int> guidAndSNAssc = new Dictionary<Guid, int>();
                Dictionary<Guid, SourceInfo[]> allSourcesInfo = new Dictionary<Guid, SourceInfo[]>();
                Dictionary<Guid, SourceInfo[]> allROUTESInfo = new Dictionary<Guid, SourceInfo[]>();
                IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(installedModule.CreateShellProvider(Shell), installedModule, new HashSet<Guid>(allArraysInfos.Keys).ToArray(), SourceType.GPS, guidAndSNAssc, allSourcesInfo, allROUTESInfo);

                // With no element arrays there is nothing to pair with, so the store is skipped
                // after the lookup.
                if (!allArraysInfos.Any())
                    continue;
                foreach (var keyValue in allArraysInfos)
                {
                    var guid = keyValue.Key;
                    // An element gets slave info from this store only if the store knows its
                    // serial number and returns at least one source. Missing routes become an
                    // empty array instead of skipping the element.
                    if (!guidAndSNAssc.TryGetValue(guid, out var sn)) continue;
                    if (!allSourcesInfo.TryGetValue(guid, out var sourcesInfo) || sourcesInfo.Length == 0) continue;
                    if (!allROUTESInfo.TryGetValue(guid, out var routesInfo))
                        routesInfo = new SourceInfo[0];
                    var mchpInfos = new SlaveSourcesInfo(sn, IZennoDorExtenders.GetNeededSourceInfoArray(sourcesInfo), IZennoDorExtenders.GetNeededSourceInfoArray(routesInfo));
                    // When two linked data stores both yield the same element guid, the later
                    // store's entry replaces the earlier one.
                    slavesSourcesInfo[guid] = mchpInfos;
                }
            }
            return new Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>>(allArraysInfos, slavesSourcesInfo);
        }

        /// <summary>
        /// Computes online info for each requested element across all linked data stores. After the
        /// callback, each element's list is sorted, and updated is set to true when the new lists
        /// differ from the requests' curOnlineInfoArray in count, order or content. Updated is
        /// never set back to false, so the caller's starting value survives when nothing changed.
        /// </summary>
        public Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(GetOnlineInfoRequest[] requests, bool fullUpdate, ref bool updated, TimeZoneInfo alternateTimeZoneInfo, CancellationToken cancellationToken = default(CancellationToken), bool preloadCasheFiles = false)
        {
            Dictionary<Guid, List<OnlineInfo>> result = new Dictionary<Guid, List<OnlineInfo>>();

            Shell.checkForSupport(typeof(IDeviceDataHandler));
            Shell.InCrossWorking(() =>
            {
                // Without a linked IDeviceSelector module nothing is computed and an empty
                // dictionary is returned.
                InstalledModule selectorModule = InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(a => a.Module is IDeviceSelector);
                if (selectorModule == null)
                    return;
                IZennoDor selectorShell = selectorModule.CreateShellProvider(Shell);
                IDeviceDataHandler deviceDataHandler = (IDeviceDataHandler)InstalledModule.Module;
                IZennoDor shell = InstalledModule.CreateShellProvider(Shell);

                foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                {
                    if (!(installedModule.Module is IDeviceDataBase)) continue;
                    // A separate request list is built for each data store, because the previous
                    // entries handed on are filtered to that store.
                    List<SaveOnlineInfoRequest> saveRequests = new List<SaveOnlineInfoRequest>(requests.Length);
                    foreach (var request in requests)
                    {
                        // Only the time zone and cancellation are set here. A null compute info
                        // drops this request for this store.
                        InitComputeInfo computeInfo = deviceDataHandler.GetInitComputeInfo(shell, request.guid, null, null, null, ImagesSize.Small, ImagesSize.Small, alternateTimeZoneInfo, null, null, null, cancellationToken, null, false, null, null, null, false, null, null);
                        // On cancellation the inner loop stops, and the check after it returns
                        // from the whole callback, so later stores are not queried.
                        if (cancellationToken.IsCancellationRequested)
                            break;
                        if (computeInfo == null)
                            continue;

                        // GetEntriesLimits gives the online period in the element's time zone plus
                        // two point limits used later: samplesLimit for NEW_90_SAMPLES sources and
                        // entriesLimit for the rest.
                        ReportTimeSpan onlinePeriod = deviceDataHandler.GetEntriesLimits(Shell, request.guid, computeInfo.initInfo.timeZoneInfo, out int entriesLimit, out int samplesLimit);
                        // The requested element itself is removed from its own slave dictionaries.
                        var slavesDataArrays = request.slavesDataArrays != null ? request.slavesDataArrays.Where(a => a.Key != request.guid).ToDictionary(a => a.Key, a => a.Value) : null;
                        var slavesSourcesInfo = request.slavesSourcesInfo != null ? request.slavesSourcesInfo.Where(a => a.Key != request.guid).ToDictionary(a => a.Key, a => a.Value) : null;
                        // A full update passes no previous entries, which forces every source type
                        // to be recomputed. Otherwise only the previous entries from this store
                        // are passed, so a store never compares against another store's data.
                        OnlineInfo[] curOnlineInfoArray = fullUpdate || request.curOnlineInfoArray == null ? null : request.curOnlineInfoArray.Where(a => a.dataBaseGuid == installedModule.GUID).ToArray();
                        saveRequests.Add(new SaveOnlineInfoRequest(computeInfo, request.aga2GlobalObj, curOnlineInfoArray, entriesLimit, samplesLimit, onlinePeriod, slavesDataArrays, slavesSourcesInfo));
                    }
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    foreach (var pair in GetOnlineInfo(installedModule.CreateShellProvider(Shell), installedModule, shell, InstalledModule, selectorShell, selectorModule, saveRequests.ToArray(), cancellationToken, preloadCasheFiles))
                    {
                        // Results are stamped with this store's guid before merging. The sort
                        // below relies on this stamp, as does the per-store filtering of previous
                        // entries on the next call.
                        pair.Value.ForEach(a => a.dataBaseGuid = installedModule.GUID);
                        if (!result.TryGetValue(pair.Key, out List<OnlineInfo> sourcesOnlineInfo))
                            result.Add(pair.Key, sourcesOnlineInfo = new List<OnlineInfo>());
                        sourcesOnlineInfo.AddRange(pair.Value);
                    }
                }
            });

            // A cancelled run returns whatever was merged so far, unsorted, and leaves updated
            // untouched.
            if (cancellationToken.IsCancellationRequested)
                return result;

            int count = 0;
            foreach (var pair in result)
            {
                count += pair.Value.Count;
                // Within an element, entries are ordered by source type, then bin format, then
                // store guid. The comparison below goes by index, so curOnlineInfoArray must come
                // in this same order for an unchanged result to compare equal.
                pair.Value.Sort((a, b) =>
                    {
                        int cr = (int)a.sourceType - (int)b.sourceType;
                        if (cr != 0)
                            return cr;
                        cr = (int)a.binFormatType - (int)b.binFormatType;
                        if (cr != 0)
                            return cr;
                        return a.dataBaseGuid.CompareTo(b.dataBaseGuid);
                    });
            }
            var nonNullReqs = requests.Where(a => a.curOnlineInfoArray != null);
            // A cheap check comes first: if the total count of new entries differs from the total
            // count of previous entries, something changed. Example: previous arrays of lengths 2
            // and 3 give 5, so a new result with 4 entries in all sets updated without comparing
            // any elements.
            int countReq = nonNullReqs.Sum(a => a.curOnlineInfoArray.Length);
            if (count == countReq)
            {
                foreach (var request in requests)
                {
                    // An element with no new entries gives a null list and counts as length 0. It
                    // therefore matches a request whose curOnlineInfoArray is null or empty.
                    result.TryGetValue(request.guid, out var list);

                    int pc = request.curOnlineInfoArray != null ? request.curOnlineInfoArray.Length : 0;
                    int lc = list != null ? list.Count : 0;

                    if (pc == lc)
                    {
                        for (int i = 0; i < lc; i++)
                        {
                            // Entries are compared with Equals in sorted order. The first mismatch
                            // sets updated, and the outer loop stops at the check below.
                            if (!request.curOnlineInfoArray[i].Equals(list[i]))
                            {
                                updated = true;
                                break;
                            }
                        }
                    }
                    else
                        updated = true;

                    if (updated)
                        break;
                }
            }
            else
                updated = true;

            return result;
        }

        /// <summary>
        /// Uses the same flow and change detection as GetOnlineInfo. The one difference is that
        /// each element's compute info is requested with a NeedParamsForReport built from its
        /// inherited CalcPrms settings.
        /// </summary>
        public Dictionary<Guid, List<OnlineInfo>> GetOnlineInfoOptimized(GetOnlineInfoRequest[] requests, bool fullUpdate, ref bool updated, TimeZoneInfo alternateTimeZoneInfo, CancellationToken cancellationToken = default(CancellationToken), bool preloadCasheFiles = false)
        {
            Dictionary<Guid, List<OnlineInfo>> result = new Dictionary<Guid, List<OnlineInfo>>();
            Shell.checkForSupport(typeof(IDeviceDataHandler));
            Shell.InCrossWorking(() =>
            {
                InstalledModule selectorModule = InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(a => a.Module is IDeviceSelector);
                if (selectorModule == null)
                    return;
                IZennoDor selectorShell = selectorModule.CreateShellProvider(Shell);
                IDeviceDataHandler deviceDataHandler = (IDeviceDataHandler)InstalledModule.Module;
                IZennoDor shell = InstalledModule.CreateShellProvider(Shell);

                foreach (var installedModule in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                {
                    if (!(installedModule.Module is IDeviceDataBase)) continue;
                    List<SaveOnlineInfoRequest> saveRequests = new List<SaveOnlineInfoRequest>(requests.Length);
                    foreach (var request in requests)
                    {
                        NeedParamsForReport needParams = null;
                        // needParams stays null, as in GetOnlineInfo, unless more than five
                        // settings entries come back and the first one is a CalcPrmsSettings. In
                        // that case the parameter names it lists for online info are passed, with
                        // an empty second set.
                        IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.CalcPrms, ElementType.All, request.guid, InheritType.Inherit);
                        if (settings != null && settings.Length > 5)
                        {
                            CalcPrmsSettings calcPrmsSettings = settings[0] as CalcPrmsSettings;
                            if (calcPrmsSettings != null)
                                needParams = new NeedParamsForReport(calcPrmsSettings.GetNameParamsForOnlineInfo(), new HashSet<string>());
                        }
                        InitComputeInfo computeInfo = deviceDataHandler.GetInitComputeInfo(shell, request.guid, null, null, null, ImagesSize.Small, ImagesSize.Small, alternateTimeZoneInfo, null, null, null, cancellationToken, null, false, null, null, null, false, needParams, null);
                        if (cancellationToken.IsCancellationRequested)
                            break;
                        if (computeInfo == null)
                            continue;

                        ReportTimeSpan onlinePeriod = deviceDataHandler.GetEntriesLimits(Shell, request.guid, computeInfo.initInfo.timeZoneInfo, out int entriesLimit, out int samplesLimit);
                        var slavesDataArrays = request.slavesDataArrays != null ? request.slavesDataArrays.Where(a => a.Key != request.guid).ToDictionary(a => a.Key, a => a.Value) : null;
                        var slavesSourcesInfo = request.slavesSourcesInfo != null ? request.slavesSourcesInfo.Where(a => a.Key != request.guid).ToDictionary(a => a.Key, a => a.Value) : null;
                        OnlineInfo[] curOnlineInfoArray = fullUpdate || request.curOnlineInfoArray == null ? null : request.curOnlineInfoArray.Where(a => a.dataBaseGuid == installedModule.GUID).ToArray();
                        saveRequests.Add(new SaveOnlineInfoRequest(computeInfo, request.aga2GlobalObj, curOnlineInfoArray, entriesLimit, samplesLimit, onlinePeriod, slavesDataArrays, slavesSourcesInfo));
                    }
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    var temp = GetOnlineInfo(installedModule.CreateShellProvider(Shell), installedModule, shell, InstalledModule, selectorShell, selectorModule, saveRequests.ToArray(), cancellationToken, preloadCasheFiles);
                    foreach (var pair in temp)
                    {
                        pair.Value.ForEach(a => a.dataBaseGuid = installedModule.GUID);
                        if (!result.TryGetValue(pair.Key, out List<OnlineInfo> sourcesOnlineInfo))
                            result.Add(pair.Key, sourcesOnlineInfo = new List<OnlineInfo>());
                        sourcesOnlineInfo.AddRange(pair.Value);
                    }

                }
            });

            if (cancellationToken.IsCancellationRequested)
                return result;

            int count = 0;
            foreach (var pair in result)
            {
                count += pair.Value.Count;
                pair.Value.Sort((a, b) =>
                {
                    int cr = (int)a.sourceType - (int)b.sourceType;
                    if (cr != 0)
                        return cr;
                    cr = (int)a.binFormatType - (int)b.binFormatType;
                    if (cr != 0)
                        return cr;
                    return a.dataBaseGuid.CompareTo(b.dataBaseGuid);
                });
            }
            var nonNullReqs = requests.Where(a => a.curOnlineInfoArray != null);
            int countReq = nonNullReqs.Sum(a => a.curOnlineInfoArray.Length);
            if (count == countReq)
            {
                foreach (var request in requests)
                {
                    result.TryGetValue(request.guid, out var list);

                    int pc = request.curOnlineInfoArray != null ? request.curOnlineInfoArray.Length : 0;
                    int lc = list != null ? list.Count : 0;

                    if (pc == lc)
                    {
                        for (int i = 0; i < lc; i++)
                        {
                            if (!request.curOnlineInfoArray[i].Equals(list[i]))
                            {
                                updated = true;
                                break;
                            }
                        }
                    }
                    else
                        updated = true;

                    if (updated)
                        break;
                }
            }
            else
                updated = true;

            return result;
        }

        /// <summary>
        /// Builds and runs SetReportValues requests for one data store. For each element with a
        /// serial number it makes one request per source type, or a routes-only request when the
        /// store has no sources for that element. A previous OnlineInfo is reused when its sources
        /// still match. A first pass computes the latest points without a report span. A second
        /// pass reruns over the online period those source types whose last first-pass point falls
        /// inside that period, and its results replace the first-pass ones.
        /// </summary>
        private Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(IZennoDor guidsProvider, InstalledModule guidProviderIM, IZennoDor colorParamsProvider, InstalledModule colorParamsProviderIM, IZennoDor prmProvider, InstalledModule prmProviderIM, SaveOnlineInfoRequest[] requests, CancellationToken cancellationToken, bool preloadCasheFiles)
        {
            Dictionary<Guid, int> guidAndSNAssc = new Dictionary<Guid, int>();
            Dictionary<Guid, SourceInfo[]> allSourcesInfo = new Dictionary<Guid, SourceInfo[]>();
            Dictionary<Guid, SourceInfo[]> allROUTESInfo = new Dictionary<Guid, SourceInfo[]>();
            // Fills serial numbers, sources and routes per element for this store. Elements
            // missing from guidAndSNAssc are skipped below.
            IZennoDorExtenders.GetSNAndSourceInfo(guidsProvider, guidProviderIM, requests.Select(a => a.computeInfo.guid).ToArray(), guidAndSNAssc, allSourcesInfo, allROUTESInfo);

            Dictionary<Guid, List<OnlineInfo>> result = new Dictionary<Guid, List<OnlineInfo>>();
            List<SetReportValuesRequest> reqs = new List<SetReportValuesRequest>();
            int sourceTypesCount = sourceTypes.Length;
            // Index 0 of sourceTypes is never processed, so an element gets at most this many
            // entries per store.
            int capacity = sourceTypesCount - 1;
            // Every request built here passes this as true.
            bool disableMultithread = true;
            foreach (var request in requests)
            {
                var guid = request.computeInfo.guid;
                if (!guidAndSNAssc.TryGetValue(guid, out var sn))
                    continue;

                if (cancellationToken.IsCancellationRequested)
                    break;

                if (!allROUTESInfo.TryGetValue(guid, out SourceInfo[] routesInfo))
                    routesInfo = new SourceInfo[0];
                // Routes are ordered by time before trimming. The same routes array is shared by
                // every source-type request of the element and is used in the SourceEquals check.
                routesInfo = IZennoDorExtenders.GetNeededSourceInfoArray(routesInfo.OrderBy(s => s.dateTime).ToArray());

                if (allSourcesInfo.TryGetValue(guid, out SourceInfo[] sourcesInfo))
                {
                    for (int i = 1; i < sourceTypesCount; i++)
                    {
                        // Sources of one type are ordered by time, then by bin format. The bin
                        // format of the newest source picks the point limit: if the last entry is
                        // NEW_90_SAMPLES, samplesLimit is used, otherwise entriesLimit.
                        var sourceInfofs = sourcesInfo.Where(s => s.sourceType == sourceTypes[i]).OrderBy(s => s.dateTime).ThenBy(s => s.binFormatType).ToArray();
                        if (sourceInfofs.Length == 0) continue;
                        var last = sourceInfofs.Last();
                        var binFormatType = last.binFormatType;
                        var pointsCount = binFormatType == BinFormatType.NEW_90_SAMPLES ? request.samplesLimit : request.entriesLimit;
                        var neededSourceInfos = IZennoDorExtenders.GetNeededSourceInfoArray(sourceInfofs, pointsCount);
                        var onlineInfo = request.curOnlineInfoArray != null ? request.curOnlineInfoArray.FirstOrDefault(s => s.sourceType == sourceTypes[i]) : null;
                        if (onlineInfo != null)
                        {
                            // When the previous entry of this type still matches the trimmed
                            // sources and the routes, it is reused as it is and no request is
                            // made.
                            if (onlineInfo.SourceEquals(neededSourceInfos, routesInfo))
                            {
                                if (!result.TryGetValue(guid, out List<OnlineInfo> sourcesOnlineInfo))
                                    result.Add(guid, sourcesOnlineInfo = new List<OnlineInfo>(capacity));
                                sourcesOnlineInfo.Add(onlineInfo);
                                continue;
                            }
                        }

                        // The first pass uses an empty report span and carries the online period
                        // separately.
                        SetReportValuesRequest req = new SetReportValuesRequest(sn, neededSourceInfos, routesInfo, new DataArrays() { computeInfo = request.computeInfo }, request.aga2GlobalObj, ReportTimeSpan.Empty, request.onlinePeriod, false, -1, null, null, pointsCount, false, disableMultithread, false, request.slavesDataArrays, request.slavesSourcesInfo);

                        // With a non-empty online period, the whole ordered list for this type,
                        // trimmed without a point count, is kept for the second pass.
                        if (req.onlinePeriod != ReportTimeSpan.Empty)
                            req.neededSourceInfoArrayByPeriod = IZennoDorExtenders.GetNeededSourceInfoArray(sourceInfofs);
                        reqs.Add(req);
                    }
                }
                else reqs.Add(new SetReportValuesRequest(sn, null, routesInfo, new DataArrays() { computeInfo = request.computeInfo }, request.aga2GlobalObj, ReportTimeSpan.Empty, request.onlinePeriod, false, -1, null, null, 0, false, disableMultithread, false, request.slavesDataArrays, request.slavesSourcesInfo));
            }

            // The first pass runs over all requests, and its results come back keyed by element
            // guid.
            var resTemp = ReportInfo.SetReportValues(Shell, guidsProvider, guidProviderIM, colorParamsProvider, colorParamsProviderIM, null, null, prmProvider, prmProviderIM, reqs.ToArray(), cancellationToken, null, preloadCasheFiles);

            // On cancellation, only the entries reused from the previous run are returned.
            if (cancellationToken.IsCancellationRequested)
                return result;

            List<SetReportValuesRequest> reqs2 = new List<SetReportValuesRequest>();
            // For each request kept for the second pass, the first-pass entry of the same source
            // type decides what happens. If that entry's LastDT lies inside the online period
            // (both ends inclusive), a request over that period is queued; otherwise the entry is
            // flagged outOfOnlinePeriod and kept. No first-pass entry means no second-pass
            // request.
            foreach (var req in reqs.Where(r => r.neededSourceInfoArrayByPeriod != null))
            {
                resTemp.TryGetValue(req.arrays.computeInfo.guid, out var infos);
                if (infos != null)
                {
                    OnlineInfo onlineInfo = infos.FirstOrDefault(a => a.sourceType == req.sourceType);
                    if (onlineInfo != null)
                    {
                        var lastDT = onlineInfo.finalFields.LastDT;
                        if ((req.onlinePeriod.startDateTime <= lastDT) && (lastDT <= req.onlinePeriod.endDateTime))
                        {
                            // The second-pass request uses the online period both as report span
                            // and as online period, together with the full source list saved in
                            // the first pass.
                            reqs2.Add(new SetReportValuesRequest(req.serialNo, req.neededSourceInfoArrayByPeriod, req.neededRouteInfoArray, new DataArrays() { computeInfo = req.arrays.computeInfo }, req.aga2GlobalObj, req.onlinePeriod, req.onlinePeriod, false, -1, null, null, req.entriesLimit, false, req.disableMultithread, false, req.slavesDataArrays, req.slavesSourcesInfo));
                            continue;
                        }

                        onlineInfo.outOfOnlinePeriod = true;
                    }
                }
            }

            // The second pass runs over the period requests only.
            var res = ReportInfo.SetReportValues(Shell, guidsProvider, guidProviderIM, colorParamsProvider, colorParamsProviderIM, null, null, prmProvider, prmProviderIM, reqs2.ToArray(), cancellationToken, null, preloadCasheFiles);
            if (cancellationToken.IsCancellationRequested)
                return result;

            // The passes are merged here. Each first-pass entry is replaced by the second-pass
            // entry of the same source type, unless there is none or the first-pass entry has
            // outOfMemory set.
            foreach (var pair in resTemp)
            {
                var guid = pair.Key;
                var onlineInfos = pair.Value;
                res.TryGetValue(guid, out var onlineInfos2);
                foreach (var onlineInfo in onlineInfos)
                {
                    OnlineInfo oi;
                    if (onlineInfos2 == null || (oi = onlineInfos2.FirstOrDefault(a => a.sourceType == onlineInfo.sourceType && !onlineInfo.outOfMemory)) == null)
                        oi = onlineInfo;

                    // Reused entries were added to result before the passes. An element's list can
                    // therefore hold reused entries followed by computed ones; the public callers
                    // sort it afterwards.
                    if (!result.TryGetValue(guid, out List<OnlineInfo> sourcesOnlineInfo))
                        result.Add(guid, sourcesOnlineInfo = new List<OnlineInfo>(capacity));
                    sourcesOnlineInfo.Add(oi);
                }
            }

            return result;
        }
    }
}
