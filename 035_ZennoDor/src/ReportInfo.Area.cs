using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;

namespace ZennoDor
{
    // The area and technical control reports (ReportInfo.AreaMode) load through the report engine's loading
    // (CalculateRouteReport): their requests (AreaCalculationData) hold the same arguments in the same order as a
    // RouteReportData under names of their own, and their results are RouteReportResults.
    public partial class ReportInfo
    {
        private static Dictionary<AreaCalculationData, RouteReportResult> GetResultPointsInArea(IZennoDor shell, IZennoDor loaderShell, InstalledModule loaderModule,
            IZennoDor handlerShell, InstalledModule handlerModule, IZennoDor outputShell, InstalledModule outputModule, AreaCalculationData[] items,
            CancellationToken cancellationToken, ReportProgress progress, bool useFileCache)
        {
            var requests = items.ToDictionary(item => new RouteReportData(item.serialNumber, item.routesInfo, item.sourcesInfo, item.dataArrays, item.reportTimeSpan,
                item.processAll, item.entriesLimit, item.needToLoadGapsFiles, item.slaveDataArrays, item.reportProgressInfo, item.areaProcessing, item.initialized,
                item.multiTripInfo), item => item);
            var results = CalculateRouteReport(shell, loaderShell, loaderModule, handlerShell, handlerModule, outputShell, outputModule, requests.Keys.ToArray(),
                cancellationToken, progress, useFileCache);
            return results?.ToDictionary(result => requests[result.Key], result => result.Value);
        }

        // The technical control's computation has no one to report its progress to.
        private static void OnTechControlAreaProgress(int percent, object state)
        {
        }

        private static void OnTechControlCHPProgress(int percent, object state)
        {
        }
    }
}
