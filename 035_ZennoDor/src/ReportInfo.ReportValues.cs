/*
 * Loads device time stamps for report source files and runs the report calculation for a batch of
 * requests. SetReportValues wraps each request in a calculation state and calculates the route
 * report once for all of them. It then runs the multi-trip computation per request and groups the
 * resulting online info by compute guid. LoadCasheFilesTimeInfo binary-searches the source file
 * list for the file and time-span index where a report starting at a given moment begins. It loads
 * each probed file through LoadCore and fills missing time arrays through SetDeviceTimes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using BINParser;
using Maler;
using CalculationModuleState = ZennoDor.ReportInfo.RouteReportData;
using BaseCacheInfo = ZennoDor.ReportInfo.RouteReportResult;

namespace ZennoDor
{
    public partial class ReportInfo
    {
        /// <summary>
        /// Fills sourceInfo.udt with the file's time array and returns true only when the resulting
        /// first and last times equal the ones already stored in sourceInfo; any exception inside
        /// the try is traced and reported as false.
        /// </summary>
        static bool SetDeviceTimes(
            IZennoDor shellProvider, IDeviceDataBase ddb,
            IZennoDor baseShellProvider,
            IDeviceDataHandler handler, int bodyIndex,
            SearchSourceInfo sourceInfo,
            object arguments)
        {
            int d = (int)sourceInfo.binFormatType;
            // The record count is the file length divided by the per-record size taken from the
            // bin format type, so a 4800-byte file with 48-byte records gives 100 records.
            int recordsCount = (int)(sourceInfo.fileLength / d);

            try
            {
                LoaderDraftInfo draft = LoadDraftCoreFinally(shellProvider, bodyIndex, recordsCount, ddb, handler, sourceInfo, arguments);

                // A draft whose time range matches the file is reused directly, which avoids
                // reading every record from the device database.
                if (draft != null && sourceInfo.firstDT == draft.firstDT && sourceInfo.lastDT == draft.lastDT)
                {
                    sourceInfo.udt = draft.udt;
                    return true;
                }


                ReadRecordRequest rrr = new ReadRecordRequest(bodyIndex, sourceInfo.fileName, 0, recordsCount, false);
                List<DeviceRecord> records;

                if (!ddb.LoadDeviceData(shellProvider, new ReadRecordRequest[] { rrr }).TryGetValue(rrr, out records))
                    return false;

                // A partial read is treated as failure, because the time array must cover exactly
                // every record in the file.
                if ((records?.Count ?? 0) != recordsCount)
                    return false;

                LoaderInfo loaderInfo = new LoaderInfo(bodyIndex, sourceInfo, 0, recordsCount, records);

                LoaderInfo[] items = new LoaderInfo[]
                {
                    loaderInfo
                };

                // Only Item1, the time array, is kept; the handler arrays and time span from the
                // tuple are not used here.
                Tuple<DateTime[], HandlerArrays, TimeSpan> tuple = handler.SetTimeDependentValues(baseShellProvider, items, arguments);

                // The loader's range is checked against sourceInfo, so times computed from records
                // that disagree with the stored range are not stored.
                if ((sourceInfo.firstDT == loaderInfo.firstDT) && (sourceInfo.lastDT == loaderInfo.lastDT))
                {
                    sourceInfo.udt = tuple.Item1;
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Drops the loaded items of every loader and route loader so their record lists can be
        /// released once a request is finished.
        /// </summary>
        static void ClearDrafts(DataArrays arrays)
        {
            LoaderInfo[] array;

            if (arrays.loadersInfo != null)
            {
                array = arrays.loadersInfo;

                for (int i = 0; i < array.Length; i++)
                    array[i].items = null;
            }

            if (arrays.routeLoadersInfo != null)
            {
                array = arrays.routeLoadersInfo;

                for (int i = 0; i < array.Length; i++)
                    array[i].items = null;
            }
        }


        public static Dictionary<Guid, List<OnlineInfo>> SetReportValues(
            IZennoDor shellProvider,
            IZennoDor baseShellProvider, InstalledModule baseModule,
            IZennoDor handlerShellProvider, InstalledModule handlerModule,
            IZennoDor tSelectorShellProvider, InstalledModule tSelectorModule,
            IZennoDor dSelectorShellProvider, InstalledModule dSelectorModule,
            SetReportValuesRequest[] requests,
            CancellationToken cancellationToken,
            ReportProgress reportProgress,
            bool preloadCasheFiles)
        {
            // The states are built in request order, and the same array index is used later to
            // find each request's calculation result.
            CalculationModuleState[] cmsArray = requests.Select(x => new CalculationModuleState(x.cmArguments)).ToArray();
            // the requests' progress reports carry the asking module's shell (the records list's progress handler reads its panels from it)
            foreach (var cms in cmsArray) cms.reportProgressInfo.shellProvider = shellProvider;

            Dictionary<CalculationModuleState, BaseCacheInfo> calculationCashInfos =
                CalculateRouteReport(
                shellProvider, baseShellProvider, baseModule,
                handlerShellProvider, handlerModule,
                tSelectorShellProvider, tSelectorModule,
                cmsArray,
                cancellationToken, reportProgress, preloadCasheFiles);

            Dictionary<Guid, List<OnlineInfo>> dictionary = new Dictionary<Guid, List<OnlineInfo>>();
            for (int i = 0; i < requests.Length; i++)
            {
                // Stopping on cancellation also skips ClearDrafts for this request and every later
                // one.
                if (cancellationToken.IsCancellationRequested)
                    break;

                SetReportValuesRequest request = requests[i];

                BaseCacheInfo bci = null;

                if (calculationCashInfos != null)
                {
                    if (calculationCashInfos.TryGetValue(cmsArray[i], out bci))
                    {
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            ComputeMultiTripInfo(shellProvider, bci, baseShellProvider, baseModule,
                                handlerShellProvider, handlerModule,
                                tSelectorShellProvider, tSelectorModule,
                                dSelectorShellProvider, dSelectorModule,
                                request.serialNo, request.arrays, request.aga2GlobalObj,
                                request.reportTimeSpan, request.setTrips,
                                request.splittersIndex, request.splitTripsArray, request.getTimeSpans,
                                request.setTrackColorByOnlineTrack, cancellationToken, reportProgress, request.disableMultithread,
                                preloadCasheFiles, request.setCrdsOnly,
                                request.slavesDataArrays,
                                request.slavesSourcesInfo,
                                request.slavesImplementTracks);
                        }
                    }
                }

                // Drafts are cleared whether or not a calculation result was found for this
                // request.
                ClearDrafts(request.arrays);

                if (bci?.onlineInfo != null)
                {
                    // Several requests that share one compute guid collect their online info into
                    // a single list.
                    if (!dictionary.TryGetValue(request.arrays.computeInfo.guid, out List<OnlineInfo> list))
                        dictionary.Add(request.arrays.computeInfo.guid, list = new List<OnlineInfo>());

                    list.Add(bci.onlineInfo);
                }
            }

            return dictionary;
        }

        static bool LoadCasheFilesTimeInfo(
            IZennoDor shellProvider, IDeviceDataBase ddb,
            IZennoDor baseShellProvider,
            IDeviceDataHandler handler,
            int bodyIndex,
            bool skipLastHour,
            List<SearchSourceInfo> sourceInfo,
            TimeZoneInfo timeZone,
            Dictionary<string, FileTimeSpanCache> cachesDictionary,
            CacheFilesInfo cFilesInfo,
            string path,
            DateTime beginUtc,
            ref string firstFile,
            ref int firstTimeSpanIndex,
            CancellationToken cancellationToken,
            ReportProgressPercent reportProgressPercent,
            ref int preloadIndex, int preloadFilesCount)
        {
            // Rebuilding the value from its ticks drops its Kind, so ConvertTimeToUtc reads it as
            // a time in timeZone rather than rejecting a Utc or Local kind.
            long ti0 = beginUtc.Ticks;
            beginUtc = new DateTime(ti0, DateTimeKind.Unspecified);

            // Cash DateTime values correct convert to GMT for time info check
            if (timeZone.IsInvalidTime(beginUtc))
            {
                // A time that falls in a daylight-saving gap cannot be converted, so it is moved
                // to the start of the next hour; 02:30 in a skipped hour becomes 03:00.
                DateTime beginLocal = beginUtc.Date;
                beginUtc = beginLocal.AddHours(beginUtc.Hour + 1);
            }

            beginUtc = TimeZoneInfo.ConvertTimeToUtc(beginUtc, timeZone);

            // Looking for the required cash files
            while (sourceInfo.Count > 0)
            {
                // The outer loop restarts the search after a file without a time range is removed,
                // and it ends once a file is chosen or the list is empty.
                int min = 0, index, max = sourceInfo.Count - 1;

                SearchSourceInfo ssi;
                while (min < max)
                {
                    // The midpoint rounds up so that "min = index" always moves forward and the
                    // loop cannot stall when max is min + 1.
                    index = (min + max + 1) >> 1;
                    ssi = sourceInfo[index];
                    {
                        if (!LoadCore(shellProvider, ddb, baseShellProvider, handler, bodyIndex, skipLastHour, ssi, cachesDictionary, cFilesInfo, path))
                            return false;
                    }
                    if (reportProgressPercent != null)
                        reportProgressPercent(100 * ++preloadIndex / preloadFilesCount);

                    if (!(ssi.firstDT.HasValue && ssi.lastDT.HasValue))
                    {
                        sourceInfo.Remove(ssi);
                        break;
                    }

                    // If sourceInfo is ordered with lastDT not increasing as the index grows, this
                    // keeps the highest index whose file ends at or after beginUtc.
                    if (beginUtc > ssi.lastDT.Value)
                        max = index - 1;
                    else
                        min = index;

                    if (cancellationToken.IsCancellationRequested)
                        return true;
                }

                if (min == max)
                {
                    SearchSourceInfo ifo = sourceInfo[min];

                    if (!LoadCore(shellProvider, ddb, baseShellProvider, handler, bodyIndex, skipLastHour, ifo, cachesDictionary, cFilesInfo, path))
                        return false;

                    if (reportProgressPercent != null)
                        reportProgressPercent(100 * ++preloadIndex / preloadFilesCount);

                    // Transient record files are entered even when beginUtc is past their last
                    // time; when lastDT is null the lifted comparison is false.
                    if (beginUtc <= ifo.lastDT || ifo.sourceType == SourceType.TRANSIENTRECORD)
                    {
                        if ((ifo.udt == null) &&
                            !SetDeviceTimes(shellProvider, ddb, baseShellProvider, handler, bodyIndex, ifo, cFilesInfo.affectTimeSettings))
                            return false;

                        firstFile = ifo.fileName;
                        int ra = ifo.udt.Length - 1;
                        int j = 0;

                        // A lower-bound search finds the first time not earlier than beginUtc;
                        // with times 10, 20, 30 and a start of 25 it yields 2, and a start after
                        // every entry also ends at the last index.
                        for (; j < ra;)
                        {
                            int median = (j + ra) >> 1;

                            if (beginUtc > ifo.udt[median])
                                j = median + 1;
                            else
                                ra = median;
                        }

                        firstTimeSpanIndex = j;
                    }

                    // For transient records the start can fall between two time stamps, so the
                    // previous span, which holds the start, is taken instead.
                    if (ifo.sourceType == SourceType.TRANSIENTRECORD && beginUtc <= ifo.lastDT && beginUtc < ifo.udt[firstTimeSpanIndex])
                    {
                        if (firstTimeSpanIndex > 0)
                            firstTimeSpanIndex--;
                        else
                        if (min < sourceInfo.Count - 1)
                        {
                            // When the start lies before this file's first span, the last span of
                            // the file at the next index is used instead.
                            SearchSourceInfo ifo2 = sourceInfo[min + 1];

                            if (!LoadCore(shellProvider, ddb, baseShellProvider, handler, bodyIndex, skipLastHour, ifo2, cachesDictionary, cFilesInfo, path))
                                return false;

                            if ((ifo2.udt == null) &&
                                (!SetDeviceTimes(shellProvider, ddb, baseShellProvider, handler, bodyIndex, ifo2, cFilesInfo.affectTimeSettings)))
                                return false;

                            firstFile = ifo2.fileName;
                            firstTimeSpanIndex = ifo2.udt.Length - 1;
                        }
                    }

                    break;
                }
            }
            // True is also returned when every file was removed for lacking a time range, leaving
            // the ref outputs as they came in.
            return true;
        }
    }
}
