using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The module's computation (its background worker's work: the trips of the current device over the period, through the
    // provider) and the comparisons of what it was asked for (HandlerThreadPrmsCompare).
    public partial class TripsSelector
    {
        private void dialogThread_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorkerWithToken)sender;
            var prms = (HandlerThreadPrms)e.Argument;
            // a burst of changes (selection, settings) starts one computation
            Thread.Sleep(200);
            if (!worker.CancellationToken.IsCancellationRequested)
            {
                var provider = (ZennoDor.Classes.ModuleProviders.TripsSelectorProvider)prms.shellProvider.TripsSelector;
                Dictionary<Guid, MultiTripInfo> reportInfo = provider.GetReportInfo(prms.mainSelectorModuleGuid,
                    new Dictionary<Guid, MultiTripInfo> { { prms.deviceGuid, prms.currMultiTripInfo } },
                    prms.viewSettingsChanged || prms.updateDevicesChangedCounter > 0 || prms.computeSettingsChangedCounter > 0,
                    new Dictionary<Guid, DataArrays> { { prms.deviceGuid, prms.arrays } },
                    new Dictionary<Guid, SourceInfo> { { prms.deviceGuid, prms.sourceInfo } },
                    prms.reportTimeSpan, prms.splittersIndex, prms.splitTripsArray, null, ImagesSize.Small, ImagesSize.Small, null,
                    worker.CancellationToken, (percent, state) => worker.ReportProgress(percent, state), (percent, state) => worker.ReportProgress(percent, state),
                    false, prms.slaveGuidsArray, prms.areaGuidsArray, setNeededArrays, prms.areaMode, false, null);
                MultiTripInfo multiTripInfo = null;
                reportInfo?.TryGetValue(prms.deviceGuid, out multiTripInfo);
                if (prms.currMultiTripInfo != multiTripInfo)
                {
                    prms.currMultiTripInfo = multiTripInfo;
                    prms.modified = true;
                }
            }
            // a computation stopped because the module closes gives nothing; one stopped for a new one gives its parameters
            if (worker.CancellationToken.IsCancellationRequested && closed)
                e.Cancel = true;
            e.Result = prms;
        }

        /// <summary>Both null, or the same items in the same order.</summary>
        private static bool arraysEqual<T>(T[] a, T[] b)
        {
            if (a == null || b == null)
                return a == b;
            return a.SequenceEqual(b);
        }

        /// <summary>Both null, or the same items in any order.</summary>
        private static bool arraysEquivalent<T>(T[] a, T[] b)
        {
            if (a == null || b == null)
                return a == b;
            return a.Length == b.Length && a.OrderBy(x => x).SequenceEqual(b.OrderBy(x => x));
        }
    }

    /// <summary>The names of a track point's own series (its place, height, time and speed) among a device's parameters.</summary>
    internal static class GpsTags
    {
        public const string latitude = "latitude";
        public const string longitude = "longitude";
        public const string altitude = "altitude";
        public const string time = "udt";
        public const string speed = "speed";
    }
}
