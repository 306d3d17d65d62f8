/*
 * Carries the inputs of one report-values computation: device serial number, requested sources and
 * routes, data arrays, report and online periods, trip-splitting options, an entry limit,
 * threading and coordinates-only switches, and optional per-slave dictionaries keyed by Guid. The
 * constructor stores each argument in the public field of the same name and derives sourceType
 * from the first requested source. cmArguments repackages part of these fields into a
 * RouteReportData for the report engine.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
    public class SetReportValuesRequest
    {
        public int serialNo;
        public SourceType sourceType;
        public SourceInfo[] neededSourceInfoArray;
        public SourceInfo[] neededRouteInfoArray;
        public SourceInfo[] neededSourceInfoArrayByPeriod;
        public DataArrays arrays;
        /// <summary>
        /// Stored as given; nothing here disposes it, so disposal stays with whoever created it.
        /// </summary>
        public IDisposable aga2GlobalObj;
        public ReportTimeSpan reportTimeSpan;
        public ReportTimeSpan onlinePeriod;
        public bool setTrips;
        public int splittersIndex;
        public bool[] splitTripsArray;
        /// <summary>
        /// Callback that, given handler arrays and a Guid, returns the implement time spans to use.
        /// </summary>
        public Func<HandlerArrays, Guid, ImplementTimeSpan[]> getTimeSpans;
        public int entriesLimit;
        public bool setTrackColorByOnlineTrack;
        public bool disableMultithread;
        public bool setCrdsOnly;
        public Dictionary<Guid, DataArrays> slavesDataArrays;
        public Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo;
        public Dictionary<Guid, ImplementTrack[]> slavesImplementTracks;
        /// <summary>
        /// neededSourceInfoArrayByPeriod has no constructor parameter, so it keeps its default
        /// until assigned directly; the three slave dictionaries default to null when omitted.
        /// </summary>
        public SetReportValuesRequest(int serialNo, SourceInfo[] neededSourceInfoArray, SourceInfo[] neededRouteInfoArray,
            DataArrays arrays, IDisposable aga2GlobalObj, ReportTimeSpan reportTimeSpan, ReportTimeSpan onlinePeriod, bool setTrips,
            int splittersIndex, bool[] splitTripsArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> getTimeSpans, int entriesLimit,
            bool setTrackColorByOnlineTrack, bool disableMultithread, bool setCrdsOnly,
            Dictionary<Guid, DataArrays> slavesDataArrays = null, Dictionary<Guid, SlaveSourcesInfo> slavesSourcesInfo = null,
            Dictionary<Guid, ImplementTrack[]> slavesImplementTracks = null)
        {
            this.serialNo = serialNo;
            this.neededSourceInfoArray = neededSourceInfoArray;
            this.neededRouteInfoArray = neededRouteInfoArray;
            this.arrays = arrays;
            this.aga2GlobalObj = aga2GlobalObj;
            this.reportTimeSpan = reportTimeSpan;
            this.onlinePeriod = onlinePeriod;
            this.setTrips = setTrips;
            this.splittersIndex = splittersIndex;
            this.splitTripsArray = splitTripsArray;
            this.getTimeSpans = getTimeSpans;
            this.entriesLimit = entriesLimit;
            this.setTrackColorByOnlineTrack = setTrackColorByOnlineTrack;
            this.disableMultithread = disableMultithread;
            this.setCrdsOnly = setCrdsOnly;
            this.slavesDataArrays = slavesDataArrays;
            this.slavesSourcesInfo = slavesSourcesInfo;
            this.slavesImplementTracks = slavesImplementTracks;

            // Only the first element is consulted; with a null or empty array sourceType keeps the
            // enum's default value.
            if (neededSourceInfoArray != null && neededSourceInfoArray.Length > 0)
                sourceType = neededSourceInfoArray[0].sourceType;
        }

        // The request as the report engine loads it (serial number, sources, arrays, period, limit, slaves), with a
        // progress of its own.
        internal ReportInfo.RouteReportData cmArguments => new ReportInfo.RouteReportData(serialNo, neededSourceInfoArray, neededRouteInfoArray, arrays,
            reportTimeSpan, true, entriesLimit, false, slavesDataArrays, new ReportProgressInfo((IZennoDor)null), false, false, null);
    }
}
