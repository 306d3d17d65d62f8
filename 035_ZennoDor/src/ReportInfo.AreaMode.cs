/*
 * Builds area-mode reports. From the requested devices it picks as master the first one whose
 * cursor settings and initial compute data load and whose area pass leaves loader info. Every
 * other device that initializes becomes a slave with its own route and source arrays. Multi-trip
 * computation, tag loading and map cleanup then run on the master's DataArrays, and its completed
 * areas come back grouped by area or by device. A second entry point runs the same
 * area-then-multi-trip pipeline on one device for technical control. AreaCalculationData carries
 * each calculation's input and is also the key of the result dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;
using GeoClasses;
using NLog;
using ReportDynamicData = GarraTix.ReportDynamicData;
using AreaCalculationResult = ZennoDor.ReportInfo.RouteReportResult;

namespace ZennoDor
{
    public partial class ReportInfo
    {
        #region Получение отчета

        #region GetReportInfoAreaMode

        /// <summary>
        /// Returns null when no device qualifies as master. Otherwise progress is reported as 0,
        /// then rises to 20 across the slave loop, then is reported as 20 again before multi-trip
        /// computation. Cancellation is checked between the later stages, but master cleanup runs
        /// even after cancellation.
        /// </summary>
        public static ImplementInfo[] GetReportInfoAreaMode(ShellProvider shellProvider,
                                                  IZennoDor baseShellProvider, InstalledModule baseModule,
                                                  IZennoDor handlerShellProvider,
                                                  InstalledModule handlerModule,
                                                  IZennoDor tSelectorShellProvider,
                                                  InstalledModule tSelectorModule,
                                                  IZennoDor dSelectorShellProvider,
                                                  InstalledModule dSelectorModule,
                                                  IProcessedAreaCalculation areaModule,
                                                  bool groupingByArea,
                                                  Guid[] deviceGuids,
                                                  Guid[] areaGuids,
                                                  SourceType sourceType,
                                                  ReportTimeSpan reportTimeSpan, ImagesSize mainImageSize,
                                                  ImagesSize statusImagesSize,
                                                  TimeZoneInfo alternateTimeZoneInfo,
                                                  CancellationToken cancellationToken,
                                                  ReportProgress reportProgress,
                                                  bool disableMultithread,
                                                  ReportDynamicData.NeedParamsForReport needParamsForReport = null)
        {
            // The handler and selector modules are cast to their interfaces up front, so a module
            // of the wrong type fails here with InvalidCastException before any work starts.
            var iDeviceDataHandler = (IDeviceDataHandler)handlerModule.Module;
            var iDeviceSelector    = (IDeviceSelector)dSelectorModule.Module;

            // Filled only in the slave loop, keyed by slave device guid, and passed
            // unconditionally to ComputeMultiTripInfo.
            var offTripsInfo      = new Dictionary<Guid, SlaveSourcesInfo>();
            var multiTripsInfoAll = new Dictionary<Guid, MultiTripInfo>();

            // Stays false here and is handed to both the area calculation and the multi-trip
            // computation.
            bool usingPolygonRoutePoints = false;

            // These three maps are filled by GetOrderedSourcesAndRoutesInfo. A device missing from
            // allNumberOfSources or routesInfo is skipped in both loops, while one missing from
            // sourcesInfo falls back to an empty array.
            var allNumberOfSources = new Dictionary<Guid, int>();
            var routesInfo         = new Dictionary<Guid, SourceInfo[]>();
            var sourcesInfo        = new Dictionary<Guid, SourceInfo[]>();

            #region Вычисление маски УО

            // Holds the master device's calculation input once one is found; still null after the
            // first loop means no device qualified.
            AreaCalculationData dataForCalculateToArea = null;

            // Keyed by AreaCalculationData instances, and the class shows no Equals override, so
            // the lookup below finds the result only through the very object that was passed in.
            var resultPointsInAreaFirstData = new Dictionary<AreaCalculationData, AreaCalculationResult>();

            ReportProgressInfo reportProgressInfo = new ReportProgressInfo(shellProvider);

            //получение информации об источниках и трекерах
            IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(baseShellProvider, baseModule,
                                                                    deviceGuids.Distinct().ToArray(),
                                                                    sourceType, allNumberOfSources, routesInfo,
                                                                    sourcesInfo);

            // Initial progress of 0 before any device is examined.
            if (reportProgress != null)
            {
                var areaProgressInfo = new AreaProgressInfo(shellProvider);
                reportProgress.Invoke(0, areaProgressInfo);
            }

            // Walks the raw array, so duplicate guids are visited again; a duplicate of a rejected
            // device is simply tried once more.
            foreach (var deviceGuid in deviceGuids)
            {
                if (allNumberOfSources.TryGetValue(deviceGuid, out int allNumber))
                {
                    if (routesInfo.TryGetValue(deviceGuid, out SourceInfo[] sourcesInfo1))
                    {
                        if (sourcesInfo1.Length > 0)
                        {
                            if (!sourcesInfo.TryGetValue(deviceGuid, out
                                                             SourceInfo[] sourcesInfo2))
                            {
                                sourcesInfo2 = Array.Empty<SourceInfo>();
                            }

                            // With an empty time span the route array is chosen through the
                            // string-array overload with no entries; otherwise the entry limit
                            // 1000*1000*2000 = 2,000,000,000 is used, which still fits below
                            // int.MaxValue 2,147,483,647.
                            var neededRouteArray =
                                reportTimeSpan == ReportTimeSpan.Empty
                                    ? IZennoDorExtenders.GetNeededSourceInfoArray(sourcesInfo1, new string[0])
                                    : IZennoDorExtenders.GetNeededSourceInfoArray(sourcesInfo1,
                                                                                        (1000 * 1000 * 2000));
                            var neededSourceArray = IZennoDorExtenders.GetNeededSourceInfoArray(sourcesInfo2,
                                                                                                       (1000 * 1000 * 2000));

                            // Separate progress object for this single calculation, counted as one
                            // step.
                            ReportProgressInfo deviceProgressInfo = new ReportProgressInfo(shellProvider);
                            deviceProgressInfo.stepsAll = 1;

                            // A device lacking either cursor coloring or cursor imaging is
                            // skipped; imaging is requested at Normal size whatever mainImageSize
                            // is.
                            ColoringSettings cursorColoring = iDeviceSelector.GetCursorColoring(dSelectorShellProvider,
                                                                                      deviceGuid);

                            if (cursorColoring != null)
                            {
                                ImagingSettings cursorImaging = iDeviceSelector.GetCursorImaging(dSelectorShellProvider,
                                                                                       deviceGuid,
                                                                                       ImagesSize.Normal);

                                if (cursorImaging != null)
                                {
                                    var dataArrays = new DataArrays();
                                    bool areaProcessing = false;
                                    bool complete = false;
                                    MultiTripInfo multiTripInfo = null;
                                    // GetInitComputeInfo fills the dataArrays passed in; its
                                    // return value only serves as a null check, and the code below
                                    // works with dataArrays itself.
                                    var readDataArrays = iDeviceDataHandler.GetInitComputeInfo(handlerShellProvider,
                                        deviceGuid, dataArrays, cursorColoring, cursorImaging,
                                        mainImageSize, statusImagesSize,
                                        alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                                        baseModule.Name,
                                        true, areaModule, null, new AreaProgressInfo(tSelectorShellProvider),
                                        false, needParamsForReport, null);

                                    if (readDataArrays != null)
                                    {
                                        // Master input: processAll is true, the entry limit is
                                        // 2,000,000,000, the gaps-file flag is looked up by the
                                        // guid just written into computeInfo, and slave arrays are
                                        // not attached yet.
                                        dataForCalculateToArea = new AreaCalculationData(allNumber,
                                            neededRouteArray,
                                            neededSourceArray,
                                            dataArrays,
                                            reportTimeSpan,
                                            true,
                                            1000 * 1000 * 2000,
                                            GetNeedToLoadGapsFiles(shellProvider, dataArrays.computeInfo.guid),
                                            null,
                                            deviceProgressInfo,
                                            areaProcessing,
                                            complete,
                                            multiTripInfo
                                        );

                                        // Each tried device overwrites the result dictionary, so
                                        // after the loop it belongs to the last device tried,
                                        // which is the master whenever the loop ended by break.
                                        resultPointsInAreaFirstData = GetResultPointsInArea(
                                            shellProvider, baseShellProvider, baseModule,
                                            handlerShellProvider, handlerModule, tSelectorShellProvider,
                                            tSelectorModule, new[]
                                            {
                                                dataForCalculateToArea
                                            }, cancellationToken, null, usingPolygonRoutePoints);

                                        // Without loader info after the area pass the device is
                                        // not accepted; clearing the data makes the null check
                                        // below return null if no later device qualifies.
                                        if (dataArrays.loadersInfo == null)
                                        {
                                            dataForCalculateToArea = null;
                                        }
                                        else
                                        {
                                            // Leaves the loop at the first accepted device, so
                                            // later candidates are never area-calculated here.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            // No device passed all checks, so there is nothing to report.
            if (dataForCalculateToArea == null) return null;

            // Snapshot of the master's inputs, used later by SetReportRes and
            // ComputeMultiTripInfo.
            int firstSerialNumber = dataForCalculateToArea.serialNumber;
            var firstRoutesInfo = dataForCalculateToArea.routesInfo;
            var firstSourcesInfo = dataForCalculateToArea.sourcesInfo;

            DataArrays firstReadDataArrays = dataForCalculateToArea.dataArrays;
            // The master is identified by the guid that GetInitComputeInfo wrote into computeInfo,
            // not by its position in deviceGuids.
            Guid firstDeviceGuid = firstReadDataArrays.computeInfo.guid;

            // Slave DataArrays by device guid; it also guards against duplicate guids, which would
            // otherwise make Add below throw.
            var completedResultsDataArrayInArea = new Dictionary<Guid, DataArrays>();
            int numberOfDevice = 0;

            foreach (var deviceGuid in deviceGuids)
            {
                numberOfDevice++;

                if (reportProgress != null)
                {
                    // Integer progress share of the first 20 points, reported before the skip
                    // checks so the master and duplicates advance it too; with 3 devices it
                    // reports 20/3=6, 40/3=13 and 60/3=20.
                    reportProgress.Invoke(((numberOfDevice * 20) / deviceGuids.Length),
                                          new AreaProgressInfo(shellProvider));
                }

                // Every occurrence of the master guid is skipped, so the master never becomes its
                // own slave.
                if (deviceGuid == firstDeviceGuid) continue;
                //уже дорассчитан
                if (completedResultsDataArrayInArea.ContainsKey(deviceGuid))
                {
                    continue;
                }

                // Slaves pass the same checks as the master except that no area calculation runs
                // and loader info is not required.
                if (allNumberOfSources.TryGetValue(deviceGuid, out int allNumber2))
                {
                    if (routesInfo.TryGetValue(deviceGuid, out SourceInfo[] sourcesInfo1))
                    {
                        if (sourcesInfo1.Length > 0)
                        {
                            ColoringSettings cursorColoring = iDeviceSelector.GetCursorColoring(dSelectorShellProvider,
                                                                                      deviceGuid);
                            if (cursorColoring != null)
                            {
                                ImagingSettings cursorImaging = iDeviceSelector.GetCursorImaging(dSelectorShellProvider,
                                                                                       deviceGuid,
                                                                                       ImagesSize.Normal);

                                if (cursorImaging != null)
                                {
                                    var dataArrays = new DataArrays();
                                    var readDataArrays = iDeviceDataHandler.GetInitComputeInfo(handlerShellProvider,
                                        deviceGuid, dataArrays, cursorColoring, cursorImaging,
                                        mainImageSize, statusImagesSize,
                                        alternateTimeZoneInfo, null, null, areaGuids, cancellationToken,
                                        baseModule.Name,
                                        true, areaModule, null, new AreaProgressInfo(tSelectorShellProvider),
                                        false, needParamsForReport, null);

                                    if (readDataArrays != null)
                                    {
                                        if (!sourcesInfo.TryGetValue(deviceGuid, out SourceInfo[]
                                                                         sourcesInfo2))
                                        {
                                            sourcesInfo2 = Array.Empty<SourceInfo>();
                                        }

                                        // Slave route and source arrays both use the 2,000,000,000
                                        // limit regardless of reportTimeSpan, unlike the master's
                                        // route array.
                                        SlaveSourcesInfo slaveSourcesInfo =
                                            new SlaveSourcesInfo(allNumber2,
                                                                 IZennoDorExtenders.GetNeededSourceInfoArray(
                                                                                                                   sourcesInfo1,
                                                                                                                   (1000 * 1000 * 2000)),
                                                                 IZennoDorExtenders.GetNeededSourceInfoArray(
                                                                                                                   sourcesInfo2,
                                                                                                                   (1000 * 1000 * 2000)));

                                        // Both maps receive the guid together, so
                                        // completedResultsDataArrayInArea is a reliable record of
                                        // which slaves were added to offTripsInfo.
                                        offTripsInfo.Add(deviceGuid, slaveSourcesInfo);
                                        completedResultsDataArrayInArea.Add(deviceGuid, dataArrays);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Stays null if the master's result is missing; multi-trip computation still runs with
            // null, but tag loading is then skipped.
            AreaCalculationResult resultPointsInArea = null;

            if (resultPointsInAreaFirstData != null)
            {
                // Stores the master's area result together with its route and source arrays in its
                // DataArrays before further computation.
                if (resultPointsInAreaFirstData.TryGetValue(dataForCalculateToArea, out resultPointsInArea))
                {
                    SetReportRes(resultPointsInArea, firstReadDataArrays, firstRoutesInfo, firstSourcesInfo);
                }
            }

            if (cancellationToken.IsCancellationRequested == false)
            {
                if (reportProgress != null)
                {
                    var areaProgressInfo = new AreaProgressInfo(shellProvider);
                    // Progress is reported as 20 again, the end of the slave stage, before
                    // multi-trip computation.
                    reportProgress.Invoke(20, areaProgressInfo);
                }

                // CHP speeds are checked when the master's computeInfo is in area mode or the
                // trips selector reports an area sharer; because of short-circuiting the selector
                // is not queried in area mode, and a null tSelectorModule leaves only areaMode to
                // decide.
                var needToCheckCHPSpeeds = firstReadDataArrays.computeInfo.areaMode
                                           || (tSelectorModule != null &&
                                               ((ITripsSelector)tSelectorModule.Module).HasAreaSharer(
                                                   shellProvider,
                                                   firstReadDataArrays, -1, null));

                // Created only when CHP speeds are checked, so ComputeMultiTripInfo receives null
                // otherwise.
                var multiTrackAreaSharesInfo = (needToCheckCHPSpeeds
                                                   ? new Dictionary<Guid, ImplementTrack[]>()
                                                   : null);

                // Slave DataArrays are handed over only when CHP speeds are checked or the handler
                // asks for mobile CHP detection on the master's data; otherwise null is passed
                // even though slaves were collected.
                var slaveDataArrays = (needToCheckCHPSpeeds ||
                                       iDeviceDataHandler.NeedDetectMobileCHP(firstReadDataArrays)
                                          ? completedResultsDataArrayInArea
                                          : null);

                // Runs on the master's serial number and DataArrays with the slaves' source info
                // attached through offTripsInfo.
                ComputeMultiTripInfo(shellProvider, resultPointsInArea, baseShellProvider, baseModule,
                                   handlerShellProvider, handlerModule, tSelectorShellProvider,
                                   tSelectorModule, dSelectorShellProvider, dSelectorModule,
                                   firstSerialNumber, firstReadDataArrays,
                                   null, reportTimeSpan, true, -1, null, null,
                                   false,
                                   cancellationToken, null,
                                   disableMultithread,
                                   usingPolygonRoutePoints, false,
                                   slaveDataArrays,
                                   offTripsInfo,
                                   multiTrackAreaSharesInfo);
            }

            if (cancellationToken.IsCancellationRequested == false)
            {
                // Tag arrays are loaded only when an area result exists for the master.
                if (resultPointsInArea != null)
                {
                    LoadTagArrays(shellProvider, baseShellProvider, firstReadDataArrays,
                                            areaGuids, resultPointsInArea, cancellationToken,
                                            reportProgress);
                }
            }

            if (cancellationToken.IsCancellationRequested == false)
            {
                // IAreaPolygonStore is resolved from the DryIoc container within its current scope
                // and drops area maps the master's data no longer uses.
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                   .Resolve<IAreaPolygonStore>()
                   .DeleteUnusedAreaMaps(firstReadDataArrays);
            }

            // Runs even after cancellation, unlike the steps above.
            DeleteUnnecessaryElements(firstReadDataArrays);

            // Both groupings are read from the master's DataArrays only.
            if (groupingByArea == true)
            {
                return firstReadDataArrays.completedAreasByArea;
            }
            else
            {
                return firstReadDataArrays.completedAreasByDevice;
            }
        }

        #endregion

        #region GetReportInfoTechControl

        /// <summary>
        /// Runs the area calculation and then the multi-trip computation for one device over the
        /// given sources, with an empty time span. Returns null when a source is excluded or
        /// unavailable, when no serial number is found, or when the source list is empty. Otherwise
        /// it returns the computed arrays of the area result.
        /// </summary>
        public static OnlineInfo GetReportInfoTechControl(ShellProvider shellProvider,
                                                          IZennoDor baseShellProvider, InstalledModule baseModule,
                                                          IZennoDor handlerShellProvider,
                                                          InstalledModule handlerModule,
                                                          IZennoDor tSelectorShellProvider,
                                                          InstalledModule tSelectorModule,
                                                          IZennoDor dSelectorShellProvider,
                                                          InstalledModule dSelectorModule,
                                                          Guid deviceGuid, DataArrays dataArrays,
                                                          SourceInfo[] sourcesInfo,
                                                          int? entriesLimit,
                                                          Guid dataBaseGuid, SourceType sourceType,
                                                          CancellationToken cancellationToken,
                                                          bool disableMultithread)
        {
            #region Получение данных

            // One excluded or unavailable source rejects the whole request without setting
            // ComputeResult; an empty array passes both checks and reaches the emptiness test
            // below.
            if (sourcesInfo.Any(sourceInfo => IsSourceExcluded(sourceInfo, dataBaseGuid, sourceType))
                || sourcesInfo.Any(sourceInfo => IsSourceUnavailable(sourceInfo, dataBaseGuid, sourceType)))
            {
                return null;
            }

            // The serial number comes from settings for the device element; null aborts before
            // dataArrays is touched.
            var serialNumber = shellProvider.settings.GetSerialNumber(deviceGuid, ElementType.Device);

            if (serialNumber == null) return null;

            int allNumber = (int)serialNumber;

            // Only this rejection writes an error code into dataArrays, so the caller can tell it
            // apart from the other null returns.
            if (!sourcesInfo.Any())
            {
                dataArrays.ComputeResult = ComputeResult.ErrorDeviceSelectorNotConnected;
                return null;
            }

            SourceInfo[] neededSourceInfoArray = sourcesInfo;
            ReportProgressInfo reportProgressInfo = new ReportProgressInfo(shellProvider);

            // The given sources serve as routes with no separate sources; a null entriesLimit
            // becomes 2,000,000,000, while for example 5000 is passed on as 5000.
            AreaCalculationData dataForCalculate =
                new AreaCalculationData(allNumber,
                                  neededSourceInfoArray,
                                  Array.Empty<SourceInfo>(),
                                  dataArrays,
                                  ReportTimeSpan.Empty,
                                  true,
                                  entriesLimit == null ? 1000 * 1000 * 2000 : (int)entriesLimit,
                                  GetNeedToLoadGapsFiles(shellProvider,
                                                         dataArrays.computeInfo.guid),
                                  null,
                                  reportProgressInfo,
                                  false,
                                  false,
                                  null);

            // Area progress is routed to OnTechControlAreaProgress, and polygon route points are
            // not used.
            var resultPointsInAreaFirstData = GetResultPointsInArea(
                shellProvider, baseShellProvider, baseModule,
                handlerShellProvider, handlerModule, tSelectorShellProvider,
                tSelectorModule, new[]
                {
                    dataForCalculate
                }, cancellationToken, OnTechControlAreaProgress, false);

            if (cancellationToken.IsCancellationRequested == false)
            {
                // First() needs at least one entry in the result dictionary; with a single input
                // there is at most one, and its value is the area result for dataForCalculate.
                ComputeMultiTripInfo(shellProvider, resultPointsInAreaFirstData.First().Value,
                                   baseShellProvider, baseModule,
                                   handlerShellProvider, handlerModule, tSelectorShellProvider,
                                   tSelectorModule, dSelectorShellProvider, dSelectorModule,
                                   allNumber, dataArrays,
                                   null, ReportTimeSpan.Empty, false, -1, null, null,
                                   false,
                                   cancellationToken, OnTechControlCHPProgress,
                                   disableMultithread,
                                   false, false,
                                   null,
                                   null,
                                   null);
            }

            // Cleanup runs whether or not the computation was cancelled.
            DeleteUnnecessaryElements(dataArrays);

            // Same entry as the one passed to ComputeMultiTripInfo, read again after cleanup.
            var resultPointsInArea =
                resultPointsInAreaFirstData.First().Value;

            return resultPointsInArea.GetComputedArrays;

            #endregion
        }

        #endregion

        #endregion

        #region Service Methods

        /// <summary>
        /// Mutable input bundle for one area calculation; each instance also serves by reference as
        /// the key of the result dictionary returned by GetResultPointsInArea.
        /// </summary>
        private class AreaCalculationData
        {
            /// <summary>
            /// Comes from allNumberOfSources in area mode or from settings in technical control.
            /// </summary>
            public int serialNumber;
            public SourceInfo[] routesInfo;
            public SourceInfo[] sourcesInfo;
            public DataArrays dataArrays;
            public ReportTimeSpan reportTimeSpan;
            public bool processAll;
            public int entriesLimit;
            public bool needToLoadGapsFiles;
            /// <summary>
            /// Both constructions shown pass null here; slave arrays reach ComputeMultiTripInfo
            /// separately.
            /// </summary>
            public Dictionary<Guid, DataArrays> slaveDataArrays;
            public ReportProgressInfo reportProgressInfo;
            public bool areaProcessing;
            /// <summary>
            /// Both calls shown construct it as false.
            /// </summary>
            public bool initialized;
            public MultiTripInfo multiTripInfo;

            public AreaCalculationData(int        serialNumber,
                      SourceInfo[] routesInfo,
                      SourceInfo[] sourcesInfo,
                      DataArrays dataArrays,
                      ReportTimeSpan reportTimeSpan,
                      bool                 processAll,
                      int       entriesLimit,
                      bool                 needToLoadGapsFiles,
                      Dictionary<Guid, DataArrays> slaveDataArrays,
                      ReportProgressInfo reportProgressInfo,
                      bool                 areaProcessing,
                      bool                 initialized,
                      MultiTripInfo        multiTripInfo)
            {
                this.serialNumber        = serialNumber;
                this.routesInfo          = routesInfo;
                this.sourcesInfo         = sourcesInfo;
                this.dataArrays          = dataArrays;
                this.reportTimeSpan      = reportTimeSpan;
                this.processAll          = processAll;
                this.entriesLimit        = entriesLimit;
                this.needToLoadGapsFiles = needToLoadGapsFiles;
                this.slaveDataArrays     = slaveDataArrays;
                this.reportProgressInfo  = reportProgressInfo;
                this.areaProcessing      = areaProcessing;
                this.initialized         = initialized;
                this.multiTripInfo       = multiTripInfo;
            }
        }

        private partial class DataLoadSettings
        {
            public bool needToLoadGapsFiles = false;
            /// <summary>
            /// Default limit of 50,000,000 entries, lower than the 2,000,000,000 used by the
            /// calculations built in this code.
            /// </summary>
            public int  entriesLimit = 50000000;
            public Dictionary<ReadRecordRequest, LoaderInfo> loadersInfo;
        }

        #endregion
    }
}
