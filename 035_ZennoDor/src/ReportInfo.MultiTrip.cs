/*
 * Computes one report line for a device and records how the run ended in resInfo.ComputeResult. It
 * fills the shared result arrays in resInfo with tabular values and, for trips reports, trips,
 * trip values and photo positions, then final values and images. The online points, progress
 * flags, item arrays and selected time span come from the ComputeLine. Every stage reads and
 * extends the same resInfo, itemsArrays and onInfo, so the stages must run in the order written.
 * When slave results are given, the master's span is first mapped into each slave's time zone and
 * the slaves are computed by a nested SetReportValues call, and their tracks are passed to the
 * master's tabular pass. Each stage is skipped once the token is cancelled, and an
 * OutOfMemoryException clears the result and reports OutOfMemory.
 */
using GarraTix;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using BrariNo;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using DryIoc;
using ComputeLine = ZennoDor.ReportInfo.RouteReportResult;


namespace ZennoDor
{
    public partial class ReportInfo
    {
        /// <summary>
        /// Runs the compute pipeline for one line and returns nothing; all output goes into
        /// resInfo, onInfo and the progress flags. With forceSkipStatistics only coordinates are
        /// computed (plus tabular values and area track points when implTracks is given); otherwise
        /// the full pipeline runs, including slaves. If resInfo.loadersInfo is null, nothing runs
        /// and ComputeResult is left as it was. A cancelled token stops later stages but sets no
        /// result here; only a null line gives Cancelled.
        /// </summary>
        private static void ComputeMultiTripInfo(
            IZennoDor agsh, ComputeLine cline, IZennoDor dataBaseShell, InstalledModule dataBaseModule, IZennoDor dataHandlerShell, InstalledModule dataHandlerModule,
            IZennoDor tripsSelectorShell, InstalledModule tripsSelectorModule, IZennoDor deviceSelectorShell, InstalledModule deviceSelectorModule,
            int recNo, DataArrays resInfo, IDisposable aga2Obj, ReportTimeSpan repSpan, bool isTripsReport, int zoneOffset, bool[] mTypesActive, Func<HandlerArrays, Guid, ImplementTimeSpan[]> useImplementTimeSpan,
            bool isRunSingleTripSpan, CancellationToken token, ReportProgress repProg, bool isDebug, bool disableImplementHandle, bool forceSkipStatistics = false,
            Dictionary<Guid, DataArrays> slaveResInfo = null, Dictionary<Guid, SlaveSourcesInfo> slaveSources = null, Dictionary<Guid, ImplementTrack[]> implTracks = null)
        {
            // A null line counts as a cancelled computation, and nothing else in resInfo is
            // touched.
            if (cline == null)
            {
                resInfo.ComputeResult = ComputeResult.Cancelled;
            }
            else
            {
                var onInfo = cline.OnlinePoints;
                var progressPercent = cline.progressPercent;
                var itemsArrays = cline.itemsArrays;
                var timeSpan = cline.timeSpanSelect;
                // If the online points already carry the out-of-memory flag, no stage runs and
                // only the OutOfMemory result is set by the else branch at the end.
                if (!onInfo.outOfMemory)
                {
                    // Without loader info there is nothing to compute, and resInfo.ComputeResult
                    // keeps its previous value.
                    if (resInfo.loadersInfo != null)
                    {
                        try
                        {
                            // Both modules are cast without checks, so they must be present and
                            // implement these interfaces. An InvalidCastException here is not
                            // caught by the OutOfMemory handler below.
                            IDeviceDataBase dataBase = (IDeviceDataBase)dataBaseModule.Module;
                            IDeviceDataHandler dataHandler = (IDeviceDataHandler)dataHandlerModule.Module;
                            // Records whether the caller supplied aga2Obj; the finally block uses
                            // this flag to decide who disposes resInfo.aga2Obj.
                            var isAga2ObjNotNull = aga2Obj != null;
                            if (isTripsReport)
                            {
                                // Runs only when a trips selector module exists. The flag is only
                                // ever set to true here, never reset.
                                if ((tripsSelectorModule == null ? 0 : 1) != 0 && ((ITripsSelector)tripsSelectorModule.Module).HasEmptyImplFiltrExists(tripsSelectorShell, resInfo, zoneOffset, mTypesActive))
                                    resInfo.emptyImplFiltrExists = true;
                            }

                            try
                            {
                                CrdIndependentFields crdIndependentFields = null;
                                // Both tabular lists are replaced before any handler call, so the
                                // handlers start from empty lists.
                                resInfo.tabularValLists = new ValInfoLists();
                                resInfo.tabularUpdLists = new ValInfoLists();
                                // Progress goes to the caller's ReportProgress, with this line's own
                                // progress as its state.
                                var dpr = new ReportProgressPercent(percent => repProg?.Invoke(percent, new ReportProgressInfo(progressPercent)));
                                // Reduced mode computes only coordinates, or tabular values and
                                // area tracks, and compacts the arrays; slaves, trips and final
                                // values are skipped, though SetImages below still runs.
                                if (forceSkipStatistics)
                                {
                                    if (!token.IsCancellationRequested)
                                    {
                                        if (implTracks == null)
                                        {
                                            // After this call the loop below relies on
                                            // itemsArrays.crdPos, which gives for each coordinate
                                            // item its position in the full resInfo.udt.
                                            dataHandler.SetCrdsValues(dataHandlerShell, resInfo, itemsArrays, ref crdIndependentFields, token, isDebug);
                                            if (!token.IsCancellationRequested)
                                            {
                                                // Compacts udt to the coordinate items: udtNew[i] =
                                                // udt[crdPos[i]]. For example, crdPos {0, 3, 4} over
                                                // six times keeps the times at 0, 3 and 4. With zero
                                                // items, udt is left unchanged.
                                                var crdItemsNum = itemsArrays.crdItemsNum;
                                                if (crdItemsNum > 0)
                                                {
                                                    var crdPos = itemsArrays.crdPos;
                                                    var udt = resInfo.udt;
                                                    var udtNew = new DateTime[crdItemsNum];
                                                    for (int i = 0; i < crdItemsNum; i++)
                                                        udtNew[i] = udt[crdPos[i]];
                                                    resInfo.udt = udtNew;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Tabular values are set here without slave tracks
                                            // (null), and the line's area track points are stored
                                            // under its compute guid. Dictionary.Add throws
                                            // ArgumentException for a guid already present, so
                                            // each line can pass here only once per dictionary.
                                            dataHandler.SetTabularValues(dataHandlerShell, resInfo, itemsArrays, onInfo, repSpan, aga2Obj, null, ref crdIndependentFields, token, dpr, isDebug);
                                            implTracks.Add(resInfo.computeInfo.guid, dataHandler.GetTrackPointsForArea(dataHandlerShell, resInfo, itemsArrays));
                                            if (!token.IsCancellationRequested)
                                            {
                                                var crdItemsNum = itemsArrays.crdItemsNum;
                                                if (crdItemsNum > 0)
                                                {
                                                    var crdPos = itemsArrays.crdPos;
                                                    var udt = resInfo.udt;
                                                    var udtNew = new DateTime[crdItemsNum];
                                                    // Same compaction as above, but crds is reduced with
                                                    // the same indices, so udt[i] and crds[i] still
                                                    // describe the same point.
                                                    var crds = resInfo.crds;
                                                    var crdsNew = new Coordinates[crdItemsNum];
                                                    for (int i = 0; i < crdItemsNum; i++)
                                                    {
                                                        udtNew[i] = udt[crdPos[i]];
                                                        crdsNew[i] = crds[crdPos[i]];
                                                    }
                                                    resInfo.udt = udtNew;
                                                    resInfo.crds = crdsNew;
                                                }
                                            }
                                        }
                                        // The flag is set whenever the token was not cancelled on
                                        // entering this block, even if cancellation came during
                                        // the handler call.
                                        progressPercent.completed |= ReportOperations.TabularValues;
                                    }
                                }
                                else
                                {
                                    // Slave tracks keyed by slave compute guid: image name, times
                                    // and coordinates. With no slaves it stays empty, and the
                                    // empty dictionary is passed to SetTabularValues.
                                    var otherLoadersInfo = new Dictionary<Guid, Tuple<string, DateTime[], Coordinates[]>>();
                                    if (!token.IsCancellationRequested)
                                    {
                                        if (slaveResInfo != null)
                                        {
                                            if (slaveResInfo.Any())
                                            {
                                                var reqs = new List<SetReportValuesRequest>(slaveResInfo.Count);
                                                foreach (var kvp in slaveResInfo)
                                                {
                                                    var key = kvp.Key;
                                                    // slaveSources is read for every slave key, so it
                                                    // must be supplied whenever slaveResInfo is
                                                    // non-empty. A slave without a source entry gets no
                                                    // request and is not computed.
                                                    if (slaveSources.TryGetValue(key, out var src))
                                                    {
                                                        var slaveResInfoItem = kvp.Value;
                                                        // Maps the master's selected span into the slave's
                                                        // zone: master local time, then UTC, then slave
                                                        // local time. The ticks are rewrapped with Kind
                                                        // Unspecified because ConvertTimeToUtc with a given
                                                        // zone needs that kind to read them as times in that
                                                        // zone.
                                                        var localRepSpan = timeSpan;
                                                        var localDateStart = new DateTime(localRepSpan.startDateTime.Ticks, DateTimeKind.Unspecified);
                                                        // A start inside a daylight-saving gap does not
                                                        // exist in the master's zone, and ConvertTimeToUtc
                                                        // would throw ArgumentException. It is moved to the
                                                        // next full hour, so 02:30 in a 02:00–03:00 gap
                                                        // becomes 03:00.
                                                        if (resInfo.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(localDateStart))
                                                        {
                                                            localDateStart = localDateStart.Date.AddHours(localDateStart.Hour + 1);
                                                        }
                                                        var globalDateStart = TimeZoneInfo.ConvertTimeToUtc(localDateStart, resInfo.computeInfo.initInfo.timeZoneInfo);
                                                        var localDateEnd = new DateTime(localRepSpan.endDateTime.Ticks, DateTimeKind.Unspecified);
                                                        // An end inside a gap is moved back to one second
                                                        // before its hour, so 02:30 becomes 01:59:59.
                                                        // Together with the start rule, the span can only
                                                        // narrow.
                                                        if (resInfo.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(localDateEnd))
                                                        {
                                                            localDateEnd = localDateEnd.Date.AddHours(localDateEnd.Hour).AddSeconds(-1);
                                                        }
                                                        var globalDateEnd = TimeZoneInfo.ConvertTimeToUtc(localDateEnd, resInfo.computeInfo.initInfo.timeZoneInfo);
                                                        // For example, a master at UTC+2 and a slave at
                                                        // UTC+3, with no daylight-saving shift, turn
                                                        // 10:00–18:00 into 11:00–19:00 for the slave.
                                                        localRepSpan.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(globalDateEnd, slaveResInfoItem.computeInfo.initInfo.timeZoneInfo);
                                                        localRepSpan.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(globalDateStart, slaveResInfoItem.computeInfo.initInfo.timeZoneInfo);
                                                        // The slave's own DataArrays is passed as the result
                                                        // to fill; it is read back below as slaveData.
                                                        // implTracks is passed through so that the slave
                                                        // passes share the same track dictionary.
                                                        reqs.Add(new SetReportValuesRequest(src.serialNo, src.sourcesInfo, src.routesInfo, slaveResInfoItem, null, localRepSpan, localRepSpan, false, -1, null, null, 2000000000, false, false, true, null, null, implTracks));
                                                    }
                                                }
                                                // All slave requests are computed by one nested
                                                // call. The results come back keyed by compute guid
                                                // with a sequence of outputs per key, and only the
                                                // first output of each is used.
                                                var otherData = SetReportValues(agsh, dataBaseShell, dataBaseModule, dataHandlerShell, dataHandlerModule, tripsSelectorShell, tripsSelectorModule, deviceSelectorShell, deviceSelectorModule, reqs.ToArray(), token,
                                                    null, disableImplementHandle);
                                                if (otherData != null)
                                                {
                                                    foreach (var info in otherData)
                                                    {
                                                        var compGuid = info.Key;
                                                        // Keys that are not in slaveResInfo are ignored. The
                                                        // second lookup in otherData always succeeds,
                                                        // because the key comes from otherData itself.
                                                        if (slaveResInfo.TryGetValue(compGuid, out var slaveData))
                                                        {
                                                            if (otherData.TryGetValue(compGuid, out var outDats))
                                                            {
                                                                var otherdata = outDats.FirstOrDefault();
                                                                // Out-of-memory flags from the slaves are ORed into
                                                                // the master's onInfo. Once the flag is set, the
                                                                // current slave is cleared and the loop stops, so
                                                                // the remaining slaves are not transferred; the
                                                                // master is then cleared and the exception thrown
                                                                // below.
                                                                if (otherdata != null)
                                                                    onInfo.outOfMemory |= otherdata.outOfMemory;
                                                                if (onInfo.outOfMemory)
                                                                {
                                                                    slaveData.ComputeResult = ComputeResult.OutOfMemory;
                                                                    slaveData.clear();
                                                                    break;
                                                                }

                                                                if (otherdata != null)
                                                                {
                                                                    // For each slave loader, its offset and length are
                                                                    // copied into the matching entry of the slave's
                                                                    // source description and of the returned
                                                                    // sourceInfoArray, matched by component guid. The
                                                                    // index found in sourcesInfo is reused for
                                                                    // sourceInfoArray, so both arrays must list
                                                                    // components in the same order. Loaders with no
                                                                    // match are skipped.
                                                                    if (slaveSources.TryGetValue(compGuid, out var loadersInfo))
                                                                    {
                                                                        if (slaveData.loadersInfo != null)
                                                                        {
                                                                            foreach (var otherInfo in slaveData.loadersInfo)
                                                                            {
                                                                                var index = Array.FindIndex(loadersInfo.sourcesInfo, x => x.componentGuid == otherInfo.componentGuid);
                                                                                if (index >= 0)
                                                                                {
                                                                                    loadersInfo.sourcesInfo[index].offset = otherInfo.offset;
                                                                                    loadersInfo.sourcesInfo[index].length = otherInfo.length;
                                                                                    otherdata.sourceInfoArray[index].offset = otherInfo.offset;
                                                                                    otherdata.sourceInfoArray[index].length = otherInfo.length;
                                                                                }
                                                                            }
                                                                        }

                                                                        // Same offset and length transfer, here for the
                                                                        // route loaders and the returned routeInfoArray.
                                                                        if (slaveData.routeLoadersInfo != null)
                                                                        {
                                                                            foreach (var otherInfo in slaveData.routeLoadersInfo)
                                                                            {
                                                                                var index = Array.FindIndex(loadersInfo.routesInfo, x => x.componentGuid == otherInfo.componentGuid);
                                                                                if (index >= 0)
                                                                                {
                                                                                    loadersInfo.routesInfo[index].offset = otherInfo.offset;
                                                                                    loadersInfo.routesInfo[index].length = otherInfo.length;
                                                                                    otherdata.routeInfoArray[index].offset = otherInfo.offset;
                                                                                    otherdata.routeInfoArray[index].length = otherInfo.length;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // Only slaves with coordinates pass a track to the
                                                            // master. The keys are unique because each comes
                                                            // once from otherData's keys.
                                                            if (slaveData.crds != null)
                                                                otherLoadersInfo.Add(compGuid, new Tuple<string, DateTime[], Coordinates[]>(slaveData.imageName, slaveData.udt, slaveData.crds));
                                                            
                                                            // Each slave result is cleared once it has been
                                                            // read, whether or not it had coordinates.
                                                            slaveData.clear();
                                                        }
                                                    }

                                                    // resInfo is cleared and a collection forced before
                                                    // throwing. The exception unwinds through the
                                                    // finally block to the OutOfMemory handler, which
                                                    // sets the result.
                                                    if (onInfo.outOfMemory)
                                                    {
                                                        resInfo.clear();
                                                        GC.Collect();
                                                        throw new OutOfMemoryException();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!token.IsCancellationRequested)
                                    {
                                        // The master's tabular pass receives the slave tracks.
                                        // Then implement data is cleaned and sorted and record
                                        // counts are summed, all on the same onInfo and
                                        // itemsArrays.
                                        dataHandler.SetTabularValues(dataHandlerShell, resInfo, itemsArrays, onInfo, repSpan, aga2Obj, otherLoadersInfo, ref crdIndependentFields, token, dpr, isDebug);
                                        clearAndSortImplData(resInfo, itemsArrays, onInfo);
                                        // the records' counts by type (the records list's rows and statistics), which nothing started
                                        SumDevRecsByTypes(resInfo, itemsArrays, onInfo);
                                        progressPercent.completed |= ReportOperations.TabularValues;
                                    }

                                    // Trip stages run only for trips reports with a trips selector
                                    // module. Without that module, no NotTrips result is set
                                    // either.
                                    if (isTripsReport)
                                    {
                                        if (tripsSelectorModule != null)
                                        {
                                            // ShareTrips splits the data into trips using the
                                            // implement time spans from useImplementTimeSpan, or
                                            // null when no callback is given. SetTripValues then
                                            // computes per-trip values with the
                                            // crdIndependentFields produced by the tabular pass.
                                            if (!token.IsCancellationRequested)
                                            {
                                                ((ITripsSelector)tripsSelectorModule.Module).ShareTrips(tripsSelectorShell, resInfo, onInfo, repSpan, zoneOffset, mTypesActive, useImplementTimeSpan?.Invoke(itemsArrays, resInfo.computeInfo.guid), token, dpr);
                                                progressPercent.completed |= ReportOperations.Trips;

                                                if (!token.IsCancellationRequested)
                                                {
                                                    dataHandler.SetTripValues(dataHandlerShell, resInfo, itemsArrays, onInfo, aga2Obj, crdIndependentFields, token, dpr, isDebug, implTracks);
                                                    progressPercent.completed |= ReportOperations.TripValues;
                                                }

                                                // Attaches photos to each trip flagged isTrip. The
                                                // photo files come from the data base by recNo and
                                                // the trip's time span, and each photo takes a
                                                // position from the track.
                                                if (resInfo.tripsInfo != null)
                                                {
                                                    if (!token.IsCancellationRequested)
                                                    {
                                                        if (resInfo.udt != null)
                                                        {
                                                            var searchPhotoStopwatch = new Stopwatch();
                                                            searchPhotoStopwatch.Start();
                                                            // The comparison with true also skips trips whose
                                                            // tripState is null.
                                                            foreach (var tripInfo in resInfo.tripsInfo.Where(x => x.tripState?.flags.HasFlag(ShareTripFlags.isTrip) == true))
                                                            {
                                                                var photoList = dataBase.GetPhotoFilesList(dataBaseShell, recNo, tripInfo.timeSpan);
                                                                if (photoList.Any())
                                                                {
                                                                    tripInfo.rangeInfo.photoPoints = photoList.ToArray();
                                                                    if (resInfo.crds != null)
                                                                    {
                                                                        var udt = resInfo.udt;
                                                                        var crds = resInfo.crds;
                                                                        var photoPoints = tripInfo.rangeInfo.photoPoints;
                                                                        // Each photo first takes the coordinate at the index
                                                                        // found for its time. If that sample is earlier than
                                                                        // the photo and a next sample exists, the position
                                                                        // is interpolated linearly by time. For samples at
                                                                        // 10:00:00 and 10:00:10 and a photo at 10:00:04,
                                                                        // that gives previous + delta × 4/10; equal
                                                                        // timestamps give the midpoint.
                                                                        for (int i = 0; i < photoPoints.Length; i++)
                                                                        {
                                                                            var photoPoint = photoPoints[i];
                                                                            var photoIndex = resInfo.udt.getIndexByDateTime(photoPoint.DT);
                                                                            photoPoint.Crds = crds[photoIndex];
                                                                            var curDT = udt[photoIndex];
                                                                            if (curDT < photoPoint.DT && photoIndex < itemsArrays.itemsCount - 1)
                                                                            {
                                                                                var nextIndex = photoIndex + 1;
                                                                                var previousCoord = crds[photoIndex];
                                                                                var nextCoord = crds[nextIndex];
                                                                                var tspan = udt[nextIndex] - curDT;
                                                                                var totalSeconds = tspan.TotalSeconds;
                                                                                var crdsDelta = nextCoord - previousCoord;
                                                                                photoPoint.Crds = totalSeconds <= 0
                                                                                    ? previousCoord + crdsDelta / 2
                                                                                    : previousCoord + crdsDelta * (photoPoint.DT - curDT).TotalSeconds / totalSeconds;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // The photo search time goes into the final fields
                                                            // and is measured only when udt is present.
                                                            searchPhotoStopwatch.Stop();
                                                            onInfo.finalFields.SearchPhotoTime = searchPhotoStopwatch.Elapsed;
                                                        }
                                                    }
                                                }

                                                // Missing trip ranges or trip info mean no trips
                                                // were found. The generic NotTrips result is refined
                                                // only when the area calculation failed, checked in
                                                // order: track areas not created, no implement, then
                                                // implement area missing.
                                                if (resInfo.tripRanges == null || resInfo.tripsInfo == null)
                                                {
                                                    if (!token.IsCancellationRequested)
                                                    {
                                                        resInfo.ComputeResult = ComputeResult.NotTrips;
                                                        if (onInfo != null)
                                                        {
                                                            if (onInfo.areaCalcError)
                                                            {
                                                                if (resInfo.computeInfo.initInfo.geoFenceArrays.asAreasCreateError)
                                                                    resInfo.ComputeResult = ComputeResult.NotTripsTrackAreaNotPresent;
                                                                else if (resInfo.implement == null)
                                                                    resInfo.ComputeResult = ComputeResult.NotTripsNoImplement;
                                                                else
                                                                    resInfo.ComputeResult = ComputeResult.NotTripsImplAreaNotPresent;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Final values use the crdIndependentFields from the tabular
                                    // pass. View properties are read only with a device selector.
                                    // Devices with real data are registered by scheme guid and
                                    // serial number with the collector resolved from the
                                    // container.
                                    if (!token.IsCancellationRequested)
                                    {
                                        dataHandler.SetFinalValues(dataHandlerShell, resInfo, itemsArrays, onInfo, aga2Obj, crdIndependentFields, isRunSingleTripSpan, token, dpr, isDebug);
                                        if (deviceSelectorModule != null)
                                            onInfo.viewProperties = ((IDeviceSelector)deviceSelectorModule.Module).GetGroupOrDeviceProps(deviceSelectorShell, resInfo.computeInfo.guid, onInfo);
                                        if (!itemsArrays.fakeData)
                                            GlobalSettings.Container.Resolve<IDeviceComputeCollector>().Add(agsh.SchemeGuid, agsh.GetSerialNumber(resInfo.computeInfo.guid));
                                    }
                                }

                                // Images are set in both modes as the last stage, unless the token
                                // is cancelled.
                                if (!token.IsCancellationRequested)
                                    dataHandler.SetImages(dataHandlerShell, resInfo, onInfo);
                            }
                            finally
                            {
                                // This block runs even when OutOfMemory is thrown. If the caller
                                // passed no aga2Obj, any object placed on resInfo.aga2Obj during
                                // the run is disposed here and the field nulled; a caller-supplied
                                // object is left for the caller.
                                if (!isAga2ObjNotNull)
                                {
                                    if (resInfo.aga2Obj != null)
                                    {
                                        resInfo.aga2Obj.Dispose();
                                        resInfo.aga2Obj = null;
                                    }
                                }
                            }
                        }
                        catch (OutOfMemoryException)
                        {
                            // Catches OutOfMemoryException from any stage, including the one
                            // thrown after the slave computation; other exceptions propagate.
                            // Setting the flag on onInfo makes a later call with the same line
                            // stop at the first memory check.
                            onInfo.outOfMemory = true;
                            resInfo.ComputeResult = ComputeResult.OutOfMemory;
                            resInfo.clear();
                            GC.Collect();
                        }
                    }
                }
                else
                    resInfo.ComputeResult = ComputeResult.OutOfMemory;
            }
        }
    }
}
