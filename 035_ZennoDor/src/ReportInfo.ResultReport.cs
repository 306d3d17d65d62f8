/*
 * Loads source data for report helpers and merges per-slave report values back into a master data
 * set. One Init overload loads each helper in turn through QuietLoad with a file cache per source
 * module; the other loads all helpers in one HaveData call. Both store an OnlineInfo and time
 * filtration settings per helper in results, and leave loader info or a failure result in each
 * DataArrays. ComputeResultReport sends one SetReportValues request per computed slave, copies
 * loader offsets back, links slave trips to master trips and clears slave arrays. An out-of-memory
 * flag on OnlineInfo triggers clearing and GC.Collect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using ReportHelper = ZennoDor.ReportInfo.RouteReportData;

namespace ZennoDor
{
    public partial class ReportInfo
    {
        /// <summary>
        /// Returns without work unless there are output fields, no prior out-of-memory, master
        /// trips and at least one slave. Only entries present in both computed and slaves get a
        /// request and get merged.
        /// </summary>
        private static void ComputeResultReport(ShellProvider shell, IZennoDor sharer_shell, InstalledModule sharer_shell_module, IZennoDor csf_shell, InstalledModule csf_shell_module, IZennoDor source_shell, InstalledModule source_module, IZennoDor algorithms_shell, InstalledModule algorithms_module, DataArrays dataArrays, ReportTimeSpan rts, bool by_sensors, Dictionary<Guid, DataArrays> computed, OnlineInfo outputReportFields, Dictionary<Guid, SlaveSourcesInfo> slaves, CancellationToken cancellationToken, ReportProgress reportProgress, ReportProgressInfo reportProgressInfo, bool autoSetNotResumptionTripValues)
        {
            bool is_valid()
            {
                return outputReportFields != null && !outputReportFields.outOfMemory && dataArrays.tripsInfo != null && slaves.Any();
            }
            if (!is_valid())
                return;
            // An empty span becomes the first and last master timestamps, read as UTC and shown in
            // the master time zone.
            if (rts == ReportTimeSpan.Empty)
            {
                rts.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(dataArrays.udt[0], dataArrays.computeInfo.initInfo.timeZoneInfo);
                rts.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(dataArrays.udt[^1], dataArrays.computeInfo.initInfo.timeZoneInfo);
            }
            var requests = new List<SetReportValuesRequest>(computed.Count);
            foreach (var kv in computed)
            {
                if (slaves.TryGetValue(kv.Key, out var slaveSourcesInfo))
                {
                    var ra = kv.Value;
                    // The start is read as master wall-clock time. Unspecified kind lets
                    // ConvertTimeToUtc use the given zone instead of Kind. A start inside a
                    // skipped DST hour moves to the next whole hour, so 02:30 in a zone skipping
                    // 02:00–03:00 becomes 03:00.
                    var valid_udt = new DateTime(rts.startDateTime.Ticks, DateTimeKind.Unspecified);
                    if (dataArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(valid_udt))
                        valid_udt = valid_udt.Date.AddHours(valid_udt.Hour + 1);
                    valid_udt = TimeZoneInfo.ConvertTimeToUtc(valid_udt, dataArrays.computeInfo.initInfo.timeZoneInfo);
                    var valid_udt2 = new DateTime(rts.endDateTime.Ticks, DateTimeKind.Unspecified);
                    // An end inside the gap moves to one second before the gap's hour, so 02:30
                    // becomes 01:59:59. Both ends move inward, away from the gap.
                    if (dataArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(valid_udt2))
                        valid_udt2 = valid_udt2.Date.AddHours(valid_udt2.Hour).AddSeconds(-1);
                    valid_udt2 = TimeZoneInfo.ConvertTimeToUtc(valid_udt2, dataArrays.computeInfo.initInfo.timeZoneInfo);
                    var t = rts;
                    // The span goes from master time through UTC into the slave's own zone. With
                    // master UTC+3 and slave UTC+5, 10:00 becomes 12:00.
                    t.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(valid_udt, ra.computeInfo.initInfo.timeZoneInfo);
                    t.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(valid_udt2, ra.computeInfo.initInfo.timeZoneInfo);
                    // Each request carries the slave serial, its source and route info, the slave
                    // arrays and the converted span.
                    requests.Add(new SetReportValuesRequest(slaveSourcesInfo.serialNo, slaveSourcesInfo.sourcesInfo, slaveSourcesInfo.routesInfo, ra, null,
                        t, t, true, -1, null, (dt, id) => dt.fuelRatesStatuses, 2000000000, false, by_sensors, false,
                        null, null, null));
                }
            }
            var outputReportValues = SetReportValues(shell, sharer_shell, sharer_shell_module, csf_shell, csf_shell_module, source_shell, source_module, algorithms_shell, algorithms_module, requests.ToArray(), cancellationToken, (progress, info) => reportProgress?.Invoke(progress, info), autoSetNotResumptionTripValues);
            // A null result leaves master and slave arrays untouched.
            if (outputReportValues == null)
                return;
            foreach (var o in outputReportValues)
            {
                if (computed.TryGetValue(o.Key, out var da))
                {
                    if (slaves.TryGetValue(o.Key, out var slaveSourcesInfo))
                    {
                        // Only the first OnlineInfo in the list is used. A null or empty list
                        // leaves oFields null, so no offsets are copied, but trips are still
                        // linked.
                        outputReportValues.TryGetValue(o.Key, out var list);
                        var oFields = list?.FirstOrDefault();
                        // The step is counted before the memory and cancellation checks, so a
                        // slave that stops the loop is still counted.
                        reportProgressInfo.stepCompleted++;
                        if (oFields != null)
                            outputReportFields.outOfMemory |= oFields.outOfMemory;
                        if (outputReportFields.outOfMemory)
                        {
                            da.clear();
                            break;
                        }
                        // On cancellation the loop stops, and the current slave's arrays are not
                        // cleared.
                        if (cancellationToken.IsCancellationRequested)
                            break;
                        if (oFields != null)
                        {
                            if (da.loadersInfo != null)
                            {
                                foreach (var loaderInfo in da.loadersInfo)
                                {
                                    // Loaders match sources by sourceKey equal to loader id. The
                                    // same index is written in the slave's sourcesInfo and the
                                    // output's sourceInfoArray, so both arrays must be in the same
                                    // order. Unmatched loaders are ignored.
                                    var sourceIndex = Array.FindIndex(slaveSourcesInfo.sourcesInfo, x => x.sourceKey == loaderInfo.id);
                                    if (sourceIndex >= 0)
                                    {
                                        slaveSourcesInfo.sourcesInfo[sourceIndex].offset = loaderInfo.offset;
                                        oFields.sourceInfoArray[sourceIndex].offset = loaderInfo.offset;
                                        slaveSourcesInfo.sourcesInfo[sourceIndex].length = loaderInfo.length;
                                        oFields.sourceInfoArray[sourceIndex].length = loaderInfo.length;
                                    }
                                }
                            }
                            if (da.routeLoadersInfo != null)
                            {
                                foreach (var loaderInfo in da.routeLoadersInfo)
                                {
                                    // Route loaders follow the same rule against routesInfo and
                                    // routeInfoArray.
                                    var sourceIndex = Array.FindIndex(slaveSourcesInfo.routesInfo, x => x.sourceKey == loaderInfo.id);
                                    if (sourceIndex >= 0)
                                    {
                                        slaveSourcesInfo.routesInfo[sourceIndex].offset = loaderInfo.offset;
                                        slaveSourcesInfo.routesInfo[sourceIndex].length = loaderInfo.length;
                                        oFields.routeInfoArray[sourceIndex].offset = loaderInfo.offset;
                                        oFields.routeInfoArray[sourceIndex].length = loaderInfo.length;
                                    }
                                }
                            }
                        }
                        if (da.tripsInfo != null)
                            foreach (var tripInfo in dataArrays.tripsInfo)
                            {
                                // Each master trip's sharer span is converted from the master zone
                                // to the slave zone. A slave trip with exactly that span is
                                // attached under the slave key. A master trip of 10:00–11:00 at
                                // UTC+3 matches a slave trip of 12:00–13:00 at UTC+5.
                                // Dictionary.Add throws if the trip already holds that key.
                                var span = new ReportTimeSpan(
                                    TimeZoneInfo.ConvertTime(new DateTime(tripInfo.timeSpanBySharer.startDateTime.Ticks, DateTimeKind.Unspecified), dataArrays.computeInfo.initInfo.timeZoneInfo, da.computeInfo.initInfo.timeZoneInfo),
                                    TimeZoneInfo.ConvertTime(new DateTime(tripInfo.timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified), dataArrays.computeInfo.initInfo.timeZoneInfo, da.computeInfo.initInfo.timeZoneInfo));
                                if (da.tripsInfo.FirstOrDefault(x => x.timeSpanBySharer == span) is {} rr)
                                {
                                    tripInfo.multiTripInfo ??= new Dictionary<Guid, TripInfo>();
                                    tripInfo.multiTripInfo.Add(o.Key, rr.rangeInfo);
                                }
                            }
                        // Slave arrays are released once their values and trips are merged.
                        da.clear();
                    }
                }
            }
            if (outputReportFields.outOfMemory)
            {
                // Only out-of-memory clears the master arrays and forces a collection.
                dataArrays.clear();
                GC.Collect();
            }
        }

        /// <summary>
        /// Helpers whose module returns no affect-time settings get no results entry. The rest are
        /// loaded one at a time. Returns straight away when cancelled, skipping the current
        /// helper's entry and all later helpers.
        /// </summary>
        private static void Init(Dictionary<ReportHelper, Tuple<OnlineInfo, ITimeFiltrationSettings>> results, IZennoDor shell, IZennoDor sharer_shell, InstalledModule sharer_shell_module, IZennoDor source_shell, InstalledModule source_module, IZennoDor algorithms_shell, InstalledModule algorithms_module, ReportHelper[] reportInfos, CancellationToken cancellationToken, ReportProgress reportProgress, Dictionary<string, FileTimeSpanCache> infos, Dictionary<int, CacheFilesInfo> cache_infos)
        {
            if (reportInfos == null || reportInfos.Length == 0) return;
            IDeviceDataHandler handler = (IDeviceDataHandler)source_module.Module;
            foreach (var ri in reportInfos)
            {
                var da = ri.dataArraysForTrip;
                var as_fts = handler.GetAffectTimeSettings(source_shell, da.computeInfo.guid);
                if (as_fts != null)
                {
                    var s1 = ri.sourcesInfo;
                    var s2 = ri.routesInfo;
                    var t = ri.rangeInfo;
                    var stat = ri.stationary;
                    var al2 = ri.altitudeLevel;
                    var f = da.computeInfo.initInfo;
                    var outputReportFields = new OnlineInfo(s1, s2, f.timeZoneInfo, f.nextInspDT, f.inspCalcStatus, f.inspNotification, f.techControlValues, handler.IsStationary(da.computeInfo));
                    var reportProgressInfo = ri.reportProgressInfo;
                    reportProgressInfo.all = ReportOperations.AllStages;
                    if (stat)
                    {
                        if (algorithms_module != null)
                        {
                            // Move and environment-check stages are added only for stationary
                            // helpers when an algorithms module exists.
                            reportProgressInfo.all |= ReportOperations.MoveStage | ReportOperations.EnvironmentCheckStage;
                        }
                    }
                    // Whether gap files are needed is passed on both to the load and, through the
                    // helper, to later report values.
                    var autoSetNotResumptionTripValues = GetNeedToLoadGapsFiles(shell, da.computeInfo.guid);
                    LoadResult report_progress = null;
                    var sw = new Stopwatch();
                    sw.Start();
                    if (reportProgress != null)
                        reportProgress(0, new ReportProgressInfo(reportProgressInfo));
                    reportProgressInfo.completed |= ReportOperations.Prepare;
                    {
                        // The load span is widened by the configured extensions. A range of
                        // 08:00–18:00 with a 1 h begin and 30 min end extension loads 07:00–18:30.
                        var updValues = t;
                        updValues.startDateTime -= da.computeInfo.reportBeginExtension;
                        updValues.endDateTime += da.computeInfo.reportEndExtension;
                        try
                        {
                            // One CacheFilesInfo is built per source module index from the first
                            // helper's settings. It is reused for later helpers of that module,
                            // and by the caller through cache_infos.
                            if (!cache_infos.TryGetValue(ri.source_module_index, out var cci))
                                cache_infos.Add(ri.source_module_index, cci = new CacheFilesInfo(as_fts));
                            // The load uses a new helper with the widened span and no report
                            // progress info of its own. Progress still goes through the shared
                            // reportProgressInfo.
                            report_progress = QuietLoad(sharer_shell, sharer_shell_module, source_shell, source_module, new ReportHelper(ri.source_module_index, s1, s2, da, updValues, stat, al2, autoSetNotResumptionTripValues, null, null, false, false, null), da.computeInfo.initInfo.timeZoneInfo, infos, cci, cancellationToken, reportProgress, reportProgressInfo);
                        }
                        catch (OutOfMemoryException)
                        {
                            // Out-of-memory is recorded rather than thrown. The arrays are cleared
                            // and the entry is still added with the flag set.
                            outputReportFields.outOfMemory = true;
                            da.clear();
                            GC.Collect();
                        }
                    }
                    // Load is marked completed even after a failed or out-of-memory load.
                    reportProgressInfo.completed |= ReportOperations.Load;
                    sw.Stop();
                    outputReportFields.finalFields.LoadingTime = sw.Elapsed;
                    if (cancellationToken.IsCancellationRequested)
                        return;
                    
                    if (!outputReportFields.outOfMemory)
                    {
                        if (report_progress != null && report_progress.valid && report_progress.loadedCount > 0)
                        {
                            // Loader info is kept in the reverse of the dictionary's enumeration
                            // order. ComputeResultReport later matches it by id.
                            da.loadersInfo = report_progress.loaders.Values.Reverse().ToArray();
                        }
                        else
                        {
                            // With no valid or non-empty load, udt is dropped and the result
                            // becomes NoData.
                            da.udt = null;
                            da.ComputeResult = ComputeResult.NoData;
                        }
                    }
                    results.Add(ri, new Tuple<OnlineInfo, ITimeFiltrationSettings>(outputReportFields, as_fts));
                }
            }
        }

        /// <summary>
        /// Creates every results entry first, then loads all helpers with one HaveData call.
        /// HaveData returns one LoadResult per helper, in the same order as reportHelpers.
        /// </summary>
        private static void Init(Dictionary<ReportHelper, Tuple<OnlineInfo, ITimeFiltrationSettings>> results, IZennoDor shell, IZennoDor sharer_shell, InstalledModule sharer_shell_module, IZennoDor source_shell, InstalledModule source_module, IZennoDor algorithms_shell, InstalledModule algorithms_module, ReportHelper[] reportHelpers, CancellationToken cancellationToken, ReportProgress reportProgress)
        {
            if (reportHelpers == null || reportHelpers.Length == 0)
                return;
            IDeviceDataHandler handler = (IDeviceDataHandler)source_module.Module;
            var justInitInformation = new ReportProgressInfo(shell);
            foreach (var ri in reportHelpers)
            {
                var da = ri.dataArraysForTrip;
                var as_fts = handler.GetAffectTimeSettings(source_shell, da.computeInfo.guid);
                if (as_fts != null)
                {
                    var s1 = ri.sourcesInfo;
                    var s2 = ri.routesInfo;
                    var stat = ri.stationary;
                    var f = da.computeInfo.initInfo;
                    var outputReportFields = new OnlineInfo(s1, s2, f.timeZoneInfo, f.nextInspDT, f.inspCalcStatus, f.inspNotification, f.techControlValues, handler.IsStationary(da.computeInfo));
                    var reportProgressInfo = ri.reportProgressInfo;
                    // Only Prepare, Load and Compute are planned here, not AllStages.
                    reportProgressInfo.all = ReportOperations.Prepare | ReportOperations.Load | ReportOperations.Compute;
                    if (stat)
                    {
                        if (algorithms_module != null)
                        {
                            reportProgressInfo.all |= ReportOperations.MoveStage | ReportOperations.EnvironmentCheckStage;
                        }
                    }

                    // The combined progress info plans the union of every helper's stages, because
                    // one load serves them all.
                    justInitInformation.all |= reportProgressInfo.all;
                    results.Add(ri, new Tuple<OnlineInfo, ITimeFiltrationSettings>(outputReportFields, as_fts));
                }
            }
            LoadResult[] bag = null;
            var outOfMemory = false;
            var sw = new Stopwatch();
            sw.Start();
            if (reportProgress != null)
                reportProgress(0, new ReportProgressInfo(justInitInformation));
            justInitInformation.completed |= ReportOperations.Prepare;
            // Prepare is marked on each helper as well as on the combined info.
            foreach (var ri in reportHelpers) ri.reportProgressInfo.completed |= ReportOperations.Prepare;
            try
            {
                // Per-helper progress is not passed here; only the combined info is reported
                // during the load.
                bag = HaveData(shell, sharer_shell, sharer_shell_module, reportHelpers, reportProgress, justInitInformation);
            }
            catch (OutOfMemoryException)
            {
                // One shared load means out-of-memory marks every result and clears every helper's
                // arrays.
                outOfMemory = true;
                foreach (var ri in reportHelpers) ri.dataArraysForTrip.clear();
                foreach (var r in results) r.Value.Item1.outOfMemory = true;
                GC.Collect();
            }
            justInitInformation.completed |= ReportOperations.Load;
            sw.Stop();
            // Every result gets the same elapsed time, since a single batch load served them all.
            foreach (var r in results) r.Value.Item1.finalFields.LoadingTime = sw.Elapsed;
            // A null or wrongly sized bag returns before Load is marked on any helper and before
            // loader info is set. After out-of-memory, bag is still null, so this return is taken.
            if (bag == null || bag.Length != reportHelpers.Length)
                return;
            if (cancellationToken.IsCancellationRequested)
                return;
            if (!outOfMemory)
            {
                // bag is matched to reportHelpers by index. This includes helpers with no settings
                // and no results entry.
                for (var index = 0; index < bag.Length; index++)
                {
                    var ri = reportHelpers[index];
                    var item = bag[index];
                    ri.reportProgressInfo.completed |= ReportOperations.Load;
                    if (item != null && item.valid && item.loadedCount > 0)
                        ri.dataArraysForTrip.loadersInfo = item.loaders.Values.Reverse().ToArray();
                    else
                    {
                        ri.dataArraysForTrip.udt = null;
                        // A failed or empty load here sets LoadError, where the one-at-a-time
                        // overload sets NoData.
                        ri.dataArraysForTrip.ComputeResult = ComputeResult.LoadError;
                    }
                }
            }
        }
    }
}
