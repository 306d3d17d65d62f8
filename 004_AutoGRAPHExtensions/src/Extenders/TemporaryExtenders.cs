using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class TemporaryExtenders
    {
        /// <summary>
        /// Wraps the many-source report call for a single source keyed by guid.
        /// </summary>
        public static MultiTripInfo GetReportInfo(this ITripsSelectorProvider selector, Guid selectorGuid, Guid guid, DataArrays arrays, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex = -1, bool[] splitTripsArray = null, Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans = null, TimeZoneInfo alternateTimeZoneInfo = null, Guid[] slaveGuids = null, Guid[] areaGuids = null, bool areaMode = false)
        {
            Dictionary<Guid, MultiTripInfo> reportGridArrays = new Dictionary<Guid, MultiTripInfo>();
            // The guid is entered with a null value so the selector knows which source to fill.
            reportGridArrays[guid] = null;
            Dictionary<Guid, DataArrays> dataRefArrays = new Dictionary<Guid, DataArrays>();
            dataRefArrays[guid] = arrays;
            Dictionary<Guid, SourceInfo> sourcesInfo = new Dictionary<Guid, SourceInfo>();
            sourcesInfo[guid] = sourceInfo;
	
			// The true argument is passed as is, with no named meaning in this wrapper.
			var info = selector.GetReportInfo(selectorGuid, reportGridArrays, true, dataRefArrays, sourcesInfo, reportTimeSpan,
                splittersIndex: splittersIndex, splitTripsArray: splitTripsArray, getShareTimeSpans: getShareTimeSpans, alternateTimeZoneInfo: alternateTimeZoneInfo, slaveGuids: slaveGuids, areaGuids: areaGuids, areaMode: areaMode);
            // Returns null when the selector gives no result or none for this guid.
            return info == null || !info.TryGetValue(guid, out var data) ? null :  data;
        }

    }
}
