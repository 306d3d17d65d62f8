using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.ModuleProviders;
using AutoGRAPH.Extensions.Extenders;

namespace CacheDataStore {
    /// <summary>
    /// The trips selector's call in the form CDSProcessor makes it (several cars, one hourly split for all): it goes to the
    /// several-devices form of 004's ProviderExtenders, argument for argument. The ranges come with the full load, the
    /// split ignores the device.
    /// </summary>
    static class ProviderCalls {
        internal static Dictionary<Guid, MultiTripInfo> GetReportInfo(this ITripsSelectorProvider p, Guid selectorGuid,
            Dictionary<Guid, MultiTripInfo> multitrip, bool rangesOnly, Dictionary<Guid, DataArrays> dataToFeed,
            Dictionary<Guid, SourceInfo> devSource, ReportTimeSpan reportPeriod, int binNumberLimit, bool[] dontCalcParts,
            Func<HandlerArrays, ImplementTimeSpan[]> useTranslators, ImagesSize multitripImagesSize, ImagesSize tripImagesSize,
            TimeZoneInfo alternateTimeZoneInfo)
            => p.GetReportInfo(selectorGuid, multitrip, true, dataToFeed, devSource, reportPeriod, binNumberLimit, dontCalcParts,
                (arrays, _) => useTranslators(arrays), multitripImagesSize, tripImagesSize, alternateTimeZoneInfo, null, null, null, null, null);
    }
}
