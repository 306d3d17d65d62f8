using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.ReportDynamicData;

namespace ZennoDor.Classes.ModuleProviders
{
    // The report data storage with a thread count (the public GetDataStorageForReport passes the shell's), computed as
    // GetClassicDataLists computes its lists: each device's data and trips, then the handler's table entries for each data set.
    public partial class ViewerProvider
    {
        /// <summary>
        /// A data set for each type (named after the type) or, when stage names are given, for each stage name of each type
        /// (the rows of that stage), with the handler's fields of the type; the storage's period is the one the data covers.
        /// </summary>
        protected ReportDataStorage GetDataStorageForReport(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
            ExportTrackSettings exportTrackSettings, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
            GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> mchpGuids,
            CancellationToken cancellationToken, ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles, int threadCount,
            NeedParamsForReport needParamsForReport)
        {
            return Shell.InCrossWorking(() =>
            {
                var IsOleServerLocal = IsOleServer(InstalledModule.Module);

                InstalledModule selectorModule = !IsOleServerLocal
                    ? InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector))
                    : Shell.settings.installedModules.FirstOrDefault(x => x.Module is IDeviceSelector);
                if (selectorModule == null)
                    return null;
                var selectorModuleShellProvider = selectorModule.CreateShellProvider(Shell);
                var selectorModuleInstance = (IDeviceSelector)selectorModule.Module;

                var DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (DBModule == null)
                    return null;
                var DBShellProvider = DBModule.CreateShellProvider(Shell);
                var DBModuleInstanse = (IDeviceDataHandler)DBModule.Module;

                var generators = (types ?? new DevPrmsType[0]).Select(type => new StageTypeGenerator(type,
                    stageNames != null && stageNames.Length != 0 ? stageNames.ToList() : new List<string> { type.ToString() },
                    DBModuleInstanse.GetParametersDictionary(DBShellProvider, type))).ToList();
                var storage = new ReportDataStorage(generators);

                if (generators.Count == 0 || guidArray == null || guidArray.Length == 0)
                    return storage;

                InstalledModule tripModule = !IsOleServerLocal
                    ? InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector))
                    : Shell.settings.installedModules.FirstOrDefault(x => x.Module is ITripsSelector);
                var tripModuleShellProvider = tripModule != null ? tripModule.CreateShellProvider(Shell) : null;

                var groupProgress = new GroupReportProgressInfo(Shell);
                groupProgress.all = guidArray.Length;

                Guid[] reportGuids = alternateGroupAndGFGuids == null || !alternateGroupAndGFGuids.Any()
                    ? Shell.settings.GeoFences.Nodes.Where(x => x.Type == GroupNodeType.Area).Select(x => x.GUID).ToArray()
                    : alternateGroupAndGFGuids.ToArray();

                using (var aga2Obj = ((IZennoDor)DBShellProvider).CreateAga2Obj(false))
                {
                    Parallel.ForEach(guidArray, new ParallelOptions { MaxDegreeOfParallelism = threadCount }, guid =>
                    {
                        if (cancellationToken.IsCancellationRequested)
                            return;

                        NeedParamsForReport needParamsForObj = NeedParamsForReport.GetCopy(needParamsForReport);

                        var coloringSettings = selectorModuleInstance.GetCursorColoring(selectorModuleShellProvider, guid);
                        if (coloringSettings == null)
                            return;
                        var imagingSettings = selectorModuleInstance.GetCursorImaging(selectorModuleShellProvider, guid, mainImageSize);
                        if (imagingSettings == null)
                            return;

                        var dataArray = new DataArrays();

                        Guid processedAreaCalculationModuleGuid = ((IZennoDor)Shell).GetModulesGuidArray(x => x is IProcessedAreaCalculation).FirstOrDefault();
                        IProcessedAreaCalculation processedAreaCalculationModuleInstance = (processedAreaCalculationModuleGuid != Guid.Empty) ? ((IZennoDor)Shell).GetModuleInfo(processedAreaCalculationModuleGuid).module as IProcessedAreaCalculation : null;

                        if (needParamsForObj != null && tripModule != null && tripModuleShellProvider != null)
                        {
                            var neededPrms = ((ITripsSelector)tripModule.Module).GetPrmsNameFromTripSharer(tripModuleShellProvider, guid, splittersArray, null);
                            if (neededPrms.Any())
                                needParamsForObj.NeededPrmsNameForReport.UnionWith(neededPrms);
                        }

                        if (DBModuleInstanse.GetInitComputeInfo(DBShellProvider, guid, dataArray, coloringSettings, imagingSettings, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, reportGuids, cancellationToken, InstalledModule.Name, /*GetGisInfoAdditionally = */false, processedAreaCalculationModuleInstance, null, null, true, needParamsForObj, null) == null)
                            return;

                        var arraysByGuid = new Dictionary<Guid, DataArrays> { { guid, dataArray } };
                        var sourceInfoByGuid = new Dictionary<Guid, SourceInfo> { { guid, sourceInfo } };
                        Dictionary<Guid, MultiTripInfo> multiTripInfos = GetMultiTripInfos(arraysByGuid, DBShellProvider, DBModule, tripModuleShellProvider, tripModule, selectorModuleShellProvider, selectorModule, groupProgress, sourceType, reportTimeSpan, sourceInfoByGuid, splittersArray, null, shareTrips, mainImageSize, statusImagesSize, cancellationToken, reportProgress, disableMultithread, preloadCasheFiles, mchpGuids);

                        OnlineInfo masterOnlineInfo = null;
                        if (multiTripInfos != null && multiTripInfos.TryGetValue(guid, out var trackTripInfo) && trackTripInfo?.masterOnlineInfo != null)
                        {
                            masterOnlineInfo = trackTripInfo.masterOnlineInfo;
                            lock (storage)
                            {
                                if (storage.timeSpanFromUDT == ReportTimeSpan.Empty || masterOnlineInfo.finalFields.FirstDT < storage.timeSpanFromUDT.startDateTime)
                                    storage.timeSpanFromUDT.startDateTime = masterOnlineInfo.finalFields.FirstDT;
                                if (masterOnlineInfo.finalFields.LastDT > storage.timeSpanFromUDT.endDateTime)
                                    storage.timeSpanFromUDT.endDateTime = masterOnlineInfo.finalFields.LastDT;
                            }
                        }

                        foreach (var generator in generators)
                        {
                            foreach (var name in generator.Names)
                            {
                                if (cancellationToken.IsCancellationRequested)
                                    return;
                                var dataSet = storage[name];
                                lock (dataSet)
                                    DBModuleInstanse.AddDataTableEntries(DBShellProvider, aga2Obj, dataSet, generator.Type, stageNames != null && stageNames.Length != 0 ? name : null, dataArray, exportTrackSettings, masterOnlineInfo, cancellationToken);
                            }
                        }

                        if (cancellationToken.IsCancellationRequested)
                            return;

                        reportProgress?.Invoke(100, new GroupReportProgressInfo(groupProgress, guid));
                        groupProgress.completed++;
                    });
                }
                return storage;
            }, null);
        }
    }
}
