/*
 * Builds route status reports for a batch of RouteReportData items. CalculateRouteReport collects
 * every master and slave source file and can preload per-file time-span caches. It runs Init once
 * for items that have sources and once for items that have none. For each initialized item it then
 * derives time values through the handler module, and when handler arrays come back it picks a
 * loading period and calls LoadRouteStatuses. That method loads the item's slave sources and
 * writes runs of equal record status onto the item's udt timeline. CacheFilesInfo objects are
 * shared per srcIdFileKey and saved at the end when their file is set.
 */
using GarraTix;
using BINParser;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZennoDor
{
    using Classes;
    using Classes.Storage;
    using Extenders;
    public partial class ReportInfo
    {
        /// <summary>
        /// Returns one RouteReportResult for each item that Init put into results. It returns null
        /// when cancellation is seen after Init or after any item, so callers never get a partial
        /// dictionary.
        /// </summary>
        private static Dictionary<RouteReportData, RouteReportResult>? CalculateRouteReport(IZennoDor shell, IZennoDor loaderShell, InstalledModule loaderModule, IZennoDor handlerShell, InstalledModule handlerModule, 
            IZennoDor outputShell, InstalledModule outputModule, RouteReportData[] items, CancellationToken cancellationToken, ReportProgress progress, bool useFileCache)
        {
            RouteReportData item;
            OnlineInfo onlineInfo;
            ITimeFiltrationSettings timeSettings;
            DataArrays dataArrays;
            ReportTimeSpan timeSpan;
            HandlerArrays handlerArrays;
            ReportTimeSpan resultTimeSpan;
            // Filled by the two Init calls below; only items that Init adds here get a result.
            Dictionary<RouteReportData, Tuple<OnlineInfo, ITimeFiltrationSettings>> results = new Dictionary<RouteReportData, Tuple<OnlineInfo, ITimeFiltrationSettings>>(items.Length);
            List<SearchSourceInfo> sources = new List<SearchSourceInfo>();
            // Flattens each item's master sources, then its slave sources, into one list;
            // duplicates across items are kept.
            foreach (RouteReportData? source in items)
            {
                if (source.masterSourcesInfoArray != null)
                {
                    foreach (SourceInfo? sourceInfo in source.masterSourcesInfoArray)
                    {
                        sources.Add(new SearchSourceInfo(sourceInfo));
                    }
                }
                if (source.slaveSourcesInfoArray != null)
                {
                    foreach (SourceInfo? sourceInfo in source.slaveSourcesInfoArray)
                    {
                        sources.Add(new SearchSourceInfo(sourceInfo));
                    }
                }
            }
            Dictionary<String, FileTimeSpanCache> fileCaches = new Dictionary<String, FileTimeSpanCache>(sources.Count);
            // Keyed by srcIdFileKey; passed to the first Init call and filled further in the loop
            // below.
            Dictionary<Int32, CacheFilesInfo> cacheFiles = new Dictionary<Int32, CacheFilesInfo>();
            if (useFileCache)
            {
                if (sources.Any())
                {
                    var sourceArray = sources.ToArray();
                    var loadedCaches = GlobalSettings.FileTimeSpanLoader.Load(sourceArray);
                    // Loaded caches are matched to sources by position, so they are used only when
                    // the loader returns exactly one entry per source. Null entries are skipped,
                    // and a later source with the same fullFileName overwrites an earlier one.
                    if (loadedCaches != null && loadedCaches.Length == sources.Count)
                    {
                        for (var i = 0; i < sourceArray.Length; i++)
                        {
                            if (loadedCaches[i] != null)
                            {
                                fileCaches[sourceArray[i].fullFileName] = loadedCaches[i];
                            }
                        }
                    }
                }
            }

            // Only items that have source arrays get the file caches and cacheFiles; the second
            // call initializes the rest without them.
            Init(results, shell, loaderShell, loaderModule, handlerShell, handlerModule, outputShell, outputModule, items.Where(x => x.masterSourcesInfoArray != null || x.slaveSourcesInfoArray != null).ToArray(), cancellationToken, progress, fileCaches, cacheFiles);
            Init(results, shell, loaderShell, loaderModule, handlerShell, handlerModule, outputShell, outputModule, items.Where(x => x.masterSourcesInfoArray == null && x.slaveSourcesInfoArray == null).ToArray(), cancellationToken, progress);
            if (cancellationToken.IsCancellationRequested) return null;

            Dictionary<RouteReportData, RouteReportResult> reportResults = new Dictionary<RouteReportData, RouteReportResult>(items.Length);
            IDeviceDataHandler handler = (IDeviceDataHandler)handlerModule.Module;
            foreach (KeyValuePair<RouteReportData, Tuple<OnlineInfo, ITimeFiltrationSettings>> entry in results)
            {
                item = entry.Key;
                ReportProgressInfo progressInfo = item.reportProgressInfo;
                onlineInfo = entry.Value.Item1;
                timeSettings = entry.Value.Item2;
                dataArrays = item.dataArrays;
                // Stays null when there is no loadersInfo or memory runs out, and the result then
                // carries null handler arrays.
                handlerArrays = null;
                timeSpan = item.timeSpan;
                // resultTimeSpan is the period reported back; timeSpan is the period used to load
                // route statuses, and it may be widened below.
                resultTimeSpan = timeSpan;
                try
                {
                    if (dataArrays.loadersInfo != null)
                    {
                        // The returned tuple gives the udt timestamps, the handler arrays and the
                        // filtering time, in that order.
                        var timeValues = handler.SetTimeDependentValues(handlerShell, dataArrays.loadersInfo, timeSettings);
                        dataArrays.udt = timeValues.Item1;
                        handlerArrays = timeValues.Item2;
                        onlineInfo.finalFields.DTFilteringTime = timeValues.Item3;
                        if (handlerArrays != null)
                        {
                            var firstTime = dataArrays.udt[0];
                            var lastTime = dataArrays.udt[dataArrays.udt.Length - 1];
                            timeSpan = item.timeSpan;
                            if (timeSpan == ReportTimeSpan.Empty)
                            {
                                // The period is derived from the data only when both the first and
                                // last timestamps are at or after EarliestDataTime; otherwise resultTimeSpan
                                // stays Empty.
                                if (firstTime >= EarliestDataTime && lastTime >= EarliestDataTime)
                                {
                                    resultTimeSpan.startDateTime = TimeZoneInfo.ConvertTimeFromUtc(firstTime, dataArrays.computeInfo.initInfo.timeZoneInfo);
                                    resultTimeSpan.endDateTime = TimeZoneInfo.ConvertTimeFromUtc(lastTime, dataArrays.computeInfo.initInfo.timeZoneInfo);
                                    timeSpan.startDateTime = resultTimeSpan.startDateTime;
                                    // Example: data from 08:00 to 17:30 local gives a reported
                                    // period of 08:00–17:30, but statuses load up to 17:40. If the
                                    // first slave source has a dateTime, the load end is pushed
                                    // out to at least eight days after it.
                                    timeSpan.endDateTime = resultTimeSpan.endDateTime.AddMinutes(10);
                                    var sourceFiles = item.slaveSourcesInfoArray;
                                    SourceInfo? firstSource = sourceFiles == null ? null : sourceFiles.FirstOrDefault();
                                    if (firstSource != null)
                                    {
                                        var limitTime = firstSource.dateTime.AddDays(8);
                                        if (timeSpan.endDateTime < limitTime)
                                        {
                                            timeSpan.endDateTime = limitTime;
                                        }
                                    }
                                }
                            }

                            // One CacheFilesInfo per key, built with the time settings of the
                            // first item that reaches it and reused for later items with the same
                            // key.
                            if (!cacheFiles.TryGetValue(item.srcIdFileKey, out CacheFilesInfo? cacheFilesInfo))
                            {
                                cacheFiles.Add(item.srcIdFileKey, cacheFilesInfo = new CacheFilesInfo(timeSettings));
                            }

                            LoadRouteStatuses(loaderShell, loaderModule, handlerShell, handlerModule, item, timeSpan, fileCaches, cacheFilesInfo, onlineInfo, handlerArrays, cancellationToken);
                        }
                    }
                }
                catch (OutOfMemoryException)
                {
                    // The item is still reported, with outOfMemory set and its data arrays
                    // cleared, and the loop moves on to the next item.
                    onlineInfo.outOfMemory = true;
                    dataArrays.clear();
                    GC.Collect();
                }
                // Added even when no statuses were loaded, so every entry in results gets a result
                // unless cancellation stops the loop.
                reportResults.Add(item, new RouteReportResult(onlineInfo, progressInfo, handlerArrays, resultTimeSpan));
                // Checked after each item; returning null also skips saving the caches.
                if (!cancellationToken.IsCancellationRequested) continue;
                return null;
            }

            // Only caches whose file was set during loading are written back.
            var changedCaches = cacheFiles.Values.Where(x => x.file != null).ToArray();
            if (changedCaches.Any()) GlobalSettings.FileTimeSpanLoader.Save(changedCaches);
            return reportResults;
        }



        /// <summary>
        /// Reloads the item's slave sources over timeSpan and fills dataArrays.routeStatuses, one
        /// status per handler item, from the DATA_1 values of the loaded records. It also stores
        /// the last status and its time in onlineInfo.finalFields. Nothing is written when the load
        /// returns null, is invalid or has no entries.
        /// </summary>
        private static void LoadRouteStatuses(IZennoDor loaderShell, InstalledModule loaderModule, IZennoDor handlerShell, InstalledModule handlerModule, RouteReportData item, ReportTimeSpan timeSpan,
            Dictionary<String, FileTimeSpanCache> fileCaches, CacheFilesInfo cacheFilesInfo, OnlineInfo onlineInfo, HandlerArrays handlerArrays, CancellationToken cancellationToken)
        {
            Int32 itemId;
            SourceInfo[] sourceFiles;
            DataArrays dataArrays;
            Boolean firstFlag;
            Int32 mode;
            Boolean secondFlag;
            LoadResult routeData;
            var handler = (IDeviceDataHandler)handlerModule.Module;
            itemId = item.srcIdFileKey;
            sourceFiles = item.slaveSourcesInfoArray;
            dataArrays = item.dataArrays;
            firstFlag = item.stationary;
            mode = item.entriesLimit;
            secondFlag = item.needToLoadGapsFiles;

            // Builds a fresh request from the item's key, slave sources, data arrays, flags and
            // the computed span, and leaves the other parts null or false.
            if ((routeData = QuietLoad(loaderShell, loaderModule, handlerShell, handlerModule, new RouteReportData(
                itemId, sourceFiles, null, dataArrays, timeSpan, firstFlag, mode, secondFlag, null, null, false, false, null), dataArrays.computeInfo.initInfo.timeZoneInfo, fileCaches, cacheFilesInfo, cancellationToken, null, null)) != null
                && routeData.isValid && routeData.entryCount > 0)
            {
                // The bounds of the item's own timeline; runs that fall wholly outside them are
                // not written.
                var startTime = dataArrays.udt[0];
                var endTime = dataArrays.udt[dataArrays.udt.Length - 1];
                // The loaders come from the dictionary's values in reverse order, and the array is
                // also kept on dataArrays.
                var loaders = dataArrays.routeLoadersInfo = routeData.loaderByRequest.Values.Reverse().ToArray();
                // recordTimes is read by a running recordIndex across all loaders in order, so it
                // must hold one time per record in that same order.
                DateTime[] recordTimes = handler.SetTimeDependentValues(handlerShell, loaders, cacheFilesInfo.affectTimeSettings).Item1;
                // Starts as all zeros, and zero is also the status that is never written, so
                // untouched items read as status 0.
                Int32[] routeStatuses = dataArrays.routeStatuses = new Int32[handlerArrays.itemsCount];
                List<DeviceRecord> records = null!;

                Int32 status = 0, recordCount, recordIndex = 0;
                // A value of -1 means no run is open. Leading records with status 0 never open a
                // run, because the status has not changed.
                Int32 statusStart = -1;
                for (var i = 0; i < loaders.Length; i++)
                {
                    records = loaders[i].items;
                    recordCount = records.Count;

                    for (var j = 0; j < recordCount;)
                    {
                        var recordStatus = (Int32)records[j].DATA_1;
                        // Example: statuses 0,2,2,5 at times t0 to t3. At t1 a run of 2 opens. At
                        // t3 it is written from t1 to t3 and a run of 5 opens at t3.
                        if (status != recordStatus)
                        {
                            if (statusStart >= 0)
                            {
                                // A run is written only if its status is nonzero and it overlaps
                                // the udt range. It spans from its first record's time to the time
                                // of the record that changed the status.
                                if (status != 0 && startTime <= recordTimes[recordIndex] && recordTimes[statusStart] <= endTime)
                                {
                                    // The run start is looked up with PositionType.Left and its
                                    // end with PositionType.Right, and every udt index between
                                    // them, inclusive, gets the status.
                                    var firstIndex = dataArrays.udt.getIndexByDateTime(recordTimes[statusStart], PositionType.Left);
                                    var lastIndex = dataArrays.udt.getIndexByDateTime(recordTimes[recordIndex], PositionType.Right);
                                    for (var k = firstIndex; k <= lastIndex; k++)
                                    {
                                        routeStatuses[k] = status;
                                    }
                                }
                                statusStart = -1;
                            }
                            // After a run is closed, the record that changed the status starts the
                            // next run.
                            if (statusStart < 0) statusStart = recordIndex;
                            status = recordStatus;
                        }
                        j++;
                        recordIndex++;
                    }
                }

                // The last run has no closing record, so it is written from its start to the final
                // handler item if it begins by the end of the timeline.
                if (statusStart >= 0 && status != 0 && recordTimes[statusStart] <= endTime)
                {
                    var firstIndex = dataArrays.udt.getIndexByDateTime(recordTimes[statusStart], PositionType.Left);
                    for (var k = firstIndex; k < handlerArrays.itemsCount; k++)
                    {
                        routeStatuses[k] = status;
                    }
                }

                // Last() throws if there are no records, although entryCount > 0 in the guard above
                // implies some data was loaded.
                onlineInfo.finalFields.LastRouteStatusUDT = recordTimes.Last();
                // status holds the status of the last record, because it follows every change
                // through to the final record.
                onlineInfo.finalFields.LastRouteStatus = status;
            }
        }
    }
}
