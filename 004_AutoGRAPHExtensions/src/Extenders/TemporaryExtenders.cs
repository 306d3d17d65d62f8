using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class TemporaryExtenders
    {
        /// <summary>
        /// The report of a single source keyed by guid.
        /// </summary>
        public static MultiTripInfo GetReportInfo(this ITripsSelectorProvider selector, Guid selectorGuid, Guid guid, DataArrays arrays, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex = -1, bool[] splitTripsArray = null, Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans = null, TimeZoneInfo alternateTimeZoneInfo = null, Guid[] slaveGuids = null, Guid[] areaGuids = null, bool areaMode = false)
        {
            // The selector's one-source call (its written form): no images, no cancel or progress, no implement filter.
            return selector.GetReportInfo(selectorGuid, guid, null, true, arrays, sourceInfo, reportTimeSpan, splittersIndex, splitTripsArray,
                getShareTimeSpans, ImagesSize.NotNecessary, ImagesSize.NotNecessary, alternateTimeZoneInfo, null, null, null,
                slaveGuids, areaGuids, false, null, areaMode);
        }

    }
}
