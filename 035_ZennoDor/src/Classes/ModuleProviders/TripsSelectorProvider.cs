/*
 * Sends trip-report and device-parameter requests on to a trips-selector module linked to this
 * installed module, running each request inside Shell.InCrossWorking with typeof(ITripsSelector).
 * The two dictionary overloads of GetReportInfo follow the same chain: find the selector by GUID,
 * find the device data handler linked to it, and initialise each cursor's data arrays through that
 * handler. They keep only cursors whose source info names a non-empty database GUID with a source
 * type other than NetDataBase. They then find that database module and hand everything to
 * ReportInfo.GetReportInfo. If any link in the chain is missing, the result is null rather than an
 * exception.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using ReportDynamicData = GarraTix.ReportDynamicData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZennoDor.Classes.ModuleProviders;

/// <summary>
/// Declares no fields, so every call works only through the Shell and InstalledModule members it
/// reaches from its base class and the arguments it is given.
/// </summary>
public class TripsSelectorProvider : ModuleProvider, ITripsSelectorProvider
{
    /// <summary>
    /// Both arguments go straight to the ModuleProvider base constructor; nothing else is set up
    /// here.
    /// </summary>
    public TripsSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

    /// <summary>
    /// Finds the module linked as ITripsSelector whose GUID equals selectorGuid and asks it, as an
    /// IDeviceSelector, for the parameter groups of guid. It returns null when no such module is
    /// linked or when that module is not an IDeviceSelector.
    /// </summary>
    public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(
        Guid selectorGuid,
        Guid guid,
        DevPrmsType type,
        ImagesSize imagesSize)
    {
        // The lambda's result is returned as is, so a null from either guard comes back to the
        // caller unchanged.
        return Shell.InCrossWorking(() =>
        {
            var servMod = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                .FirstOrDefault(a => a.GUID == selectorGuid);

            if (servMod == null) return null;
            if (!(servMod.Module is IDeviceSelector deviceSelector)) return null;

            return deviceSelector.GetDevPrmsGroupInfoArray(servMod.CreateShellProvider(Shell), guid, type, imagesSize);
        }, typeof(ITripsSelector));
    }

    /// <summary>
    /// Takes one ReportTimeSpan for every cursor and builds the per-cursor time-span dictionary
    /// itself. This makes it the overload the single-device GetReportInfo below resolves to.
    /// Returns null when sourceInfoDict is null, because all the work sits inside that check.
    /// </summary>
    public Dictionary<Guid, MultiTripInfo> GetReportInfo(
        Guid selectorGuid,
        Dictionary<Guid, MultiTripInfo> curMultiTripInfoDict,
        bool fullUpdate,
        Dictionary<Guid, DataArrays> arraysDict,
        Dictionary<Guid, SourceInfo> sourceInfoDict,
        ReportTimeSpan reportTimeSpan,
        int splittersIndex, bool[] splitTripsArray,
        Func<HandlerArrays, Guid, ImplementTimeSpan[]> getShareTimeSpans,
        ImagesSize mainImageSize,
        ImagesSize statusImagesSize,
        TimeZoneInfo alternateTimeZoneInfo,
        CancellationToken cancellationToken,
        ReportProgress reportProgress,
        ReportProgress areaReportProgress,
        bool disableMultithread,
        Guid[] slaveGuids,
        Guid[] areaGuids,
        Action<SourceInfo[], SourceInfo[]> setNeededArrays,
        bool areaMode,
        bool preloadCasheFiles,
        Dictionary<Guid, ReportDynamicData.NeedParamsForReport> needParamsForReportDict
    )
    {
        return Shell.InCrossWorking(() =>
        {
            IDeviceSelector selector = null;
            var servMod = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                .FirstOrDefault(a => a.GUID == selectorGuid);

            if (servMod == null) return null;
            if ((selector = servMod.Module as IDeviceSelector) == null) return null;

            var selectorShellProvider = servMod.CreateShellProvider(Shell);

            // The data handler is the module that links to the selector as IDeviceDataHandler.
            // Without it no cursor can be initialised, so the whole report is abandoned.
            var deviceDataHandler = servMod.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
            if (deviceDataHandler == null) return null;

            var deviceDataHandlerShell = deviceDataHandler.CreateShellProvider(Shell);
            var dataHandler = (IDeviceDataHandler)deviceDataHandler.Module;

            var servShell = InstalledModule.CreateShellProvider(Shell);
            // chk records whether a qualifying cursor has already set dataBaseGuid and sourceType.
            // Only the first one sets them. For example, if cursor A names database X and cursor B
            // names database Y, both are kept, but the report is built against X.
            bool chk = false;
            SourceType sourceType = SourceType.NetDataBase;
            Guid dataBaseGuid = Guid.Empty;

            // FirstOrDefault on the GUID array yields Guid.Empty when no IProcessedAreaCalculation
            // module is installed, and then processedArea stays null for every handler call below.
            var processedAreaGuid = ((IZennoDor)Shell)
                .GetModulesGuidArray(m => m is IProcessedAreaCalculation).FirstOrDefault();
            var processedArea = processedAreaGuid != Guid.Empty
                ? ((IZennoDor)Shell).GetModuleInfo(processedAreaGuid).module as IProcessedAreaCalculation
                : null;

            var arraysDict_ = new Dictionary<Guid, DataArrays>();
            var reportTimeSpanDict = new Dictionary<Guid, ReportTimeSpan>();

            // With a null sourceInfoDict the block is skipped entirely, and the method falls
            // through to the final null.
            if (sourceInfoDict != null)
            {
                foreach (var keyValues in arraysDict)
                {
                    var cursorId = keyValues.Key;
                    // A cursor without coloring or 16x16 imaging settings from the selector is
                    // skipped silently and never reaches the report.
                    var coloring = selector.GetCursorColoring(selectorShellProvider, cursorId);
                    if (coloring == null) continue;
                    var imaging = selector.GetCursorImaging(selectorShellProvider, cursorId, ImagesSize.Size16x16);
                    if (imaging == null) continue;

                    ReportDynamicData.NeedParamsForReport needParamsForReport = null;
                    // When the dictionary is null or has no entry for the cursor,
                    // needParamsForReport stays null and is passed as null.
                    needParamsForReportDict?.TryGetValue(keyValues.Key, out needParamsForReport);

                    // Only a non-null result from GetInitComputeInfo matters here; the returned
                    // value itself is discarded. Master cursors get areaReportProgress and a new
                    // AreaProgressInfo, while slave cursors below get null for both.
                    if (dataHandler.GetInitComputeInfo(
                            deviceDataHandlerShell, cursorId, keyValues.Value, coloring,
                            imaging, mainImageSize, statusImagesSize,
                            alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                            InstalledModule.Name, areaMode, processedArea, areaReportProgress,
                            new AreaProgressInfo(servShell), false, needParamsForReport, null) != null)
                    {
                        if (sourceInfoDict.TryGetValue(cursorId, out var sourceInfo) && sourceInfo != null)
                        {
                            // Cursors with an empty database GUID or a NetDataBase source are
                            // initialised above but left out of arraysDict_ and
                            // reportTimeSpanDict.
                            if (sourceInfo.dataBaseGuid != Guid.Empty && sourceInfo.sourceType != SourceType.NetDataBase)
                            {
                                if (!chk)
                                {
                                    dataBaseGuid = sourceInfo.dataBaseGuid;
                                    sourceType = sourceInfo.sourceType;
                                    chk = true;
                                }

                                // Keys come from arraysDict, so they are unique and Add cannot
                                // meet a duplicate. Every kept cursor gets the same
                                // reportTimeSpan.
                                arraysDict_.Add(cursorId, keyValues.Value);
                                reportTimeSpanDict.Add(cursorId, reportTimeSpan);
                            }
                        }
                    }
                }

                // If no cursor qualified, dataBaseGuid is still Guid.Empty, so the method returns
                // before looking up a database module.
                if (!arraysDict_.Any()) return null;

                // The database module is searched among modules linked to the data handler, not to
                // the selector. It must also implement IDeviceDataBase.
                var servMod1 = deviceDataHandler.GetLinkedModules(typeof(IDeviceDataHandler))
                    .FirstOrDefault(a => a.GUID == dataBaseGuid);

                if (servMod1 == null) return null;
                if (!(servMod1.Module is IDeviceDataBase)) return null;

                var addArraysDict = new Dictionary<Guid, DataArrays>();

                // Slave GUIDs are initialised like master cursors but into separate arrays, which
                // go to ReportInfo as addArraysDict.
                if (slaveGuids != null)
                {
                    foreach (var slaveGuid in slaveGuids)
                    {
                        // Skips a GUID already added. For slaveGuids [S, S], S is initialised
                        // once; but if the first attempt returned null, the second occurrence
                        // tries again.
                        if (!addArraysDict.ContainsKey(slaveGuid))
                        {
                            ColoringSettings coloring_ = selector.GetCursorColoring(selectorShellProvider, slaveGuid);
                            if (coloring_ == null) continue;
                            ImagingSettings imaging_ =
                                selector.GetCursorImaging(selectorShellProvider, slaveGuid, ImagesSize.Size16x16);
                            if (imaging_ == null) continue;
                            // Each slave gets a fresh, empty DataArrays, unlike master cursors,
                            // whose arrays come from the caller's arraysDict.
                            var arrays_ = new DataArrays();
                            ReportDynamicData.NeedParamsForReport needParamsForReport = null;
                            needParamsForReportDict?.TryGetValue(slaveGuid, out needParamsForReport);
                            if (dataHandler.GetInitComputeInfo(
                                    deviceDataHandlerShell, slaveGuid, arrays_, coloring_, imaging_, mainImageSize,
                                    statusImagesSize,
                                    alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                                    InstalledModule.Name, areaMode, processedArea, null, null, false, needParamsForReport, null) != null)
                                addArraysDict.Add(slaveGuid, arrays_);
                        }
                    }
                }

                // Inside this block sourceInfoDict is non-null, so each of its entries becomes a
                // one-element array. This includes cursors dropped above.
                Dictionary<Guid, SourceInfo[]> sourceInfoIfDictAreaGuids = sourceInfoDict != null
                    ? sourceInfoDict.ToDictionary(a => a.Key, a => new SourceInfo[] { a.Value })
                    : null;

                // When fullUpdate is true, null is passed in place of curMultiTripInfoDict, so the
                // current trip info is not handed on.
                return ReportInfo.GetReportInfo(Shell, servMod1.CreateShellProvider(Shell), servMod1, deviceDataHandlerShell,
                    deviceDataHandler, servShell, InstalledModule, selectorShellProvider, servMod,
                    fullUpdate ? null : curMultiTripInfoDict,
                    arraysDict_, sourceInfoIfDictAreaGuids, dataBaseGuid, sourceType, reportTimeSpanDict, splittersIndex,
                    splitTripsArray, getShareTimeSpans, cancellationToken, reportProgress, disableMultithread,
                    preloadCasheFiles, addArraysDict, setNeededArrays, areaGuids);
            }

            // Reached only when sourceInfoDict is null.
            return null;
        }, typeof(ITripsSelector));
    }

    /// <summary>
    /// One device's trips, computed as for a set of devices; cancellation is checked whenever the
    /// computation reports progress.
    /// </summary>
    public MultiTripInfo GetReportInfo(Guid selectorGuid, Guid guid, MultiTripInfo curMultiTripInfo, bool fullUpdate,
        DataArrays arrays, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray,
        Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans, ImagesSize mainImageSize, ImagesSize statusImagesSize,
        TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, ReportProgress reportProgress,
        ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids, bool emptyImplFiltrExists,
        Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode)
    {
        // The token source is disposed when the synchronous call returns, so the token is not used
        // after this method ends.
        using (var cancellation = new CancellationTokenSource())
        {
            // After cancelling, the wrapper still forwards the progress report to the caller's
            // reportProgress.
            ReportProgress progress = (percent, state) =>
            {
                if (cancellationPending != null && cancellationPending())
                    cancellation.Cancel();
                reportProgress?.Invoke(percent, state);
            };
            // Each input is wrapped in a one-entry dictionary keyed by guid. Multithreading stays
            // enabled, cache preloading is off, and no per-cursor report parameters are passed.
            // The share-time-span delegate is adapted to ignore the cursor GUID it receives.
            var result = GetReportInfo(selectorGuid, new Dictionary<Guid, MultiTripInfo> { { guid, curMultiTripInfo } }, fullUpdate,
                new Dictionary<Guid, DataArrays> { { guid, arrays } }, new Dictionary<Guid, SourceInfo> { { guid, sourceInfo } }, reportTimeSpan,
                splittersIndex, splitTripsArray, getShareTimeSpans == null ? null : (h, g) => getShareTimeSpans(h), mainImageSize, statusImagesSize,
                alternateTimeZoneInfo, cancellation.Token, progress, areaReportProgress, false, slaveGuids, areaGuids, setNeededArrays, areaMode,
                false, null);
            // A null result, or a result without an entry for guid, gives null.
            return result != null && result.TryGetValue(guid, out var multiTripInfo) ? multiTripInfo : null;
        }
    }

    /// <summary>
    /// Works like the overload above, except that each cursor's time span comes from the caller in
    /// reportTimeSpanDict. That dictionary is passed on whole, including entries for cursors that
    /// are dropped.
    /// </summary>
    public Dictionary<Guid, MultiTripInfo> GetReportInfo(
        Guid selectorGuid,
        Dictionary<Guid, MultiTripInfo> curMultiTripInfoDict,
        bool fullUpdate,
        Dictionary<Guid, DataArrays> arraysDict,
        Dictionary<Guid, SourceInfo> sourceInfoDict,
        Dictionary<Guid, ReportTimeSpan> reportTimeSpanDict,
        int splittersIndex, bool[] splitTripsArray,
        Func<HandlerArrays, Guid, ImplementTimeSpan[]> getShareTimeSpans,
        ImagesSize mainImageSize,
        ImagesSize statusImagesSize,
        TimeZoneInfo alternateTimeZoneInfo,
        CancellationToken cancellationToken,
        ReportProgress reportProgress,
        ReportProgress areaReportProgress,
        bool disableMultithread,
        Guid[] slaveGuids,
        Guid[] areaGuids,
        Action<SourceInfo[], SourceInfo[]> setNeededArrays,
        bool areaMode,
        bool preloadCasheFiles,
        Dictionary<Guid, ReportDynamicData.NeedParamsForReport> needParamsForReportDict)
    {
        // The selector, data handler and processed-area lookups repeat the first dictionary
        // overload step by step, with the same null returns.
        return Shell.InCrossWorking(() =>
        {
            IDeviceSelector selector = null;
            var servMod = InstalledModule.GetLinkedModules(typeof(ITripsSelector))
                .FirstOrDefault(a => a.GUID == selectorGuid);

            if (servMod == null) return null;
            if ((selector = servMod.Module as IDeviceSelector) == null) return null;

            var selectorShellProvider = servMod.CreateShellProvider(Shell);

            var deviceDataHandler = servMod.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
            if (deviceDataHandler == null) return null;

            var deviceDataHandlerShell = deviceDataHandler.CreateShellProvider(Shell);
            var dataHandler = (IDeviceDataHandler)deviceDataHandler.Module;
            var servShell = InstalledModule.CreateShellProvider(Shell);
            // As above, the first qualifying cursor fixes dataBaseGuid and sourceType for the
            // whole report.
            var chk = false;
            SourceType sourceType = SourceType.NetDataBase;
            Guid dataBaseGuid = Guid.Empty;

            var processedAreaGuid = ((IZennoDor)Shell)
                .GetModulesGuidArray(m => m is IProcessedAreaCalculation).FirstOrDefault();
            var processedArea = processedAreaGuid != Guid.Empty
                ? ((IZennoDor)Shell).GetModuleInfo(processedAreaGuid).module as IProcessedAreaCalculation
                : null;

            var arraysDict_ = new Dictionary<Guid, DataArrays>();

            // Here a null sourceInfoDict leaves arraysDict_ empty, which reaches the null return
            // just after this block.
            if (sourceInfoDict != null)
            {
                foreach (var keyValues in arraysDict)
                {
                    var cursorId = keyValues.Key;
                    var coloring = selector.GetCursorColoring(selectorShellProvider, cursorId);
                    if (coloring == null) continue;
                    var imaging = selector.GetCursorImaging(selectorShellProvider, cursorId, ImagesSize.Size16x16);
                    if (imaging == null) continue;

                    ReportDynamicData.NeedParamsForReport needParamsForReport = null;
                    needParamsForReportDict?.TryGetValue(keyValues.Key, out needParamsForReport);
                    
                    // The same initialisation as in the first overload: a non-null result is the
                    // only condition, and the master cursor gets the area progress arguments.
                    if (dataHandler.GetInitComputeInfo(
                            deviceDataHandlerShell, cursorId, keyValues.Value, coloring,
                            imaging, mainImageSize, statusImagesSize,
                            alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                            InstalledModule.Name, areaMode, processedArea, areaReportProgress,
                            new AreaProgressInfo(servShell), false, needParamsForReport, null) != null)
                    {
                        if (sourceInfoDict.TryGetValue(cursorId, out var sourceInfo) && sourceInfo != null)
                        {
                            // Only cursors backed by a non-NetDataBase source with a database GUID
                            // are kept. There is no time-span entry to add, because the caller's
                            // dictionary is used as given.
                            if (sourceInfo.dataBaseGuid != Guid.Empty && sourceInfo.sourceType != SourceType.NetDataBase)
                            {
                                if (!chk)
                                {
                                    dataBaseGuid = sourceInfo.dataBaseGuid;
                                    sourceType = sourceInfo.sourceType;
                                    chk = true;
                                }

                                arraysDict_.Add(cursorId, keyValues.Value);
                            }
                        }
                    }
                }
            }

            // An empty set of kept cursors ends the call before any database module is looked up.
            if (!arraysDict_.Any()) return null;

            // The database module must be linked to the data handler under the GUID chosen above
            // and must implement IDeviceDataBase.
            var servMod1 = deviceDataHandler.GetLinkedModules(typeof(IDeviceDataHandler))
                .FirstOrDefault(a => a.GUID == dataBaseGuid);

            if (servMod1 == null) return null;
            if (!(servMod1.Module is IDeviceDataBase)) return null;

            var addArraysDict = new Dictionary<Guid, DataArrays>();

            if (slaveGuids != null)
            {
                foreach (var slaveGuid in slaveGuids)
                {
                    // Duplicate slave GUIDs are initialised at most once after the first success,
                    // as in the first overload.
                    if (!addArraysDict.ContainsKey(slaveGuid))
                    {
                        ColoringSettings coloring_ = selector.GetCursorColoring(selectorShellProvider, slaveGuid);
                        if (coloring_ == null) continue;
                        ImagingSettings imaging_ =
                            selector.GetCursorImaging(selectorShellProvider, slaveGuid, ImagesSize.Size16x16);
                        if (imaging_ == null) continue;
                        var arrays_ = new DataArrays();

                        ReportDynamicData.NeedParamsForReport needParamsForReport = null;
                        needParamsForReportDict?.TryGetValue(slaveGuid, out needParamsForReport);
                        if (dataHandler.GetInitComputeInfo(
                                deviceDataHandlerShell, slaveGuid, arrays_, coloring_, imaging_, mainImageSize,
                                statusImagesSize,
                                alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                                InstalledModule.Name, areaMode, processedArea, null, null, false, needParamsForReport, null) != null)
                            addArraysDict.Add(slaveGuid, arrays_);
                    }
                }
            }

            // Each SourceInfo is wrapped in a one-element array, including those of cursors
            // dropped during initialisation.
            Dictionary<Guid, SourceInfo[]> sourceInfoIfDictAreaGuids = sourceInfoDict != null
                ? sourceInfoDict.ToDictionary(a => a.Key, a => new SourceInfo[] { a.Value })
                : null;

            // Apart from the caller-supplied reportTimeSpanDict, the arguments match the first
            // overload's call, including passing null for the current trip info on a full update.
            return ReportInfo.GetReportInfo(Shell, servMod1.CreateShellProvider(Shell), servMod1, deviceDataHandlerShell,
                deviceDataHandler, servShell, InstalledModule, selectorShellProvider, servMod,
                fullUpdate ? null : curMultiTripInfoDict,
                arraysDict_, sourceInfoIfDictAreaGuids, dataBaseGuid, sourceType, reportTimeSpanDict, splittersIndex,
                splitTripsArray, getShareTimeSpans, cancellationToken, reportProgress, disableMultithread,
                preloadCasheFiles, addArraysDict, setNeededArrays, areaGuids);
        }, typeof(ITripsSelector));
    }
}
