using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor
{
    // The helper types of the report engine, in no file: written from their users in the ReportInfo files, where
    // each file was rebuilt with its own names for them (the other names stand as aliases at the top of each file,
    // the fields' other names as properties below).
    public partial class ReportInfo
    {
        /// <summary>
        /// One device's report request: its serial number, the master and slave (route) sources to read, the arrays
        /// to fill, the period, the stationary (process-all) flag, the size limit, whether the gap files are loaded
        /// too, its linked slaves, its progress, whether the earlier result's master and slave sources still match,
        /// and that earlier result. (ReportInfo.AreaMode's AreaCalculationData holds the same in the same order.)
        /// </summary>
        internal sealed class RouteReportData
        {
            public int srcIdFileKey;
            public SourceInfo[] masterSourcesInfoArray;
            public SourceInfo[] slaveSourcesInfoArray;
            public DataArrays dataArrays;
            public ReportTimeSpan timeSpan;
            public bool stationary;
            public int entriesLimit;
            public bool needToLoadGapsFiles;
            public Dictionary<Guid, DataArrays> slavesDataArrays;
            public ReportProgressInfo reportProgressInfo;
            public bool masterSourceEqual;
            public bool slaveSourceEqual;
            public MultiTripInfo multiTripInfo;

            public RouteReportData(int srcIdFileKey, SourceInfo[] masterSourcesInfoArray, SourceInfo[] slaveSourcesInfoArray, DataArrays dataArrays,
                ReportTimeSpan timeSpan, bool stationary, int entriesLimit, bool needToLoadGapsFiles, Dictionary<Guid, DataArrays> slavesDataArrays,
                ReportProgressInfo reportProgressInfo, bool masterSourceEqual, bool slaveSourceEqual, MultiTripInfo multiTripInfo)
            {
                this.srcIdFileKey = srcIdFileKey;
                this.masterSourcesInfoArray = masterSourcesInfoArray;
                this.slaveSourcesInfoArray = slaveSourcesInfoArray;
                this.dataArrays = dataArrays;
                this.timeSpan = timeSpan;
                this.stationary = stationary;
                this.entriesLimit = entriesLimit;
                this.needToLoadGapsFiles = needToLoadGapsFiles;
                this.slavesDataArrays = slavesDataArrays;
                this.reportProgressInfo = reportProgressInfo;
                this.masterSourceEqual = masterSourceEqual;
                this.slaveSourceEqual = slaveSourceEqual;
                this.multiTripInfo = multiTripInfo;
            }

            // A request of its own with the same arguments (ReportInfo.ReportValues: one per report values request).
            public RouteReportData(RouteReportData arguments)
                : this(arguments.srcIdFileKey, arguments.masterSourcesInfoArray, arguments.slaveSourcesInfoArray, arguments.dataArrays, arguments.timeSpan,
                      arguments.stationary, arguments.entriesLimit, arguments.needToLoadGapsFiles, arguments.slavesDataArrays, arguments.reportProgressInfo,
                      arguments.masterSourceEqual, arguments.slaveSourceEqual, arguments.multiTripInfo)
            {
            }

            // ReportInfo.ResultReport (ReportHelper)
            public int source_module_index => srcIdFileKey;
            public SourceInfo[] sourcesInfo => masterSourcesInfoArray;
            public SourceInfo[] routesInfo => slaveSourcesInfoArray;
            public DataArrays dataArraysForTrip => dataArrays;
            public ReportTimeSpan rangeInfo => timeSpan;
            public int altitudeLevel => entriesLimit;
            // ReportInfo.QuietLoad (LoadBundle)
            public int devNumber => srcIdFileKey;
            public SourceInfo[] sources => masterSourcesInfoArray;
            public ReportTimeSpan range => timeSpan;
            public bool loadNotIn => needToLoadGapsFiles;
        }

        /// <summary>
        /// What the loading of one device's report request gave: its online info, its progress, the handler's
        /// arrays of the loaded records and the period they cover.
        /// </summary>
        internal sealed class RouteReportResult
        {
            public OnlineInfo onlineInfo;
            public ReportProgressInfo progressInfo;
            public HandlerArrays handlerArrays;
            public ReportTimeSpan timeSpan;

            public RouteReportResult(OnlineInfo onlineInfo, ReportProgressInfo progressInfo, HandlerArrays handlerArrays, ReportTimeSpan timeSpan)
            {
                this.onlineInfo = onlineInfo;
                this.progressInfo = progressInfo;
                this.handlerArrays = handlerArrays;
                this.timeSpan = timeSpan;
            }

            // ReportInfo.MultiTrip (ComputeLine)
            public OnlineInfo OnlinePoints => onlineInfo;
            public ReportProgressInfo progressPercent => progressInfo;
            public HandlerArrays itemsArrays => handlerArrays;
            public ReportTimeSpan timeSpanSelect => timeSpan;
            // ReportInfo.AreaMode (AreaCalculationResult)
            public OnlineInfo GetComputedArrays => onlineInfo;
        }

        // The result of a load: whether it succeeded, how many entries it read, and the records of each read request.
        internal partial class LoadResult
        {
            public bool isValid = true;
            public int entryCount;
            public Dictionary<ReadRecordRequest, LoaderInfo> loaderByRequest;
            // ReportInfo.HaveData: what is left of a result whose data could not be read
            public int Status;

            // The batch load of a report request (ReportInfo.HaveData, HaveData): every entry of each of its sources is asked for.
            public LoadResult(RouteReportData request) : this(0, new Dictionary<ReadRecordRequest, LoaderInfo>())
            {
                foreach (SourceInfo source in request.masterSourcesInfoArray ?? new SourceInfo[0])
                {
                    int entrySize = (int)source.binFormatType;
                    int entries = entrySize > 0 ? (int)(source.fileLength / entrySize) : 0;
                    if (entries <= 0)
                        continue;
                    loaderByRequest.Add(new ReadRecordRequest(request.srcIdFileKey, source.fileName, 0, entries, request.needToLoadGapsFiles), new LoaderInfo(request.srcIdFileKey, source, 0, entries, null));
                    entryCount += entries;
                }
            }

            // ReportInfo.ResultReport (LoadResult), ReportInfo.QuietLoad (ReportLoaderResult), ReportInfo.HaveData (ReportItem)
            public bool valid { get => isValid; set => isValid = value; }
            public bool success { get => isValid; set => isValid = value; }
            public bool Valid { get => isValid; set => isValid = value; }
            public int loadedCount { get => entryCount; set => entryCount = value; }
            public int entriesCount { get => entryCount; set => entryCount = value; }
            public Dictionary<ReadRecordRequest, LoaderInfo> loaders => loaderByRequest;
            public Dictionary<ReadRecordRequest, LoaderInfo> requests => loaderByRequest;
            public Dictionary<ReadRecordRequest, LoaderInfo> Items => loaderByRequest;
        }

        // LoadTagArrays' progress over the areas of a device: the report's progress, the state it passes while
        // areas are computed, and the areas done and in all.
        private sealed class AreaProgressState
        {
            public ReportProgress progress;
            public AreaProgressInfo areaProgressInfo;
            public int areasDone;
            public int areaCount;
        }

        // One area's progress: its share of the device's areas, told through the report's progress.
        private sealed class AreaProgress
        {
            public Guid areaId;
            public AreaProgressState owner;

            public void Report(int percent, object state)
            {
                owner.progress?.Invoke(owner.areaCount <= 0 ? percent : (owner.areasDone * 100 + percent) / owner.areaCount, (object)owner.areaProgressInfo ?? state);
            }
        }

        /// <summary>The report run over all devices: its database and source type, and its progress.</summary>
        internal sealed class ReportData
        {
            public Guid databaseGuid;
            public SourceType sourceType;
            public ReportProgress reportProgress;
            public ReportProgressInfo reportProgressInfo;

            // A source of another database is left out.
            public bool IsExcludedSource(SourceInfo sourceInfo) => IsSourceExcluded(sourceInfo, databaseGuid, sourceType);

            // A source of another kind is left out.
            public bool IsExcludedSourceType(SourceInfo sourceInfo) => IsSourceUnavailable(sourceInfo, databaseGuid, sourceType);

            // The progress of the whole run, as a share of its steps.
            public void OnReportProgress(int percent, object state)
            {
                reportProgress?.Invoke(reportProgressInfo == null ? percent : reportProgressInfo.getPercent(percent), state);
            }
        }

        /// <summary>One device of the run (its arrays' key).</summary>
        internal sealed class ArraysData
        {
            public Guid dataArraysGuid;

            // The slaves linked to the device are the other devices' arrays (as the data handler's provider takes them).
            public bool IsLinkedSlave(KeyValuePair<Guid, DataArrays> slave) => slave.Key != dataArraysGuid;
        }

        /// <summary>The report of one device within the run: its progress, told through the run's.</summary>
        internal sealed class ReportSettings
        {
            public ReportData reportData;
            public ReportProgressInfo routeReportProgressInfo;

            public void OnReportProgress(int percent, object state)
            {
                reportData.reportProgress?.Invoke(routeReportProgressInfo == null ? percent : routeReportProgressInfo.getPercent(percent), state);
            }
        }

        // A source of another database than the report's.
        private static bool IsSourceExcluded(SourceInfo sourceInfo, Guid dataBaseGuid, SourceType sourceType)
        {
            return sourceInfo.dataBaseGuid != dataBaseGuid;
        }

        // A source of another kind than the report's.
        private static bool IsSourceUnavailable(SourceInfo sourceInfo, Guid dataBaseGuid, SourceType sourceType)
        {
            return sourceInfo.sourceType != sourceType;
        }
    }
}
