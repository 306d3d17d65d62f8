using System;
using GarraTix;

namespace ZennoDor
{
    // The steps of the report engine that its files call and no file holds, written from their callers.
    public partial class ReportInfo
    {
        /// <summary>
        /// Whether the device's reading takes in its gap files too (a request's "not in" records). No setting of a
        /// device names such files and no reader of the records looks at the flag, so a device needs none: false,
        /// the value the loading settings (DataLoadSettings) start from.
        /// </summary>
        private static bool GetNeedToLoadGapsFiles(IZennoDor shellProvider, Guid deviceGuid)
        {
            return false;
        }

        /// <summary>
        /// Lets go of what only the computation of the device's data used, once it is done (even when cancelled):
        /// the cached weight and limit arrays, the tick counts and the tabular value lists. The computing creates
        /// them anew when it finds them missing; what the result is read from (the per-record arrays, trips, areas,
        /// online info) stays.
        /// </summary>
        private static void DeleteUnnecessaryElements(DataArrays dataArrays)
        {
            if (dataArrays == null)
                return;
            dataArrays.cachedWeightArrays = null;
            dataArrays.cachedWeightSumArrays = null;
            dataArrays.cachedLimitArrays = null;
            dataArrays.tickCountDict = null;
            dataArrays.tabularValLists = null;
            dataArrays.tabularUpdLists = null;
        }
    }
}
